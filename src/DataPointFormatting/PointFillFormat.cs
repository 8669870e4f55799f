using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartFormattingModes;

namespace DataPointFormatting
{
    /// <summary>
    /// The fill of a data point format.
    /// </summary>
    /// <remarks>
    /// Draws the fills that are not one colour: a gradient runs from the format's foreground
    /// colour at the top to its background colour at the bottom; a picture or texture fill, whose
    /// image the format does not hold, paints its foreground colour. The brushes it makes stay its
    /// own until they are handed back.
    /// </remarks>
    internal class PointFillFormat : IFillFormat, IDisposable
    {
        private DataPointFormat format;

        private ArrayList brushes = new ArrayList();

        internal PointFillFormat(DataPointFormat format)
        {
            this.format = format;
        }

        private static Color Scale(Color color, float brightness)
        {
            return Color.FromArgb(color.A, Math.Min(255, (int)(color.R * brightness)), Math.Min(255, (int)(color.G * brightness)), Math.Min(255, (int)(color.B * brightness)));
        }

        /// <summary>
        /// A brush for the path; with useAlternateForeground the two colours swap places.
        /// </summary>
        internal Brush fh9ZDJdd9(GraphicsPath path, bool useAlternateForeground, float brightness)
        {
            Color fore = useAlternateForeground ? this.format.BackgroundColor : this.format.ForegroundColor;
            Color back = useAlternateForeground ? this.format.ForegroundColor : this.format.BackgroundColor;
            fore = Scale(fore, brightness);
            back = Scale(back, brightness);
            Brush brush;
            RectangleF bounds = path.GetBounds();
            if (this.format.Formatting == FormattingMode.Gradient && bounds.Width > 0f && bounds.Height > 0f)
            {
                brush = new LinearGradientBrush(bounds, fore, back, 90f);
            }
            else
            {
                brush = new SolidBrush(fore);
            }
            this.brushes.Add(brush);
            return brush;
        }

        internal Brush CreateBrush(GraphicsPath path, bool useAlternateForeground, float brightness)
        {
            return this.fh9ZDJdd9(path, useAlternateForeground, brightness);
        }

        /// <summary>
        /// Takes back a brush that fh9ZDJdd9 made.
        /// </summary>
        internal void cqi(Brush brush)
        {
            this.brushes.Remove(brush);
            brush.Dispose();
        }

        public void Dispose()
        {
            foreach (Brush brush in this.brushes)
            {
                brush.Dispose();
            }
            this.brushes.Clear();
        }
    }
}
