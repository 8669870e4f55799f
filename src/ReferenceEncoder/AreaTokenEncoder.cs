namespace ReferenceEncoder
{
    /// <summary>
    /// Encodes and decodes the area tokens of formulas.
    /// </summary>
    internal static class AreaTokenEncoder
    {
    }
}
