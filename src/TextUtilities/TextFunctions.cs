namespace TextUtilities
{
    /// <summary>
    /// Text trimming of formula values.
    /// </summary>
    internal static class TextFunctions
    {
    }
}
