namespace bu
{
    /// <summary>
    /// Tests whether text names a cell.
    /// </summary>
    internal static class CellNameChecker
    {
    }
}
