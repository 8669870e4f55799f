namespace WyjIFsWrmckHdtDFWs3
{
    /// <summary>
    /// Exports the sheets in the older format.
    /// </summary>
    internal class LegacyExporter
    {
        internal LegacyExporter(Aspose.Cells.WorksheetCollection sheets)
        {
        }
    }
}
