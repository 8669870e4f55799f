/*
 * Draws a pie wedge whose start and end come from the first two adjustment values: it fills a
 * closed pie path, then strokes only the arc, and skips each pass when its style is hidden. Both
 * passes convert the values to angles separately, but they share the num to num6 locals, so the
 * stroke pass can see angles left by the fill pass. Smoothing is set to anti-aliasing for the
 * whole draw and restored before the base class draws the style text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Arcs
{
    internal class PieArcShape : EngineCore.ShapeBase
    {
        internal PieArcShape(RenderTargets.RenderContext context, float offsetX,
                                     float offsetY,
                                     Styling4.ShapeStyle
                                         style) : base(context, offsetX, offsetY, style) => Runtime3.Bootstrap.Initialize();

        internal override void Draw()
        {
            // All drawing, including the style text, happens only when
            // Resources2.FeatureFlags.iew(12356) returns true; otherwise Draw does nothing.
            if (Resources2.FeatureFlags.iew(12356)) {
                // The current smoothing mode is kept so it can be restored after both passes.
                var smoothingMode = GraphicsCanvas.GetSmoothingMode();
                GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
                // Position comes from Left and Top, while size comes from the context bounds; this
                // one rectangle drives both the fill pie and the stroke arc.
                var rectangle = new RectangleF(Left, Top, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
                var pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
                // num and num2 hold the raw start and end values, num5 and num6 their angles in
                // degrees, and num3 and num4 the start angle and sweep handed to GDI+.
                var num  = 0f;
                var num2 = 0f;
                var num3 = 0f;
                var num4 = 0f;
                var num5 = 0f;
                var num6 = 0f;
                if (!ShapeContext.GetFillStyle().Hidden) {
                    var graphicsPath = new GraphicsPath();
                    // Missing or empty adjustment values give a start of zero, which selects the
                    // default quarter wedge below.
                    if (ShapeContext.AdjustmentValues != null) {
                        if (ShapeContext.AdjustmentValues.Values.Count > 0) {
                            num  = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]);
                            // Values[1] is read only when the list holds it; a list holding a
                            // single value keeps the end at zero.
                            num2 = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 0f;
                        } else {
                            num = 0f;
                        }
                    } else {
                        num = 0f;
                    }

                    // A start of zero or less, including the missing-value case, skips the angle
                    // maths entirely.
                    switch (num) {
                        case <= 0f:
                            // GDI+ measures angles clockwise from the positive x axis, so 270 to
                            // 360 degrees is the top-right quarter; the two lines run from the
                            // right edge's midpoint to the centre and then up to the top middle,
                            // closing a quarter wedge.
                            graphicsPath.AddArc(rectangle, 270f, 90f);
                            graphicsPath.AddLine(Left + rectangle.Width, Top + rectangle.Height / 2f,
                                Left + rectangle.Width / 2f, Top + rectangle.Height / 2f);
                            graphicsPath.AddLine(Left + rectangle.Width / 2f, Top + rectangle.Height / 2f,
                                Left + rectangle.Width / 2f, Top);
                            break;
                        default:
                            // Each band divides by its own upper limit and scales to the matching
                            // degree count, and every band reduces to value / 60000 degrees, so
                            // 5400000 gives 90 and 16200000 gives 270; a start above 21600000
                            // matches no band and leaves num5 unchanged.
                            if (num >= 0f && num <= 5400000f)
                            {
                                num5 = num / 5400000f * 90f;
                            }
                            else if (num >= 5400000f && num <= 10800000f)
                            {
                                num5 = num / 10800000f * 180f;
                            }
                            else if (num >= 10800000f && num <= 16200000f)
                            {
                                num5 = num / 16200000f * 270f;
                            }
                            else if (num >= 16200000f && num <= 21600000f)
                            {
                                num5 = num / 21600000f * 360f;
                            }

                            // The end value is converted the same way; when the list held a single
                            // value, num2 is zero and so is num6.
                            if (num2 >= 0f && num2 <= 5400000f)
                            {
                                num6 = num2 / 5400000f * 90f;
                            }
                            else if (num2 >= 5400000f && num2 <= 10800000f)
                            {
                                num6 = num2 / 10800000f * 180f;
                            }
                            else if (num2 >= 10800000f && num2 <= 16200000f)
                            {
                                num6 = num2 / 16200000f * 270f;
                            }
                            else if (num2 >= 16200000f && num2 <= 21600000f)
                            {
                                num6 = num2 / 21600000f * 360f;
                            }

                            num3 = num5;
                            // When start and end fall in the same band the sweep is the plain
                            // difference, which may be negative and then runs counter-clockwise:
                            // start 60 and end 30 degrees give -30.
                            switch (num)
                            {
                                case >= 0f and <= 5400000f when num2 >= 0f && num2 <= 5400000f:
                                    num4 = num6 - num5;
                                    break;
                                case >= 5400000f and <= 10800000f when num2 >= 5400000f && num2 <= 10800000f:
                                    num4 = num6 - num5;
                                    break;
                                case >= 10800000f and <= 16200000f when num2 >= 10800000f && num2 <= 16200000f:
                                    num4 = num6 - num5;
                                    break;
                                case >= 16200000f and <= 21600000f when num2 >= 16200000f && num2 <= 21600000f:
                                    num4 = num6 - num5;
                                    break;
                                // Across bands a negative difference wraps by 360 degrees: start
                                // 270 and end 45 give 45 - 270 = -225, and so a 135-degree sweep
                                // through zero.
                                default:
                                    num4 = num6 - num5 < 0f ? 360f - Math.Abs(num6 - num5) : num6 - num5;
                                    break;
                            }

                            // AddPie takes an integer Rectangle here, so the fill's position and
                            // size are truncated toward zero, while the stroke arc keeps float
                            // values.
                            var rect = new Rectangle((int)rectangle.X, (int)rectangle.Y, (int)rectangle.Width,
                                (int)rectangle.Height);
                            graphicsPath.AddPie(rect, num3, num4);
                            break;
                    }

                    var brush2 = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), graphicsPath);
                    GraphicsCanvas.FillPath(brush2, graphicsPath);
                }

                // The stroke pass reads the adjustment values again; unlike the fill pass, it
                // draws only an arc, with no lines to the centre.
                if (!ShapeContext.GetLineFormat().HasNoLine()) {
                    var graphicsPath2 = new GraphicsPath();
                    // num2 is assigned only inside this branch; otherwise it keeps the value left
                    // by the fill pass or its initial zero.
                    if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0) {
                        num  = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]);
                        num2 = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 0f;
                    } else {
                        num = 0f;
                    }

                    switch (num) {
                        case <= 0f:
                            // The default stroke is the bare top-right quarter arc, which matches
                            // the curved edge of the default wedge.
                            graphicsPath2.AddArc(rectangle, 270f, 90f);
                            break;
                        default:
                            if (num >= 0f && num <= 5400000f)
                            {
                                num5 = num / 5400000f * 90f;
                            }
                            else if (num >= 5400000f && num <= 10800000f)
                            {
                                num5 = num / 10800000f * 180f;
                            }
                            else if (num >= 10800000f && num <= 16200000f)
                            {
                                num5 = num / 16200000f * 270f;
                            }
                            else if (num >= 16200000f && num <= 21600000f)
                            {
                                num5 = num / 21600000f * 360f;
                            }

                            // When the end matches no band, num6 keeps the value the fill pass
                            // computed, or zero if that pass was skipped.
                            if (num2 >= 0f && num2 <= 5400000f)
                            {
                                num6 = num2 / 5400000f * 90f;
                            }
                            else if (num2 >= 5400000f && num2 <= 10800000f)
                            {
                                num6 = num2 / 10800000f * 180f;
                            }
                            else if (num2 >= 10800000f && num2 <= 16200000f)
                            {
                                num6 = num2 / 16200000f * 270f;
                            }
                            else if (num2 >= 16200000f && num2 <= 21600000f)
                            {
                                num6 = num2 / 21600000f * 360f;
                            }

                            num3 = num5;
                            // This if chain picks the sweep the same way as the fill pass's
                            // switch, so fill and outline cover the same angles.
                            if (num >= 0f && num <= 5400000f && num2 >= 0f && num2 <= 5400000f)
                            {
                                num4 = num6 - num5;
                            }
                            else if (num >= 5400000f && num <= 10800000f && num2 >= 5400000f && num2 <= 10800000f)
                            {
                                num4 = num6 - num5;
                            }
                            else if (num >= 10800000f && num <= 16200000f && num2 >= 10800000f && num2 <= 16200000f)
                            {
                                num4 = num6 - num5;
                            }
                            else if (num >= 16200000f && num <= 21600000f && num2 >= 16200000f && num2 <= 21600000f)
                            {
                                num4 = num6 - num5;
                            }
                            else
                            {
                                num4 = num6 - num5 < 0f ? 360f - Math.Abs(num6 - num5) : num6 - num5;
                            }

                            // AddArc uses the float rectangle and gives an open arc with no chords
                            // back to the centre.
                            graphicsPath2.AddArc(rectangle, num3, num4);
                            break;
                    }

                    GraphicsCanvas.DrawPath(pen, graphicsPath2);
                }

                GraphicsCanvas.SetSmoothingMode(smoothingMode);
                base.DrawStyleText();
            }
        }
    }
}
