using Aspose.Cells;

namespace Z4n8dByxiveteFrMQLT
{
    /// <summary>
    /// Exports the sheets in the newer format.
    /// </summary>
    internal class ModernExporter
    {
        internal ModernExporter(WorksheetCollection sheets)
        {
        }
    }
}
