namespace WorkbookExport3
{
    /// <summary>
    /// The compatibility record of a binary workbook.
    /// </summary>
    internal class CompatibilityRecord
    {
        internal CompatibilityRecord(int type, bool checkCompatibility)
        {
        }
    }
}
