/*
 * Lays out and draws the bubbles of a bubble chart, and widens its axes so the bubbles fit.
 * CollectSeriesPoints maps each point of one series from axis units to pixels inside the plot
 * rectangle, using log10 units on logarithmic axes. It places the series' X and Y error bars at
 * that spot and passes the point to DrawBubble, which scales the radius against the largest bubble
 * size that GetMaxBubbleSize finds across all bubble series of the chart. AutoScaleAxes compares
 * the data bounds from GetDataBounds, padded by one bubble unit, with the primary axes' ranges,
 * and pushes non-logarithmic bounds out by a major unit. When a tick list passes 11 entries it
 * rebuilds the list through GetTickLayout. Both paths share the axis objects' MinValue, MaxValue,
 * MajorUnit and TickValues, and the tick lists are kept with the largest value first.
 */
using System;

namespace BubbleCharts
{
    /// <summary>
    /// Has no fields and only static members, so no state carries between calls except through the
    /// context, chart, axis and point objects that are passed in or reached through them.
    /// </summary>
    internal struct BubbleChartRenderer
    {
        /// <summary>
        /// Returns one object[] record per bubble actually drawn. Each record holds the series
        /// index, the point index, the pixel centre as a PointF, and the category axis used. baseY
        /// is the pixel line that corresponds to baseValue on the value axis. The loop runs over
        /// the first pointCount slots of the series, not over points.Count, and a null slot is
        /// treated as a gap.
        /// </summary>
        internal static System.Collections.ArrayList CollectSeriesPoints(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle plotArea, float baseY, double baseValue, int pointCount)
        {
            // The state is saved before the clip is replaced, so the RestoreState call at the end
            // gives back the caller's original clip once the bubbles have been drawn inside
            // plotArea.
            System.Drawing.Drawing2D.GraphicsState state = context.SaveState();
            context.ResetClip();
            context.SetClip(plotArea);
            ChartRenderModels.ChartModel chart = series.GetChart();
            ChartAxisModel.Axis2 categoryAxis;
            ChartAxisModel.Axis2 valueAxis;
            // Any axis group other than Primary falls to the secondary pair of axes.
            if (series.GetAxisGroup() == SeriesAxisGroups.AxisGroup.Primary)
            {
                categoryAxis = chart.GetCategoryAxis();
                valueAxis = chart.GetValueAxis();
            }
            else
            {
                categoryAxis = chart.GetSecondCategoryAxis();
                valueAxis = chart.GetSecondValueAxis();
            }
            ChartSeriesLists.ChartSeriesList allSeries = chart.GetSeriesCollection();
            // On a logarithmic axis the bounds are moved into log10 space. Every later value on
            // that axis, including baseValue and each point's X and Y, goes through the same
            // transform so that the linear pixel mapping stays consistent.
            double valueMin = (valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(valueAxis.MinValue) : valueAxis.MinValue);
            double valueMax = (valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(valueAxis.MaxValue) : valueAxis.MaxValue);
            // The baseValue parameter is overwritten with its transformed value, because yOffset
            // is measured from it in the same space as valueMin and valueMax.
            baseValue = (valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(baseValue) : baseValue);
            double categoryMin = (categoryAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(categoryAxis.MinValue) : categoryAxis.MinValue);
            double categoryMax = (categoryAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(categoryAxis.MaxValue) : categoryAxis.MaxValue);
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            // Pixels per category unit. For example, a 400-pixel-wide plot with a category range
            // of 0 to 20 gives 20 pixels per unit.
            double xScale = (double)plotArea.Width / (categoryMax - categoryMin);
            // Computed over every series in the chart, so bubbles of different series share one
            // size scale and a given size value draws the same radius in all of them.
            double maxBubbleSize = BubbleChartRenderer.GetMaxBubbleSize(allSeries);
            int seriesIndex = series.GetIndex();
            SeriesDataPoints.DataPointCollection points = series.GetPoints();
            for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                ChartDataPoints.DataPoint point = points.GetPoint(pointIndex);
                if (point != null)
                {
                    if (!point.IsYEmpty())
                    {
                        if (!point.IsXEmpty())
                        {
                            // Points outside either axis range are skipped. The range test uses
                            // the X and Y values in the same units as the axis bounds.
                            double xValue = (categoryAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(point.XValue) : point.XValue);
                            double pointY = (valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(point.YValue) : point.YValue);
                            if (!(pointY > valueMax) && !(pointY < valueMin) && !(xValue > categoryMax) && !(xValue < categoryMin))
                            {
                                // xScale is narrowed to float before the multiply. Example: xValue
                                // 5, categoryMin 0 and xScale 20 give 100. With plotArea.X at 50
                                // that becomes 150; with the plot order reversed on a 400-wide
                                // plot it becomes 450 minus 100, which is 350.
                                double x = (float)xScale * (xValue - categoryMin);
                                if (categoryAxis.IsPlotOrderReversed)
                                {
                                    x = (double)(plotArea.X + plotArea.Width) - x;
                                }
                                else
                                {
                                    x = (double)plotArea.X + x;
                                }
                                double y = (double)baseY;
                                double yValue = pointY;
                                // Pixel distance of the point from the baseValue line. Example: a
                                // value range of 0 to 100, a plot height of 300, a baseValue of 0
                                // and a yValue of 50 give 150. The offset is subtracted from baseY
                                // for a normal axis, because screen Y grows downward, and added
                                // for a reversed one.
                                double yOffset = (yValue - baseValue) / (valueMax - valueMin) * (double)plotArea.Height;
                                SeriesErrorBars.SeriesErrorBar xErrorBar = series.GetXErrorBar();
                                // Starts on the base line; it is moved to the bubble's Y in the
                                // error-bar branches below, not here.
                                System.Drawing.PointF location = new System.Drawing.PointF((float)x, baseY);
                                double minusAmount = 0.0;
                                double plusAmount = 0.0;
                                float minusSize = 0;
                                float plusSize = 0;
                                if (xErrorBar != null)
                                {
                                    // FixedValue and Percentage give symmetric bars. Custom reads
                                    // a per-point pair. Any other kind leaves both amounts at 0,
                                    // so the bar gets zero-length arms.
                                    switch (xErrorBar.Type)
                                    {
                                        case ErrorBarKinds.ErrorBarKind.FixedValue:
                                            minusAmount = xErrorBar.Amount;
                                            plusAmount = minusAmount;
                                            break;
                                        case ErrorBarKinds.ErrorBarKind.Percentage:
                                            // Uses the raw XValue, not the log-transformed xValue.
                                            // Example: Amount 10 and an XValue of -40 give 4 units
                                            // on each side.
                                            minusAmount = xErrorBar.Amount * Math.Abs(point.XValue) / 100.0;
                                            plusAmount = minusAmount;
                                            break;
                                        case ErrorBarKinds.ErrorBarKind.Custom:
                                            // The custom lists are indexed by point index. A list
                                            // shorter than the series yields 0 for the points past
                                            // its end.
                                            minusAmount = ((xErrorBar.MinusValue.Count > pointIndex) ? xErrorBar.ToDouble(xErrorBar.MinusValue[pointIndex]) : 0.0);
                                            plusAmount = ((xErrorBar.PlusValue.Count > pointIndex) ? xErrorBar.ToDouble(xErrorBar.PlusValue[pointIndex]) : 0.0);
                                            break;
                                    }
                                    // Converts axis units to pixels over the whole category span.
                                    // Example: an amount of 2 on a span of 20 with a width of 400
                                    // gives 40 pixels.
                                    minusSize = (float)(minusAmount / (categoryMax - categoryMin) * (double)plotArea.Width);
                                    plusSize = (float)(plusAmount / (categoryMax - categoryMin) * (double)plotArea.Width);
                                    if (!valueAxis.IsPlotOrderReversed)
                                    {
                                        // Only in this branch is location moved to the bubble's Y.
                                        // The Y error bar below reuses location, and moves it
                                        // itself when there is no X error bar.
                                        location.Y -= (float)yOffset;
                                    }
                                    else
                                    {
                                        location.Y += (float)yOffset;
                                    }
                                    // SetPosition gets the bubble's pixel centre and the two arm
                                    // lengths in pixels, not in axis units.
                                    xErrorBar.SetPosition(location, minusSize, plusSize);
                                }
                                SeriesErrorBars.SeriesErrorBar yErrorBar = series.GetYErrorBar();
                                // Reset here so the Y error bar never inherits the amounts or
                                // pixel sizes worked out for the X bar.
                                minusAmount = 0.0;
                                plusAmount = 0.0;
                                minusSize = (plusSize = 0.0f);
                                if (yErrorBar != null)
                                {
                                    switch (yErrorBar.Type)
                                    {
                                        case ErrorBarKinds.ErrorBarKind.FixedValue:
                                            minusAmount = yErrorBar.Amount;
                                            plusAmount = minusAmount;
                                            break;
                                        case ErrorBarKinds.ErrorBarKind.Percentage:
                                            // Like the X bar, the percentage is taken of the raw
                                            // YValue, with no log transform.
                                            minusAmount = yErrorBar.Amount * Math.Abs(point.YValue) / 100.0;
                                            plusAmount = minusAmount;
                                            break;
                                        case ErrorBarKinds.ErrorBarKind.Custom:
                                            minusAmount = ((yErrorBar.MinusValue.Count > pointIndex) ? yErrorBar.ToDouble(yErrorBar.MinusValue[pointIndex]) : 0.0);
                                            plusAmount = ((yErrorBar.PlusValue.Count > pointIndex) ? yErrorBar.ToDouble(yErrorBar.PlusValue[pointIndex]) : 0.0);
                                            break;
                                    }
                                    // Same conversion as the X bar but over the value span and the
                                    // plot height, done in float. Example: an amount of 5 on a
                                    // span of 100 with a height of 300 gives 15 pixels.
                                    minusSize = (float)minusAmount / (float)(valueMax - valueMin) * (float)plotArea.Height;
                                    plusSize = (float)plusAmount / (float)(valueMax - valueMin) * (float)plotArea.Height;
                                    if (xErrorBar == null)
                                    {
                                        location.Y = valueAxis.IsPlotOrderReversed ? baseY + (float)yOffset : baseY - (float)yOffset;
                                    }
                                    // When both bars exist, location was already moved by the X
                                    // branch, so both bars are anchored at the same pixel point.
                                    yErrorBar.SetPosition(location, minusSize, plusSize);
                                }
                                // The same up-or-down rule as for the error bars, now applied to
                                // the bubble centre itself.
                                if (!valueAxis.IsPlotOrderReversed)
                                {
                                    y -= yOffset;
                                }
                                else
                                {
                                    y += yOffset;
                                }
                                System.Drawing.PointF center = new System.Drawing.PointF((float)x, (float)y);
                                float bubbleWidth = 0f;
                                // maxRadius is the plot's shorter side divided by 8, truncated to
                                // int. A false result means nothing was drawn: the point is then
                                // left out of the result, and its BubbleWidth is not updated.
                                if (!BubbleChartRenderer.DrawBubble(context, center, series, point, maxBubbleSize, (int)BubbleChartRenderer.GetRectBubbleSize(plotArea), ref bubbleWidth))
                                {
                                    continue;
                                }
                                // Callers read the fields by position: series index, point index,
                                // centre and category axis.
                                object[] value = new object[]
                                {
                                    seriesIndex,
                                    pointIndex,
                                    center,
                                    categoryAxis
                                };
                                // Stores the drawn diameter in pixels on the point.
                                point.BubbleWidth = bubbleWidth;
                                result.Add(value);
                            }
                        }
                    }
                }
            }
            // Undoes the clip set at the start. The state is restored on the normal return path
            // only.
            context.RestoreState(state);
            return result;
        }

        /// <summary>
        /// Draws one bubble and reports its diameter through bubbleWidth. It returns false, drawing
        /// nothing, when the size is zero, or negative while negative bubbles are hidden. Otherwise
        /// it fills the ellipse if the point's area has formatting, outlines it with the point's
        /// border, and returns true.
        /// </summary>
        private static bool DrawBubble(RenderTargets.RenderContext context, System.Drawing.PointF center, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, ChartDataPoints.DataPoint point, double maxBubbleSize, int maxRadius, ref float bubbleWidth)
        {
            double size = point.GetBubbleSize();
            if (size == 0.0)
            {
                return false;
            }
            // BubbleScale is a percentage; for example, 150 enlarges every radius by a factor of
            // 1.5.
            float scale = (float)series.BubbleScale / 100f;
            Charting.BubbleSizing.BubbleSizeMode sizeMode = series.SizeRepresents;
            bool showNegativeBubbles = series.ShowNegativeBubbles;
            // When negative bubbles are shown, they are sized by magnitude. The sign is read again
            // further down, when choosing the fill.
            if (showNegativeBubbles)
            {
                size = Math.Abs(size);
            }
            else if (size < 0.0)
            {
                return false;
            }
            double ratio = 0.0;
            double radius;
            if (sizeMode == Charting.BubbleSizing.BubbleSizeMode.Area)
            {
                // Area mode makes the bubble's area proportional to its size: the largest size
                // gets an area of pi times maxRadius squared. Example: maxRadius 50, maxBubbleSize
                // 100 and size 25 give a radius of 50 times the square root of 0.25, which is 25.
                ratio = 3.141592653589793 * Math.Pow((double)maxRadius, 2.0) / maxBubbleSize;
                radius = Math.Sqrt(size * ratio / 3.141592653589793);
            }
            else
            {
                // Width mode makes the diameter proportional to size. With the same numbers, size
                // 25 gives a radius of 50 times 0.25, which is 12.5.
                ratio = 2.0 * (double)maxRadius / maxBubbleSize;
                radius = size * ratio / 2.0;
            }
            radius = radius * (double)scale;
            System.Drawing.RectangleF bubbleRect = new System.Drawing.RectangleF(center.X - (float)radius, center.Y - (float)radius, 2f * (float)radius, 2f * (float)radius);
            // With a Formatting value of 0 the interior is not filled and only the outline below
            // is drawn.
            if (point.GetArea().Formatting != 0)
            {
                // Checks the raw size, because size was made absolute above. A shown negative
                // bubble is filled white instead of with the point's area brush.
                if (point.GetBubbleSize() > 0.0)
                {
                    // The brush is built for bubbleRect, so a fill that depends on bounds, such as
                    // a gradient, spans the bubble itself.
                    System.Drawing.Brush brush = Brushes.BrushFactory.CreateFillBrush(point.GetArea(), bubbleRect);
                    context.FillEllipse(brush, bubbleRect);
                    brush.Dispose();
                }
                else
                {
                    System.Drawing.Brush whiteBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
                    context.FillEllipse(whiteBrush, bubbleRect);
                    whiteBrush.Dispose();
                }
            }
            // The outline is drawn in every case that reaches here, whether or not the interior
            // was filled.
            System.Drawing.Pen pen = Charting.Pens.PenRenderer.CreatePen(point.GetBorder());
            context.DrawEllipse(pen, bubbleRect);
            pen.Dispose();
            bubbleWidth = bubbleRect.Width;
            return true;
        }

        /// <summary>
        /// Largest bubble size among the points of Bubble and Bubble3D series only, over each
        /// series' full point count. Each series takes magnitudes if it shows negative bubbles. The
        /// result starts at 0, so if no qualifying size is positive it stays 0.
        /// </summary>
        private static double GetMaxBubbleSize(ChartSeriesLists.ChartSeriesList seriesCollection)
        {
            double maxSize = 0.0;
            for (int i = 0; i < seriesCollection.Count; i++)
            {
                K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = seriesCollection.GetSeries(i);
                bool showNegativeBubbles = series.ShowNegativeBubbles;
                if (series.Type == ChartEnums.ChartType2.Bubble || series.Type == ChartEnums.ChartType2.Bubble3D)
                {
                    SeriesDataPoints.DataPointCollection points = series.GetPoints();
                    for (int j = 0; j < points.Count; j++)
                    {
                        ChartDataPoints.DataPoint point = points.GetPoint(j);
                        // Points with an empty Y are ignored, matching CollectSeriesPoints, which
                        // never draws them.
                        if (point != null && !point.IsYEmpty())
                        {
                            double size = point.GetBubbleSize();
                            if (showNegativeBubbles)
                            {
                                size = Math.Abs(size);
                            }
                            if (maxSize < size)
                            {
                                maxSize = size;
                            }
                        }
                    }
                }
            }
            return maxSize;
        }

        /// <summary>
        /// One bubble unit for an integer rectangle. Example: a 400 by 300 plot gives 300 divided
        /// by 8, which is 37.5.
        /// </summary>
        internal static float GetRectBubbleSize(System.Drawing.Rectangle rect)
        {
            return BubbleChartRenderer.GetMinSideUnit(new System.Drawing.RectangleF((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height));
        }

        internal static float GetMinSideUnit(System.Drawing.RectangleF rect)
        {
            // Picks the shorter side; when the sides are equal the width is used.
            float minSide = ((double)rect.Width > (double)rect.Height) ? rect.Height : rect.Width;
            return minSide / 8f;
        }

        /// <summary>
        /// Widens the primary category and value axes, only when they are not logarithmic, so
        /// bubbles near the data's edges fit inside. Each auto flag allows one property to be
        /// changed. The chart is reached through series 0 of the collection. Tick lists are read
        /// and rebuilt largest first. New bounds and units are written back only when something
        /// changed and at least two ticks remain, and the labels are then measured again.
        /// </summary>
        internal static void AutoScaleAxes(RenderTargets.RenderContext context, ChartSeriesLists.ChartSeriesList seriesCollection, System.Drawing.Rectangle plotArea, int pointCount, bool autoCategoryMajor, bool autoCategoryMinor, bool autoCategoryMax, bool autoCategoryMin, bool autoValueMajor, bool autoValueMinor, bool autoValueMax, bool autoValueMin)
        {
            // When this flag is set the method returns before reading any axis, leaving both axes
            // exactly as they were.
            if (Resources2.FeatureFlags.IsSet(9328)) return;
            ChartRenderModels.ChartModel chart = seriesCollection.GetSeries(0).GetChart();
            ChartAxisModel.Axis2 categoryAxis = chart.GetCategoryAxis();
            ChartAxisModel.Axis2 valueAxis = chart.GetValueAxis();
            double valueMin = (valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(valueAxis.MinValue) : valueAxis.MinValue);
            double valueMax = (valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(valueAxis.MaxValue) : valueAxis.MaxValue);
            double valueMajor = (valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(valueAxis.MajorUnit) : valueAxis.MajorUnit);
            double categoryMin = (categoryAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(categoryAxis.MinValue) : categoryAxis.MinValue);
            double categoryMax = (categoryAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(categoryAxis.MaxValue) : categoryAxis.MaxValue);
            double categoryMajor = (categoryAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.Log10(categoryAxis.MajorUnit) : categoryAxis.MajorUnit);
            // Seed values of half each axis span. They stay in use if GetDataBounds returns early
            // or finds no non-empty values.
            double dataMaxX = (categoryMax - categoryMin) / 2.0;
            double dataMinX = dataMaxX;
            double dataMaxY = (valueMax - valueMin) / 2.0;
            double dataMinY = dataMaxY;
            BubbleChartRenderer.GetDataBounds(seriesCollection, pointCount, ref dataMaxX, ref dataMinX, ref dataMaxY, ref dataMinY);
            double bubbleSize = (double)BubbleChartRenderer.GetRectBubbleSize(plotArea);
            // One bubble unit in pixels, turned into axis units. Example: 37.5 pixels on a span of
            // 20 over a width of 400 gives a margin of 1.875.
            double xMargin = bubbleSize * (categoryMax - categoryMin) / (double)plotArea.Width;
            double yMargin = bubbleSize * (valueMax - valueMin) / (double)plotArea.Height;
            if (!valueAxis.IsLogarithmic)
            {
                System.Collections.ArrayList valueTicks = valueAxis.TickValues;
                bool valueChanged = false;
                // A new minimum is appended at the end of the tick list and a new maximum is
                // inserted at index 0, which keeps the list largest first. Each bound moves out by
                // at most one major unit per call, and the margin is recomputed because the span
                // has changed.
                if (autoValueMin && dataMinY - yMargin <= valueMin)
                {
                    valueMin = AxisLayoutMath.AxisMath.Subtract(valueMin, valueMajor);
                    valueTicks.Add(valueMin);
                    yMargin = bubbleSize * (valueMax - valueMin) / (double)plotArea.Height;
                    valueChanged = true;
                }
                if (autoValueMax && dataMaxY + yMargin >= valueMax)
                {
                    valueMax = AxisLayoutMath.AxisMath.Add(valueMax, valueMajor);
                    valueTicks.Insert(0, valueMax);
                    yMargin = bubbleSize * (valueMax - valueMin) / (double)plotArea.Height;
                    valueChanged = true;
                }
                // Doubling the value major unit needs more than 11 ticks and also the padded data
                // coming within 0.35 major units of an outermost tick. Example: with a major unit
                // of 10, a gap below 3.5 at either end triggers it.
                if (autoValueMajor && valueAxis.TickValues.Count > 11)
                {
                    double minGap = valueMajor * 0.35;
                    if (dataMinY - yMargin - (double)valueTicks[valueTicks.Count - 1] < minGap || (double)valueTicks[0] - (dataMaxY + yMargin) < minGap)
                    {
                        valueChanged = true;
                        // The old first and last ticks are captured before Clear, and the list is
                        // then rebuilt at the doubled step from the end that GetTickLayout picks.
                        valueMajor *= 2.0;
                        double firstTick = (double)valueTicks[0];
                        double lastTick = (double)valueTicks[valueTicks.Count - 1];
                        double step = valueMajor;
                        int decimals = AxisLayoutMath.AxisMath.GetDecimals(step);
                        valueTicks.Clear();
                        switch (BubbleChartRenderer.GetTickLayout(autoValueMax, autoValueMin, firstTick, lastTick))
                        {
                            // Layout 1 walks down from the largest tick and stops after the first
                            // tick at or below lastTick. Example: 100 to -10 with step 20 gives
                            // 100, 80, 60, 40, 20, 0, -20.
                            case 1:
                            {
                                double tick = firstTick;
                                while (tick > lastTick || AxisLayoutMath.AxisMath.Subtract(lastTick, tick) < step)
                                {
                                    tick = AxisLayoutMath.AxisMath.Round(tick, decimals);
                                    valueTicks.Add(tick);
                                    tick -= step;
                                }
                                break;
                            }
                            // Layout 2 walks up from the smallest tick until it reaches the first
                            // tick at or above firstTick, then reverses the list so the largest
                            // comes first.
                            case 2:
                            {
                                double tick = lastTick;
                                while (tick <= firstTick || AxisLayoutMath.AxisMath.Subtract(tick, firstTick) < step)
                                {
                                    tick = AxisLayoutMath.AxisMath.Round(tick, decimals);
                                    valueTicks.Add(tick);
                                    tick += step;
                                }
                                valueTicks.Reverse();
                                break;
                            }
                            // The default layout anchors the ticks at zero: it builds upward from
                            // 0 and reverses, then appends the ticks walking down from 0 past
                            // lastTick.
                            default:
                            {
                                double tick = 0.0;
                                while (tick <= firstTick || AxisLayoutMath.AxisMath.Subtract(tick, firstTick) < step)
                                {
                                    tick = AxisLayoutMath.AxisMath.Round(tick, decimals);
                                    valueTicks.Add(tick);
                                    tick += step;
                                }
                                valueTicks.Reverse();
                                tick = 0.0;
                                while (tick > lastTick || AxisLayoutMath.AxisMath.Subtract(lastTick, tick) < step)
                                {
                                    tick = AxisLayoutMath.AxisMath.Round(tick, decimals);
                                    valueTicks.Add(tick);
                                    tick -= step;
                                }
                                break;
                            }
                        }
                    }
                }
                // The new bounds are taken from the ends of the rebuilt list, and the minor unit
                // is set to one fifth of the major unit.
                if (valueChanged)
                {
                    if (valueTicks.Count >= 2)
                    {
                        if (autoValueMax)
                        {
                            valueAxis.MaxValue = (double)valueTicks[0];
                        }
                        if (autoValueMin)
                        {
                            valueAxis.MinValue = (double)valueTicks[valueTicks.Count - 1];
                        }
                        if (autoValueMajor)
                        {
                            valueAxis.MajorUnit = valueMajor;
                        }
                        if (autoValueMinor)
                        {
                            valueAxis.MinorUnit = valueMajor / 5.0;
                        }
                    }
                    // The labels are measured again whenever something changed, even when fewer
                    // than two ticks kept the axis values from being written.
                    AxisRendering.AxisLabelRenderer.MeasureValueLabels(context, valueAxis, seriesCollection.GetSeries(0), false);
                }
            }
            if (!categoryAxis.IsLogarithmic)
            {
                System.Collections.ArrayList categoryTicks = categoryAxis.TickValues;
                bool categoryChanged = false;
                if (autoCategoryMin && dataMinX - xMargin <= categoryMin)
                {
                    categoryMin = AxisLayoutMath.AxisMath.Subtract(categoryMin, categoryMajor);
                    categoryTicks.Add(categoryMin);
                    xMargin = bubbleSize * (categoryMax - categoryMin) / (double)plotArea.Width;
                    categoryChanged = true;
                }
                if (autoCategoryMax && dataMaxX + xMargin >= categoryMax)
                {
                    categoryMax = AxisLayoutMath.AxisMath.Add(categoryMax, categoryMajor);
                    categoryTicks.Insert(0, categoryMax);
                    xMargin = bubbleSize * (categoryMax - categoryMin) / (double)plotArea.Width;
                    categoryChanged = true;
                }
                // The category axis has an extra step that the value axis lacks: the minimum moves
                // out by a further major unit when the padded data sits too close to it.
                if (autoCategoryMin)
                {
                    int decimals = AxisLayoutMath.AxisMath.GetDecimals(categoryMajor);
                    // The padded data span divided by the distance from categoryMin to the padded
                    // data maximum; a value near 1 means the data starts right at the axis
                    // minimum. Example: categoryMin 0 and padded data from 0.5 to 20.5 give 20
                    // over 20.5, about 0.976, which exceeds the threshold.
                    if ((dataMinX - xMargin - (dataMaxX + xMargin)) / (categoryMin - (dataMaxX + xMargin)) > 0.9523809523809523)
                    {
                        // Rounded to the major unit's decimals so the new tick prints cleanly.
                        double newMin = AxisLayoutMath.AxisMath.Round(categoryMin - categoryMajor, decimals);
                        categoryTicks.Add(newMin);
                        categoryMin = newMin;
                        xMargin = bubbleSize * (categoryMax - categoryMin) / (double)plotArea.Width;
                        categoryChanged = true;
                    }
                }
                if (autoCategoryMax)
                {
                    int decimals2 = AxisLayoutMath.AxisMath.GetDecimals(categoryMajor);
                    // Mirror of the minimum test: the padded span divided by the distance from the
                    // padded data minimum to categoryMax.
                    if ((dataMaxX + xMargin - (dataMinX - xMargin)) / (categoryMax - (dataMinX - xMargin)) > 0.9523809523809523)
                    {
                        double newMax = AxisLayoutMath.AxisMath.Round(categoryMax + categoryMajor, decimals2);
                        categoryTicks.Insert(0, newMax);
                        categoryMax = newMax;
                        xMargin = bubbleSize * (categoryMax - categoryMin) / (double)plotArea.Width;
                        categoryChanged = true;
                    }
                }
                // Unlike the value axis, there is no gap test here; any category tick list longer
                // than 11 entries gets its major unit doubled.
                if (autoCategoryMajor && categoryTicks.Count > 11)
                {
                    categoryChanged = true;
                    categoryMajor *= 2.0;
                    double firstTick = (double)categoryTicks[0];
                    double lastTick = (double)categoryTicks[categoryTicks.Count - 1];
                    double step = categoryMajor;
                    int decimals3 = AxisLayoutMath.AxisMath.GetDecimals(step);
                    categoryTicks.Clear();
                    switch (BubbleChartRenderer.GetTickLayout(autoCategoryMax, autoCategoryMin, firstTick, lastTick))
                    {
                        case 1:
                        {
                            double tick = firstTick;
                            while (tick > lastTick || AxisLayoutMath.AxisMath.Subtract(lastTick, tick) < step)
                            {
                                tick = AxisLayoutMath.AxisMath.Round(tick, decimals3);
                                categoryTicks.Add(tick);
                                tick -= step;
                            }
                            break;
                        }
                        case 2:
                        {
                            double tick = lastTick;
                            while (tick <= firstTick || AxisLayoutMath.AxisMath.Subtract(tick, firstTick) < step)
                            {
                                tick = AxisLayoutMath.AxisMath.Round(tick, decimals3);
                                categoryTicks.Add(tick);
                                tick += step;
                            }
                            categoryTicks.Reverse();
                            break;
                        }
                        default:
                        {
                            double tick = 0.0;
                            while (tick <= firstTick || AxisLayoutMath.AxisMath.Subtract(tick, firstTick) < step)
                            {
                                tick = AxisLayoutMath.AxisMath.Round(tick, decimals3);
                                categoryTicks.Add(tick);
                                tick += step;
                            }
                            categoryTicks.Reverse();
                            tick = 0.0;
                            while (tick > lastTick || AxisLayoutMath.AxisMath.Subtract(lastTick, tick) < step)
                            {
                                tick = AxisLayoutMath.AxisMath.Round(tick, decimals3);
                                categoryTicks.Add(tick);
                                tick -= step;
                            }
                            break;
                        }
                    }
                }
                if (categoryChanged)
                {
                    if (categoryTicks.Count >= 2)
                    {
                        if (autoCategoryMax)
                        {
                            categoryAxis.MaxValue = (double)categoryTicks[0];
                        }
                        if (autoCategoryMin)
                        {
                            categoryAxis.MinValue = (double)categoryTicks[categoryTicks.Count - 1];
                        }
                        if (autoCategoryMajor)
                        {
                            categoryAxis.MajorUnit = categoryMajor;
                        }
                        if (autoCategoryMinor)
                        {
                            categoryAxis.MinorUnit = categoryMajor / 5.0;
                        }
                    }
                    // Category labels are measured with the plot area and pointCount, unlike the
                    // value-label call above.
                    AxisRendering.AxisLabelRenderer.MeasureLabels(context, categoryAxis, plotArea, pointCount, false, seriesCollection.GetSeries(0));
                }
            }
        }

        /// <summary>
        /// Returns 1 to keep the largest tick as the anchor, 2 to keep the smallest, and 3 to
        /// anchor at zero. Layout 3 is chosen only when both ends are automatic and neither end
        /// tick is zero. A zero lastTick is checked last and wins, giving 1. With only the minimum
        /// automatic the result is 1; every other combination gives 2.
        /// </summary>
        private static int GetTickLayout(bool autoMax, bool autoMin, double firstTick, double lastTick)
        {
            int result = 2;
            if (autoMax && autoMin)
            {
                result = 3;
                if (firstTick == 0.0)
                {
                    result = 2;
                }
                if (lastTick == 0.0)
                {
                    result = 1;
                }
            }
            else if (!autoMax && autoMin)
            {
                result = 1;
            }
            else if (autoMax && !autoMin)
            {
                result = 2;
            }
            else
            {
                result = 2;
            }
            return result;
        }

        /// <summary>
        /// Widens the ref bounds to the raw X and Y values found in the first pointCount slots of
        /// every series, whatever its chart type. X and Y are tracked independently, and the first
        /// non-empty value of each replaces the seed.
        /// </summary>
        private static void GetDataBounds(ChartSeriesLists.ChartSeriesList seriesCollection, int pointCount, ref double maxX, ref double minX, ref double maxY, ref double minY)
        {
            // When this flag is not set, the caller's seed values are returned unchanged.
            if (!Resources2.FeatureFlags.IsSet(9332)) return;
            bool hasX = false;
            bool hasY = false;
            for (int i = 0; i < seriesCollection.Count; i++)
            {
                SeriesDataPoints.DataPointCollection points = seriesCollection.GetSeries(i).GetPoints();
                // The same pointCount limit is applied to every series, so the slots read here
                // match those CollectSeriesPoints walks.
                for (int j = 0; j < pointCount; j++)
                {
                    ChartDataPoints.DataPoint point = points.GetPoint(j);
                    if (point != null && !point.IsXEmpty())
                    {
                        if (!hasX)
                        {
                            maxX = point.XValue;
                            minX = maxX;
                            hasX = true;
                        }
                        else
                        {
                            if (point.XValue > maxX)
                            {
                                maxX = point.XValue;
                            }
                            if (point.XValue < minX)
                            {
                                minX = point.XValue;
                            }
                        }
                    }
                    // A point with an empty X still contributes its Y, and the reverse is also
                    // true.
                    if (point != null && !point.IsYEmpty())
                    {
                        if (!hasY)
                        {
                            maxY = point.YValue;
                            minY = maxY;
                            hasY = true;
                        }
                        else
                        {
                            if (point.YValue > maxY)
                            {
                                maxY = point.YValue;
                            }
                            if (point.YValue < minY)
                            {
                                minY = point.YValue;
                            }
                        }
                    }
                }
            }
        }
    }
}
