/*
 * Draws a ribbon as five paths: the central band, two notched outer tails, and two folds beside
 * the band's lower edge. Render builds them through BuildTabPath, fills them when a fill is set,
 * strokes them when a line is set, and finishes with CompleteRender. BuildTabPath refreshes the
 * tab height and half-width fields from the adjustments on every call. The path geometry matches
 * UpRibbonRenderer's; this class differs by the rotation its constructor sets.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System;
using EngineCore;
using Styling4;
using RenderTargets;
using Annotations.Rendering;
using Runtime3;

internal class DownRibbonRenderer : ShapeBase
{
    private float tabHalfWidth;
    private float tabHeight;

    internal DownRibbonRenderer(RenderContext context, float offsetX, float offsetY, ShapeStyle style) : base(context, offsetX, offsetY, style)
    {
        Bootstrap.Initialize();
        // Rotation is set on every construction, overriding what the context held: 180 without a
        // horizontal flip, 0 with one.
        if (!ShapeContext.GetFlipHorizontal())
        {
            ShapeContext.SetRotation(180);
            return;
        }
        ShapeContext.SetRotation(0);
    }

    internal override void Render()
    {
        float x = ShapeContext.GetLeft();
        float y = ShapeContext.GetTop();
        float w = ShapeContext.GetWidth();
        float h = ShapeContext.GetHeight();
        RectangleF bounds = new RectangleF(x, y, w, h);
        GraphicsPath boundsPath = new GraphicsPath();
        boundsPath.AddRectangle(bounds);
        Brush brush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), boundsPath);
        Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLine());
        // Part numbers select the piece: 0 is the band, 1 the left tail, 2 the right tail and 3
        // the left fold; any other value gives the right fold.
        GraphicsPath bandPath = this.BuildTabPath(x, y, w, h, 0);
        GraphicsPath leftEndPath = this.BuildTabPath(x, y, w, h, 1);
        GraphicsPath rightEndPath = this.BuildTabPath(x, y, w, h, 2);
        GraphicsPath leftCurlPath = this.BuildTabPath(x, y, w, h, 3);
        GraphicsPath rightCurlPath = this.BuildTabPath(x, y, w, h, 4);

        // All fills happen before any outline is drawn, so strokes stay on top where pieces
        // overlap; an empty fill or line skips that pass.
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
    /// The tabHeight and tabHalfWidth fields are rewritten from ShapeContext's height and width,
    /// while the rest of the geometry uses the w and h arguments. Render passes the context's own
    /// box, so both agree.
    /// </summary>
    public GraphicsPath BuildTabPath(float x, float y, float w, float h, int part)
    {
        GraphicsPath path = new GraphicsPath();
        if (ShapeContext.AdjustmentValues != null)
        {
            if (ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                // Adjustments are in 100000ths. The first gives tab height as a fraction of
                // height, and the second gives half the band's width as a fraction of half the
                // shape's width. The second defaults to 50000, a quarter of the width, when
                // absent.
                tabHeight = (ShapeContext.GetHeight() * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0])) / 100000f;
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
        // With defaults and w = 400, h = 120: tabHeight ≈ 20, tabHalfWidth = 100, inset (the gap
        // from each side to the band) = 100, lowerTop ≈ 100, and bandHeight, which works out to
        // tabHeight, ≈ 20.
        float inset = w / 2f - tabHalfWidth;
        float lowerTop = h - tabHeight;
        float bandHeight = h - lowerTop;
        if (part == 0)
        {
            // Corner ellipses are 0.0555·w wide, and half of that is about 0.0277·w, the offset at
            // which the straight segments start, so lines meet arcs at their ends. This first
            // figure is an open rounded strip along y+lowerTop.
            path.AddArc(x + inset, y + lowerTop, 0.0555f * w, bandHeight / 2f, 180f, 90f);
            path.AddLine(x + inset + 0.0277f * w, y + lowerTop, x + w - 0.0277f * w - inset, y + lowerTop);
            path.AddArc(x + w - 0.0555f * w - inset, y + lowerTop, 0.0555f * w, bandHeight / 2f, -90f, 90f);
            path.StartFigure();
            path.AddLine(x + w - inset, y + h - 3f * bandHeight / 4f, x + w - inset, y + bandHeight / 4f);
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
                // The left tail runs from the band's lower edge out to the left side, down the
                // band edge and around the fold arcs. It then crosses the bottom to x, goes in to
                // the notch at x+0.125·w and back up. With w = 400 and h = 120 the notch is at
                // (x+50, y+70).
                path.AddLine(x, y + bandHeight, x + inset, y + bandHeight);
                path.AddLine(x + inset, y + bandHeight, x + inset, y + h - 3f * bandHeight / 4f);
                path.AddArc(x + inset, y + lowerTop, 0.0555f * w, bandHeight / 2f, 180f, -90f);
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
