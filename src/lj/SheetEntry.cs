namespace lj
{
    /// <summary>
    /// A sheet of the workbook exporter.
    /// </summary>
    internal class SheetEntry
    {
    }
}
