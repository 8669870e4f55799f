using Aspose.Cells;

namespace iUOKeSRXTPUoRrmmZlf
{
    /// <summary>
    /// One sheet part of a workbook package being written.
    /// </summary>
    internal class Worksheet2
    {
        internal Worksheet2(SpreadsheetExport4.WorkbookPackager packager, Worksheet worksheet, int sheetIndex, int partNumber)
        {
        }
    }
}
