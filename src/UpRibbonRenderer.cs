/*
 * Draws a ribbon from five separately built paths: the band with its rounded top, a tail on each
 * side ending in a V notch, and a fold piece at each lower corner of the band. Render sizes
 * everything from ShapeContext and builds the pieces in part order 0 to 4. It fills them when a
 * fill is set, strokes them when a line is set, then calls CompleteRender. Unlike the down
 * variant, the constructor leaves the context's rotation untouched.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System;
using EngineCore;
using Styling4;
using RenderTargets;
using Annotations.Rendering;
using Runtime3;

internal class UpRibbonRenderer : ShapeBase
{
    private float tabHalfWidth;
    private float tabHeight;

    internal UpRibbonRenderer(RenderContext context, float offsetX, float offsetY, ShapeStyle style) : base(context, offsetX, offsetY, style)
    {
        Bootstrap.Initialize();
    }

    internal override void Render()
    {
        float x = ShapeContext.GetLeft();
        float y = ShapeContext.GetTop();
        float w = ShapeContext.GetWidth();
        float h = ShapeContext.GetHeight();
        RectangleF bounds = new RectangleF(x, y, w, h);
        // The brush comes from the fill plus a rectangle path over the whole box, and that one
        // brush is shared by all five pieces rather than made per piece.
        GraphicsPath boundsPath = new GraphicsPath();
        boundsPath.AddRectangle(bounds);
        Brush brush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), boundsPath);
        Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLine());
        GraphicsPath bandPath = this.BuildTabPath(x, y, w, h, 0);
        GraphicsPath leftEndPath = this.BuildTabPath(x, y, w, h, 1);
        GraphicsPath rightEndPath = this.BuildTabPath(x, y, w, h, 2);
        GraphicsPath leftCurlPath = this.BuildTabPath(x, y, w, h, 3);
        GraphicsPath rightCurlPath = this.BuildTabPath(x, y, w, h, 4);
        
        // Filling everything first and stroking afterwards keeps every outline above every fill.
        // An empty fill draws only outlines, and an empty line draws only fills.
        if (!ShapeContext.GetFill().IsEmpty())
        {
            GraphicsCanvas.FillPath(brush, bandPath);
            GraphicsCanvas.FillPath(brush, leftEndPath);
            GraphicsCanvas.FillPath(brush, rightEndPath);
            GraphicsCanvas.FillPath(brush, leftCurlPath);
            GraphicsCanvas.FillPath(brush, rightCurlPath);
        }
        if (!ShapeContext.GetLine().IsEmpty())
        {
            GraphicsCanvas.DrawPath(pen, bandPath);
            GraphicsCanvas.DrawPath(pen, leftEndPath);
            GraphicsCanvas.DrawPath(pen, rightEndPath);
            GraphicsCanvas.DrawPath(pen, leftCurlPath);
            GraphicsCanvas.DrawPath(pen, rightCurlPath);
        }
        
        base.CompleteRender();
        return;
    }

    /// <summary>
    /// Only 0 to 3 are tested explicitly; every other value, not just 4, yields the right fold.
    /// Each call returns a new path and overwrites the two tab fields.
    /// </summary>
    internal GraphicsPath BuildTabPath(float x, float y, float w, float h, int part)
    {
        GraphicsPath path = new GraphicsPath();
        if (ShapeContext.AdjustmentValues != null)
        {
            if (ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                tabHeight = (ShapeContext.GetHeight() * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0])) / 100000f;
                // The second adjustment scales half the width, so 50000 gives a band half as wide
                // as the shape. For w = 400 and a second value of 80000, tabHalfWidth is 160 and
                // inset is 40.
                tabHalfWidth = (ShapeContext.GetWidth() / 2f * (ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 50000f)) / 100000f;
            }
            else
            {
                tabHeight = (ShapeContext.GetHeight() * 16667f) / 100000f;
                tabHalfWidth = (ShapeContext.GetWidth() / 2f * 50000f) / 100000f;
            }
        }
        else
        {
            tabHeight = (ShapeContext.GetHeight() * 16667f) / 100000f;
            tabHalfWidth = (ShapeContext.GetWidth() / 2f * 50000f) / 100000f;
        }
        // inset shrinks as the band widens and reaches 0 at a second adjustment of 100000;
        // bandHeight reduces back to tabHeight.
        float inset = w / 2f - tabHalfWidth;
        float lowerTop = h - tabHeight;
        float bandHeight = h - lowerTop;
        if (part == 0)
        {
            // h − 3·bandHeight/4 equals lowerTop + bandHeight/4, the height at which the strip's
            // end arcs meet the band's sides. That is where the side lines of the second figure
            // stop.
            path.AddArc(x + inset, y + lowerTop, 0.0555f * w, bandHeight / 2f, 180f, 90f);
            path.AddLine(x + inset + 0.0277f * w, y + lowerTop, x + w - 0.0277f * w - inset, y + lowerTop);
            path.AddArc(x + w - 0.0555f * w - inset, y + lowerTop, 0.0555f * w, bandHeight / 2f, -90f, 90f);
            path.StartFigure();
            path.AddLine(x + w - inset, y + h - 3f * bandHeight / 4f, x + w - inset, y + bandHeight / 4f);
            // Sweeps are negative here, so this figure runs counterclockwise: up the right side,
            // over the top from right to left, and down the left side.
            path.AddArc(x + w - 0.0555f * w - inset, y, 0.0555f * w, bandHeight / 2f, 0f, -90f);
            path.AddLine(x + w - inset - 0.0277f * w, y, x + inset + 0.0277f * w, y);
            path.AddArc(x + inset, y, 0.0555f * w, bandHeight / 2f, 270f, -90f);
            path.AddLine(x + inset, y + bandHeight / 4f, x + inset, y + h - 3f * bandHeight / 4f);
        }
        else
        {
            if (part != 1)
            {
                if (part != 2)
                {
                    if (part != 3)
                    {
                        path.AddArc(x + w - 0.0555f * w - inset, y + lowerTop, 0.0555f * w, bandHeight / 2f, 270f, 180f);
                        path.AddArc(x + w - inset - 0.1277f * w, y + lowerTop + bandHeight / 2f, 0.0555f * w, bandHeight / 2f, 270f, -90f);
                        path.StartFigure();
                        path.AddLine(x + w - inset - 0.1277f * w, y + h - bandHeight / 4f, x + w - inset - 0.1277f * w, y + lowerTop);
                        path.AddLine(x + w - inset - 0.1277f * w, y + lowerTop, x + w - inset - 0.0277f * w, y + lowerTop);
                    }
                    else
                    {
                        path.AddArc(x + inset, y + lowerTop, 0.0555f * w, bandHeight / 2f, 270f, -180f);
                        path.AddArc(x + inset + 0.0722f * w, y + lowerTop + bandHeight / 2f, 0.0555f * w, bandHeight / 2f, 270f, 90f);
                        path.StartFigure();
                        path.AddLine(x + inset + 0.1277f * w, y + h - bandHeight / 4f, x + inset + 0.1277f * w, y + lowerTop);
                        path.AddLine(x + inset + 0.1277f * w, y + lowerTop, x + inset + 0.0277f * w, y + lowerTop);
                    }
                }
                else
                {
                    // The right tail mirrors the left: its notch point sits at 0.875·w, an eighth
                    // of the width in from the right side, at height y + bandHeight + lowerTop/2.
                    path.AddLine(x + w, y + bandHeight, x + w - inset, y + bandHeight);
                    path.AddLine(x + w - inset, y + bandHeight, x + w - inset, y + h - 3f * bandHeight / 4f);
                    path.AddArc(x + w - 0.0555f * w - inset, y + lowerTop, 0.0555f * w, bandHeight / 2f, 0f, 90f);
                    path.AddArc(x + w - inset - 0.1277f * w, y + lowerTop + bandHeight / 2f, 0.0555f * w, bandHeight / 2f, 270f, -180f);
                    path.AddLine(x + w, y + h, x + 0.875f * w, y + bandHeight + lowerTop / 2f);
                    path.AddLine(x + 0.875f * w, y + bandHeight + lowerTop / 2f, x + w, y + bandHeight);
                    path.CloseFigure();
                }
            }
            else
            {
                path.AddLine(x, y + bandHeight, x + inset, y + bandHeight);
                path.AddLine(x + inset, y + bandHeight, x + inset, y + h - 3f * bandHeight / 4f);
                path.AddArc(x + inset, y + lowerTop, 0.0555f * w, bandHeight / 2f, 180f, -90f);
                // 0.1·w is about 0.0277·w + 0.0722·w, the horizontal centre of the next arc's
                // ellipse. This line therefore ends at that arc's top point, where its 270° sweep
                // begins.
                path.AddLine(x + inset + 0.0277f * w, y + h - bandHeight / 2f, x + inset + 0.1f * w, y + h - bandHeight / 2f);
                path.AddArc(x + inset + 0.0722f * w, y + lowerTop + bandHeight / 2f, 0.0555f * w, bandHeight / 2f, 270f, 180f);
                path.AddLine(x, y + h, x + 0.125f * w, y + bandHeight + lowerTop / 2f);
                path.AddLine(x + 0.125f * w, y + bandHeight + lowerTop / 2f, x, y + bandHeight);
                path.CloseFigure();
            }
        }
        return path;
    }
}
