using System.Drawing;
using System.Drawing.Drawing2D;

namespace TextEffectLayers
{
    /// <summary>
    /// One layer of a text effect: its fill, outline or shadow.
    /// </summary>
    internal abstract class TextLayer
    {
        // The layer's colours (start and end of its gradient) and gradient mode.
        protected Color startColor;

        protected Color endColor;

        protected int mode;

        // A brush given in place of the gradient, and its colour.
        protected Brush brush;

        /// <summary>
        /// The layer paints a gradient from one colour to the other in the given mode.
        /// </summary>
        internal void VnRNZytil(Color startColor, Color endColor, int mode)
        {
            this.startColor = startColor;
            this.endColor = endColor;
            this.mode = mode;
            this.brush = null;
        }

        /// <summary>
        /// The layer paints with the given brush.
        /// </summary>
        internal void ekxZcBKje(Brush brush, Color color, int mode)
        {
            this.brush = brush;
            this.startColor = color;
            this.endColor = color;
            this.mode = mode;
        }

        /// <summary>
        /// Draws the text at the location; false when there is nothing to draw.
        /// </summary>
        internal bool DrawText(RenderTargets.RenderContext context, FontFamily fontFamily, FontStyle fontStyle, int fontSize, string text, Point location, StringFormat format)
        {
            if (context == null || string.IsNullOrEmpty(text))
            {
                return false;
            }
            using (GraphicsPath path = CreatePath(fontFamily, fontStyle, fontSize, text, location, format))
            {
                this.Paint(context, path);
            }
            return true;
        }

        /// <summary>
        /// Measures the extent the layer takes for the text; false when there is nothing to measure.
        /// </summary>
        internal bool MeasureText(RenderTargets.RenderContext context, FontFamily fontFamily, FontStyle fontStyle, int fontSize, string text, Point location, StringFormat format, ref float width, ref float height)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            using (GraphicsPath path = CreatePath(fontFamily, fontStyle, fontSize, text, location, format))
            {
                RectangleF bounds = path.GetBounds();
                float grow = this.GetSpread() * 2;
                width = bounds.Width + grow;
                height = bounds.Height + grow;
            }
            return true;
        }

        // Paints the outline of the text.
        protected abstract void Paint(RenderTargets.RenderContext context, GraphicsPath path);

        // How far the layer reaches beyond the outline of the text.
        protected virtual float GetSpread()
        {
            return 0f;
        }

        // The given brush, or the gradient over the bounds.
        protected Brush CreateBrush(RectangleF bounds)
        {
            if (this.brush != null)
            {
                return (Brush)this.brush.Clone();
            }
            if (bounds.Width <= 0f || bounds.Height <= 0f || this.startColor == this.endColor)
            {
                return new SolidBrush(this.startColor);
            }
            return new LinearGradientBrush(bounds, this.startColor, this.endColor, (LinearGradientMode)this.mode);
        }

        private static GraphicsPath CreatePath(FontFamily fontFamily, FontStyle fontStyle, int fontSize, string text, Point location, StringFormat format)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddString(text, fontFamily, (int)fontStyle, fontSize, location, format);
            return path;
        }
    }
}
