namespace Aspose.Cells.Pivot
{
    /// <summary>
    /// The pivot tables of a worksheet.
    /// </summary>
    public class PivotTableCollection : System.Collections.CollectionBase
    {
        internal PivotTableCollection(Worksheet worksheet)
        {
        }
    }
}
