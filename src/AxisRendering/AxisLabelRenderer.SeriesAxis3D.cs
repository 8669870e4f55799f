/*
 * Draws the category axis of a 3D chart: the axis line, one label per category laid out along the
 * axis edge, and tick marks up the wall's vertical edge. DrawAxisLabels turns the value axis
 * crossing into a pixel offset on the extent height. It draws the line at the edge and/or at that
 * offset, places each label from the edge's slope, then calls DrawTickMarks2 with the offset and
 * the category count. DrawTickMarks2 and DrawScaledTickMarks both walk Y from wall corner 0 over
 * the extent height. When given a positive offset, they make a second pass with the corner moved
 * right by that offset. Each method first checks a feature flag and may return early on it.
 */
using System;
using System.Drawing;
using ChartLayout;
using Charting.Pens;
using ChartGeometry;
using ChartAxisModel;
using DateAxisUnits;
using AxisLabelStyles;
using ChartRenderModels;
using AxisLayoutMath;

namespace AxisRendering
{
    internal partial struct AxisLabelRenderer
    {
        /// <summary>
        /// Ticks are spaced by splitting the extent height into divisions equal steps; a major tick
        /// falls every TickMarkSpacing steps and a minor tick half a spacing before each major.
        /// Example: height 200, divisions 4, TickMarkSpacing 1, normal order: step = -200 / 4 =
        /// -50, majors at corner Y, Y-50, ..., Y-200 (five ticks), minors at Y-25, Y-75, ...,
        /// Y-175, while the one at Y+25 before the first major lies outside and is skipped.
        /// </summary>
        private static void DrawTickMarks2(RenderTargets.RenderContext context, Axis2 axis, int offset, int divisions)
        {
            if (Resources2.FeatureFlags.IsSet(8908))
            {
                return;
            }
            ChartModel model = axis.GetChartModel();
            AxisExtent extent = model.GetExtent();
            // Every tick is drawn with the axis line format, so a hidden line, or both tick kinds
            // set to None, leaves nothing to draw.
            if (axis.MajorTickMark == TickMarkStyle.TickMarkKind.None && axis.MinorTickMark == TickMarkStyle.TickMarkKind.None || !axis.GetLineFormat().IsVisible())
            {
                return;
            }
            PointF[] corners = ChartLayoutEngine.GetWallCorners(model);
            // Runs once, or twice when offset is positive: the end of a pass moves corner 0 right
            // by offset and zeroes offset, so the second pass returns.
            for (; ; )
            {
                bool majorInside = false;
                bool majorOutside = false;
                // Cross sets both flags; Inside draws from the edge toward larger X and Outside
                // toward smaller X; None or any other value sets neither.
                switch (axis.MajorTickMark)
                {
                    case TickMarkStyle.TickMarkKind.Cross:
                        majorInside = true;
                        majorOutside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Inside:
                        majorInside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Outside:
                        majorOutside = true;
                        break;
                }
                bool minorInside = false;
                bool minorOutside = false;
                switch (axis.MinorTickMark)
                {
                    case TickMarkStyle.TickMarkKind.Cross:
                        minorInside = true;
                        minorOutside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Inside:
                        minorInside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Outside:
                        minorOutside = true;
                        break;
                }
                PointF start;
                PointF end;
                // Reversed order starts at the top (corner Y minus the extent height) and walks
                // down to the corner, so step comes out positive instead of negative.
                if (axis.IsPlotOrderReversed)
                {
                    start = new PointF(corners[0].X, corners[0].Y - extent.GetHeight());
                    end = new PointF(corners[0].X, corners[0].Y);
                }
                else
                {
                    start = new PointF(corners[0].X, corners[0].Y);
                    end = new PointF(corners[0].X, corners[0].Y - extent.GetHeight());
                }
                // step is signed pixels per division; with divisions 0 it is infinite or NaN, and
                // the loop below stops after its first position.
                float step = (end.Y - start.Y) / divisions;
                float tickX = start.X;
                float tickY = start.Y;
                // Accepts tickY anywhere between start and end in either direction, or when it
                // rounds to the same whole pixel as either end, so float drift from repeated
                // addition does not drop the last tick. The loop ends only once tickY leaves this
                // range, so it depends on TickMarkSpacing * step being nonzero.
                while (start.Y <= tickY && tickY <= end.Y || start.Y >= tickY && tickY >= end.Y || Math.Round((double)tickY) == Math.Round((double)start.Y) || Math.Round((double)tickY) == Math.Round((double)end.Y))
                {
                    if (majorInside)
                    {
                        PenRenderer.DrawLine(context, tickX, tickY, tickX + axis.GetMajorTickLength(), tickY, axis.GetLineFormat());
                    }
                    if (majorOutside)
                    {
                        PenRenderer.DrawLine(context, tickX - axis.GetMajorTickLength(), tickY, tickX, tickY, axis.GetLineFormat());
                    }
                    // The minor tick sits half a major spacing back toward start and is drawn only
                    // if it passes the same range test.
                    float minorY = tickY - axis.TickMarkSpacing * step / 2f;
                    if (start.Y <= minorY && minorY <= end.Y || start.Y >= minorY && minorY >= end.Y || Math.Round((double)minorY) == Math.Round((double)start.Y) || Math.Round((double)minorY) == Math.Round((double)end.Y))
                    {
                        if (minorInside)
                        {
                            PenRenderer.DrawLine(context, tickX, minorY, tickX + axis.GetMajorTickLength(), minorY, axis.GetLineFormat());
                        }
                        if (minorOutside)
                        {
                            PenRenderer.DrawLine(context, tickX - axis.GetMajorTickLength(), minorY, tickX, minorY, axis.GetLineFormat());
                        }
                    }
                    tickY += axis.TickMarkSpacing * step;
                }
                // Tests one more minor position half a spacing behind where the loop stopped; in
                // the example above -50 > -200, so Y-225 is tested and, lying outside, skipped.
                if (axis.TickMarkSpacing * step > end.Y - start.Y)
                {
                    float lastMinorY = tickY - axis.TickMarkSpacing * step / 2f;
                    if (start.Y <= lastMinorY && lastMinorY <= end.Y || start.Y >= lastMinorY && lastMinorY >= end.Y || Math.Round((double)lastMinorY) == Math.Round((double)start.Y) || Math.Round((double)lastMinorY) == Math.Round((double)end.Y))
                    {
                        if (minorInside)
                        {
                            PenRenderer.DrawLine(context, tickX, lastMinorY, tickX + axis.GetMajorTickLength(), lastMinorY, axis.GetLineFormat());
                        }
                        if (minorOutside)
                        {
                            PenRenderer.DrawLine(context, tickX - axis.GetMajorTickLength(), lastMinorY, tickX, lastMinorY, axis.GetLineFormat());
                        }
                    }
                }
                if (offset <= 0)
                {
                    return;
                }
                corners[0].X += offset;
                offset = 0;
            }
        }

        /// <summary>
        /// Places ticks by the axis's own scale instead of a fixed division count. step is pixels
        /// per unit of range, majors advance by the span of one MajorUnit and minors by one
        /// MinorUnit. Majors and minors are drawn in two separate passes, minors with the minor
        /// tick length. It draws only when its feature flag is set, the reverse of the check in
        /// DrawTickMarks2.
        /// </summary>
        private static void DrawScaledTickMarks(RenderTargets.RenderContext context, int offset, Axis2 axis)
        {
            if (!Resources2.FeatureFlags.IsSet(8912))
            {
                return;
            }
            ChartModel model = axis.GetChartModel();
            AxisExtent extent = model.GetExtent();
            if (axis.MajorTickMark == TickMarkStyle.TickMarkKind.None && axis.MinorTickMark == TickMarkStyle.TickMarkKind.None || !axis.GetLineFormat().IsVisible())
            {
                return;
            }
            PointF[] corners = ChartLayoutEngine.GetWallCorners(model);
            for (; ; )
            {
                bool majorInside = false;
                bool majorOutside = false;
                switch (axis.MajorTickMark)
                {
                    case TickMarkStyle.TickMarkKind.Cross:
                        majorInside = true;
                        majorOutside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Inside:
                        majorInside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Outside:
                        majorOutside = true;
                        break;
                }
                PointF start;
                PointF end;
                if (axis.IsPlotOrderReversed)
                {
                    start = new PointF(corners[0].X, corners[0].Y - extent.GetHeight());
                    end = new PointF(corners[0].X, corners[0].Y);
                }
                else
                {
                    start = new PointF(corners[0].X, corners[0].Y);
                    end = new PointF(corners[0].X, corners[0].Y - extent.GetHeight());
                }
                DateAxisUnit baseUnit = axis.BaseUnitScale;
                double range;
                // For axis type 0 with time-scale categories, range is the CountUnits value for
                // MaxValue and MinValue in the base unit plus one, both bounds truncated to int;
                // otherwise it is MaxValue - MinValue. Example (non-time): Min 10, Max 20, height
                // 200, normal order gives step = -200 / 10 = -20 px per unit.
                if (axis.GetAxisType() == 0 && axis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
                {
                    range = CountUnits(baseUnit, (int)axis.MaxValue, (int)axis.MinValue, axis.GetChartModel().GetDateSystem()) + 1;
                }
                else
                {
                    range = axis.MaxValue - axis.MinValue;
                }
                // range is a double, so a zero range gives an infinite or NaN step rather than an
                // exception.
                float step = (float)((end.Y - start.Y) / range);
                float tickX = start.X;
                float tickY = start.Y;
                while (start.Y <= tickY && tickY <= end.Y || start.Y >= tickY && tickY >= end.Y || Math.Round((double)tickY) == Math.Round((double)start.Y) || Math.Round((double)tickY) == Math.Round((double)end.Y))
                {
                    if (majorInside)
                    {
                        PenRenderer.DrawLine(context, tickX, tickY, tickX + axis.GetMajorTickLength(), tickY, axis.GetLineFormat());
                    }
                    if (majorOutside)
                    {
                        PenRenderer.DrawLine(context, tickX - axis.GetMajorTickLength(), tickY, tickX, tickY, axis.GetLineFormat());
                    }
                    // The advance is step times the CountUnits value between MinValue and MinValue
                    // moved on by MajorUnit major-scale units. Every argument is fixed, so each
                    // major step has the same length even though it is recomputed on every pass.
                    tickY += step * (float)CountUnits(baseUnit, AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)axis.MajorUnit, (int)axis.MinValue, axis.GetChartModel().GetDateSystem()), (int)axis.MinValue, axis.GetChartModel().GetDateSystem());
                }
                bool minorInside = false;
                bool minorOutside = false;
                switch (axis.MinorTickMark)
                {
                    case TickMarkStyle.TickMarkKind.Cross:
                        minorInside = true;
                        minorOutside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Inside:
                        minorInside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Outside:
                        minorOutside = true;
                        break;
                }
                // Minor ticks restart from start in their own loop, after every major tick of this
                // pass.
                tickX = start.X;
                tickY = start.Y;
                while (start.Y <= tickY && tickY <= end.Y || start.Y >= tickY && tickY >= end.Y || Math.Round((double)tickY) == Math.Round((double)start.Y) || Math.Round((double)tickY) == Math.Round((double)end.Y))
                {
                    if (minorInside)
                    {
                        PenRenderer.DrawLine(context, tickX, tickY, tickX + axis.GetMinorTickLength(), tickY, axis.GetLineFormat());
                    }
                    if (minorOutside)
                    {
                        PenRenderer.DrawLine(context, tickX - axis.GetMinorTickLength(), tickY, tickX, tickY, axis.GetLineFormat());
                    }
                    // Same advance as the major loop, built from MinorUnit and MinorUnitScale.
                    tickY += step * (float)CountUnits(baseUnit, AddUnits(axis.BaseUnitScale, axis.MinorUnitScale, (int)axis.MinorUnit, (int)axis.MinValue, axis.GetChartModel().GetDateSystem()), (int)axis.MinValue, axis.GetChartModel().GetDateSystem());
                }
                // As in DrawTickMarks2, a positive offset triggers one more pass with corner 0
                // moved right and offset cleared.
                if (offset <= 0)
                {
                    return;
                }
                corners[0].X += offset;
                offset = 0;
            }
        }

        /// <summary>
        /// Draws the category axis line, its labels and finally its tick marks. Labels sit in equal
        /// slots along the edge from points[0] to points[1], one per category. Each label's
        /// rectangle and alignment depend on the elevation sign, the edge's slope and the direction
        /// the edge runs.
        /// </summary>
        internal static void DrawAxisLabels(RenderTargets.RenderContext context, Axis2 axis)
        {
            if (Resources2.FeatureFlags.IsSet(8916))
            {
                return;
            }
            // A hidden axis-settings object suppresses the whole axis, ticks included.
            if (axis.GetChartModel().GetAxisSettings().IsHidden())
            {
                return;
            }
            ChartModel model = axis.GetChartModel();
            model.GetExtent();
            PointF[] points = ChartLayoutEngine.GetAxisEdgePoints(model);
            Axis2 valueAxis = model.GetValueAxis();
            double maximum = valueAxis.GetMaximum();
            double minimum = valueAxis.GetMinimum();
            // The crossing becomes a distance from the minimum, or from the maximum when the value
            // axis is reversed, then is scaled to pixels of extent height and truncated. Example:
            // min 0, max 100, crossing 25, height 200 gives 50 px; reversed gives (100 - 25) / 100
            // * 200 = 150 px.
            double crossing = valueAxis.GetCrossing();
            bool crossesAtMinimum = false;
            // Exact equality of MinValue and CrossAt; when true, no labels are drawn for a
            // negative elevation.
            if (valueAxis.MinValue == valueAxis.CrossAt)
            {
                crossesAtMinimum = true;
            }
            if (valueAxis.IsPlotOrderReversed)
            {
                crossing = maximum - crossing;
            }
            else
            {
                crossing -= minimum;
            }
            int crossOffset = (int)(crossing / (maximum - minimum) * model.GetExtent().GetHeight());
            // A nonzero offset draws a second copy of the axis line raised by crossOffset pixels;
            // the line at the edge itself is drawn only for non-negative elevation.
            if (crossOffset != 0)
            {
                PenRenderer.DrawLine(context, points[0].X, points[0].Y - crossOffset, points[1].X, points[1].Y - crossOffset, axis.GetLineFormat());
            }
            if (model.Elevation >= 0)
            {
                PenRenderer.DrawLine(context, points[0].X, points[0].Y, points[1].X, points[1].Y, axis.GetLineFormat());
            }
            // With NextToAxis the label baseline follows the raised line; other positions keep
            // labels at the edge.
            if (axis.TickLabelPosition == Enums.TickLabelPosition.NextToAxis)
            {
                points[0].Y -= crossOffset;
                points[1].Y -= crossOffset;
            }
            model.GetLayoutOptions();
            LabelStyle labelStyle = axis.GetLabelStyle();
            model.GetLayoutOptions().GetLabelOffset();
            float margin = axis.GetLabelStyle().GetMargin();
            double angle;
            // Angle of the edge from horizontal, in 0 to π/2, taken from the absolute slope; a
            // vertical edge is set to π/2 directly to avoid dividing by zero. It is rounded to
            // whole degrees and compared with HorizontalAngleLimit to pick the nearly horizontal
            // layout.
            if (points[1].X == points[0].X)
            {
                angle = 1.5707963267948966;
            }
            else
            {
                angle = Math.Atan((double)Math.Abs((points[0].Y - points[1].Y) / (points[1].X - points[0].X)));
            }
            int degrees = AxisMath.RoundToInt(180.0 * angle / 3.1415926535897931);
            bool nearlyHorizontal = false;
            if (degrees <= AxisMath.HorizontalAngleLimit)
            {
                nearlyHorizontal = true;
            }
            // Per-category offset along the edge; with no categories these are not finite, but the
            // loop does not run.
            float stepX = (points[1].X - points[0].X) / axis.Categories.Count;
            float stepY = (points[1].Y - points[0].Y) / axis.Categories.Count;
            TextAlignments.TextAlignment horizontalAlignment = TextAlignments.TextAlignment.Center;
            TextAlignments.TextAlignment verticalAlignment = TextAlignments.TextAlignment.Center;
            for (int i = 0; i < axis.Categories.Count; i++)
            {
                // Reversed order takes the text from the other end while the slot position i stays
                // the same, so the first slot shows the last category.
                int index = i;
                if (axis.IsPlotOrderReversed)
                {
                    index = axis.Categories.Count - 1 - i;
                }
                string text = FormatLabel(axis, axis.Categories[index]);
                // Labels appear only for categories whose index (not slot) is a multiple of
                // TickLabelSpacing, so that value must be nonzero, as int % 0 throws.
                if (axis.TickLabelPosition != Enums.TickLabelPosition.None && index % axis.TickLabelSpacing == 0)
                {
                    RectangleF labelBounds = RectangleF.Empty;
                    // Alignment is reset for every label because the branches below change it.
                    horizontalAlignment = TextAlignments.TextAlignment.Center;
                    verticalAlignment = TextAlignments.TextAlignment.Center;
                    // Non-negative elevation puts labels below the edge. A flat or nearly flat
                    // edge gets the label centred under the slot midpoint, top-aligned and pushed
                    // down by margin. A steep edge gets the label beside it.
                    if (model.Elevation >= 0)
                    {
                        if (points[0].Y == points[1].Y)
                        {
                            labelBounds.X = points[0].X + i * stepX + stepX / 2f - axis.LabelWidth / 2f;
                            labelBounds.Y = points[0].Y + margin;
                            verticalAlignment = TextAlignments.TextAlignment.Top;
                            labelBounds.Width = axis.LabelWidth;
                            labelBounds.Height = axis.LabelHeight;
                        }
                        else if (nearlyHorizontal)
                        {
                            labelBounds.X = points[0].X + i * stepX + stepX / 2f - axis.LabelWidth / 2f;
                            labelBounds.Y = points[0].Y + i * stepY + stepY / 2f;
                            labelBounds.Y += margin;
                            verticalAlignment = TextAlignments.TextAlignment.Top;
                            labelBounds.Width = axis.LabelWidth;
                            labelBounds.Height = axis.LabelHeight;
                        }
                        else
                        {
                            // Horizontal gap that keeps a label of height LabelHeight, centred on
                            // the slot's Y, clear of the slanted edge by margin. Example: angle
                            // 60°, LabelHeight 20, margin 5: 10 / tan 60° + 5 / sin 60° ≈ 5.77 +
                            // 5.77 = 11.55 px.
                            float labelOffset = (float)(axis.LabelHeight / 2f / Math.Tan(angle) + margin / Math.Sin(angle));
                            // The signs of stepX and stepY give the edge's direction and choose
                            // the label's side. On the left it ends labelOffset before the slot
                            // midpoint and is right-aligned; on the right it starts labelOffset
                            // after it and is left-aligned.
                            if (stepX > 0f && stepY > 0f)
                            {
                                labelBounds.X = points[0].X + i * stepX + stepX / 2f - labelOffset - axis.LabelWidth;
                                horizontalAlignment = TextAlignments.TextAlignment.Right;
                            }
                            else if (stepX < 0f && stepY > 0f)
                            {
                                labelBounds.X = points[0].X + i * stepX + stepX / 2f + labelOffset;
                                horizontalAlignment = TextAlignments.TextAlignment.Left;
                            }
                            else if (stepX < 0f && stepY < 0f)
                            {
                                labelBounds.X = points[0].X + i * stepX + stepX / 2f - labelOffset - axis.LabelWidth;
                                horizontalAlignment = TextAlignments.TextAlignment.Right;
                            }
                            else
                            {
                                labelBounds.X = points[0].X + i * stepX + stepX / 2f + labelOffset;
                                horizontalAlignment = TextAlignments.TextAlignment.Left;
                            }
                            labelBounds.Y = points[0].Y + i * stepY + stepY / 2f - axis.LabelHeight / 2f;
                            labelBounds.Width = axis.LabelWidth;
                            labelBounds.Height = axis.LabelHeight;
                        }
                    }
                    else if (model.Elevation < 0 && !crossesAtMinimum && axis.TickLabelPosition == Enums.TickLabelPosition.NextToAxis)
                    {
                        if (points[0].Y == points[1].Y)
                        {
                            labelBounds.X = points[0].X + i * stepX + stepX / 2f - axis.LabelWidth / 2f;
                            // Flat edge: the label ends margin above the line, and vertical
                            // alignment stays centred here.
                            labelBounds.Y = points[0].Y - axis.LabelHeight - margin;
                            labelBounds.Width = axis.LabelWidth;
                            labelBounds.Height = axis.LabelHeight;
                        }
                        else if (nearlyHorizontal)
                        {
                            labelBounds.X = points[0].X + i * stepX + stepX / 2f - axis.LabelWidth / 2f;
                            labelBounds.Y = points[0].Y + i * stepY + stepY / 2f;
                            labelBounds.Y -= margin;
                            labelBounds.Y -= axis.LabelHeight;
                            verticalAlignment = TextAlignments.TextAlignment.Bottom;
                            labelBounds.Width = axis.LabelWidth;
                            labelBounds.Height = axis.LabelHeight;
                        }
                        else
                        {
                            // Same gap as above, with the sides chosen for labels above the edge.
                            float labelOffset = (float)(axis.LabelHeight / 2f / Math.Tan(angle) + margin / Math.Sin(angle));
                            if (stepX > 0f && stepY < 0f)
                            {
                                labelBounds.X = points[0].X + i * stepX + stepX / 2f - labelOffset - axis.LabelWidth;
                                horizontalAlignment = TextAlignments.TextAlignment.Right;
                            }
                            else if (stepX < 0f && stepY < 0f)
                            {
                                // Like the sibling branches, this one adds the half-step
                                // centring.
                                labelBounds.X = points[0].X + i * stepX + stepX / 2f + labelOffset;
                                horizontalAlignment = TextAlignments.TextAlignment.Left;
                            }
                            else if (stepX < 0f && stepY > 0f)
                            {
                                labelBounds.X = points[0].X + i * stepX + stepX / 2f - axis.LabelWidth - labelOffset;
                                horizontalAlignment = TextAlignments.TextAlignment.Right;
                            }
                            else
                            {
                                labelBounds.X = points[0].X + i * stepX + stepX / 2f + labelOffset;
                                horizontalAlignment = TextAlignments.TextAlignment.Left;
                            }
                            labelBounds.Y = points[0].Y + i * stepY + stepY / 2f - axis.LabelHeight / 2f;
                            labelBounds.Width = axis.LabelWidth;
                            labelBounds.Height = axis.LabelHeight;
                        }
                    }
                    // Skips labels whose rectangle was never set or has no area; the rectangle is
                    // rounded to whole pixels before drawing.
                    if (!labelBounds.IsEmpty && labelBounds.Width > 0f && labelBounds.Height > 0f)
                    {
                        DrawLabel(context, Rectangle.Round(labelBounds), text, labelStyle.Rotation, labelStyle.Font, labelStyle.FontColor, horizontalAlignment, verticalAlignment);
                    }
                }
            }
            // Ticks come last, with crossOffset as the second-pass shift and one division per
            // category.
            DrawTickMarks2(context, axis, crossOffset, axis.Categories.Count);
        }
    }
}
