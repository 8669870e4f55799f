/*
 * Builds a four-pointed star outline. The outer tips sit at the right, top, left and bottom of the
 * bounds. The inner points are at the 45° diagonals on an ellipse whose size comes from the first
 * shape adjustment, or from a default ratio when there are no adjustments.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Adjustments;
using AngleConversion;
using RenderTargets;
using EngineCore;
using Styling4;

namespace Glyphs.Pinwheel
{
    internal class PinwheelGlyph : ShapeBase
    {
        internal PinwheelGlyph(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// The first adjustment value v is on a 0–10800 scale. It gives inset = height / 2 · (1 − v
        /// / 10800), so innerHeight = 2 · inset. Values above 10800 make innerHeight negative,
        /// which moves each inner point to the opposite side of the centre.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            float inset = 0f;
            if (RenderContext.ShapeAdjustments.Items.Count > 0)
            {
                // Example: v = 5400 with a height of 100 gives inset 25, margin 25 and innerHeight
                // 50, so the notches lie halfway to the edge.
                inset = height / 2f * (1f - Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 10800f);
            }
            else
            {
                // Default ratio: innerHeight comes out at about 0.498 of the height.
                inset = height / 2f * 0.24898148f;
            }
            float margin = height / 2f - inset;
            float innerHeight = height - 2f * margin;
            // The inner ellipse keeps the bounds' aspect ratio, so notches stay on the diagonals
            // of non-square bounds.
            float innerWidth = innerHeight * width / height;
            GraphicsPath graphicsPath = new GraphicsPath();
            PointF[] points = new PointF[3];
            // Each pass adds two lines, tip to notch and notch to the next tip. After four passes
            // the eighth line ends back at the 0° tip, and the figure is left open.
            for (int i = 0; i < 4; i++)
            {
                points[0] = new PointF((float)(x + width / 2f + System.Math.Cos(AngleMath.ToRadians(i * 90)) * width / 2d), (float)(y + height / 2f + -System.Math.Sin(AngleMath.ToRadians(i * 90)) * height / 2d));
                points[1] = new PointF((float)(x + width / 2f + System.Math.Cos(AngleMath.ToRadians(45 + i * 90)) * innerWidth / 2d), (float)(y + height / 2f + -System.Math.Sin(AngleMath.ToRadians(45 + i * 90)) * innerHeight / 2d));
                points[2] = new PointF((float)(x + width / 2f + System.Math.Cos(AngleMath.ToRadians((i + 1) * 90)) * width / 2d), (float)(y + height / 2f + -System.Math.Sin(AngleMath.ToRadians((i + 1) * 90)) * height / 2d));
                graphicsPath.AddLine(points[0], points[1]);
                graphicsPath.AddLine(points[1], points[2]);
            }
            return graphicsPath;
        }
    }
}
