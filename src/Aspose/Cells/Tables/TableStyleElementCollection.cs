namespace Aspose.Cells.Tables
{
    /// <summary>
    /// The elements of a table style.
    /// </summary>
    public class TableStyleElementCollection : System.Collections.CollectionBase
    {
        internal TableStyleElementCollection(TableStyle tableStyle)
        {
        }
    }
}
