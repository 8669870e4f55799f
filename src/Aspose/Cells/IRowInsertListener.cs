namespace Aspose.Cells
{
    /// <summary>
    /// Told when rows are inserted below a row of a sheet.
    /// </summary>
    internal interface IRowInsertListener
    {
        void OnRowsInserted(int rowIndex, int count, Worksheet sheet);
    }
}
