namespace Aspose.Cells.Tables
{
    /// <summary>
    /// One element of a table style.
    /// </summary>
    public class TableStyleElement
    {
        internal TableStyleElement(TableStyleElementCollection elements, TableStyleElementType type)
        {
        }
    }
}
