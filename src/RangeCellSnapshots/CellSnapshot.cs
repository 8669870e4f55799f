namespace RangeCellSnapshots
{
    /// <summary>
    /// The value and kind of a cell as a range read it.
    /// </summary>
    internal class CellSnapshot
    {
        /// <summary>
        /// The kind of the value (IsNull for an empty cell).
        /// </summary>
        internal Aspose.Cells.CellValueType FBcZxXji9;

        /// <summary>
        /// The value as the cell gave it.
        /// </summary>
        internal object sifN3pCWU;

        internal object Value
        {
            get { return this.sifN3pCWU; }
        }

        /// <summary>
        /// The value as text ("" for an empty cell).
        /// </summary>
        public override string ToString()
        {
            return this.sifN3pCWU == null ? "" : System.Convert.ToString(this.sifN3pCWU, System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
