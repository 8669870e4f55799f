/*
 * Draws a box as an outer rectangle with an inner front rectangle inset by a depth fraction,
 * joined to it by four trapezoid side faces. The depth is the first adjustment divided by 21600,
 * or 0.14 when there is none. When fill is visible, all faces are filled first. They are outlined
 * afterwards so the edges sit on top of every fill, and the base class draws the text last.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Cubes {
    internal class CubeShape : EngineCore.ShapeBase {
        internal CubeShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style) {
        }
        internal override void DrawShape() {
            Surface.BeginShape();
            Surface.SetSmoothingMode(SmoothingMode.AntiAlias);
            float left = Left;
            float top = Top;
            // The width and height come from the context bounds, while the corner comes from Left
            // and Top.
            RectangleF widthBounds = Context.GetBounds();
            float width = widthBounds.Width;
            RectangleF heightBounds = Context.GetBounds();
            float height = heightBounds.Height;
            float depth = 0f;
            Pen pen = ChartGraphics.GraphicsHelper.CreateDashedPen(Context.GetLine());
            var adjustments = Context.Adjustments.Items;
            // The first item is used whatever its id: a value of 3024 gives 3024 / 21600 = 0.14,
            // the same as the default.
            if (adjustments.Count > 0) depth = System.Convert.ToSingle(((Adjustments.ShapeAdjustment)adjustments[0]).GetValue()) / 21600f; else depth = 0.14f;
            PointF topLeft = new PointF(left, top);
            PointF topRight = new PointF(left + width, top);
            PointF bottomRight = new PointF(left + width, top + height);
            PointF bottomLeft = new PointF(left, top + height);
            // Each inner corner moves in by depth times the size. With width 100 and depth 0.14,
            // the inner edges sit at left + 14 and left + 86. A depth of 0.5 makes all inner
            // corners meet at the center.
            PointF innerTopLeft = new PointF(left + depth * width, top + depth * height);
            PointF innerTopRight = new PointF(left + (1f - depth) * width, top + depth * height);
            PointF innerBottomRight = new PointF(left + (1f - depth) * width, top + (1f - depth) * height);
            PointF innerBottomLeft = new PointF(left + depth * width, top + (1f - depth) * height);
            PointF[] topFace = new PointF[] { topLeft, topRight, innerTopRight, innerTopLeft };
            PointF[] rightFace = new PointF[] { topRight, bottomRight, innerBottomRight, innerTopRight };
            PointF[] bottomFace = new PointF[] { bottomRight, bottomLeft, innerBottomLeft, innerBottomRight };
            PointF[] leftFace = new PointF[] { bottomLeft, topLeft, innerTopLeft, innerBottomLeft };
            PointF[] frontFace = new PointF[] { innerTopLeft, innerTopRight, innerBottomRight, innerBottomLeft };
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(frontFace);
            // All four brushes are built on the front face path. The top and left faces share
            // sideBrush, so only the right and bottom faces get their own offsets of 0.6 and 0.8.
            Brush rightBrush = ChartGraphics.GraphicsHelper.CreatePathBrushWithOffset(Context.GetFill(), path, 0.6f, 0f);
            Brush bottomBrush = ChartGraphics.GraphicsHelper.CreatePathBrushWithOffset(Context.GetFill(), path, 0.8f, 0f);
            Brush sideBrush = ChartGraphics.GraphicsHelper.CreatePathBrushWithOffset(Context.GetFill(), path, 1f, 0f);
            Brush frontBrush = ChartGraphics.GraphicsHelper.CreatePathBrush(Context.GetFill(), path);
            if (!Context.GetFill().IsHidden()) {
                Surface.FillPolygon(sideBrush, topFace);
                Surface.FillPolygon(rightBrush, rightFace);
                Surface.FillPolygon(bottomBrush, bottomFace);
                Surface.FillPolygon(sideBrush, leftFace);
                Surface.FillPolygon(frontBrush, frontFace);
            }
            if (!Context.GetLine().IsHidden()) {
                Surface.DrawPolygon(pen, topFace);
                Surface.DrawPolygon(pen, rightFace);
                Surface.DrawPolygon(pen, bottomFace);
                Surface.DrawPolygon(pen, leftFace);
                Surface.DrawPolygon(pen, frontFace);
            }
            base.DrawText();
        }
    }
}
