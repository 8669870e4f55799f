using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using RenderTargets;
using EngineCore;
using Styling4;
using Runtime3;
using App.Shapes.Polygon;
using Annotations.Rendering;
using Resources2;
using App.Shapes;

namespace App.Shapes.DiagonalStripe
{
    /// <summary>
    /// A quadrilateral with one corner cut off, or a triangle when the cut is zero or less.
    /// PresetType 1 to 4 chooses which corner is cut.
    /// </summary>
    internal class DiagonalStripeShape : EngineCore.ShapeBase
    {
        internal DiagonalStripeShape(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
            Bootstrap.Initialize();
        }

        /// <summary>
        /// The start point is the stored origin (Left, Top), and only the size comes
        /// from bounds.
        /// </summary>
        internal override GraphicsPath BuildCornerPath(RectangleF bounds)
        {
            // Returns null when the flag check is true.
            if (FeatureFlags.iew(12396)) return default(GraphicsPath);

            GraphicsPath path = new GraphicsPath();
            PointF[] points = new PointF[4];
            float cutHeight, cutWidth;
            cutHeight = 0;
            cutWidth = 0;
            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // A single adjustment value scales both axes in 1/100000 units. For 25000 on a
                    // 200×100 box, cutWidth is 50 and cutHeight is 25. The default is half of each
                    // side.
                    cutHeight = bounds.Height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000;
                    cutWidth = bounds.Width * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000;
                }
                else
                {
                    cutHeight = bounds.Height * 0.5f;
                    cutWidth = bounds.Width * 0.5f;
                }
            else
            {
                cutHeight = bounds.Height * 0.5f;
                cutWidth = bounds.Width * 0.5f;
            }
            // A zero or negative cut yields a right triangle with its right angle at the top-left,
            // whatever PresetType is set.
            if (cutHeight <= 0)
            {
                points[0] = new PointF(Left, Top);
                points[1] = new PointF(bounds.Width + Left, Top);
                points[2] = new PointF(Left, bounds.Height + Top);

                path.AddLine(points[0], points[1]);
                path.AddLine(points[1], points[2]);
                path.AddLine(points[2], points[0]);
                path.CloseFigure();
                return path;
            }
            // For a PresetType outside 1 to 4, all four points stay at (0,0) and the path
            // collapses to a point.
            switch (ShapeContext.PresetType)
            {
                case 1:
                    points[0] = new PointF(Left, cutHeight + Top);
                    points[1] = new PointF(cutWidth + Left, Top);
                    points[2] = new PointF(bounds.Width + Left, Top);
                    points[3] = new PointF(Left, bounds.Height + Top);
                    break;
                case 2:
                    points[0] = new PointF(Left, Top);
                    points[1] = new PointF(bounds.Width + Left, bounds.Height + Top);
                    points[2] = new PointF(cutWidth + Left, bounds.Height + Top);
                    points[3] = new PointF(Left, bounds.Height - cutHeight + Top);
                    break;
                case 3:
                    points[0] = new PointF(bounds.Width + Left, Top);
                    points[1] = new PointF(bounds.Width + Left, bounds.Height - cutHeight + Top);
                    points[2] = new PointF(bounds.Width - cutWidth + Left, bounds.Height + Top);
                    points[3] = new PointF(Left, bounds.Height + Top);
                    break;
                case 4:
                    points[0] = new PointF(Left, Top);
                    points[1] = new PointF(bounds.Width - cutWidth + Left, Top);
                    points[2] = new PointF(bounds.Width + Left, cutHeight + Top);
                    points[3] = new PointF(bounds.Width + Left, bounds.Height + Top);
                    break;
            }
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.AddLine(points[3], points[0]);
            path.CloseFigure();
            return path;
        }
    }
}
