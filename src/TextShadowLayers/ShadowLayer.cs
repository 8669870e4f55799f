using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TextShadowLayers
{
    /// <summary>
    /// A blurred, offset shadow layer of a text effect.
    /// </summary>
    internal class ShadowLayer : TextEffectLayers.TextLayer
    {
        // The blur radius, and the offset of the shadow from the text.
        private int radius;

        private int offsetX;

        private int offsetY;

        /// <summary>
        /// The shadow fades from the outer colour to the inner one over the blur radius.
        /// </summary>
        internal void VnRNZytil(Color outerColor, Color innerColor, int radius, int offsetX, int offsetY)
        {
            this.VnRNZytil(outerColor, innerColor, 0);
            this.radius = Math.Max(0, radius);
            this.offsetX = offsetX;
            this.offsetY = offsetY;
        }

        protected override float GetSpread()
        {
            return this.radius;
        }

        // Wide faint strokes first, narrower and stronger ones over them, then the shadow itself.
        protected override void Paint(RenderTargets.RenderContext context, GraphicsPath path)
        {
            for (int step = this.radius; step > 0; step--)
            {
                float t = (float)step / (this.radius + 1);
                using (Pen pen = new Pen(Blend(this.endColor, this.startColor, t), step * 2f))
                {
                    pen.LineJoin = LineJoin.Round;
                    context.DrawPath(pen, path);
                }
            }
            using (Brush fill = new SolidBrush(this.endColor))
            {
                context.FillPath(fill, path);
            }
        }

        private static Color Blend(Color from, Color to, float t)
        {
            return Color.FromArgb(
                (int)(from.A + (to.A - from.A) * t),
                (int)(from.R + (to.R - from.R) * t),
                (int)(from.G + (to.G - from.G) * t),
                (int)(from.B + (to.B - from.B) * t));
        }
    }
}
