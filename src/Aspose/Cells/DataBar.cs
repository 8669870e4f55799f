namespace Aspose.Cells
{
    /// <summary>
    /// The data bar of a conditional format.
    /// </summary>
    public class DataBar
    {
        internal DataBar(Workbook workbook, FormatCondition condition)
        {
        }
    }
}
