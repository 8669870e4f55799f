namespace Aspose.Cells.Pivot
{
    /// <summary>
    /// The pivot tables of a worksheet.
    /// </summary>
    public class PivotTableCollection : System.Collections.CollectionBase
    {
        private Worksheet worksheet;

        internal PivotTableCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>
        /// The worksheet that holds the tables.
        /// </summary>
        internal Worksheet Worksheet
        {
            get { return this.worksheet; }
        }

        internal Worksheet UGJM5589e
        {
            get { return this.worksheet; }
        }

        public PivotTable this[int index]
        {
            get { return (PivotTable)InnerList[index]; }
        }

        /// <summary>
        /// Adds a table and returns its index.
        /// </summary>
        internal int OqXptaWdg(PivotTable table)
        {
            return InnerList.Add(table);
        }
    }
}
