namespace vgvdZP9p98VBkKQBjtK
{
    /// <summary>
    /// Converts formula bytes of the legacy format to the extended format.
    /// </summary>
    internal static class BinaryFormulaConverter
    {
    }
}
