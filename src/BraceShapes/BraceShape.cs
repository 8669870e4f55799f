/*
 * Draws a curly brace into the shape area: a radius and a tip height come from the shape
 * adjustments, then a fill path and an outline are built from four quarter arcs and two vertical
 * lines. FlipMode 1 or 2 puts the tip at the right edge and the ends at the left, and 3 or 4
 * mirrors that. Fill and outline are each skipped when their style reports no fill, and
 * anti-aliasing stays on until after the base label drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using Styling4;
using EngineCore;
using Adjustments;
using ChartGraphics;

namespace BraceShapes
{
    internal class BraceShape : ShapeBase
    {
        internal BraceShape(RenderContext canvas, float w, float h, ShapeStyle style) : base(canvas, w, h, style)
        {
        }

        internal override void DrawBackground()
        {
            float llf = this.Left;
            float luf = this.Top;
            RectangleF rlec = RenderContext.GetShapeRect();
            float width = rlec.Width;
            RectangleF rlef = RenderContext.GetShapeRect();
            float height = rlef.Height;
            // The caller's smoothing mode is saved here and put back after the label is drawn.
            SmoothingMode mode = Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            RectangleF bounds = new RectangleF(llf, luf, width, height);
            Brush b = GraphicsHelper.CreateRectBrush(RenderContext.GetFill(), bounds);
            Pen pen = GraphicsHelper.CreateDashedPen(RenderContext.GetLine());
            float radius = 0f;
            float middle = 0f;
            // radius is each arc's height and middle is the tip's distance from the top, both
            // scaled as height * value / 21600, so 1800 on a 216-high shape gives 18.
            if (RenderContext.ShapeAdjustments.Items.Count == 2)
            {
                radius = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                middle = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
            }
            else if (RenderContext.ShapeAdjustments.Items.Count == 1)
            {
                ShapeAdjustment adjust = (ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0];
                // A lone adjustment sets radius for index 327 or middle for index 328; the other
                // value keeps its default.
                if (adjust.GetIndex() == 327) radius = height * Convert.ToSingle(adjust.GetValue()) / 21600f;
                else radius = height / 10f;
                if (adjust.GetIndex() == 328) middle = height * Convert.ToSingle(adjust.GetValue()) / 21600f;
                else middle = 3f * height / 6f;
            }
            else
            {
                // Defaults: a 200-high brace gets radius 20 and its tip at y = 100.
                radius = height / 10f;
                middle = 3f * height / 6f;
            }
            switch (RenderContext.FlipMode)
            {
                // The top arc, centred on x = llf, runs from (llf, luf) to the stem at llf +
                // width/2; two arcs centred on llf + width meet at the tip (llf + width, luf +
                // middle); the bottom arc returns to (llf, luf + height).
                case 1:
                case 2:
                    if (!RenderContext.GetFill().IsNoFill())
                    {
                        GraphicsPath path = new GraphicsPath();
                        path.AddArc(llf - width / 2f, luf, width, 2f * radius, 270f, 90f);
                        path.AddLine(llf + width / 2f, luf + radius, llf + width / 2f, luf + middle - radius);
                        path.AddArc(llf + width / 2f, luf + middle - 2f * radius, width, 2f * radius, 180f, -90f);
                        path.AddArc(llf + width / 2f, luf + middle, width, 2f * radius, 270f, -90f);
                        path.AddLine(llf + width / 2f, luf + middle + radius, llf + width / 2f, luf + height - radius);
                        path.AddArc(llf - width / 2f, luf + height - 2f * radius, width, 2f * radius, 0f, 90f);
                        // CloseFigure adds the straight edge between the two ends so the fill has
                        // a bounded area.
                        path.CloseFigure();
                        Canvas.FillPath(b, path);
                    }
                    if (!RenderContext.GetLine().IsNoFill())
                    {
                        // Stroking each piece separately leaves that closing edge undrawn.
                        Canvas.DrawArc(pen, llf - width / 2f, luf, width, 2f * radius, 270f, 90f);
                        Canvas.DrawArc(pen, llf + width / 2f, luf + middle - 2f * radius, width, 2f * radius, 180f, -90f);
                        Canvas.DrawArc(pen, llf + width / 2f, luf + middle, width, 2f * radius, 270f, -90f);
                        Canvas.DrawArc(pen, llf - width / 2f, luf + height - 2f * radius, width, 2f * radius, 0f, 90f);
                        Canvas.DrawLine(pen, llf + width / 2f, luf + radius, llf + width / 2f, luf + middle - radius);
                        Canvas.DrawLine(pen, llf + width / 2f, luf + middle + radius, llf + width / 2f, luf + height - radius);
                    }
                    break;
                // Mirrored: ends at llf + width, tip at llf, with arc centres and sweep directions
                // swapped.
                case 3:
                case 4:
                    if (!RenderContext.GetFill().IsNoFill())
                    {
                        GraphicsPath path = new GraphicsPath();
                        path.AddArc(llf + width / 2f, luf, width, 2f * radius, 270f, -90f);
                        path.AddLine(llf + width / 2f, luf + radius, llf + width / 2f, luf + middle - radius);
                        path.AddArc(llf - width / 2f, luf + middle - 2f * radius, width, 2f * radius, 0f, 90f);
                        path.AddArc(llf - width / 2f, luf + middle, width, 2f * radius, 270f, 90f);
                        path.AddLine(llf + width / 2f, luf + middle + radius, llf + width / 2f, luf + height - radius);
                        path.AddArc(llf + width / 2f, luf + height - 2f * radius, width, 2f * radius, 180f, -90f);
                        path.CloseFigure();
                        Canvas.FillPath(b, path);
                    }
                    if (!RenderContext.GetLine().IsNoFill())
                    {
                        Canvas.DrawArc(pen, llf + width / 2f, luf, width, 2f * radius, 270f, -90f);
                        Canvas.DrawArc(pen, llf - width / 2f, luf + middle - 2f * radius, width, 2f * radius, 0f, 90f);
                        Canvas.DrawArc(pen, llf - width / 2f, luf + middle, width, 2f * radius, 270f, 90f);
                        Canvas.DrawArc(pen, llf + width / 2f, luf + height - 2f * radius, width, 2f * radius, 180f, -90f);
                        Canvas.DrawLine(pen, llf + width / 2f, luf + radius, llf + width / 2f, luf + middle - radius);
                        Canvas.DrawLine(pen, llf + width / 2f, luf + middle + radius, llf + width / 2f, luf + height - radius);
                    }
                    break;
            }
            // Runs before the saved mode is restored, so the label is anti-aliased too.
            base.DrawContent();
            Canvas.SetSmoothingMode(mode);
        }
    }
}
