using Aspose.Cells;

namespace qdGn9GFuFBXAitASTfJ
{
    /// <summary>
    /// Writes the charts of a sheet.
    /// </summary>
    internal class lwjvilFZhqFbT8wG6eJ
    {
        internal lwjvilFZhqFbT8wG6eJ(WorksheetCollection worksheets, int sheetIndex, Aspose.Cells.Charts.ChartCollection charts, BiffStreams.RecordWriter2 writer)
        {
        }
    }
}
