namespace Aspose.Cells.Charts
{
    /// <summary>
    /// One cell of a series value range, as read for plotting.
    /// </summary>
    internal class PlotCell
    {
        internal object Value;

        internal int Row;

        internal int Column;

        /// <summary>
        /// False when the cell's row or column is hidden.
        /// </summary>
        internal bool IsVisible;

        internal PlotCell(object value, int row, int column, bool isVisible)
        {
            this.Value = value;
            this.Row = row;
            this.Column = column;
            this.IsVisible = isVisible;
        }
    }
}
