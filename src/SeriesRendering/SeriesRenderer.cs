using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SeriesRendering
{
    internal partial struct SeriesRenderer
    #region Methods
    {
        internal static System.Collections.ArrayList LayoutBars(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle bounds)
        {
            ChartRenderModels.ChartModel model = series.d459woTNm();
            SeriesAxisGroups.AxisGroup axisGroup = series.method_21();
            ChartEnums.ChartType2 barType = ChartEnums.ChartType2.BarStacked;
            ChartSeriesLists.ChartSeriesList seriesCollection = model.method_7();
            // Overlap and GapWidth are percentages, turned into fractions of one bar width.
            // Overlap 50 gives 0.5.
            float overlap = series.Overlap / 100F;
            float gapWidth = series.GapWidth / 100F;
            ChartAxisModel.Axis2 categoryAxis, valueAxis;
            int seriesCount;
            System.Collections.ArrayList categories;
            if (axisGroup == SeriesAxisGroups.AxisGroup.Primary)
            {
                categoryAxis = model.method_1();
                valueAxis = model.method_9();
                seriesCount = seriesCollection.CountSeries(SeriesAxisGroups.AxisGroup.Primary, barType);
                categories = ChartLayout.AxisLayout.ToCategoryNumbers(model.method_7().GetPrimaryCategories(), series.d459woTNm().IsDate1904());
            }
            else
            {
                categoryAxis = model.method_2();
                valueAxis = model.method_10();
                seriesCount = seriesCollection.CountSeries(SeriesAxisGroups.AxisGroup.Secondary, barType);
                categories = ChartLayout.AxisLayout.ToCategoryNumbers(model.method_7().GetSecondaryCategories(), series.d459woTNm().IsDate1904());
            }

            float baseline = 0;
            if (!valueAxis.IsPlotOrderReversed)
            {
                // Y of the value zero, measured from the top: MaxValue / (Max - Min) of the
                // height. With Max 100, Min -50 and a height of 300, zero sits 200 px below
                // bounds.Y. A range of zero divides by zero.
                baseline = bounds.Y + (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
            }
            else
            {
                // With a reversed value axis, zero is measured up from the bottom instead, so
                // larger values move down.
                baseline = bounds.Bottom - (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
            }

            System.Collections.ArrayList result = new System.Collections.ArrayList();
            int categoryCount = categories.Count;
            DateAxisUnits.DateAxisUnit baseUnit = categoryAxis.BaseUnitScale;
            int minCategory = (int)categoryAxis.MinValue;
            int maxCategory = (int)categoryAxis.MaxValue;
            int slotCount = 0;
            // With points on tick marks, the first and last categories sit on the plot edges, so
            // there is one slot fewer between them. Zero is raised to 1 so the slot width below
            // never divides by zero.
            if (!categoryAxis.AxisBetweenCategories && !model.IsDataTableShown)
            {
                slotCount = AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, maxCategory, minCategory, series.d459woTNm().IsDate1904());
                if (slotCount == 0)
                {
                    slotCount = 1;
                }
            }
            else
            {
                // Between tick marks, every category gets a full slot, so the span count is one
                // higher.
                slotCount = AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, maxCategory, minCategory, series.d459woTNm().IsDate1904()) + 1;
            }

            // 图表宽度 /  数据点数
            double slotWidth = (double)bounds.Width / (double)slotCount;
            System.Collections.ArrayList seriesLines = new System.Collections.ArrayList();

            // 柱的位置大小
            for (int index = 0; index < categoryCount; index++)
            {
                ChartDataPoints.DataPoint point = series.method_10().crj(index);

                // A slot holds seriesCount bars. Each bar after the first is pulled back by the
                // overlap, and one gap is added. With a slot of 120, 3 series, overlap 0 and gap
                // 1.5, the bar is 120 / 4.5 ≈ 26.7 px wide.
                float barWidth = (float)(slotWidth / (seriesCount - overlap * (seriesCount - 1) + gapWidth));
                float overlapWidth = barWidth * overlap;
                float gap = barWidth * gapWidth;
                int category = int.Parse(categories[index].ToString());

                category = AxisRendering.AxisLabelRenderer.ToUnitValue(baseUnit, category, series.d459woTNm().IsDate1904());

                int slot = AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, category, minCategory, series.d459woTNm().IsDate1904());

                float offset = (float)(slotWidth * slot);
                if (!categoryAxis.AxisBetweenCategories && !model.IsDataTableShown)
                {
                    // On tick marks, the category centre is the slot edge, so the bar is shifted
                    // back by half a slot.
                    offset -= (float)(slotWidth / 2);
                }

                float left;
                if (categoryAxis.IsPlotOrderReversed)
                {
                    // With a reversed category axis, the bar is placed from the right edge. The
                    // bar width is subtracted so that left stays the bar's left edge.
                    left = bounds.X + bounds.Width - offset - gap / 2 - barWidth - 1;
                }
                else
                {
                    left = bounds.X + offset + gap / 2 + 1;
                }

                System.Collections.IList stackedSeries = seriesCollection.GetSeriesOfTypes(axisGroup, new ChartEnums.ChartType2[] { barType });

                int stackIndex = seriesCollection.IndexOfSeriesOfType(series, axisGroup, new ChartEnums.ChartType2[] { barType });
                // A series not found among the stacked bars on this axis group returns what has
                // been laid out so far. Nothing further is drawn for it.
                if (stackIndex == -1)
                {
                    return result;
                }

                int seriesIndex = series.bcJYru7wp();

                if (categoryAxis.IsPlotOrderReversed)
                {
                    // Each stack position moves the bar by one bar width less the overlapped part.
                    left -= stackIndex * (barWidth - overlapWidth);
                }
                else
                {
                    left += stackIndex * (barWidth - overlapWidth);
                }

                System.Collections.ArrayList lineSegments = new System.Collections.ArrayList();
                if (point != null)
                {
                    double value = point.YValue;
                    double stackedValue = value;
                    // 数值是正，计算所有正数的高度
                    if (value >= 0)
                    {
                        for (int i = 0; i < stackIndex; i++)
                        {
                            ChartDataPoints.DataPoint below = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[i]).method_10().crj(index);
                            if (below != null)
                            {
                                double belowValue = below.YValue;
                                if (belowValue > 0)
                                    stackedValue += belowValue;
                            }
                        }
                    }
                    else
                    {
                        // 求负数的高度
                        for (int i = 0; i < stackIndex; i++)
                        {
                            ChartDataPoints.DataPoint below = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[i]).method_10().crj(index);
                            if (below != null)
                            {
                                double belowValue = below.YValue;
                                if (belowValue <= 0)
                                    stackedValue += belowValue;
                            }
                        }
                    }

                    // 当前数值高度
                    float valueHeight = (float)Math.Abs(value) / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;

                    // Until it is rebased below, this is the distance from zero to the far end of
                    // the whole stack, not a Y coordinate.
                    float barTop = (float)Math.Abs(stackedValue) / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                    bool isEmptyBar = valueHeight == 0;
                    SeriesErrorBars.SeriesErrorBar errorBar = series.method_4();
                    if (errorBar != null && errorBar.DisplayType != ErrorBarEnds.ErrorBarEndKind.None)
                    {
                        PointF anchor = new PointF(left + barWidth / 2, baseline);

                        double minusAmount = 0;
                        double plusAmount = 0;
                        float minusHeight = 0;
                        float plusHeight = 0;
                        if (errorBar != null)
                        {
                            switch (errorBar.Type)
                            {
                                case ErrorBarKinds.ErrorBarKind.Custom:
                                    // Custom error amounts missing for this index count as 0, so
                                    // short lists leave later points without whiskers.
                                    double amount = errorBar.MinusValue.Count > index ? errorBar.DJrZOS3qk(errorBar.MinusValue[index]) : 0;
                                    minusAmount = amount;
                                    amount = errorBar.PlusValue.Count > index ? errorBar.DJrZOS3qk(errorBar.PlusValue[index]) : 0;
                                    plusAmount = amount;
                                    break;
                                case ErrorBarKinds.ErrorBarKind.FixedValue:
                                    minusAmount = errorBar.Amount;
                                    plusAmount = minusAmount;
                                    break;
                                case ErrorBarKinds.ErrorBarKind.Percentage:
                                    // Percentage error is taken from this point's own value, not
                                    // from the stacked total.
                                    minusAmount = errorBar.Amount * Math.Abs(value) / 100;
                                    plusAmount = minusAmount;
                                    break;
                            }

                            minusHeight = (float)minusAmount / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                            plusHeight = (float)plusAmount / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                            if (!valueAxis.IsPlotOrderReversed)
                            {
                                // The whisker is anchored at the far end of the stack: below the
                                // baseline for values of zero or less, above it otherwise. A
                                // reversed axis flips the direction.
                                if (value <= 0)
                                {
                                    anchor.Y += barTop;
                                }
                                else
                                {
                                    anchor.Y -= barTop;
                                }
                            }
                            else
                            {
                                if (value <= 0)
                                {
                                    anchor.Y -= barTop;
                                }
                                else
                                {
                                    anchor.Y += barTop;
                                }
                            }
                        }

                        errorBar.csa(anchor, minusHeight, plusHeight);
                    }

                    if (!valueAxis.IsPlotOrderReversed)
                    {
                        if (value < 0)
                        {
                            // For a negative value, the stack end lies below zero. The bar's top
                            // is its far end moved back by its own length. With a baseline of 200,
                            // a stack of 80 and a bar of 30, the top is 250.
                            barTop = baseline + barTop - valueHeight;
                        }
                        else
                        {
                            // For a positive value, the stack end is the bar's top.
                            barTop = baseline - barTop;
                        }
                    }
                    else
                    {
                        if (value < 0)
                        {
                            barTop = baseline - barTop;
                        }
                        else
                        {
                            barTop = baseline + barTop - valueHeight;
                        }
                    }

                    // The bar is made one pixel shorter when this check on the point's format
                    // holds. The +1 below leaves the height at its computed length in that case.
                    if (point.method_4().BNfuvV6Za())
                    {
                        valueHeight -= 1;
                    }

                    RectangleF barRect = new RectangleF(left, barTop, barWidth, valueHeight + 1);
                    // The bar is clipped to the plot rectangle vertically. The top is trimmed, and
                    // the bottom is allowed one extra pixel.
                    if (barRect.Y < bounds.Y)
                    {
                        barRect.Height -= bounds.Y - barRect.Y;
                        barRect.Y = bounds.Y;
                    }

                    if (barRect.Bottom > bounds.Bottom + 1)
                    {
                        barRect.Height -= barRect.Bottom - bounds.Bottom;
                    }

                    // Only bars that at least touch the plot horizontally are clipped and drawn.
                    if (barRect.Right >= bounds.X && barRect.Left <= bounds.Right)
                    {
                        if (barRect.X < bounds.X)
                        {
                            barRect.Width -= bounds.X - barRect.X;
                            barRect.X = bounds.X;
                        }
                        else
                        {
                            if (barRect.Right > bounds.Right)
                            {
                                barRect.Width -= barRect.Right - bounds.Right;
                            }
                        }

                        // A bar clipped to less than about a third of its width is dropped
                        // entirely, along with its label info and series line.
                        if (barRect.Width + 1 >= (barWidth - 1) / 3)
                        {
                            // Zero-length bars are not painted, but they still report a position
                            // for labels and series lines.
                            if (!isEmptyBar)
                            {
                                BarRenderer.DrawBar(context, point, barRect, model.lrNZ70LIH(series.UsesStyleColors()).ZksNttDJC(seriesIndex), baseline, valueAxis);
                            }

                            // A bar counts as upward when its middle is above zero, or when it has
                            // value 0 on a normal axis. Consumers use this to choose which end is
                            // the far one.
                            bool upward = barRect.Y + barRect.Height / 2 < baseline || (value == 0 && !valueAxis.IsPlotOrderReversed);
                            // Each result entry is {series index, point index, clipped rectangle,
                            // category axis, upward}.
                            object[] barInfo = new object[] { seriesIndex, index, barRect, categoryAxis, upward };

                            // 当数据为空的时候，result不再添加任何内容.
                            if (!point.IsEmpty())
                            {
                                result.Add(barInfo);
                            }

                            if (series.HasSeriesLines)
                            {
                                lineSegments.Add(barRect);
                                lineSegments.Add(upward);
                            }
                        }
                    }
                }

                // Called once per category, even when nothing was added. seriesLines carries state
                // from one category to the next.
                ChartGroupRenderer.DrawSeriesLine(context, series, ref seriesLines, lineSegments);
            }

            return result;
        }
        #endregion Methods

        internal static System.Collections.ArrayList LayoutLines(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle bounds, float floor, int pointCount)
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            ChartRenderModels.ChartModel model = series.d459woTNm();
            ChartEnums.ChartType2[] lineTypes = new ChartEnums.ChartType2[] { ChartEnums.ChartType2.LineStacked, ChartEnums.ChartType2.LineMarkersStacked };
            SeriesAxisGroups.AxisGroup axisGroup = series.method_21();
            ChartAxisModel.Axis2 categoryAxis, valueAxis;
            if (axisGroup == SeriesAxisGroups.AxisGroup.Primary)
            {
                categoryAxis = model.method_1();
                valueAxis = model.method_9();
            }
            else
            {
                categoryAxis = model.method_2();
                valueAxis = model.method_10();
            }

            if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
            {
                // Time-scale category axes are laid out by a separate routine that ignores
                // pointCount.
                return RenderLineSeries(context, series, bounds, floor);
            }

            float baseline = 0;
            if (!valueAxis.IsPlotOrderReversed)
            {
                baseline = bounds.Y + (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
            }
            else
            {
                baseline = bounds.Bottom - (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
            }

            ChartSeriesLists.ChartSeriesList seriesCollection = model.method_7();
            int seriesCount = seriesCollection.Count;
            float gapWidth = series.GapWidth / 100F;
            bool hasDropLines = series.HasDropLines;
            ChartLineFormats.ChartLineFormat dropLineFormat = series.method_13();
            ChartLineFormats.ChartLineFormat highLowLineFormat = series.method_14();
            ChartFrameFormatting.BarFill upBarFill = series.method_16();
            ChartFrameFormatting.BarFill downBarFill = series.method_17();
            int slotCount = 0;
            int categoryCount = pointCount;
            // When this axis flag is set, the category count comes from the axis maximum instead
            // of the point count.
            if (categoryAxis.HasMixedSeries)
            {
                categoryCount = (int)categoryAxis.MaxValue;
            }

            if (!categoryAxis.AxisBetweenCategories && !model.IsDataTableShown)
            {
                // Same spacing rule as bars: on tick marks, n points span n-1 slots, with a
                // minimum of 1.
                slotCount = categoryCount - 1;
                if (slotCount == 0)
                {
                    slotCount = 1;
                }
            }
            else
            {
                slotCount = categoryCount;
            }

            double slotWidth = (double)bounds.Width / (double)slotCount;
            System.Collections.ArrayList allSeriesPoints = new System.Collections.ArrayList();
            System.Collections.ArrayList ownPoints = new System.Collections.ArrayList();
            System.Collections.IList stackedSeries = seriesCollection.GetSeriesOfTypes(axisGroup, lineTypes);

            for (int seriesIndex = 0; seriesIndex < stackedSeries.Count; seriesIndex++)
            {
                K4Ld4pbvwoO4Bpf2Sna.ChartSeries current = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[seriesIndex];
                // When method_30 is true, only this series is processed. Otherwise, other series
                // are visited only if up/down bars or HasHighLowLines apply, because they are needed for
                // the cross-series lines below.
                if (model.method_30() && !current.Equals(series) || !series.HasUpDownBars && !series.HasHighLowLines() && !current.Equals(series))
                {
                    continue;
                }

                int stackIndex = seriesCollection.IndexOfSeriesOfType(current, axisGroup, lineTypes);
                int colorIndex = current.bcJYru7wp();
                Pen pen = null;
                System.Collections.ArrayList points = new System.Collections.ArrayList();
                SeriesDataPoints.DataPointCollection dataPoints = current.method_10();

                for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
                {
                    ChartDataPoints.DataPoint point = dataPoints.crj(pointIndex);
                    if (point == null)
                    {
                        // Nulls keep each list aligned with pointIndex so the per-category pass
                        // below can index all series alike.
                        points.Add(null);
                        if (current.Equals(series))
                        {
                            ownPoints.Add(null);
                        }
                        continue;
                    }

                    // A pen is made per point from that point's format. The previous one is
                    // released first, so at most one is held.
                    if (pen != null)
                    {
                        pen.Dispose();
                    }
                    pen = Charting.Pens.PenRenderer.CreatePen(point.method_4());

                    // On tick marks, the first point sits one pixel inside the left edge. Between
                    // tick marks, it moves half a slot to the centre.
                    double x = (float)slotWidth * pointIndex + 1f;
                    if (categoryAxis.AxisBetweenCategories || model.IsDataTableShown)
                    {
                        x += (float)(slotWidth / 2);
                    }

                    if (categoryAxis.IsPlotOrderReversed)
                    {
                        x = bounds.X + bounds.Width - x;
                    }
                    else
                    {
                        x = bounds.X + x;
                    }

                    double value = point.YValue;
                    double stackedValue = value;
                    // Same sign-separated stacking as bars.
                    if (value >= 0)
                    {
                        for (int i = 0; i < stackIndex; i++)
                        {
                            ChartDataPoints.DataPoint below = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[i]).method_10().crj(pointIndex);
                            if (below != null)
                            {
                                double belowValue = below.YValue;
                                if (belowValue > 0)
                                    stackedValue += belowValue;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < stackIndex; i++)
                        {
                            ChartDataPoints.DataPoint below = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[i]).method_10().crj(pointIndex);
                            if (below != null)
                            {
                                double belowValue = below.YValue;
                                if (belowValue <= 0)
                                    stackedValue += belowValue;
                            }
                        }
                    }

                    float y = (float)Math.Abs(stackedValue) / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                    SeriesErrorBars.SeriesErrorBar errorBar = series.method_4();
                    if (errorBar != null && errorBar.DisplayType != ErrorBarEnds.ErrorBarEndKind.None)
                    {
                        PointF anchor = new PointF((float)x, baseline);
                        double minusAmount = 0;
                        double plusAmount = 0;
                        float minusHeight = 0;
                        float plusHeight = 0;
                        // Empty points get no error bar amounts. Whiskers are drawn only for this
                        // series, although stacked positions are computed for all.
                        if (!point.IsEmpty())
                        {
                            switch (errorBar.Type)
                            {
                                case ErrorBarKinds.ErrorBarKind.Custom:
                                    double amount = errorBar.MinusValue.Count > pointIndex ? errorBar.DJrZOS3qk(errorBar.MinusValue[pointIndex]) : 0;
                                    minusAmount = amount;
                                    amount = errorBar.PlusValue.Count > pointIndex ? errorBar.DJrZOS3qk(errorBar.PlusValue[pointIndex]) : 0;
                                    plusAmount = amount;
                                    break;
                                case ErrorBarKinds.ErrorBarKind.FixedValue:
                                    minusAmount = errorBar.Amount;
                                    plusAmount = minusAmount;
                                    break;
                                case ErrorBarKinds.ErrorBarKind.Percentage:
                                    minusAmount = errorBar.Amount * Math.Abs(value) / 100;
                                    plusAmount = minusAmount;
                                    break;
                            }

                            minusHeight = (float)minusAmount / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                            plusHeight = (float)plusAmount / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                            if (!valueAxis.IsPlotOrderReversed)
                            {
                                if (value < 0)
                                {
                                    anchor.Y += y;
                                }
                                else
                                {
                                    anchor.Y -= y;
                                }
                            }
                            else
                            {
                                if (value < 0)
                                {
                                    anchor.Y -= y;
                                }
                                else
                                {
                                    anchor.Y += y;
                                }
                            }

                            if (current.Equals(series))
                            {
                                errorBar.csa(anchor, minusHeight, plusHeight);
                            }
                        }
                    }

                    if (!valueAxis.IsPlotOrderReversed)
                    {
                        if (value < 0)
                        {
                            // For lines, y is the stack end itself: below zero for negatives, with
                            // the direction flipped on a reversed axis.
                            y = baseline + y;
                        }
                        else
                        {
                            y = baseline - y;
                        }
                    }
                    else
                    {
                        if (value < 0)
                        {
                            y = baseline - y;
                        }
                        else
                        {
                            y = baseline + y;
                        }
                    }

                    PointF location = new PointF((float)x, y);
                    points.Add(location);
                    // Other series only contribute positions for high-low lines and up/down bars.
                    // Drop lines, markers and labels belong to this series alone.
                    if (!current.Equals(series))
                    {
                        continue;
                    }

                    if (hasDropLines)
                    {
                        Charting.Pens.PenRenderer.DrawLine(context, (float)x, y, (float)x, floor, dropLineFormat);
                    }

                    ownPoints.Add(location);
                    // Empty points still get a marker slot, but no label entry.
                    if (point.IsEmpty())
                    {
                        continue;
                    }

                    result.Add(new object[] { colorIndex, pointIndex, location, categoryAxis });
                }

                if (current.Equals(series))
                {
                    // With no non-null point, the pen falls back to the series' own format.
                    if (pen == null)
                    {
                        pen = Charting.Pens.PenRenderer.CreatePen(current.method_6());
                    }
                    BarRenderer.DrawSeriesLine(context, current, points, pen, bounds);
                }

                if (pen != null)
                {
                    pen.Dispose();
                }

                allSeriesPoints.Add(points);
            }

            for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                // For each category, across all collected series, the following values are found.
                // bottom is the largest Y and top the smallest, which is the lowest and highest on
                // screen for a normal axis. first comes from list 0, and last from the last
                // collected list.
                bool hasBottom = false;
                bool hasTop = false;
                float bottom = 0;
                float top = 0;
                float x = 0;
                bool hasFirst = false;
                bool hasLast = false;
                float first = 0;
                float last = 0;
                for (int i = 0; i < allSeriesPoints.Count; i++)
                {
                    System.Collections.ArrayList points = (System.Collections.ArrayList)allSeriesPoints[i];
                    if (points.Count > pointIndex && points[pointIndex] != null)
                    {
                        PointF location = (PointF)points[pointIndex];
                        x = location.X;
                        if (!hasBottom)
                        {
                            bottom = location.Y;
                            hasBottom = true;
                        }
                        else if (!hasTop)
                        {
                            if (bottom < location.Y)
                            {
                                top = bottom;
                                bottom = location.Y;
                            }
                            else
                            {
                                top = location.Y;
                            }
                            hasTop = true;
                        }
                        else
                        {
                            if (bottom < location.Y)
                            {
                                bottom = location.Y;
                            }
                            if (top > location.Y)
                            {
                                top = location.Y;
                            }
                        }

                        if (i == 0)
                        {
                            first = location.Y;
                            hasFirst = true;
                        }
                        else if (i == allSeriesPoints.Count - 1)
                        {
                            last = location.Y;
                            hasLast = true;
                        }
                    }
                }

                // A high-low line needs at least two series with a point here. It is drawn only if
                // clipping leaves part of it inside the plot.
                if (series.HasHighLowLines() && hasBottom && hasTop)
                {
                    if (LineChartRenderer.ClampToBounds(valueAxis.GetMajorTickLength(), bounds, ref x, ref bottom, ref x, ref top))
                    {
                        Charting.Pens.PenRenderer.DrawLine(context, x, bottom, x, top, highLowLineFormat);
                    }
                }

                if (series.HasUpDownBars && hasFirst && hasLast)
                {
                    // The up/down box width is the slot divided by 1 + gap. With a slot of 60 and
                    // a gap of 1.5, it is 24 px, truncated to whole pixels.
                    int boxWidth = (int)(slotWidth / (1f + gapWidth));
                    RectangleF box = default(RectangleF);
                    // When first is at or above last on screen, the box uses downBarFill.
                    // Otherwise it uses upBarFill. The box always spans from the smaller Y to the
                    // larger one.
                    if (first <= last)
                    {
                        box.Width = boxWidth;
                        box.Height = last - first;
                        box.X = x - box.Width / 2;
                        box.Y = first;
                        BarRenderer.DrawFilledBox(context, downBarFill, box);
                    }
                    else
                    {
                        box.Width = boxWidth;
                        box.Height = first - last;
                        box.X = x - box.Width / 2;
                        box.Y = last;
                        BarRenderer.DrawFilledBox(context, upBarFill, box);
                    }
                }
            }

            // Markers are drawn last so they sit over the lines, drop lines and boxes.
            LineChartRenderer.DrawPointMarkers(context, series, ownPoints, bounds);
            return result;
        }
    }
}
