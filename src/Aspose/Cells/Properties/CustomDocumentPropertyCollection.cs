namespace Aspose.Cells.Properties
{
    /// <summary>
    /// The custom document properties of a workbook.
    /// </summary>
    public class CustomDocumentPropertyCollection : DocumentPropertyCollection
    {
        // Custom property ids start at 2; the next one is one past the highest in use.
        private int NextId()
        {
            int next = 2;
            for (int i = 0; i < Count; i++)
            {
                int id = this[i].method_1();
                if (id >= next)
                {
                    next = id + 1;
                }
            }
            return next;
        }

        public DocumentProperty Add(string name, object value)
        {
            return AddProperty(null, NextId(), name, value, true);
        }

        /// <summary>
        /// Adds a property whose value follows the given cell or name; the source is kept as the
        /// property's link source entry.
        /// </summary>
        public DocumentProperty AddLinkToContent(string name, string source)
        {
            int id = NextId();
            DocumentProperty property = AddProperty(null, id, name, null, true);
            AddProperty(null, id | DocumentProperty.LinkSourceBit, name, source, false);
            return property;
        }
    }
}
