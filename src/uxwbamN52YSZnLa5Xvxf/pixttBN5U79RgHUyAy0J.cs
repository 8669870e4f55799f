namespace uxwbamN52YSZnLa5Xvxf
{
    /// <summary>
    /// Writes a workbook-level part.
    /// </summary>
    internal class pixttBN5U79RgHUyAy0J
    {
        internal pixttBN5U79RgHUyAy0J(SpreadsheetExport4.WorkbookPackager packager)
        {
        }
    }
}
