using System.Drawing;

namespace SheetImageExport
{
    /// <summary>
    /// A link of a PDF document.
    /// </summary>
    /// <remarks>
    /// A link is an area of a page that leads to a named destination of the document or, where
    /// the document names none of that name, to the address itself.
    /// </remarks>
    internal class PdfLink
    {
        private int pageIndex;

        private RectangleF bounds;

        private string destinationName;

        /// <summary>
        /// A link over the area of the page (in points from its top left corner) to the
        /// destination.
        /// </summary>
        internal PdfLink(int pageIndex, RectangleF bounds, string destinationName)
        {
            this.pageIndex = pageIndex;
            this.bounds = bounds;
            this.destinationName = destinationName;
        }

        internal int PageIndex
        {
            get { return this.pageIndex; }
        }

        internal RectangleF Bounds
        {
            get { return this.bounds; }
        }

        internal string GetDestinationName()
        {
            return this.destinationName;
        }

        internal void SetDestinationName(string value)
        {
            this.destinationName = value;
        }
    }
}
