using Aspose.Cells;

namespace WyjIFsWrmckHdtDFWs3
{
    /// <summary>
    /// Exports the sheets in the older format.
    /// </summary>
    internal class LegacyExporter
    {
        internal LegacyExporter(WorksheetCollection sheets)
        {
        }
    }
}
