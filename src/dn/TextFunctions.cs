namespace dn
{
    /// <summary>
    /// The text functions of formulas.
    /// </summary>
    internal static class TextFunctions
    {
    }
}
