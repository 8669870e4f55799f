namespace SheetImageExport
{
    /// <summary>
    /// A place in a PDF document that a link or bookmark leads to.
    /// </summary>
    internal class OutlineTarget
    {
        private int pageIndex;

        private System.Drawing.PointF position;

        internal OutlineTarget(int pageIndex, System.Drawing.PointF position)
        {
            this.pageIndex = pageIndex;
            this.position = position;
        }

        /// <summary>
        /// The index of the page, from 0.
        /// </summary>
        internal int PageIndex
        {
            get { return this.pageIndex; }
        }

        /// <summary>
        /// The place on the page, in points from its top left corner.
        /// </summary>
        internal System.Drawing.PointF Position
        {
            get { return this.position; }
        }
    }
}
