namespace CellNameValidation
{
    /// <summary>
    /// Tests whether text names a cell.
    /// </summary>
    internal static class CellNameValidator
    {
        internal static bool Yy9PYmQ49(string text)
        {
            return CellNameChecking.CellNameChecker.IsCellName(text);
        }
    }
}
