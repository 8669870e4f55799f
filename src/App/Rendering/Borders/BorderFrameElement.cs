/*
 * Draws a cylinder-like frame: a rectangular body with an elliptical cap at one end, filled and
 * outlined with the render context's fill and line, then lays out and draws the label inside it.
 * DrawBorder works out the cap height, paints the fill and then the outline under antialiasing,
 * and calls DrawContent before restoring the caller's smoothing mode. The cap height is kept in a
 * field so that DrawContent can start the text below the cap, so DrawContent depends on DrawBorder
 * having run first. Direction decides where the full cap goes: at the top for 1 or 4, at the
 * bottom for 2 or 3.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Rendering.Borders
{
    using RenderTargets;
    using EngineCore;
    using ChartGraphics;
    using Adjustments;
    using ShapeKind;
    using Styling4;

    internal class BorderFrameElement : ShapeBase
    {
        /// <summary>
        /// Height of the elliptical cap in pixels. DrawBorder sets it and DrawContent reads it;
        /// zero means the shape is drawn as a plain rectangle.
        /// </summary>
        private float capHeight = 0.0f;
        internal BorderFrameElement(RenderContext a, float b, float c, ShapeStyle e)
          : base(a, b, c, e)
        {
        }
        internal override void DrawBorder()
        {
            float a = OffsetX;
            float b = OffsetY;
            float e = RenderContext.GetBounds().Width;
            float i = RenderContext.GetBounds().Height;
            var m = new RectangleF(a, b, e, i);
            // The current smoothing mode is saved here and restored as the last step, so the
            // antialiasing set below does not carry over to later drawing.
            var n = Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            var o = new GraphicsPath();
            o.AddRectangle(m);
            // p is the body brush, built over the path of the whole rectangle, and r is the dashed
            // pen used for every outline stroke below.
            var p = GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), o);
            var r = GraphicsHelper.CreateDashedPen(RenderContext.GetLine());
            // The first adjustment is read on a 21600 scale as a share of the height: height 200
            // with value 5400 gives 200 * 5400 / 21600 = 50. With no adjustments the cap is a
            // quarter of the height, which is also 50 here.
            if (RenderContext.ShapeAdjustments.Items.Count > 0)
                capHeight = (float)m.Height * (float)((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue() / 21600f;
            else
                capHeight = (float)m.Height * 0.25f;
            // t holds the points where the straight sides meet the middle line of each cap;
            // t[0]-t[3] is the left side and t[2]-t[1] is the right side.
            PointF[] t = new PointF[4];
            if (!RenderContext.GetFill().IsEmpty())
            {
                if ((double)capHeight == 0.0)
                {
                    Canvas.FillRectangle(p, m);
                }
                else
                {
                    // Only Direction values 1 to 4 are handled, so any other value fills nothing
                    // when the cap height is nonzero.
                    switch (RenderContext.Direction)
                    {
                        case 2:
                        case 3:
                            // y and @as both start as the cap ellipse sitting on the bottom edge;
                            // @as is later moved to the top to form the far end of the body path.
                            var y = new RectangleF(a, b + (float)m.Height - capHeight, (float)RenderContext.GetBounds().Width, capHeight);
                            var @as = new RectangleF(a, b + (float)m.Height - capHeight, (float)RenderContext.GetBounds().Width, capHeight);
                            t[0] = new PointF(OffsetX, (float)m.Height - capHeight / 2f + OffsetY);
                            t[1] = new PointF((float)m.Width + OffsetX, (float)m.Height - capHeight / 2f + OffsetY);
                            t[2] = new PointF((float)m.Width + OffsetX, capHeight / 2f + OffsetY);
                            t[3] = new PointF(OffsetX, capHeight / 2f + OffsetY);
                            Brush by = null;
                            // The cap brush is chosen by fill type: a gradient gets a path brush
                            // shifted by 0.8, a pure white solid reuses the body brush, and any
                            // other solid gets a shaded brush over the cap rectangle.
                            if (RenderContext.GetFill().IsGradient())
                                by = GraphicsHelper.CreatePathBrushWithOffset(RenderContext.GetFill(), o, 0.8f, 0.0f);
                            else if (RenderContext.GetFill().GetColor().ToArgb() == Color.White.ToArgb())
                                by = p;
                            else
                                by = GraphicsHelper.CreateRectShadedBrush(RenderContext.GetFill(), y, 0.8f, 80f);
                            // The cap ellipse is filled before the body path, so wherever the two
                            // overlap the body brush paints over the cap.
                            Canvas.FillEllipse(by, y);
                            GraphicsPath cf = new GraphicsPath();
                            // The body edge follows the upper half of the bottom ellipse, goes up
                            // the left side, crosses the upper half of the moved top ellipse and
                            // comes down the right side.
                            cf.AddArc(@as, 0f, -180f);
                            cf.AddLine(t[0], t[3]);
                            @as.Y = OffsetY;
                            cf.AddArc(@as, 180f, 180f);
                            cf.AddLine(t[2], t[1]);
                            cf.CloseFigure();
                            Canvas.FillPath(p, cf);
                            break;
                        case 1:
                        case 4:
                            RectangleF ch = new RectangleF(m.Location, new SizeF((float)m.Width, capHeight));
                            RectangleF cx = new RectangleF(m.Location, new SizeF((float)m.Width, capHeight));
                            t[0] = new PointF(OffsetX, capHeight / 2f + OffsetY);
                            t[1] = new PointF((float)m.Width + OffsetX, capHeight / 2f + OffsetY);
                            // capHeight + (height - 2 * capHeight) + capHeight / 2 reduces to
                            // height - capHeight / 2: with height 200 and a cap of 50, these
                            // points sit 175 below OffsetY.
                            t[2] = new PointF((float)m.Width + OffsetX, capHeight + (m.Height - 2f * capHeight) + capHeight / 2f + OffsetY);
                            t[3] = new PointF(OffsetX, capHeight + (m.Height - 2f * capHeight) + capHeight / 2f + OffsetY);
                            Brush cb2 = null;
                            if (RenderContext.GetFill().IsGradient())
                                cb2 = GraphicsHelper.CreatePathBrushWithOffset(RenderContext.GetFill(), o, 0.8f, 0.0f);
                            else if (RenderContext.GetFill().GetColor().ToArgb() == Color.White.ToArgb())
                                cb2 = p;
                            else
                                cb2 = GraphicsHelper.CreateRectShadedBrush(RenderContext.GetFill(), ch, 0.8f, 80f);
                            Canvas.FillEllipse(cb2, ch);
                            GraphicsPath dw = new GraphicsPath();
                            // The body begins with the lower half of the top ellipse, so the top
                            // cap stays fully visible. It ends with the lower half of the ellipse
                            // moved to the bottom edge, which gives the rounded base.
                            dw.AddArc(cx, 0f, 180f);
                            dw.AddLine(t[0], t[3]);
                            cx.Y = capHeight + ((float)m.Height - 2f * capHeight + OffsetY);
                            dw.AddArc(cx, 180f, -180f);
                            dw.AddLine(t[2], t[1]);
                            dw.CloseFigure();
                            Canvas.FillPath(p, dw);
                            break;
                    }
                }
            }
            // The outline follows the same geometry as the fill, using the dashed pen. With no
            // cap, the rectangle is stroked at coordinates cut down to whole pixels.
            if (!RenderContext.GetLine().IsEmpty())
            {
                if ((double)capHeight == 0.0)
                {
                    Canvas.DrawRectangle(r, (int)a, (int)b, (int)e, (int)i);
                }
                else
                {
                    switch (RenderContext.Direction)
                    {
                        case 2:
                        case 3:
                            var dy = new RectangleF(a, b + (float)m.Height - capHeight, (float)RenderContext.GetBounds().Width, capHeight);
                            var es = new RectangleF(a, b + (float)m.Height - capHeight, (float)RenderContext.GetBounds().Width, capHeight);
                            t[0] = new PointF(OffsetX, (float)m.Height - capHeight / 2f + OffsetY);
                            t[1] = new PointF((float)m.Width + OffsetX, (float)m.Height - capHeight / 2f + OffsetY);
                            t[2] = new PointF((float)m.Width + OffsetX, capHeight / 2f + OffsetY);
                            t[3] = new PointF(OffsetX, capHeight / 2f + OffsetY);
                            // The whole cap ellipse is stroked, and then part of it is stroked
                            // again as the body arc before es moves to the top.
                            Canvas.DrawEllipse(r, dy);
                            Canvas.DrawArc(r, es, 0f, -180f);
                            Canvas.DrawLine(r, t[0], t[3]);
                            es.Y = OffsetY;
                            Canvas.DrawArc(r, es, 180f, 180f);
                            Canvas.DrawLine(r, t[2], t[1]);
                            break;
                        case 1:
                        case 4:
                            RectangleF hd = new RectangleF(m.Location, new SizeF((float)m.Width, capHeight));
                            RectangleF hm = new RectangleF(m.Location, new SizeF((float)m.Width, capHeight));
                            t[0] = new PointF(OffsetX, capHeight / 2f + OffsetY);
                            t[1] = new PointF((float)m.Width + OffsetX, capHeight / 2f + OffsetY);
                            t[2] = new PointF((float)m.Width + OffsetX, capHeight + (m.Height - 2f * capHeight) + capHeight / 2f + OffsetY);
                            t[3] = new PointF(OffsetX, capHeight + (m.Height - 2f * capHeight) + capHeight / 2f + OffsetY);
                            Canvas.DrawEllipse(r, hd);
                            Canvas.DrawArc(r, hm, 0f, 180f);
                            Canvas.DrawLine(r, t[0], t[3]);
                            hm.Y = capHeight + ((float)m.Height - 2f * capHeight + OffsetY);
                            Canvas.DrawArc(r, hm, 180f, -180f);
                            Canvas.DrawLine(r, t[2], t[1]);
                            break;
                    }
                }
            }
            // The label is drawn after the shape, so it lies on top of the fill and outline.
            DrawContent();
            Canvas.SetSmoothingMode(n);
        }
        internal override void DrawContent()
        {
            Canvas.ResetTransform();
            RectangleF a = RenderContext.GetBounds();
            // The text box is shrunk by half the line width on each side so the text stays clear
            // of the stroke.
            if (!RenderContext.GetLine().IsEmpty())
                a.Inflate(-(RenderContext.GetLine().GetWidth() / 2f), -(RenderContext.GetLine().GetWidth() / 2f));
            // Left-aligned labels are indented by a quarter of the font size, and right-aligned
            // labels lose that much width.
            float b = GraphicsHelper.GetQuarterFontSize(RenderContext.GetFont());
            if (RenderContext.GetHorizontalAlignment() == LabelAlignment.Left ||
              RenderContext.GetHorizontalAlignment() == LabelAlignment.BottomLeft)
                a.X += b;
            else if (RenderContext.GetHorizontalAlignment() == LabelAlignment.Right ||
              RenderContext.GetHorizontalAlignment() == LabelAlignment.BottomRight)
                a.Width -= b;
            a.X += (float)RenderContext.GetTextMargins().GetLeft();
            // The top is pushed down by the cap height, but the height is not reduced to match.
            a.Y += (float)RenderContext.GetTextMargins().GetTop() + capHeight;
            a.Width -= (float)RenderContext.GetTextMargins().GetRight();
            a.Height -= (float)RenderContext.GetTextMargins().GetBottom();
            // A box shorter than one line is grown to the font height around its centre: height 10
            // with font height 16 gives c = 3, so Y moves up 3 and the height becomes 16.
            if ((double)a.Height < (double)RenderContext.GetFont().Height)
            {
                float c = ((float)RenderContext.GetFont().Height - a.Height) / 2f;
                a = new RectangleF(a.X, a.Y - c, a.Width, (float)RenderContext.GetFont().Height);
            }
            GraphicsHelper.DrawLabel(Canvas, RenderContext, a, RenderContext.GetText(), RenderContext.GetTextFormat(), RenderContext.GetFont(), RenderContext.GetTextColor(), RenderContext.GetHorizontalAlignment(), RenderContext.GetVerticalAlignment());
        }
    }
}
