namespace Aspose.Cells.Tables
{
    /// <summary>
    /// The elements of a table style.
    /// </summary>
    public class TableStyleElementCollection : System.Collections.CollectionBase
    {
        private TableStyle tableStyle;

        internal TableStyleElementCollection(TableStyle tableStyle)
        {
            this.tableStyle = tableStyle;
        }

        public TableStyleElement this[int index]
        {
            get { return (TableStyleElement)InnerList[index]; }
        }

        /// <summary>
        /// Adds an element; its index.
        /// </summary>
        internal int Add(TableStyleElement element)
        {
            return InnerList.Add(element);
        }

        internal int AddElement(TableStyleElement element)
        {
            return Add(element);
        }
    }
}
