namespace Aspose.Cells.Tables
{
    /// <summary>
    /// The table styles of a workbook.
    /// </summary>
    public class TableStyleCollection : System.Collections.CollectionBase
    {
        // The names of the styles that new tables and pivot tables take; null when none is set.
        private string defaultTableStyleName;

        private string defaultPivotStyleName;

        public TableStyle this[int index]
        {
            get { return (TableStyle)InnerList[index]; }
        }

        /// <summary>
        /// The index of the style of that name, or -1.
        /// </summary>
        internal int IndexOf(string name)
        {
            for (int i = 0; i < InnerList.Count; i++)
            {
                if (this[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Adds a style of that name, or finds the one that has it, and returns its index.
        /// </summary>
        public int AddTableStyle(string name)
        {
            int index = IndexOf(name);
            if (index != -1)
            {
                return index;
            }
            return InnerList.Add(new TableStyle(this, name));
        }

        internal string GetDefaultTableStyle()
        {
            return defaultTableStyleName;
        }

        internal string GetDefaultPivotStyle()
        {
            return defaultPivotStyleName;
        }

        internal void SetDefaultTableStyleName(string name)
        {
            defaultTableStyleName = string.IsNullOrEmpty(name) ? null : name;
        }

        internal void SetDefaultPivotStyleName(string name)
        {
            defaultPivotStyleName = string.IsNullOrEmpty(name) ? null : name;
        }
    }
}
