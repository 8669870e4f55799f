namespace TZ0DvyyEUSZlkyoONMJ
{
    /// <summary>
    /// Tests whether text names a cell.
    /// </summary>
    internal static class CellNameValidator
    {
    }
}
