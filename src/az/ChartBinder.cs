using Aspose.Cells;

namespace az
{
    /// <summary>
    /// Reads the records of a chart sheet into its chart.
    /// </summary>
    internal class ChartBinder
    {
        internal ChartBinder(Spreadsheet.Import.SheetRecordReader sheetReader, object reader, WorksheetCollection worksheets, Worksheet sheet)
        {
        }
    }
}
