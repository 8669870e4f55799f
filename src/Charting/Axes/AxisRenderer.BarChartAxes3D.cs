/*
 * Draws the axes of a 3D bar chart: a horizontal value axis whose labels and tick marks sit along
 * the bottom edge of the plot box, and a vertical category axis whose labels sit to its left.
 * Category labels are spaced either evenly, one band per category, or by date units on a
 * time-scale axis. DrawValueLabels finishes by calling DrawValueTickMarks. DrawCategoryLabels
 * hands time-scale axes to DrawScaleLabels, which finishes with DrawScaleTickMarks; otherwise it
 * draws its own labels, DrawCategoryTickMarks and any multi-level labels. Every method reads the
 * plot box from PlotLayout.GetCornerPoints and starts with a Resources2.FeatureFlags.iew check,
 * each with its own number.
 */
#pragma warning disable 1591
#pragma warning disable 0109
using System;
using System.Collections;
using System.Drawing;
namespace Charting.Axes
{
    internal partial struct AxisRenderer
    {
        /// <summary>
        /// Places one label per qualifying entry of axis.Values along the bottom edge of the plot
        /// box. Each label is centred on the value's proportional position between MinValue and
        /// MaxValue. Tick marks are drawn afterwards whether or not any label was drawn.
        /// </summary>
        internal static void DrawValueLabels(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis)
        {
            // This gate returns early when iew reports true. DrawValueTickMarks and
            // DrawCategoryLabels do the opposite and run only when their check is true.
            if (Resources2.FeatureFlags.iew(10564)) return;
            if (axis.GetChart().method_8().bUlamrWO2()) return;
            ChartRenderModels.ChartModel area = axis.GetChart();
            ChartEnums.ChartType2 chartType = area.Type;
            area.method_13();
            // corners[0] is the start of the value axis and corners[1] its other end. Label
            // positions below are measured from one or the other, depending on plot order.
            System.Drawing.PointF[] corners = PlotAreaLayout.PlotLayout.GetCornerPoints(area);
            // The axis line format receives the two value-axis corners before any label is drawn.
            axis.GetLineFormat().G9n8NNPJQ(corners[0], corners[1]);
            AxisLabelStyles.LabelStyle labelStyle = axis.GetLabelStyle();
            // The first point of the first series supplies the linked number format. A missing
            // series or point leaves the format empty and the link flag false.
            K4Ld4pbvwoO4Bpf2Sna.ChartSeries firstSeries = area.method_7().GetSeries(0);
            ChartDataPoints.DataPoint firstPoint = firstSeries?.method_9().dSJN7OMu2(0);
            string numberFormat = firstPoint?.GetNumberFormat();
            bool sourceLinked = firstPoint != null && firstPoint.IsFormatLinked();
            // Linked formatting needs both the style's LinkedSource flag and a first data point.
            // Without a point, labels fall back to FormatAxisValue.
            bool useLinkedFormat = false;
            if (labelStyle.LinkedSource && firstPoint != null) useLinkedFormat = true;
            float labelTop = 0;
            // Labels hang below the axis line, one major tick length down, so outside ticks do not
            // overlap them.
            labelTop = corners[0].Y + axis.GetMajorTickLength();
            ArrayList values = axis.Values;
            int index = 0;
            // On a logarithmic axis the bounds and the major unit are converted through ToLogValue, so
            // the values in the list and the label spacing are compared in the same converted
            // space.
            double maxValue = axis.IsLogarithmic ? axis.ToLogValue(axis.MaxValue) : axis.MaxValue;
            double minValue = axis.IsLogarithmic ? axis.ToLogValue(axis.MinValue) : axis.MinValue;
            double majorUnit = axis.IsLogarithmic ? axis.ToLogValue(axis.MajorUnit) : axis.MajorUnit;
            // A value is labelled only if its gap to a neighbour equals majorUnit exactly. The
            // comparison is on doubles, so a gap that differs only by rounding skips the label.
            for (index = 0; index < axis.Values.Count; index++)
            {
                double value = (double)axis.Values[index];
                double labelValue = axis.IsLogarithmic ? axis.FromLogValue(value) : value;
                // For index 2 and up, the neighbour is the previous value. Indexes 0 and 1 are
                // checked against the next value, and a last value with no next one passes.
                // Example: values 0, 20, 40 with majorUnit 20 all pass. Values 0, 15, 40 drop 0
                // (gap 15 to the next value) and 15 (gap 25 to the next value), and keep 40 (gap
                // 25 to 15 fails, so it is skipped too).
                if (index - 1 > 0)
                {
                    if (
                    Math.Abs(Utilities.MathHelper.ldu6532wl(value, Convert.ToDouble(values[index - 1]))) != majorUnit)
                    {
                        continue;
                    }
                }
                else
                {
                    if (index + 1 < values.Count && Math.Abs(Utilities.MathHelper.ldu6532wl(value, Convert.ToDouble(values[index + 1]))) != majorUnit)
                    {
                        continue;
                    }
                }
                // The pixel offset scales the value's share of the range to the box width.
                // Example: min 0, max 100, box width 400, value 25 gives 0.25 × 400 = 100 px.
                // Equal max and min divide by zero.
                float labelCenter = (
                float)((value - minValue)
                / (maxValue - minValue)
                * area.method_13().GetBoxWidth());
                // Normal order measures right from corners[0]. Reversed order measures left from
                // corners[1], so the minimum sits at the right end.
                if (!axis.IsPlotOrderReversed)
                    labelCenter = corners[0].X + labelCenter;
                else
                    labelCenter = corners[1].X - labelCenter;
                // With TickLabelPosition None, the loop still runs, but nothing is drawn.
                if (axis.TickLabelPosition != Enums.TickLabelPosition.None)
                {
                    // For date-based chart types, the value is divided by 100 and a fixed resource
                    // format replaces numberFormat. The replaced format then stays in place for
                    // every later value of this call.
                    if (ChartAreaLayout.AxisLayoutHelper.IsDateBasedChartType(chartType))
                    {
                        labelValue = labelValue / 100.0;
                        numberFormat = Resources2.FeatureFlags.IUuZohKNx(254586);
                    }
                    string labelText = "";
                    // Non-logarithmic values are scaled by ten to the display-unit exponent.
                    // Example: exponent 3 turns 2.5 into 2500. Logarithmic values keep the result
                    // of FromLogValue unchanged.
                    labelValue = axis.IsLogarithmic ? labelValue : labelValue * Math.Pow(10, (int)axis.GetDisplayUnitLabel().GetUnitExponent());
                    Color labelColor = labelStyle.FontColor;
                    // Text and colour both come from the linked number format and its
                    // source-linked flag. Otherwise the text comes from FormatAxisValue and the
                    // colour from the style's own number format.
                    if (useLinkedFormat)
                    {
                        labelText = ChartLabelFormatting.LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), labelValue, numberFormat, sourceLinked);
                        labelColor = ChartLabelFormatting.LabelFormatter.ddc(labelValue, numberFormat, labelColor);
                    }
                    else
                    {
                        labelText = FormatAxisValue(axis, labelValue);
                        labelColor = ChartLabelFormatting.LabelFormatter.ddc(labelValue, labelStyle.GetNumberFormat(), labelColor);
                    }
                    // The box is LabelWidth wide and centred on labelCenter. Its top sits at
                    // labelTop, matching the Center/Top alignment passed to DrawLabel.
                    RectangleF labelBounds = new RectangleF(
                        labelCenter - axis.LabelWidth / 2f, labelTop,
                        axis.LabelWidth, axis.LabelHeight);
                    DrawLabel(
                        context, Rectangle.Round(labelBounds),
                        labelText,
                        labelStyle.Rotation,
                        labelStyle.Font,
                        labelColor,
                        TextAlignments.TextAlignment.Center,
                        TextAlignments.TextAlignment.Top);
                }
            }
            DrawValueTickMarks(context, axis);
        }

        /// <summary>
        /// Draws major and then minor ticks along the value axis. Each set is a walk in pixel steps
        /// from one end of the axis to the other.
        /// </summary>
        private static void DrawValueTickMarks(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis)
        {
            // Runs only when this iew check is true. It returns with nothing drawn if both tick
            // kinds are None or if ZHq0kgJmR on the line format is false.
            if (Resources2.FeatureFlags.iew(10568))
            {
                var area = axis.GetChart();
                area.method_13();
                if (axis.MajorTickMark == TickMarkStyle.TickMarkKind.None && axis.MinorTickMark == TickMarkStyle.TickMarkKind.None
                || !axis.GetLineFormat().ZHq0kgJmR()) return;
                System.Drawing.PointF[] corners = PlotAreaLayout.PlotLayout.GetCornerPoints(area);
                bool drawInside = false;
                bool drawOutside = false;
                // Cross draws on both sides, Inside only above the line, and Outside only below
                // it. Any other kind draws nothing.
                switch (axis.MajorTickMark)
                {
                    case TickMarkStyle.TickMarkKind.Cross:
                        drawInside = true;
                        drawOutside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Inside:
                        drawInside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Outside:
                        drawOutside = true;
                        break;
                }
                PointF start, end;
                // With reversed plot order, the walk starts at corners[1] and valueStep turns
                // negative, so ticks advance leftwards.
                if (!axis.IsPlotOrderReversed)
                {
                    start = corners[0];
                    end = corners[1];
                }
                else
                {
                    start = corners[1];
                    end = corners[0];
                }
                // valueStep is pixels per value unit. Example: start 100, end 500, range 0 to 100
                // gives 4 px per unit, so MajorUnit 20 places a major tick every 80 px.
                float valueStep = (float)((end.X - start.X) / (axis.MaxValue - axis.MinValue));
                float tickX = start.X;
                float tickY = start.Y;
                // The walk continues while tickX lies between the ends in either direction. A tick
                // that rounds to an end pixel is also allowed, which keeps a last tick lost to
                // float drift.
                while (
                (start.X <= tickX && tickX <= end.X)
                || (start.X >= tickX && tickX >= end.X)
                || Math.Round(tickX) == Math.Round(start.X) || Math.Round(tickX) == Math.Round(end.X))
                {
                    // Inside ticks run from one major length above the line down to it. Outside
                    // ticks run from the line downwards.
                    if (drawInside)
                        axis.GetLineFormat().T9psCURnb(tickX,
                            tickY - axis.GetMajorTickLength(), tickX, tickY);
                    if (drawOutside)
                        axis.GetLineFormat().T9psCURnb(tickX,
                            tickY, tickX,
                            tickY + axis.GetMajorTickLength());
                    tickX += valueStep * (float)axis.MajorUnit;
                }
                drawInside = false;
                drawOutside = false;
                // Minor ticks repeat the walk from the same start, using MinorUnit and the minor
                // tick length.
                switch (axis.MinorTickMark)
                {
                    case TickMarkStyle.TickMarkKind.Cross:
                        drawInside = true;
                        drawOutside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Inside:
                        drawInside = true;
                        break;
                    case TickMarkStyle.TickMarkKind.Outside:
                        drawOutside = true;
                        break;
                }
                tickX = start.X;
                tickY = start.Y;
                while (
                (start.X <= tickX && tickX <= end.X)
                || (start.X >= tickX
                && tickX >= end.X)
                ||
                Math.Round(tickX) == Math.Round(start.X)
                || Math.Round(tickX) == Math.Round(end.X))
                {
                    if (drawInside)
                        axis.GetLineFormat().T9psCURnb(tickX,
                            tickY - axis.GetMinorTickLength(), tickX, tickY);
                    if (drawOutside)
                        axis.GetLineFormat().T9psCURnb(tickX,
                            tickY, tickX, tickY + axis.GetMinorTickLength());
                    tickX += valueStep * (float)axis.MinorUnit;
                }
            }
        }

        /// <summary>
        /// Draws the labels of an evenly spaced category axis running up the left side of the plot
        /// box, one band per category. It also draws the axis line and a second line where the
        /// value axis crosses, its tick marks, and any multi-level category labels.
        /// </summary>
        internal static void DrawCategoryLabels(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, int categoryCount, Rectangle bounds)
        {
            if (Resources2.FeatureFlags.iew(10572))
            {
                if (axis.GetChart().method_8().bUlamrWO2()) return;
                // A time-scale axis is positioned by date units instead of equal bands. It is
                // handed off whole to DrawScaleLabels.
                if (axis.CategoryType == AxisKind.AxisCategoryType.TimeScale) { DrawScaleLabels(context, axis); return; }
                ChartRenderModels.ChartModel area = axis.GetChart();
                area.method_13();
                System.Drawing.PointF[] corners = PlotAreaLayout.PlotLayout.GetCornerPoints(area);
                PlotAreaLayout.PlotLayout.GetAnchorPoint(area);
                double crossDistance;
                // crossDistance is how far the crossing point lies from the start of method_9()'s
                // range, taking its plot order into account.
                if (area.method_9().IsPlotOrderReversed)
                    crossDistance = area.method_9().MaxValue - area.method_9().CrossAt;
                else
                    crossDistance = area.method_9().CrossAt - area.method_9().MinValue;
                // The crossing distance is converted to whole pixels along the box width. Example:
                // range 0 to 100, CrossAt 25, width 400 gives 100 px. A crossing at the start
                // gives 0, and no second line is drawn.
                int crossOffset = (int)(crossDistance / (area.method_9().MaxValue - area.method_9().MinValue) * area.method_13().GetBoxWidth());
                if (crossOffset != 0)
                    axis.GetLineFormat().T9psCURnb(corners[0].X + crossOffset, corners[0].Y, corners[0].X + crossOffset, corners[0].Y - area.method_13().GetBoxHeight());
                // The line at corners[0].X is drawn only for a non-negative elevation. The line at
                // the crossing, above, does not depend on elevation.
                if (area.Elevation >= 0)
                    axis.GetLineFormat().T9psCURnb(corners[0].X, corners[0].Y, corners[0].X,
                        corners[0].Y -
                area.method_13().GetBoxHeight());
                // NextToAxis moves the labels and the multi-level start to the crossing line. Tick
                // marks are drawn at both positions regardless.
                if (axis.TickLabelPosition == Enums.TickLabelPosition.NextToAxis)
                    corners[0].X += crossOffset;
                float labelLeft = 0;
                float labelGap = axis.GetLabelStyle().method_1();
                // When labels are shown, both tick lengths are added to the gap, keeping
                // right-aligned labels clear of either kind of tick.
                if (axis.TickLabelPosition != Enums.TickLabelPosition.None)
                    labelGap += axis.GetMajorTickLength() + axis.GetMinorTickLength();
                TextAlignments.TextAlignment horizontalAlignment = TextAlignments.TextAlignment.Right;
                labelLeft = (
                corners[0].X - axis.LabelWidth - labelGap);
                // Each category gets an equal share of the box height. Example: height 300 with 3
                // categories gives 100 px bands.
                float categoryHeight = area.method_13().GetBoxHeight() / categoryCount;
                AxisLabelStyles.LabelStyle labelStyle = axis.GetLabelStyle();
                ArrayList categories = axis.GetChart().method_7().GetPrimaryCategories();
                bool useLinkedFormat = false;
                if (labelStyle.LinkedSource && categories.Count > 0)
                    useLinkedFormat = true;
                int index = 0;
                double offset = 0;
                float labelTop = 0;
                string labelText = "";
                Color labelColor;
                string numberFormat = "";
                bool sourceLinked = false;
                System.Drawing.RectangleF labelBounds;
                for (index = 0; index < categoryCount; index++)
                {
                    offset = index * categoryHeight;
                    offset += categoryHeight / 2f;
                    // Labels sit at the band centre, (index + 0.5) × categoryHeight. In normal
                    // order this is measured up from corners[0].Y; in reversed order it is
                    // measured down from the box top. Example: index 1 of 3 bands of 100 px is 150
                    // px from the start, minus half the label height.
                    if (axis.IsPlotOrderReversed) labelTop = (float)(corners[0].Y - area.method_13().GetBoxHeight() + offset) - axis.LabelHeight / 2f; else labelTop = (float)(corners[0].Y - offset) - axis.LabelHeight / 2f;
                    // A label is drawn only if labels are shown, the index is a multiple of
                    // TickLabelSpacing, and the index has an entry in axis.Values. Spacing 2
                    // labels categories 0, 2, 4.
                    if (axis.TickLabelPosition != Enums.TickLabelPosition.None && index % axis.TickLabelSpacing == 0 && index < axis.Values.Count)
                    {
                        labelText = "";
                        labelColor = labelStyle.FontColor;
                        if (!useLinkedFormat)
                        {
                            labelText = FormatAxisValue(axis, axis.Values[index]);
                            labelColor = ChartLabelFormatting.LabelFormatter.ddc(axis.Values[index], labelStyle.GetNumberFormat(), labelColor);
                        }
                        else
                        {
                            numberFormat = "";
                            sourceLinked = false;
                            // In linked mode, the format and its flag come from the category at
                            // the same index, read as a Trees.DataPoint. An index past the
                            // categories gets an empty format and false.
                            numberFormat = index < categories.Count ? ((Trees.DataPoint)categories[index]).GetName() : "";
                            sourceLinked = index < categories.Count ? ((Trees.DataPoint)categories[index]).IsEnabled() : false;
                            labelText = ChartLabelFormatting.LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), axis.Values[index], numberFormat, sourceLinked);
                            labelColor = ChartLabelFormatting.LabelFormatter.ddc(axis.Values[index], numberFormat, labelColor);
                        }
                        labelBounds = new System.Drawing.RectangleF(labelLeft,
                        labelTop, axis.LabelWidth,
                        axis.LabelHeight);
                        DrawLabel(
                            context, Rectangle.Round(labelBounds),
                            labelText, labelStyle.Rotation, labelStyle.Font, labelColor, horizontalAlignment,
                            TextAlignments.TextAlignment.Center);
                    }
                }

                // Tick marks get the whole-pixel crossing offset, so they can be drawn a second
                // time at the crossing line.
                DrawCategoryTickMarks(context, axis,
                    crossOffset, categoryCount);
                int levelIndex = 0;
                System.Collections.ArrayList[] categoryLevels = area.method_7().GetPrimaryCategoryLevels();
                // Multi-level labels need at least one level, at least one category and visible
                // labels. The first item of level 0 is read, so that level must not be empty.
                if (categoryLevels != null && categoryLevels.Length > 0 && categories.Count > 0 && axis.TickLabelPosition != Enums.TickLabelPosition.None)
                {
                    System.Collections.IList firstLevel = categoryLevels[levelIndex];
                    Trees.DataPoint firstItem = (Trees.DataPoint)firstLevel[0];
                    string firstText = ChartLabelFormatting.LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), firstItem.GetValue(), firstItem.GetName(), firstItem.IsEnabled());
                    // Only the first level item's text is measured here, and the result is not
                    // kept.
                    TextMeasurement.TextMeasurer.MeasureText(axis.GetChart().GetRenderContext(),
                        firstText, 0, labelStyle.Font,
                        new SizeF(bounds.Width, bounds.Height),
                        TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);

                    float levelTop = 0;
                    if (!axis.IsPlotOrderReversed)
                        levelTop = corners[0].Y;
                    else
                        levelTop = corners[0].Y - area.method_13().GetBoxHeight();
                    // Multi-level labels start further left by one gap per level plus one, leaving
                    // room for the columns DrawMultiLevelCategoryLabels lays out.
                    labelLeft =
                    corners[0].X
                    - labelGap * (categoryLevels.Length + 1) - axis.LabelWidth;
                    float axisX = corners[0].X;
                    AxisRendering.AxisLabelRenderer.DrawMultiLevelCategoryLabels(
                        context, categoryLevels,
                        true, axis, labelStyle, categoryHeight,
                        bounds, labelGap, axisX,
                        labelLeft, levelTop);
                }
            }
        }

        /// <summary>
        /// Draws the labels of a time-scale category axis. Each label is placed by how many base
        /// units CountUnits reports between the axis minimum and that value, so uneven dates get
        /// uneven spacing.
        /// </summary>
        private static void DrawScaleLabels(
            RenderTargets.RenderContext context,
            ChartAxisModel.Axis2 axis)
        {
            if (Resources2.FeatureFlags.iew(10576))
            {
                ChartRenderModels.ChartModel area = axis.GetChart();
                Charting.AreaBounds.ChartAreaMetrics metrics = area.method_13();
                System.Drawing.PointF[] corners = PlotAreaLayout.PlotLayout.GetCornerPoints(area);
                PlotAreaLayout.PlotLayout.GetAnchorPoint(area);
                double crossDistance;
                // The same crossing computation as for evenly spaced categories gives the pixel
                // offset of the second axis line and of the second set of tick marks.
                if (area.method_9().IsPlotOrderReversed)
                    crossDistance = area.method_9().MaxValue - area.method_9().CrossAt;
                else
                    crossDistance = area.method_9().CrossAt - area.method_9().MinValue;
                int crossOffset = (int)(crossDistance / (area.method_9().MaxValue - area.method_9().MinValue) * area.method_13().GetBoxWidth());
                if (crossOffset != 0)
                    axis.GetLineFormat().T9psCURnb(corners[0].X + crossOffset, corners[0].Y, corners[0].X + crossOffset, corners[0].Y - area.method_13().GetBoxHeight());
                if (area.Elevation >= 0)
                    axis.GetLineFormat().T9psCURnb(corners[0].X, corners[0].Y, corners[0].X,
                        corners[0].Y -
                area.method_13().GetBoxHeight());
                if (axis.TickLabelPosition == Enums.TickLabelPosition.NextToAxis)
                    corners[0].X += crossOffset;
                ArrayList values = axis.Values;
                float labelLeft = 0;
                float labelGap = axis.GetLabelStyle().method_1();
                float halfLabelHeight = axis.LabelHeight / 2f;
                TextAlignments.TextAlignment horizontalAlignment = TextAlignments.TextAlignment.Right;
                labelLeft = corners[0].X - axis.LabelWidth - labelGap;
                AxisLabelStyles.LabelStyle labelStyle = axis.GetLabelStyle();

                ArrayList categories = axis.GetChart().method_7().GetPrimaryCategories();
                bool useLinkedFormat = false;
                if (labelStyle.LinkedSource && categories.Count > 0)
                    useLinkedFormat = true;

                // The axis bounds and every value are turned into integers before being passed to
                // CountUnits.
                int maxValue = (int)axis.MaxValue;
                int minValue = (int)axis.MinValue;
                DateAxisUnits.DateAxisUnit baseUnit = axis.BaseUnitScale;
                int unitCount = CountUnits(baseUnit, maxValue,
                    minValue,
                axis.GetChart().IsDate1904());
                // One is added so the last unit gets its own band. Example: if CountUnits returns
                // 4 and the box is 250 px high, there are 5 bands of 50 px.
                unitCount += 1;
                float unitHeight = metrics.GetBoxHeight() / unitCount;
                int index = 0;
                int value = 0;
                int unitOffset = 0;
                float offset = 0;
                float labelTop = 0;
                string labelText = "";
                Color labelColor;
                string numberFormat = "";
                bool sourceLinked = false;
                System.Drawing.RectangleF labelBounds;
                for (index = 0; index < values.Count; index++)
                {
                    value = System.Convert.ToInt32(axis.Values[index]);
                    unitOffset = CountUnits(baseUnit, value,
                        minValue,
                    axis.GetChart().IsDate1904());
                    // The label centre is unitOffset bands from the start plus half a band.
                    // Continuing the example, a value two units past the minimum sits 125 px from
                    // the start.
                    offset = unitHeight * unitOffset;
                    offset += unitHeight / 2f;
                    // labelTop holds the centre here; half the label height is subtracted when the
                    // box is built.
                    if (axis.IsPlotOrderReversed)
                        labelTop = corners[0].Y - area.method_13().GetBoxHeight() + offset;
                    else
                        labelTop = corners[0].Y - offset;
                    if (axis.TickLabelPosition != Enums.TickLabelPosition.None && index % axis.TickLabelSpacing == 0 && index < axis.Values.Count)
                    {
                        labelText = "";
                        labelColor = labelStyle.FontColor;

                        if (!useLinkedFormat)
                        {
                            labelText = FormatAxisValue(axis, axis.Values[index]);
                            labelColor = ChartLabelFormatting.LabelFormatter.ddc(axis.Values[index], labelStyle.GetNumberFormat(), labelColor);
                        }
                        else
                        {
                            numberFormat = "";
                            sourceLinked = false;
                            numberFormat = index < categories.Count ? ((Trees.DataPoint)categories[index]).GetName() : "";
                            sourceLinked = index < categories.Count ? ((Trees.DataPoint)categories[index]).IsEnabled() : false;
                            labelText = ChartLabelFormatting.LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), axis.Values[index], numberFormat, sourceLinked);
                            labelColor = ChartLabelFormatting.LabelFormatter.ddc(axis.Values[index], numberFormat, labelColor);
                        }
                        labelBounds = new RectangleF(labelLeft,
                        labelTop - halfLabelHeight, axis.LabelWidth,
                     axis.LabelHeight);
                        DrawLabel(
                        context,
                        Rectangle.Round(labelBounds),
                        labelText,
                        labelStyle.Rotation,
                        labelStyle.Font,
                        labelColor,
                        horizontalAlignment,
                        TextAlignments.TextAlignment.Center
                    );
                    }
                }

                // Tick marks use the same crossing offset, so they are repeated at the crossing
                // line.
                DrawScaleTickMarks(context, crossOffset, axis);
            }
        }

        /// <summary>
        /// Draws major ticks, plus minor ticks halfway between them, along the vertical category
        /// axis. The first pass is at corners[0].X and a second pass is at the crossing line.
        /// </summary>
        private static void DrawCategoryTickMarks(
            RenderTargets.RenderContext context,
            ChartAxisModel.Axis2 axis,
            int crossOffset,
            int categoryCount)
        {
            if (Resources2.FeatureFlags.iew(10580))
            {
                ChartRenderModels.ChartModel area = axis.GetChart();
                Charting.AreaBounds.ChartAreaMetrics metrics = area.method_13();
                // Nothing is drawn if both kinds are None or if ZHq0kgJmR on the line format is
                // false.
                if (axis.MajorTickMark == TickMarkStyle.TickMarkKind.None && axis.MinorTickMark == TickMarkStyle.TickMarkKind.None
    || !axis.GetLineFormat().ZHq0kgJmR()) return;
                System.Drawing.PointF[] corners = PlotAreaLayout.PlotLayout.GetCornerPoints(area);
                // The loop runs once, or twice when crossOffset is positive. After the first pass
                // it moves X to the crossing line and zeroes the offset, so the second pass
                // returns.
                while (true)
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
                    PointF start, end;
                    // Normal order walks from the bottom up, so categoryStep is negative. Reversed
                    // order walks from the top down.
                    if (axis.IsPlotOrderReversed)
                    {
                        start = new PointF(corners[0].X,
                            corners[0].Y - metrics.GetBoxHeight());
                        end = new PointF(corners[0].X,
                            corners[0].Y);
                    }
                    else
                    {
                        start = new PointF(corners[0].X,
                            corners[0].Y);
                        end = new PointF(corners[0].X,
                            corners[0].Y - metrics.GetBoxHeight());
                    }
                    // Example: corner Y 400, box height 300, 3 categories gives a step of -100 px
                    // in normal order.
                    float categoryStep = (end.Y - start.Y) / categoryCount;

                    float tickX = start.X;
                    float tickY = start.Y;
                    while (
                    (start.Y <= tickY && tickY <= end.Y)
                    || (start.Y >= tickY && tickY >= end.Y)
                    || (Math.Round(tickY) == Math.Round(start.Y)) || Math.Round(tickY) == Math.Round(end.Y))
                    {
                        // Inside ticks point right, into the box, and outside ticks point left.
                        if (majorInside)
                            axis.GetLineFormat().T9psCURnb(tickX, tickY,
                                tickX + axis.GetMajorTickLength(), tickY);
                        if (majorOutside)
                            axis.GetLineFormat().T9psCURnb(tickX - axis.GetMajorTickLength(), tickY,
                                tickX, tickY);
                        // Each minor tick sits half a major step before the current major tick,
                        // between it and the previous one. The first one falls outside the axis
                        // and is skipped unless it rounds to an end.
                        float minorY = tickY - axis.TickMarkSpacing * categoryStep / 2f;
                        if (start.Y <= minorY && minorY <= end.Y
                            || (start.Y >= minorY && minorY >= end.Y)
                            || (Math.Round(minorY) == Math.Round(start.Y))
                            || Math.Round(minorY) == Math.Round(end.Y))
                        {
                            // Minor ticks here are drawn with the major tick length.
                            if (minorInside)
                                axis.GetLineFormat().T9psCURnb(tickX, minorY,
                                    tickX + axis.GetMajorTickLength(), minorY);
                            if (minorOutside)
                                axis.GetLineFormat().T9psCURnb(tickX - axis.GetMajorTickLength(), minorY,
                                    tickX, minorY);
                        }
                        tickY += axis.TickMarkSpacing * categoryStep;
                    }
                    // One more minor tick can fall between the last major tick and the end.
                    // Example: Y 400 to 100, step -100, spacing 2 puts majors at 400 and 200 and a
                    // minor at 300; this check then adds a minor at 100.
                    if (axis.TickMarkSpacing * categoryStep > end.Y - start.Y)
                    {
                        float lastMinorY = tickY - axis.TickMarkSpacing * categoryStep / 2f;
                        if (start.Y <= lastMinorY && lastMinorY <= end.Y
                            || (start.Y >= lastMinorY && lastMinorY >= end.Y)
                            || (Math.Round(lastMinorY) == Math.Round(start.Y))
                            ||
                        Math.Round(lastMinorY) == Math.Round(end.Y))
                        {
                            if (minorInside)
                                axis.GetLineFormat().T9psCURnb(tickX,
                                    lastMinorY,
                                    tickX + axis.GetMajorTickLength(),
                                    lastMinorY);
                            if (minorOutside)
                                axis.GetLineFormat().T9psCURnb(tickX - axis.GetMajorTickLength(),
                                    lastMinorY,
                                    tickX,
                                    lastMinorY);
                        }
                    }

                    if (crossOffset <= 0) return;
                    corners[0].X =
                    corners[0].X + crossOffset;
                    crossOffset = 0;
                }
            }
        }

        /// <summary>
        /// Draws major and minor ticks along a time-scale category axis. Each tick step is the
        /// number of base units CountUnits reports for one major or minor unit past the minimum.
        /// There is a first pass at corners[0].X and a second pass at the crossing line.
        /// </summary>
        private static void DrawScaleTickMarks(
            RenderTargets.RenderContext context,
            int crossOffset,
            ChartAxisModel.Axis2 axis)
        {
            // This gate returns when iew is true, the same way DrawValueLabels does.
            if (Resources2.FeatureFlags.iew(10584)) return;
            ChartRenderModels.ChartModel area = axis.GetChart();
            Charting.AreaBounds.ChartAreaMetrics metrics = area.method_13();
            if (axis.MajorTickMark == TickMarkStyle.TickMarkKind.None && axis.MinorTickMark == TickMarkStyle.TickMarkKind.None)
                return;
            if (!(axis.GetLineFormat().ZHq0kgJmR())) return;
            System.Drawing.PointF[] corners =
            PlotAreaLayout.PlotLayout.GetCornerPoints(area);
            while (true)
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
                PointF start, end;
                if (axis.IsPlotOrderReversed)
                {
                    start = new PointF(corners[0].X,
                        corners[0].Y - metrics.GetBoxHeight());
                    end = new PointF(corners[0].X,
                        corners[0].Y);
                }
                else
                {
                    start = new PointF(corners[0].X,
                        corners[0].Y);
                    end = new PointF(corners[0].X,
                        corners[0].Y - metrics.GetBoxHeight());
                }
                DateAxisUnits.DateAxisUnit baseUnit = axis.BaseUnitScale;
                double unitCount = 0;
                // For an axis at position 0 on a time scale, the span is the unit count plus one,
                // matching the band count DrawScaleLabels uses. Otherwise the span is the raw
                // value range.
                if ((int)axis.GetPosition() == 0
                    && axis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
                    unitCount = CountUnits(baseUnit, (int)axis.MaxValue, (int)axis.MinValue, axis.GetChart().IsDate1904()) + 1;
                else
                    unitCount = axis.MaxValue - axis.MinValue;
                // unitStep is pixels per base unit, and it is negative in normal order, so ticks
                // advance upwards.
                float unitStep = (float)((end.Y - start.Y) / unitCount);
                float tickX = start.X;
                float tickY = start.Y;
                while (
                (start.Y <= tickY && tickY <= end.Y)
                || (start.Y >= tickY && tickY >= end.Y)
                || (Math.Round(tickY) == Math.Round(start.Y)) || Math.Round(tickY) == Math.Round(end.Y))
                {
                    if (majorInside)
                        axis.GetLineFormat().T9psCURnb(tickX, tickY,
                            tickX + axis.GetMajorTickLength(), tickY);
                    if (majorOutside)
                        axis.GetLineFormat().T9psCURnb(tickX - axis.GetMajorTickLength(), tickY,
                            tickX, tickY);
                    // The major step is one major unit added to the minimum with AddUnits, then
                    // counted back in base units, then turned into pixels. Example: if this gives
                    // 7 base units at 10 px each, majors are 70 px apart.
                    tickY +=
                    unitStep * CountUnits(baseUnit, AddUnits(
                        axis.BaseUnitScale, axis.MajorUnitScale, (int)axis.MajorUnit, (int)axis.MinValue, axis.GetChart().IsDate1904()), (int)axis.MinValue, axis.GetChart().IsDate1904());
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

                tickX = start.X;

                tickY = start.Y;
                while (
                (start.Y <= tickY && tickY <= end.Y)
                || (start.Y >= tickY && tickY >= end.Y)
                || (
                Math.Round(tickY) == Math.Round(start.Y))
                || Math.Round(tickY) == Math.Round(end.Y))
                {
                    if (minorInside)
                        axis.GetLineFormat().T9psCURnb(tickX, tickY,
                            tickX + axis.GetMinorTickLength(), tickY);
                    if (minorOutside)
                        axis.GetLineFormat().T9psCURnb(tickX - axis.GetMinorTickLength(), tickY,
                            tickX, tickY);
                    tickY +=
                    unitStep * CountUnits(baseUnit, AddUnits(
                        axis.BaseUnitScale, axis.MinorUnitScale, (int)axis.MinorUnit, (int)axis.MinValue, axis.GetChart().IsDate1904()), (int)axis.MinValue, axis.GetChart().IsDate1904());
                    // A minor unit of less than one base unit, or none, adds no units and would
                    // leave the tick where it is: the walk ends after its first tick.
                    if (tickY == start.Y)
                        break;
                }
                // Only a positive crossing offset triggers the second pass. Zeroing it makes that
                // second pass the last.
                if (crossOffset <= 0) return;
                corners[0].X =
                corners[0].X + crossOffset;
                crossOffset = 0;
            }
        }
    }
}
