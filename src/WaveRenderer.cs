/*
 * Builds the closed outline of a band with a single-period wave along its top and bottom edges,
 * using the same scheme as the double wave but with one Bezier per edge. CreatePath takes the box
 * from ShapeContext. BuildWavePath reads a height and an edge offset from the adjustments and
 * chooses a layout by flip state and the offset's sign.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System;
using EngineCore;
using Styling4;
using RenderTargets;
using Runtime3;

internal class WaveRenderer : ShapeBase
{
    internal WaveRenderer(RenderContext context, float offsetX, float offsetY, ShapeStyle style) : base(context, offsetX, offsetY, style)
    {
        Bootstrap.Initialize();
    }

    /// <summary>
    /// Ignores bounds; the path is built from ShapeContext's own position and size.
    /// </summary>
    internal override GraphicsPath CreatePath(RectangleF bounds)
    {
        float x = ShapeContext.GetLeft();
        float y = ShapeContext.GetTop();
        float w = ShapeContext.GetWidth();
        float h = ShapeContext.GetHeight();
        return this.BuildWavePath(x, y, w, h);
    }

    private GraphicsPath BuildWavePath(float x, float y, float w, float h)
    {
        GraphicsPath path = new GraphicsPath();
        float amplitude = 0f;
        float shift = 0f;
        if (ShapeContext.AdjustmentValues != null)
        {
            if (ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                amplitude = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) * h / 100000f;
                shift = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) * w / 100000f : ((0f * w) / 100000f);
            }
            else
            {
                // Without usable adjustments the wave height defaults to 12.5% of h and the offset
                // to 0; for h = 80 that is an amplitude of 10.
                amplitude = ((12500f * h) / 100000f);
                shift = ((0f * w) / 100000f);
            }
        }
        else
        {
            amplitude = ((12500f * h) / 100000f);
            shift = ((0f * w) / 100000f);
        }
        // Each edge spans w − 2·|shift|. With w = 100 and shift = −10, span is 80, the top runs
        // over x+20..x+100 and the bottom over x..x+80.
        float span = w - 2f * Math.Abs(shift);
        if (ShapeContext.GetFlipVertical() == ShapeContext.GetFlipHorizontal())
        {
            if (shift >= 0f)
            {
                // One Bezier over the whole span, with both control points at its middle
                // 3·amplitude above and below the baseline, gives one up-then-down period. The
                // bottom edge is then walked back from x+w so CloseFigure can add the left side.
                path.AddBezier(x, y + amplitude, x + span / 2f, y - 2f * amplitude, x + 1f * span / 2f, y + 4f * amplitude, x + span, y + amplitude);
                path.AddBezier(x + w, y + h - amplitude, x + 2f * Math.Abs(shift) + 1f * span / 2f, y + h + 2f * amplitude, x + 2f * Math.Abs(shift) + span / 2f, y + h - 4f * amplitude, x + 2f * Math.Abs(shift), y + h - amplitude);
                path.CloseFigure();
            }
            else
            {
                path.AddBezier(x + 2f * Math.Abs(shift), y + amplitude, x + 2f * Math.Abs(shift) + span / 2f, y - 2f * amplitude, x + 2f * Math.Abs(shift) + span / 2f, y + 4f * amplitude, x + w, y + amplitude);
                path.AddBezier(x + span, y + h - amplitude, x + span / 2f, y + h + 2f * amplitude, x + span / 2f, y + h - 4f * amplitude, x, y + h - amplitude);
                path.CloseFigure();
            }
        }
        else
        {
            // A flip on one axis mirrors the wave across its vertical centre line.
            if (shift >= 0f)
            {
                path.AddBezier(x + w, y + amplitude, x + w - span / 2f, y - 2f * amplitude, x + w - span / 2f, y + 4f * amplitude, x + w - span, y + amplitude);
                path.AddBezier(x, y + h - amplitude, x + span / 2f, y + h + 2f * amplitude, x + span / 2f, y + h - 4f * amplitude, x + span, y + h - amplitude);
                path.CloseFigure();
            }
            else
            {
                path.AddBezier(x + span, y + amplitude, x + span / 2f, y - 2f * amplitude, x + span / 2f, y + 4f * amplitude, x, y + amplitude);
                path.AddBezier(x + 2f * Math.Abs(shift), y + h - amplitude, x + w - span / 2f, y + h + 2f * amplitude, x + w - span / 2f, y + h - 4f * amplitude, x + w, y + h - amplitude);
                path.CloseFigure();
            }
        }
        return path;
    }
}
