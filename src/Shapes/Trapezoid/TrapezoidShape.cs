/*
 * Builds a four-sided outline whose top and bottom edges have equal length and are shifted
 * horizontally against each other by an adjustment-based amount, and draws its label inside a
 * narrowed rectangle. CreatePath picks the slant direction from FlipMode and falls back to the
 * plain rectangle when the shift is zero or less. DrawContent resets the canvas transform, keeps
 * text inside the stroke and, for left or right alignment, trims a quarter of the shape width plus
 * a font-based padding.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using Styling4;
using EngineCore;
using Adjustments;
using ChartGraphics;
using ShapeKind;

namespace Shapes.Trapezoid
{
    internal class TrapezoidShape : ShapeBase
    {
        internal TrapezoidShape(RenderContext canvas, float w, float h, ShapeStyle style) : base(canvas, w, h, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            float adjval;
            // The shift is the adjustment times width / 21600; the default for a 200-wide shape is
            // about 50.9.
            if (RenderContext.ShapeAdjustments.Items.Count > 0) adjval = rect.Width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
            else adjval = rect.Width * 0.25444445f;
            if (adjval <= 0)
            {
                path.AddRectangle(rect);
                path.CloseFigure();
                return path;
            }
            PointF[] ps = new PointF[4];
            switch (RenderContext.FlipMode)
            {
                // The top edge starts adjval in from the left and the bottom edge ends adjval
                // short of the right, so the sides lean right; cases 2 and 4 mirror this.
                case 1:
                case 3:
                    ps[0] = new PointF(adjval + this.oftx, this.ofty);
                    ps[1] = new PointF(rect.Width + this.oftx, this.ofty);
                    ps[2] = new PointF(rect.Width - adjval + this.oftx, rect.Height + this.ofty);
                    ps[3] = new PointF(this.oftx, rect.Height + this.ofty);
                    break;
                case 2:
                case 4:
                    ps[0] = new PointF(this.oftx, this.ofty);
                    ps[1] = new PointF(rect.Width - adjval + this.oftx, this.ofty);
                    ps[2] = new PointF(rect.Width + this.oftx, rect.Height + this.ofty);
                    ps[3] = new PointF(adjval + this.oftx, rect.Height + this.ofty);
                    break;
            }

            path.AddLine(ps[0], ps[1]);
            path.AddLine(ps[1], ps[2]);
            path.AddLine(ps[2], ps[3]);
            path.AddLine(ps[3], ps[0]);
            path.CloseFigure();
            return path;
        }

        internal override void DrawContent()
        {
            Canvas.ResetTransform();
            RectangleF rect = RenderContext.GetShapeRect();
            // Shrinking by half the line width keeps the text clear of the stroke.
            if (!RenderContext.GetLine().IsNoFill()) rect.Inflate(-(RenderContext.GetLine().GetWidth() / 2f), -(RenderContext.GetLine().GetWidth() / 2f));
            RectangleF bounds = RenderContext.GetShapeRect();
            // The trimmed margin is a fixed quarter of the width, not adjval: with width 200 and a
            // padding of 3, left alignment moves X right by 53 and narrows by 53, right alignment
            // only narrows by 53, and other alignments keep the full rectangle.
            float slant = bounds.Width / 4f;
            float pad = GraphicsHelper.GetQuarterFontSize(RenderContext.GetFont());
            LabelAlignment align = RenderContext.GetAlignment();
            if (align == LabelAlignment.Left || align == LabelAlignment.TopLeft || align == LabelAlignment.BottomLeft)
            {
                rect.X += pad + slant;
                rect.Width -= pad + slant;
            }
            else if (align == LabelAlignment.Right || align == LabelAlignment.TopRight || align == LabelAlignment.BottomRight)
            {
                rect.Width -= pad + slant;
            }
            rect.X += (float)RenderContext.GetTextOffset().GetX();
            rect.Y += (float)RenderContext.GetTextOffset().GetY();
            GraphicsHelper.DrawLabel(Canvas, RenderContext, rect, RenderContext.GetText(), RenderContext.GetTextFormat(), RenderContext.GetFont(), RenderContext.GetTextColor(), RenderContext.GetAlignment(), RenderContext.GetLineAlignment());
        }
    }
}
