using System;
using System.Collections;
using System.Drawing;
using ChartSeriesLists;
using SeriesDataPoints;
using DateAxisUnits;
using HighLowLineSet = ChartLineFormats.ChartLineFormat;
using UpDownBarFormat = ChartFrameFormatting.BarFill;
using SeriesErrorBars;
using SeriesAxisGroups;
using ChartDataPoints;
using ErrorBarEnds;

namespace BarSeriesRendering
{
    //图形渲染代码包
    internal partial struct BarSeriesRenderer
    {
        /// <summary>
        /// Computes bar rectangles for one Column100PercentStacked series and returns one entry per
        /// drawn bar: series index, category index, unclipped bar rectangle, category axis, and
        /// whether the bar sits above the baseline.
        /// </summary>
        private static ArrayList CalculateLabelLayouts(RenderTargets.RenderContext a, K4Ld4pbvwoO4Bpf2Sna.ChartSeries b, Rectangle rect)
        {
            ChartRenderModels.ChartModel chartArea = b.G9n8NNPJQ();
            AxisGroup axisGroup = b.method_20();
            ChartEnums.ChartType2 chartType = ChartEnums.ChartType2.Column100PercentStacked;
            ChartSeriesList seriesCollection = chartArea.method_7();
            float overlap = ((float)b.Overlap) / 100f;
            float gapWidth = ((float)b.GapWidth) / 100f;
            ChartAxisModel.Axis2 categoryAxis;
            ChartAxisModel.Axis2 valueAxis;
            int clusterCount;
            ArrayList categoryValues;
            if (axisGroup == AxisGroup.Primary)
            {
                categoryAxis = chartArea.method_1();
                valueAxis = chartArea.method_9();
                clusterCount = seriesCollection.CountSeries(AxisGroup.Primary, chartType);
                categoryValues = ChartAreaLayout.AxisLayoutHelper.ConvertToIntList(chartArea.method_7().GetPrimaryCategories(), chartArea.IsDate1904());
            }
            else
            {
                categoryAxis = chartArea.method_2();
                valueAxis = chartArea.method_10();
                clusterCount = seriesCollection.CountSeries(AxisGroup.Secondary, chartType);
                categoryValues = ChartAreaLayout.AxisLayoutHelper.ConvertToIntList(chartArea.method_7().GetSecondaryCategories(), chartArea.IsDate1904());
            }
            // baseY is the pixel row of value zero. With MinValue 0 and MaxValue 100 on a
            // 200-pixel-high area it lands at rect.Y + 200, the bottom edge, so every percent bar
            // grows upward from there.
            float baseY = 0f;
            if (valueAxis.IsPlotOrderReversed)
            {
                baseY = rect.Bottom - (((float)valueAxis.MaxValue) / ((float)(valueAxis.MaxValue - valueAxis.MinValue)) * rect.Height);
            }
            else
            {
                baseY = rect.Y + (((float)valueAxis.MaxValue) / ((float)(valueAxis.MaxValue - valueAxis.MinValue)) * rect.Height);
            }
            ArrayList layouts = new ArrayList();
            int categoryCount = categoryValues.Count;
            DateAxisUnit baseUnit = categoryAxis.BaseUnitScale;
            int minCategory = (int)categoryAxis.MinValue;
            int maxCategory = (int)categoryAxis.MaxValue;
            int categorySpan = 0;
            // Between-category mode, and a shown data table, give each category a full slot. Hence
            // the extra +1: categories 1..5 need 5 slots, not 4.
            if (categoryAxis.AxisBetweenCategories || (chartArea.IsDataTableShown))
            {
                categorySpan = Charting.Axes.AxisRenderer.CountUnits(baseUnit, maxCategory, minCategory, chartArea.IsDate1904()) + 1;
            }
            else
            {
                categorySpan = Charting.Axes.AxisRenderer.CountUnits(baseUnit, maxCategory, minCategory, chartArea.IsDate1904());
                // A single category on an on-tick axis would give a span of zero and a division by
                // zero in categoryWidth.
                if (categorySpan == 0)
                {
                    categorySpan = 1;
                }
            }
            double categoryWidth = ((double)rect.Width) / ((double)categorySpan);
            ArrayList lineSegments = new ArrayList();
            for (int i = 0; i < categoryCount; i++)
            {
                DataPoint point = b.method_9().dSJN7OMu2(i);
                // Bars in a cluster share a slot with the gap: n bars overlapping by `overlap`
                // take n - overlap*(n-1) bar widths, plus gapWidth for the gap. Example: slot 100,
                // 3 bars, overlap 0, gap 1.5 gives barWidth 100 / 4.5 ≈ 22.2 and a gap of about
                // 33.3.
                float barWidth = (float)(categoryWidth / ((clusterCount - (overlap * (clusterCount - 1))) + gapWidth));
                float overlapWidth = barWidth * overlap;
                float gapSize = barWidth * gapWidth;
                int categoryValue = int.Parse(categoryValues[i].ToString());
                categoryValue = Charting.Axes.AxisRenderer.AlignToUnit(baseUnit, categoryValue, chartArea.IsDate1904());
                int categoryOffset = Charting.Axes.AxisRenderer.CountUnits(baseUnit, categoryValue, minCategory, chartArea.IsDate1904());
                float categoryPosition = (float)(categoryWidth * ((float)categoryOffset));
                // On-tick axes centre the slot on the tick, so the slot starts half a width
                // earlier.
                if (!categoryAxis.AxisBetweenCategories && !(chartArea.IsDataTableShown))
                {
                    categoryPosition -= (float)(categoryWidth / 2.0);
                }
                float barX = 0f;
                if (categoryAxis.IsPlotOrderReversed)
                {
                    // In reversed order the bar is measured leftward from the right edge, so its
                    // own width is subtracted as well. The 1-pixel nudge mirrors the forward case.
                    barX = ((rect.X + rect.Width) - categoryPosition) - (gapSize / 2f) - barWidth - 1f;
                }
                else
                {
                    barX = (rect.X + categoryPosition) + (gapSize / 2f) + 1f;
                }
                IList stackedSeries = seriesCollection.GetSeriesOfTypes(axisGroup, new ChartEnums.ChartType2[] { chartType });
                int seriesPosition = seriesCollection.IndexOfSeriesOfType(b, axisGroup, new ChartEnums.ChartType2[] { chartType });
                // A series that is not in the stacked set has no place in the cluster, so no
                // further categories are laid out for it.
                if (seriesPosition == -1)
                {
                    break;
                }
                int seriesIndex = b.cyd();
                if (categoryAxis.IsPlotOrderReversed)
                {
                    // Each later series in the cluster shifts by one bar width less the overlapped
                    // part.
                    barX -= seriesPosition * (barWidth - overlapWidth);
                }
                else
                {
                    barX += seriesPosition * (barWidth - overlapWidth);
                }
                ArrayList segment = new ArrayList();
                if (point != null)
                {
                    double yValue = point.YValue;
                    double stackValue = yValue;
                    double total = 0.0;
                    int j;
                    // A point stacks only on earlier series of the same sign. Positives add
                    // earlier positives and negatives add earlier negatives, so stackValue is the
                    // far end of this bar's segment.
                    if (yValue >= 0.0)
                    {
                        for (j = 0; j < seriesPosition; j++)
                        {
                            DataPoint stackedPoint = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[j]).method_9().dSJN7OMu2(i);
                            if (stackedPoint != null)
                            {
                                double stackedValue = stackedPoint.YValue;
                                if (stackedValue > 0.0)
                                {
                                    stackValue += stackedValue;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (j = 0; j < seriesPosition; j++)
                        {
                            DataPoint stackedPoint = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[j]).method_9().dSJN7OMu2(i);
                            if (stackedPoint != null)
                            {
                                double stackedValue = stackedPoint.YValue;
                                if (stackedValue <= 0.0)
                                {
                                    stackValue += stackedValue;
                                }
                            }
                        }
                    }
                    // The 100% total sums absolute values across every stacked series in this
                    // category, so positive and negative parts share one scale. Example: values
                    // 30, -10, 60 give a total of 100.
                    for (j = 0; j < stackedSeries.Count; j++)
                    {
                        DataPoint stackedPoint = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[j]).method_9().dSJN7OMu2(i);
                        if (stackedPoint != null)
                        {
                            double stackedValue = stackedPoint.YValue;
                            total += Math.Abs(stackedValue);
                        }
                    }
                    // An all-zero or all-missing category has nothing to scale against and would
                    // divide by zero, so it is skipped. The connecting-line step is skipped for it
                    // too.
                    if (total == 0.0)
                    {
                        continue;
                    }
                    // Heights are percentages of total, mapped through the value axis span.
                    // Example: yValue 30, total 120, axis 0..100, height 200 gives 25% of the
                    // span, which is 50 px.
                    float barHeight = ((((float)Math.Abs(yValue)) * 100f) / ((float)total)) / ((float)(valueAxis.MaxValue - valueAxis.MinValue)) * rect.Height;
                    float stackHeight = ((((float)Math.Abs(stackValue)) * 100f) / ((float)total)) / ((float)(valueAxis.MaxValue - valueAxis.MinValue)) * rect.Height;
                    bool isEmpty = false;
                    if (barHeight == 0f)
                    {
                        isEmpty = true;
                    }
                    SeriesErrorBar errorBar = b.method_3();
                    if ((errorBar != null) && (errorBar.DisplayType != ErrorBarEndKind.None))
                    {
                        // Error bars anchor at the bar's horizontal centre and at the far end of
                        // its stack segment, not at its own height.
                        PointF errorOrigin = new PointF(barX + (barWidth / 2f), baseY);
                        double minusValue = 0.0;
                        double plusValue = 0.0;
                        float minusLength = 0f;
                        float plusLength = 0f;
                        switch (errorBar.Type)
                        {
                            case ErrorBarKinds.ErrorBarKind.Custom:
                                minusValue = (errorBar.MinusValue.Count > i) ? errorBar.dbe(errorBar.MinusValue[i]) : 0.0;
                                plusValue = (errorBar.PlusValue.Count > i) ? errorBar.dbe(errorBar.PlusValue[i]) : 0.0;
                                break;

                            case ErrorBarKinds.ErrorBarKind.FixedValue:
                                minusValue = errorBar.Amount;
                                plusValue = minusValue;
                                break;

                            case ErrorBarKinds.ErrorBarKind.Percent:
                                minusValue = (errorBar.Amount * Math.Abs(yValue)) / 100.0;
                                plusValue = minusValue;
                                break;
                        }
                        // Error amounts are raw data values, so they are converted to percent of
                        // the category total before being mapped to pixels, the same way bar
                        // heights are.
                        plusValue = (plusValue * 100.0) / total;
                        minusValue = (minusValue * 100.0) / total;
                        minusLength = (((float)minusValue) / ((float)(valueAxis.MaxValue - valueAxis.MinValue))) * rect.Height;
                        plusLength = (((float)plusValue) / ((float)(valueAxis.MaxValue - valueAxis.MinValue))) * rect.Height;
                        if (valueAxis.IsPlotOrderReversed)
                        {
                            if (yValue <= 0.0)
                            {
                                errorOrigin.Y -= stackHeight;
                            }
                            else
                            {
                                errorOrigin.Y += stackHeight;
                            }
                        }
                        else if (yValue <= 0.0)
                        {
                            errorOrigin.Y += stackHeight;
                        }
                        else
                        {
                            errorOrigin.Y -= stackHeight;
                        }
                        errorBar.dbd(errorOrigin, minusLength, plusLength);
                    }
                    // For positive values the top edge is the stack end. For negative values the
                    // stack end is the bottom edge, so the top edge is that minus the bar height.
                    // The reversed axis swaps the two.
                    float barTop;
                    if (valueAxis.IsPlotOrderReversed)
                    {
                        if (yValue < 0.0)
                        {
                            barTop = baseY - stackHeight;
                        }
                        else
                        {
                            barTop = (baseY + stackHeight) - barHeight;
                        }
                    }
                    else if (yValue < 0.0)
                    {
                        barTop = (baseY + stackHeight) - barHeight;
                    }
                    else
                    {
                        barTop = baseY - stackHeight;
                    }
                    if (point.method_4().ZHq0kgJmR())
                    {
                        barHeight -= 1f;
                    }
                    // The +1 offsets the one pixel taken off just above when
                    // point.method_4().ZHq0kgJmR() holds. Otherwise it adds a pixel of height so
                    // neighbouring segments touch.
                    RectangleF rectf = new RectangleF(barX, barTop, barWidth, barHeight + 1f);
                    // The unclipped copy is what goes into the layout entry, while rectf is
                    // trimmed to the plot area for labels and series lines.
                    RectangleF bar = new RectangleF(rectf.X, rectf.Y, rectf.Width, rectf.Height);
                    if (rectf.Y < rect.Y)
                    {
                        rectf.Height -= rect.Y - rectf.Y;
                        rectf.Y = rect.Y;
                    }
                    // The bottom may overhang by one pixel before trimming, which allows for the
                    // extra +1 pixel of height.
                    if (rectf.Bottom > (rect.Bottom + 1))
                    {
                        rectf.Height -= rectf.Bottom - rect.Bottom;
                    }
                    // Bars lying wholly outside the plot horizontally get no label, layout or line
                    // segment.
                    if ((rectf.Right >= rect.X) && (rectf.Left <= rect.Right))
                    {
                        if (rectf.X < rect.X)
                        {
                            rectf.Width -= rect.X - rectf.X;
                            rectf.X = rect.X;
                        }
                        else if (rectf.Right > rect.Right)
                        {
                            rectf.Width -= rectf.Right - rect.Right;
                        }
                        // A bar clipped to less than about a third of its width is treated as not
                        // visible.
                        if ((rectf.Width + 1f) >= ((barWidth - 1f) / 3f))
                        {
                            if (!isEmpty)
                            {
                                LayoutDataLabel(a, point, rectf, baseY, valueAxis, rect);
                            }
                            // A zero value on a normal axis still counts as above the baseline, so
                            // its label side stays consistent with positive bars.
                            bool isAbove = ((rectf.Y + (rectf.Height / 2f)) < baseY) || ((yValue == 0.0) && !valueAxis.IsPlotOrderReversed);
                            object[] item = new object[] { seriesIndex, i, bar, categoryAxis, isAbove };
                            if (!point.IsEmpty())
                            {
                                layouts.Add(item);
                            }
                            if (b.HasSeriesLines)
                            {
                                segment.Add(rectf);
                                segment.Add(isAbove);
                            }
                        }
                    }
                }
                // Called for every category, including ones with an empty segment, so the run of
                // series lines can break at missing points.
                SeriesRendering.ChartGroupRenderer.DrawSeriesLine(a, b, ref lineSegments, segment);
            }
            return layouts;
        }

        /// <summary>
        /// Computes point positions for 100%-stacked line series and draws this series' line. Other
        /// stacked series are also walked when up/down bars or high-low lines need their positions.
        /// Drop lines, high-low lines and up/down bars are placed here. A time-scale category axis
        /// is handed over to DrawLineSeries entirely.
        /// </summary>
        internal static ArrayList CalculateBarLayouts(RenderTargets.RenderContext a, K4Ld4pbvwoO4Bpf2Sna.ChartSeries b, Rectangle rect, float imageLayerYValue, int pointCount)
        {
            ChartRenderModels.ChartModel chartArea = b.G9n8NNPJQ();
            ChartEnums.ChartType2[] chartTypes = new ChartEnums.ChartType2[] { ChartEnums.ChartType2.Line100PercentStacked, ChartEnums.ChartType2.Line100PercentStackedWithDataMarkers };
            AxisGroup axisGroup = b.method_20();
            ChartAxisModel.Axis2 categoryAxis;
            ChartAxisModel.Axis2 valueAxis;
            if (axisGroup == AxisGroup.Primary)
            {
                categoryAxis = chartArea.method_1();
                valueAxis = chartArea.method_9();
            }
            else
            {
                categoryAxis = chartArea.method_2();
                valueAxis = chartArea.method_10();
            }
            if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
            {
                return DrawLineSeries(a, b, rect, imageLayerYValue);
            }
            float baseY = 0f;
            if (valueAxis.IsPlotOrderReversed)
            {
                baseY = rect.Bottom - (((float)valueAxis.MaxValue) / ((float)(valueAxis.MaxValue - valueAxis.MinValue)) * rect.Height);
            }
            else
            {
                baseY = rect.Y + (((float)valueAxis.MaxValue) / ((float)(valueAxis.MaxValue - valueAxis.MinValue)) * rect.Height);
            }
            ChartSeriesList seriesCollection = chartArea.method_7();
            float gapWidth = ((float)b.GapWidth) / 100f;
            bool hasDropLines = b.HasDropLines;
            HighLowLineSet dropLines = b.method_12();
            HighLowLineSet highLowLines = b.GetHighLowLines();
            UpDownBarFormat upBars = b.method_15();
            UpDownBarFormat downBars = b.GetDownBarFill();
            ArrayList layouts = new ArrayList();
            int categorySpan = 0;
            int categoryCount = pointCount;
            // categoryCount normally comes from pointCount. When categoryAxis.HasMixedSeries is set,
            // the axis maximum is used instead.
            if (categoryAxis.HasMixedSeries)
            {
                categoryCount = (int)categoryAxis.MaxValue;
            }
            // On-tick lines put points at both edges, so n points need n-1 intervals, with at
            // least 1 interval.
            if (!categoryAxis.AxisBetweenCategories && !(chartArea.IsDataTableShown))
            {
                categorySpan = categoryCount - 1;
                if (categorySpan == 0)
                {
                    categorySpan = 1;
                }
            }
            else
            {
                categorySpan = categoryCount;
            }
            double categoryWidth = ((double)rect.Width) / ((double)categorySpan);
            ArrayList seriesLines = new ArrayList();
            ArrayList visiblePoints = new ArrayList();
            IList stackedSeries = seriesCollection.GetSeriesOfTypes(axisGroup, chartTypes);
            for (int j = 0; j < stackedSeries.Count; j++)
            {
                K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[j];
                // When chartArea.method_30() is true, only this series is processed, and the later
                // cross-series steps are skipped.
                if (chartArea.method_30() && !series.Equals(b))
                {
                    continue;
                }
                // Other series are only needed for up/down bars or high-low lines. Without either,
                // only this series is laid out.
                if (!b.HasUpDownBars && !b.HasHighLowLines())
                {
                    if (!series.Equals(b))
                    {
                        continue;
                    }
                }
                int seriesPosition = seriesCollection.IndexOfSeriesOfType(series, axisGroup, chartTypes);
                int seriesIndex = series.cyd();
                ArrayList linePoints = new ArrayList();
                DataPointCollection points = series.method_9();
                for (int i = 0; i < pointCount; i++)
                {
                    DataPoint point = points.dSJN7OMu2(i);
                    // A null placeholder keeps list index equal to category index. The
                    // cross-series pass reads line[col] by that position and relies on it.
                    if ((point == null) || point.IsEmpty())
                    {
                        linePoints.Add(null);
                        if (series.Equals(b))
                        {
                            visiblePoints.Add(null);
                        }
                        continue;
                    }
                    // Points sit on category boundaries. In between-category mode they move half a
                    // slot right to the slot centre.
                    double pointX = ((float)categoryWidth * i) + 1f;
                    if (categoryAxis.AxisBetweenCategories || (chartArea.IsDataTableShown))
                    {
                        pointX += (float)(categoryWidth / 2.0);
                    }
                    if (categoryAxis.IsPlotOrderReversed)
                    {
                        pointX = (rect.X + rect.Width) - pointX;
                    }
                    else
                    {
                        pointX = rect.X + pointX;
                    }
                    double y = point.YValue;
                    double stackValue = y;
                    double total = 0.0;
                    int k;
                    if (y >= 0.0)
                    {
                        for (k = 0; k < seriesPosition; k++)
                        {
                            DataPoint stackedPoint = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[k]).method_9().dSJN7OMu2(i);
                            if (stackedPoint != null)
                            {
                                double stackedValue = stackedPoint.YValue;
                                if (stackedValue > 0.0)
                                {
                                    stackValue += stackedValue;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (k = 0; k < seriesPosition; k++)
                        {
                            DataPoint stackedPoint = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[k]).method_9().dSJN7OMu2(i);
                            if (stackedPoint != null)
                            {
                                double stackedValue = stackedPoint.YValue;
                                if (stackedValue <= 0.0)
                                {
                                    stackValue += stackedValue;
                                }
                            }
                        }
                    }
                    for (k = 0; k < stackedSeries.Count; k++)
                    {
                        DataPoint stackedPoint = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[k]).method_9().dSJN7OMu2(i);
                        if (stackedPoint != null)
                        {
                            double stackedValue = stackedPoint.YValue;
                            total += Math.Abs(stackedValue);
                        }
                    }
                    // A category whose stacked values all sum to zero has no defined percentage.
                    // The point is dropped and a null placeholder keeps later indices in
                    // linePoints in place for this series.
                    if (total == 0.0)
                    {
                        linePoints.Add(null);
                        if (series.Equals(b))
                        {
                            visiblePoints.Add(null);
                        }
                        continue;
                    }
                    float stackHeight = (((((float)Math.Abs(stackValue)) * 100f) / ((float)total)) / ((float)(valueAxis.MaxValue - valueAxis.MinValue))) * rect.Height;
                    SeriesErrorBar errorBar = b.method_3();
                    if ((errorBar != null) && (errorBar.DisplayType != ErrorBarEndKind.None) && series.Equals(b))
                    {
                        PointF positionOffset = new PointF((float)pointX, baseY);
                        double minusValue = 0.0;
                        double plusValue = 0.0;
                        float minusLength = 0f;
                        float plusLength = 0f;
                        switch (errorBar.Type)
                        {
                            case ErrorBarKinds.ErrorBarKind.Custom:
                                minusValue = (errorBar.MinusValue.Count > i) ? errorBar.dbe(errorBar.MinusValue[i]) : 0.0;
                                plusValue = (errorBar.PlusValue.Count > i) ? errorBar.dbe(errorBar.PlusValue[i]) : 0.0;
                                break;

                            case ErrorBarKinds.ErrorBarKind.FixedValue:
                                minusValue = errorBar.Amount;
                                plusValue = minusValue;
                                break;

                            case ErrorBarKinds.ErrorBarKind.Percent:
                                minusValue = (errorBar.Amount * Math.Abs(y)) / 100.0;
                                plusValue = minusValue;
                                break;
                        }
                        plusValue = (plusValue * 100.0) / total;
                        minusValue = (minusValue * 100.0) / total;
                        minusLength = (((float)minusValue) / ((float)(valueAxis.MaxValue - valueAxis.MinValue))) * rect.Height;
                        plusLength = (((float)plusValue) / ((float)(valueAxis.MaxValue - valueAxis.MinValue))) * rect.Height;
                        if (valueAxis.IsPlotOrderReversed)
                        {
                            if (y < 0.0)
                            {
                                positionOffset.Y -= stackHeight;
                            }
                            else
                            {
                                positionOffset.Y += stackHeight;
                            }
                        }
                        else if (y < 0.0)
                        {
                            positionOffset.Y += stackHeight;
                        }
                        else
                        {
                            positionOffset.Y -= stackHeight;
                        }
                        errorBar.dbd(positionOffset, minusLength, plusLength);
                    }
                    float pointY;
                    if (valueAxis.IsPlotOrderReversed)
                    {
                        if (y < 0.0)
                        {
                            pointY = baseY - stackHeight;
                        }
                        else
                        {
                            pointY = baseY + stackHeight;
                        }
                    }
                    else if (y < 0.0)
                    {
                        pointY = baseY + stackHeight;
                    }
                    else
                    {
                        pointY = baseY - stackHeight;
                    }
                    PointF item = new PointF((float)pointX, pointY);
                    linePoints.Add(item);
                    // Other series contribute positions only for high-low and up/down
                    // calculations. They get no layout, drop line or error bar here.
                    if (!series.Equals(b))
                    {
                        continue;
                    }
                    if (hasDropLines)
                    {
                        dropLines.T9psCURnb((float)pointX, pointY, (float)pointX, imageLayerYValue);
                    }
                    visiblePoints.Add(item);
                    object[] layout = new object[] { seriesIndex, i, item, categoryAxis };
                    layouts.Add(layout);
                }
                if (series.Equals(b))
                {
                    DrawSeriesLine(a, series, linePoints, rect);
                }
                seriesLines.Add(linePoints);
            }
            if (!chartArea.method_30())
            {
                for (int col = 0; col < pointCount; col++)
                {
                    bool hasMax = false;
                    bool hasMin = false;
                    float maxY = 0f;
                    float minY = 0f;
                    float lineX = 0f;
                    bool hasFirst = false;
                    bool hasLast = false;
                    float firstY = 0f;
                    float lastY = 0f;
                    // The extremes of Y across all series in this column form the high-low line.
                    // firstY and lastY come only from the first and last series in seriesLines.
                    for (int m = 0; m < seriesLines.Count; m++)
                    {
                        ArrayList line = (ArrayList)seriesLines[m];
                        if ((line.Count <= col) || (line[col] == null))
                        {
                            continue;
                        }
                        PointF ef = (PointF)line[col];
                        lineX = ef.X;
                        if (!hasMax)
                        {
                            maxY = ef.Y;
                            hasMax = true;
                        }
                        else if (!hasMin)
                        {
                            if (maxY < ef.Y)
                            {
                                minY = maxY;
                                maxY = ef.Y;
                                hasMin = true;
                            }
                            else
                            {
                                minY = ef.Y;
                                hasMin = true;
                            }
                        }
                        else
                        {
                            if (maxY < ef.Y)
                            {
                                maxY = ef.Y;
                            }
                            if (minY > ef.Y)
                            {
                                minY = ef.Y;
                            }
                        }
                        // The first series' Y is recorded here and the loop moves on to the next
                        // series.
                        if (m == 0)
                        {
                            firstY = ef.Y;
                            hasFirst = true;
                            continue;
                        }
                        if (m == (seriesLines.Count - 1))
                        {
                            lastY = ef.Y;
                            hasLast = true;
                        }
                    }
                    if (b.HasHighLowLines())
                    {
                        if (hasMax)
                        {
                            if (hasMin)
                            {
                                highLowLines.T9psCURnb(lineX, maxY, lineX, minY);
                            }
                        }
                    }
                    if (b.HasUpDownBars && hasFirst)
                    {
                        if (hasLast)
                        {
                            // Up/down bars use the whole slot less the gap, truncated to whole
                            // pixels. Example: slot 90 with gap 1.5 gives 36.
                            int barWidth = (int)(categoryWidth / (1f + gapWidth));
                            RectangleF barRect = new RectangleF();
                            // A first value higher on screen than or level with the last (smaller
                            // or equal Y) uses the down-bar format. The reverse uses the up-bar
                            // format. The continue only skips the up-bar branch.
                            if (firstY <= lastY)
                            {
                                barRect.Width = (float)barWidth;
                                barRect.Height = lastY - firstY;
                                barRect.X = lineX - (barRect.Width / 2f);
                                barRect.Y = firstY;
                                FitLabelArea(a, downBars, barRect);
                                continue;
                            }
                            barRect.Width = (float)barWidth;
                            barRect.Height = firstY - lastY;
                            barRect.X = lineX - (barRect.Width / 2f);
                            barRect.Y = lastY;
                            FitLabelArea(a, upBars, barRect);
                        }
                    }
                }
            }
            if (!chartArea.method_30())
            {
                App.ChartDataLabels.DataLabelBuilder.MarkVisiblePoints(a, b, visiblePoints, rect);
            }
            return layouts;
        }
    }
}
