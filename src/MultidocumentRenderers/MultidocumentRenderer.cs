/*
 * Draws a stack of three sheets: a front sheet with a wavy bottom edge, and two L-shaped strips
 * behind it, each showing only the top and right edge of a sheet. DrawContent computes offsetX and
 * offsetY from the bounds, and the layer builders and DrawLabel read those values. For that reason
 * DrawContent has to run before them. Fills for all three paths come first, then outlines, then
 * the label, and the smoothing mode is restored last.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartGraphics;
using EngineCore;
using ShapeKind;
using Styling4;

namespace MultidocumentRenderers {
    internal class MultidocumentRenderer : ShapeBase {
        /// <summary>
        /// This is 7.4% of the bounds width and is set on each DrawContent call.
        /// </summary>
        private float offsetX;
        /// <summary>
        /// This is 9.2% of the bounds height and is set on each DrawContent call.
        /// </summary>
        private float offsetY;

        internal MultidocumentRenderer(RenderTargets.RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style) {
        }

        internal override void DrawContent() {
            // For 100 × 100 bounds, offsetX is 7.4 and offsetY is 9.2. The front sheet then starts
            // 18.4 below Top and measures 85.2 × 81.6.
            offsetX = 0.074f * RenderContext.GetBounds().Width;
            offsetY = 0.092f * RenderContext.GetBounds().Height;
            SmoothingMode previousMode = Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            RectangleF front = new RectangleF(Left, Top + 2f * offsetY, RenderContext.GetBounds().Width - 2f * offsetX, RenderContext.GetBounds().Height - 2f * offsetY);
            Pen pen = GraphicsHelper.CreateDashedPen(RenderContext.GetLine());
            // One brush spans the whole bounds, so all three sheets share a single fill mapping.
            GraphicsPath boundsPath = new GraphicsPath();
            boundsPath.AddRectangle(RenderContext.GetBounds());
            Brush brush = GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), boundsPath);
            if (!RenderContext.GetFill().IsUnfilled()) {
                Canvas.FillPath(brush, CreateWavePath(front));
                Canvas.FillPath(brush, CreateMiddleLayer());
                Canvas.FillPath(brush, CreateBackLayer());
            }

            if (!RenderContext.GetLine().IsNone()) {
                Canvas.DrawPath(pen, CreateWavePath(front));
                Canvas.DrawPath(pen, CreateMiddleLayer());
                Canvas.DrawPath(pen, CreateBackLayer());
            }

            DrawLabel();
            Canvas.SetSmoothingMode(previousMode);
        }

        /// <summary>
        /// The sides drop to 80% of the height on the right and 93% on the left. A Bezier joins
        /// them, with controls at mid-width at 80% and 113% of the height, so the bottom edge dips
        /// below the right end before rising to the left end.
        /// </summary>
        private static GraphicsPath CreateWavePath(RectangleF area) {
            PointF topLeft = new PointF(area.X, area.Y);
            PointF topRight = new PointF(area.X + area.Width, area.Y);
            PointF rightEnd = new PointF(area.X + area.Width, area.Y + 0.8f * area.Height);
            PointF leftEnd = new PointF(area.X, area.Y + 0.93f * area.Height);
            PointF firstControl = new PointF(area.X + area.Width / 2f, area.Y + 0.8f * area.Height);
            PointF secondControl = new PointF(area.X + area.Width / 2f, area.Y + area.Height * 1.13f);
            GraphicsPath path = new GraphicsPath();
            path.AddLine(topLeft, topRight);
            path.AddLine(topRight, rightEnd);
            path.AddBezier(rightEnd, firstControl, secondControl, leftEnd);
            path.AddLine(leftEnd, topLeft);
            path.CloseFigure();
            return path;
        }

        private GraphicsPath CreateMiddleLayer() {
            // Each sheet behind the front is moved right by offsetX and up by offsetY.
            return CreateLayerPath(Left + offsetX, Top + offsetY, Left + RenderContext.GetWidth() - offsetX);
        }

        private GraphicsPath CreateBackLayer() {
            // The back sheet starts at Top and reaches the full right edge of the shape.
            return CreateLayerPath(Left + 2f * offsetX, Top, Left + RenderContext.GetWidth());
        }

        /// <summary>
        /// Six points trace a strip: the top edge, down the right side to 66% of the height, in by
        /// offsetX, and back up to offsetY below the top. Closing the polygon returns to the left
        /// start point.
        /// </summary>
        private GraphicsPath CreateLayerPath(float left, float top, float right) {
            float stepBottom = top + 0.66f * RenderContext.GetHeight();
            PointF[] points = new PointF[6];
            points[0] = new PointF(left, top + offsetY);
            points[1] = new PointF(left, top);
            points[2] = new PointF(right, top);
            points[3] = new PointF(right, stepBottom);
            points[4] = new PointF(right - offsetX, stepBottom);
            points[5] = new PointF(right - offsetX, top + offsetY);
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            return path;
        }

        /// <summary>
        /// The label area is the full bounds, inset by half the line width. It is moved down by 2 ×
        /// offsetY to the top of the front sheet and narrowed by 3 × offsetX to stay clear of the
        /// sheets behind.
        /// </summary>
        internal override void DrawLabel() {
            Canvas.ResetTransform();
            RectangleF area = RenderContext.GetBounds();
            if (!RenderContext.GetLine().IsNone()) area.Inflate(-(RenderContext.GetLine().GetWidth() / 2f), -(RenderContext.GetLine().GetWidth() / 2f));
            float indent = GraphicsHelper.GetQuarterFontSize(RenderContext.GetFont());
            switch (RenderContext.GetHorizontalAlignment()) {

                case LabelAlignment.Right:
                case LabelAlignment.BottomRight:
                area.Width -= indent;
                break;

                case LabelAlignment.Left:
                case LabelAlignment.BottomLeft:
                area.X += indent;
                break;

                default:
                break;
            }

            area.X += RenderContext.GetTextMargins().GetLeft();
            area.Y += RenderContext.GetTextMargins().GetTop() + offsetY * 2f;
            area.Width -= offsetX * 3f;
            // A box shorter than the font height is stretched to that height and moved up by half
            // the difference, which keeps it centred.
            if (area.Height < RenderContext.GetFont().Height) {
                float shift = (RenderContext.GetFont().Height - area.Height) / 2f;
                area = new RectangleF(area.X, area.Y - shift, area.Width, (float) RenderContext.GetFont().Height);
            }

            GraphicsHelper.DrawLabel(Canvas, RenderContext, area, RenderContext.GetText(), RenderContext.GetTextDirection(), RenderContext.GetFont(), RenderContext.GetTextColor(), RenderContext.GetHorizontalAlignment(), RenderContext.GetVerticalAlignment());
        }
    }
}
