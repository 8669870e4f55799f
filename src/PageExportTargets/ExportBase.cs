using System.Drawing;

namespace PageExportTargets
{
    /// <summary>
    /// A drawing target that records a page and writes it out: a bitmap or a metafile.
    /// </summary>
    internal abstract class ExportBase : RenderTargets.RenderContext
    {
        protected ExportBase()
        {
        }

        protected ExportBase(Graphics graphics)
            : base(graphics)
        {
        }

        /// <summary>
        /// Draws the page and writes it to the exporter's stream.
        /// </summary>
        public virtual void Export()
        {
            this.Render();
        }

        /// <summary>
        /// Draws the page and hands over the picture drawn.
        /// </summary>
        public virtual Bitmap ExportToBitmap()
        {
            this.Render();
            return this.GetBitmap();
        }

        /// <summary>
        /// The picture the exporter draws on; none for an exporter that only writes a stream.
        /// </summary>
        public virtual Bitmap GetBitmap()
        {
            return null;
        }

        /// <summary>
        /// Releases the graphics drawn with.
        /// </summary>
        public virtual void ReleaseGraphics()
        {
            if (this.graphics != null)
            {
                this.graphics.Dispose();
                this.graphics = null;
            }
        }
    }
}
