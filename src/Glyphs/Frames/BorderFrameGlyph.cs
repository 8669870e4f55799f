/*
 * Draws a frame shape made of five sub-paths: a body, two end pieces and two curls. Each sub-path
 * is filled and stroked on its own. Draw asks BuildFramePath for each part by index, makes a brush
 * for each path, fills all five when the context fill is not empty, strokes them with one dashed
 * pen when the line is not empty, and then draws the text. BuildFramePath recomputes rollSize and
 * halfBodyWidth from the context's adjustments on every call. All five calls therefore share these
 * fields, and each call overwrites them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Adjustments;
using ChartGraphics;
using EngineCore;

namespace Glyphs.Frames
{
    internal class BorderFrameGlyph : ShapeBase
    {
        /// <summary>
        /// Half the width of the central body, rewritten by every BuildFramePath call; width / 2
        /// minus this value gives the inset where each end piece meets the body.
        /// </summary>
        private float halfBodyWidth;
        /// <summary>
        /// Height of the band at the bottom of the body where the curls sit, rewritten by every
        /// BuildFramePath call.
        /// </summary>
        private float rollSize;

        internal override void Draw()
        {
            float left = RenderContext.GetLeft();
            float top = RenderContext.GetTop();
            float width = RenderContext.GetWidth();
            float height = RenderContext.GetHeight();
            RectangleF rect = new RectangleF(left, top, width, height);
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddRectangle(rect);
            GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), graphicsPath);
            Pen pen = GraphicsHelper.CreateDashedPen(RenderContext.GetLine());
            // All five paths are built before any drawing, so each fill and its stroke use the
            // same geometry; the part indices are 0 body, 1 left end, 2 right end, 3 left curl and
            // 4 right curl.
            GraphicsPath bodyPath = this.BuildFramePath(left, top, width, height, 0);
            Brush bodyBrush = GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), bodyPath);
            GraphicsPath leftEndPath = this.BuildFramePath(left, top, width, height, 1);
            Brush leftEndBrush = GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), leftEndPath);
            GraphicsPath rightEndPath = this.BuildFramePath(left, top, width, height, 2);
            Brush rightEndBrush = GraphicsHelper.CreatePathBrush(RenderContext.GetFill(), rightEndPath);
            GraphicsPath leftCurlPath = this.BuildFramePath(left, top, width, height, 3);
            // Only the two curl brushes go through CreatePathBrushWithOffset, with the arguments
            // 0.8f and 0f; the body and both ends use the plain path brush.
            Brush leftCurlBrush = GraphicsHelper.CreatePathBrushWithOffset(RenderContext.GetFill(), leftCurlPath, 0.8f, 0f);
            GraphicsPath rightCurlPath = this.BuildFramePath(left, top, width, height, 4);
            Brush rightCurlBrush = GraphicsHelper.CreatePathBrushWithOffset(RenderContext.GetFill(), rightCurlPath, 0.8f, 0f);
            // The brushes are created whether or not the fill is empty; only the FillPath calls
            // are skipped.
            if (!RenderContext.GetFill().IsEmpty())
            {
                Canvas.FillPath(bodyBrush, bodyPath);
                Canvas.FillPath(leftEndBrush, leftEndPath);
                Canvas.FillPath(rightEndBrush, rightEndPath);
                Canvas.FillPath(leftCurlBrush, leftCurlPath);
                Canvas.FillPath(rightCurlBrush, rightCurlPath);
            }
            // Strokes come after every fill, so no later fill can paint over an outline.
            if (!RenderContext.GetLine().IsEmpty())
            {
                Canvas.DrawPath(pen, bodyPath);
                Canvas.DrawPath(pen, leftEndPath);
                Canvas.DrawPath(pen, rightEndPath);
                Canvas.DrawPath(pen, leftCurlPath);
                Canvas.DrawPath(pen, rightCurlPath);
            }
            // Text is drawn last, so it sits on top of the filled and stroked shape.
            base.DrawText();
        }

        /// <summary>
        /// Builds one of the five sub-paths, chosen by part, inside the given rectangle. The two
        /// size fields are derived from the context's own height and width, not from the height and
        /// width parameters.
        /// </summary>
        internal GraphicsPath BuildFramePath(float left, float top, float width, float height, int part)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            // With two adjustments, item 0 sets the roll size and item 1 sets the body width, both
            // on a 0–21600 scale.
            if (RenderContext.ShapeAdjustments.Items.Count == 2)
            {
                // Example: a value of 5452 and a height of 216 give a rollSize of 216 * 5452 /
                // 21600 = 54.52.
                this.rollSize = RenderContext.GetHeight() * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                // The value is subtracted from 21600, so larger values give a narrower body. A
                // value of 2847 gives 18753, the same as the default. A value of 0 gives width /
                // 3, which leaves an inset of width / 6.
                this.halfBodyWidth = RenderContext.GetWidth() / 3f * Convert.ToSingle(21600f - ((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
            }
            else if (RenderContext.ShapeAdjustments.Items.Count == 1)
            {
                // With one adjustment, property id 327 makes it the roll size and 328 makes it the
                // body width, and the other measure takes its default. Any other id leaves both
                // measures at their defaults.
                if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 327)
                {
                    this.rollSize = RenderContext.GetHeight() * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                }
                else
                {
                    this.rollSize = RenderContext.GetHeight() * 5452f / 21600f;
                }
                if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetPropertyId() == 328)
                {
                    this.halfBodyWidth = RenderContext.GetWidth() / 3f * Convert.ToSingle(21600f - ((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                }
                else
                {
                    this.halfBodyWidth = RenderContext.GetWidth() / 3f * 18753f / 21600f;
                }
            }
            else
            {
                // Defaults when there are no adjustments, or more than two. Example: height 216
                // and width 300 give rollSize 54.52 and halfBodyWidth 100 * 18753 / 21600 ≈ 86.82.
                this.rollSize = RenderContext.GetHeight() * 5452f / 21600f;
                this.halfBodyWidth = RenderContext.GetWidth() / 3f * 18753f / 21600f;
            }
            // Continuing the example: inset = 150 − 86.82 = 63.18, the distance from each outer
            // edge to the body side.
            float inset = width / 2f - this.halfBodyWidth;
            float rollTop = height - this.rollSize;
            // roll works out to rollSize again; rollTop is the offset from top where the bottom
            // band begins.
            float roll = height - rollTop;
            // Part 0 is the body, 1 the left end, 2 the right end and 3 the left curl; every other
            // value, not only 4, draws the right curl.
            if (part != 0)
            {
                if (part != 1)
                {
                    if (part != 2)
                    {
                        if (part != 3)
                        {
                            // Right curl: a horizontal mirror of part 3 about the body's right
                            // side. Two small arcs, each 0.0555 of the width wide and half the
                            // roll tall, then StartFigure begins a separate open vertical and
                            // horizontal fold line.
                            graphicsPath.AddArc(left + width - 0.0555f * width - inset, top + rollTop, 0.0555f * width, roll / 2f, 270f, 180f);
                            graphicsPath.AddArc(left + width - inset - 0.1277f * width, top + rollTop + roll / 2f, 0.0555f * width, roll / 2f, 270f, -90f);
                            graphicsPath.StartFigure();
                            graphicsPath.AddLine(left + width - inset - 0.1277f * width, top + height - roll / 4f, left + width - inset - 0.1277f * width, top + rollTop);
                            graphicsPath.AddLine(left + width - inset - 0.1277f * width, top + rollTop, left + width - inset - 0.0277f * width, top + rollTop);
                        }
                        else
                        {
                            graphicsPath.AddArc(left + inset, top + rollTop, 0.0555f * width, roll / 2f, 270f, -180f);
                            graphicsPath.AddArc(left + inset + 0.0722f * width, top + rollTop + roll / 2f, 0.0555f * width, roll / 2f, 270f, 90f);
                            graphicsPath.StartFigure();
                            graphicsPath.AddLine(left + inset + 0.1277f * width, top + height - roll / 4f, left + inset + 0.1277f * width, top + rollTop);
                            graphicsPath.AddLine(left + inset + 0.1277f * width, top + rollTop, left + inset + 0.0277f * width, top + rollTop);
                        }
                    }
                    else
                    {
                        // Right end: a closed outline that runs from the outer right edge at top +
                        // roll inward to the body side, down to the band, around two arcs, and
                        // back through a notch point at 0.875 of the width.
                        graphicsPath.AddLine(left + width, top + roll, left + width - inset, top + roll);
                        graphicsPath.AddLine(left + width - inset, top + roll, left + width - inset, top + height - 3f * roll / 4f);
                        graphicsPath.AddArc(left + width - 0.0555f * width - inset, top + rollTop, 0.0555f * width, roll / 2f, 0f, 90f);
                        graphicsPath.AddArc(left + width - inset - 0.1277f * width, top + rollTop + roll / 2f, 0.0555f * width, roll / 2f, 270f, -180f);
                        graphicsPath.AddLine(left + width, top + height, left + 0.875f * width, top + roll + rollTop / 2f);
                        graphicsPath.AddLine(left + 0.875f * width, top + roll + rollTop / 2f, left + width, top + roll);
                        graphicsPath.CloseFigure();
                    }
                }
                else
                {
                    // Left end: the mirror of part 2, with its notch point at 0.125 of the width
                    // and top + roll + rollTop / 2.
                    graphicsPath.AddLine(left, top + roll, left + inset, top + roll);
                    graphicsPath.AddLine(left + inset, top + roll, left + inset, top + height - 3f * roll / 4f);
                    graphicsPath.AddArc(left + inset, top + rollTop, 0.0555f * width, roll / 2f, 180f, -90f);
                    graphicsPath.AddLine(left + inset + 0.0277f * width, top + height - roll / 2f, left + inset + 0.1f * width, top + height - roll / 2f);
                    graphicsPath.AddArc(left + inset + 0.0722f * width, top + rollTop + roll / 2f, 0.0555f * width, roll / 2f, 270f, 180f);
                    graphicsPath.AddLine(left, top + height, left + 0.125f * width, top + roll + rollTop / 2f);
                    graphicsPath.AddLine(left + 0.125f * width, top + roll + rollTop / 2f, left, top + roll);
                    graphicsPath.CloseFigure();
                }
            }
            else
            {
                // Body: the first figure is the lower edge at rollTop with rounded ends. After
                // StartFigure, the second runs up the right side, across the top with rounded
                // corners and down the left side. Both figures stay open.
                graphicsPath.AddArc(left + inset, top + rollTop, 0.0555f * width, roll / 2f, 180f, 90f);
                graphicsPath.AddLine(left + inset + 0.0277f * width, top + rollTop, left + width - 0.0277f * width - inset, top + rollTop);
                graphicsPath.AddArc(left + width - 0.0555f * width - inset, top + rollTop, 0.0555f * width, roll / 2f, -90f, 90f);
                graphicsPath.StartFigure();
                graphicsPath.AddLine(left + width - inset, top + height - 3f * roll / 4f, left + width - inset, top + roll / 4f);
                graphicsPath.AddArc(left + width - 0.0555f * width - inset, top, 0.0555f * width, roll / 2f, 0f, -90f);
                graphicsPath.AddLine(left + width - inset - 0.0277f * width, top, left + inset + 0.0277f * width, top);
                graphicsPath.AddArc(left + inset, top, 0.0555f * width, roll / 2f, 270f, -90f);
                graphicsPath.AddLine(left + inset, top + roll / 4f, left + inset, top + height - 3f * roll / 4f);
            }
            return graphicsPath;
        }
    }
}
