namespace Aspose.Cells.Tables
{
    /// <summary>
    /// The table styles of a workbook.
    /// </summary>
    public class TableStyleCollection : System.Collections.CollectionBase
    {
    }
}
