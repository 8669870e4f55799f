namespace RangeHost
{
    /// <summary>
    /// Parses the ranges and document properties of a workbook.
    /// </summary>
    internal static class RangeParser
    {
    }
}
