/*
 * Builds the outline of a band whose top and bottom edges are each two wave periods long.
 * CreatePath reads the box from ShapeContext and passes it to BuildWavePath. BuildWavePath turns
 * the first two adjustment values into a wave height and a horizontal offset between the edges,
 * then picks one of four point layouts by flip state and the offset's sign. Each layout yields one
 * closed figure: top wave, joining side, bottom wave, closing side.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System;
using EngineCore;
using Styling4;
using RenderTargets;
using Runtime3;

internal class DoubleWaveRenderer : ShapeBase
{
    internal DoubleWaveRenderer(RenderContext context, float offsetX, float offsetY, ShapeStyle style) : base(context, offsetX, offsetY, style)
    {
        Bootstrap.Initialize();
    }
    /// <summary>
    /// The bounds argument is not read; position and size come from ShapeContext, so the path
    /// follows the context's box rather than the rectangle passed in.
    /// </summary>
    internal override GraphicsPath CreatePath(RectangleF bounds)
    {
        float x = ShapeContext.GetLeft();
        float y = ShapeContext.GetTop();
        float w = ShapeContext.GetWidth();
        float h = ShapeContext.GetHeight();
        return this.BuildWavePath(x, y, w, h);
    }

    public GraphicsPath BuildWavePath(float x, float y, float w, float h)
    {
        GraphicsPath path = new GraphicsPath();
        float amplitude = 0f;
        float shift = 0f;
        if (ShapeContext.AdjustmentValues != null)
        {
            if (ShapeContext.AdjustmentValues.Values.Count > 0)
            {
                // Adjustments are in 100000ths: the first scales h, the second w. For h = 100 and
                // a first value of 10000 the amplitude is 10; with only one value the offset is 0.
                amplitude = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) * h / 100000f;
                shift = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) * w / 100000f : ((0f * w) / 100000f);
            }
            else
            {
                // An absent or empty adjustment list gives a wave height of 6.52% of h and no
                // offset.
                amplitude = ((6520f * h) / 100000f);
                shift = ((0f * w) / 100000f);
            }
        }
        else
        {
            amplitude = ((6520f * h) / 100000f);
            shift = ((0f * w) / 100000f);
        }
        // Each wave edge covers span, and the two edges sit 2·|shift| apart. For w = 200 and shift
        // = 20, span is 160, so one edge runs over x..x+160 and the other over x+40..x+200.
        float span = w - 2f * Math.Abs(shift);
        if (ShapeContext.GetFlipVertical() != ShapeContext.GetFlipHorizontal())
        {
            if (shift >= 0f)
            {
                // With one flip the layout is mirrored: the top edge runs right to left from x+w,
                // so each half-span bulges up on its right and down on its left.
                path.AddBezier(x + w, y + amplitude, x + 2f * Math.Abs(shift) + 3f * span / 4f, y - 2f * amplitude, x + 2f * Math.Abs(shift) + 3f * span / 4f, y + 4f * amplitude, x + 2f * Math.Abs(shift) + span / 2f, y + amplitude);
                path.AddBezier(x + 2f * Math.Abs(shift) + 1f * span / 2f, y + amplitude, x + 2f * Math.Abs(shift) + span / 4f, y - 2f * amplitude, x + 2f * Math.Abs(shift) + span / 4f, y + 4f * amplitude, x + 2f * Math.Abs(shift), y + amplitude);
                path.AddBezier(x, y + h - amplitude, x + span / 4f, y + h + 2f * amplitude, x + span / 4f, y + h - 4f * amplitude, x + span / 2f, y + h - amplitude);
                path.AddBezier(x + span / 2f, y + h - amplitude, x + 3f * span / 4f, y + h + 2f * amplitude, x + 3f * span / 4f, y + h - 4f * amplitude, x + span, y + h - amplitude);
                path.CloseFigure();
            }
            else
            {
                path.AddBezier(x + span, y + amplitude, x + 3f * span / 4f, y - 2f * amplitude, x + 3f * span / 4f, y + 4f * amplitude, x + span / 2f, y + amplitude);
                path.AddBezier(x + span / 2f, y + amplitude, x + span / 4f, y - 2f * amplitude, x + span / 4f, y + 4f * amplitude, x, y + amplitude);
                path.AddBezier(x + 2f * Math.Abs(shift), y + h - amplitude, x + 2f * Math.Abs(shift) + span / 4f, y + h + 2f * amplitude, x + 2f * Math.Abs(shift) + span / 4f, y + h - 4f * amplitude, x + 2f * Math.Abs(shift) + span / 2f, y + h - amplitude);
                path.AddBezier(x + 2f * Math.Abs(shift) + span / 2f, y + h - amplitude, x + 2f * Math.Abs(shift) + 3f * span / 4f, y + h + 2f * amplitude, x + 2f * Math.Abs(shift) + 3f * span / 4f, y + h - 4f * amplitude, x + w, y + h - amplitude);
                path.CloseFigure();
            }
        }
        else
        {
            if (shift >= 0f)
            {
                // Each Bezier starts and ends on the baseline y+amplitude, with control points
                // 3·amplitude above and below it. A half-span therefore bulges up then down by
                // about 0.87·amplitude, keeping the top edge roughly between y+0.13·amplitude and
                // y+1.87·amplitude.
                path.AddBezier(x, y + amplitude, x + span / 4f, y - 2f * amplitude, x + 1f * span / 4f, y + 4f * amplitude, x + span / 2f, y + amplitude);
                path.AddBezier(x + 1f * span / 2f, y + amplitude, x + 1f * span / 2f + span / 4f, y - 2f * amplitude, x + 1f * span / 2f + 1f * span / 4f, y + 4f * amplitude, x + span, y + amplitude);
                // The bottom is walked back from x+w with control offsets of the opposite sign, so
                // each bottom half-span, read left to right, still rises then falls like the top.
                // The figure joins it to the top's end, and CloseFigure adds the left side.
                path.AddBezier(x + w, y + h - amplitude, x + 2f * Math.Abs(shift) + 3f * span / 4f, y + h + 2f * amplitude, x + 2f * Math.Abs(shift) + 3f * span / 4f, y + h - 4f * amplitude, x + 2f * Math.Abs(shift) + span / 2f, y + h - amplitude);
                path.AddBezier(x + 2f * Math.Abs(shift) + span / 2f, y + h - amplitude, x + 2f * Math.Abs(shift) + 1f * span / 4f, y + h + 2f * amplitude, x + 2f * Math.Abs(shift) + 1f * span / 4f, y + h - 4f * amplitude, x + 2f * Math.Abs(shift), y + h - amplitude);
                path.CloseFigure();
            }
            else
            {
                path.AddBezier(x + 2f * Math.Abs(shift), y + amplitude, x + 2f * Math.Abs(shift) + span / 4f, y - 2f * amplitude, x + 2f * Math.Abs(shift) + 1f * span / 4f, y + 4f * amplitude, x + 2f * Math.Abs(shift) + span / 2f, y + amplitude);
                path.AddBezier(x + 2f * Math.Abs(shift) + 1f * span / 2f, y + amplitude, x + 2f * Math.Abs(shift) + 1f * span / 2f + span / 4f, y - 2f * amplitude, x + 2f * Math.Abs(shift) + 1f * span / 2f + 1f * span / 4f, y + 4f * amplitude, x + w, y + amplitude);
                path.AddBezier(x + span, y + h - amplitude, x + 3f * span / 4f, y + h + 2f * amplitude, x + 3f * span / 4f, y + h - 4f * amplitude, x + span / 2f, y + h - amplitude);
                path.AddBezier(x + span / 2f, y + h - amplitude, x + 1f * span / 4f, y + h + 2f * amplitude, x + 1f * span / 4f, y + h - 4f * amplitude, x, y + h - amplitude);
                path.CloseFigure();
            }
        }
        return path;
    }
}
