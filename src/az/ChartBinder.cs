namespace az
{
    /// <summary>
    /// Reads the records of a chart sheet into its chart.
    /// </summary>
    internal class ChartBinder
    {
        internal ChartBinder(Spreadsheet.Import.SheetRecordReader sheetReader, object reader, Aspose.Cells.WorksheetCollection worksheets, Aspose.Cells.Worksheet sheet)
        {
        }
    }
}
