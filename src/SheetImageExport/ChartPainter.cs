using System.Drawing;

namespace SheetImageExport
{
    /// <summary>
    /// Draws the charts, pictures and shapes of a page onto a graphics surface.
    /// </summary>
    internal class ChartPainter : PageElementDrawing.DiagramVisitor
    {
        // The surface the last page was drawn onto.
        private Graphics surface;

        /// <summary>
        /// Draws the page onto the surface, whose unit is the point.
        /// </summary>
        internal void RenderObjects(PageItem page, Graphics g)
        {
            this.surface = g;
            this.DrawPage(page, g);
        }

        /// <summary>
        /// The page drawn as a bitmap at the resolution (dots per inch).
        /// </summary>
        internal Bitmap RenderPage(PageItem page, float dpi)
        {
            return this.DrawPageBitmap(page, dpi);
        }

        /// <summary>
        /// The page drawn as the bytes of a PNG file at the resolution (dots per inch), which
        /// the file gives as 96 so that a pixel stands for 1/96 inch of a page drawn at 96.
        /// </summary>
        internal byte[] RenderPagePng(PageItem page, float dpi, bool asNinetySix)
        {
            using (Bitmap bitmap = this.DrawPageBitmap(page, dpi))
            {
                if (asNinetySix)
                {
                    bitmap.SetResolution(96f, 96f);
                }
                return ToPng(bitmap);
            }
        }

        /// <summary>
        /// Draws the page onto the surface of the page drawn last.
        /// </summary>
        internal override void RenderObjects(PageItem page)
        {
            if (this.surface != null)
            {
                this.DrawPage(page, this.surface);
            }
        }

        /// <summary>
        /// Lets go of the surface of the page just drawn; its owner disposes of it.
        /// </summary>
        internal override void FinishRendering()
        {
            this.surface = null;
        }
    }
}
