namespace FoH7XbD75dGbma63BK8
{
    /// <summary>
    /// Writes a workbook-level part.
    /// </summary>
    internal class PyCV8GDMQVudGLD0efR
    {
        internal PyCV8GDMQVudGLD0efR(SpreadsheetExport4.WorkbookPackager packager)
        {
        }
    }
}
