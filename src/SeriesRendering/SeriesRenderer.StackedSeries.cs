namespace SeriesRendering {
    internal partial struct SeriesRenderer {
        internal static System.Collections.ArrayList RenderLineSeries(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle bounds, float dropLineEnd) {
            System.Collections.ArrayList labels = new System.Collections.ArrayList();
            ChartRenderModels.ChartModel chart = series.d459woTNm();
            ChartEnums.ChartType2[] lineTypes = new ChartEnums.ChartType2[2];
            lineTypes[0] = ChartEnums.ChartType2.LineStacked;
            lineTypes[1] = ChartEnums.ChartType2.LineStackedWithDataMarkers;
            SeriesAxisGroups.AxisGroup axisGroup = series.method_21();
            ChartSeriesLists.ChartSeriesList allSeries = chart.method_7();
            int seriesCount = allSeries.Count;
            float gapRatio = series.GapWidth / 100f;
            ChartAxisModel.Axis2 categoryAxis, valueAxis;
            System.Collections.ArrayList categories;
            if (axisGroup == SeriesAxisGroups.AxisGroup.Primary) {
                categoryAxis = chart.method_1();
                valueAxis = chart.method_9();
                categories = ChartLayout.AxisLayout.ToCategoryNumbers(chart.method_7().GetPrimaryCategories(), series.d459woTNm().IsDate1904());
            } else {
                categoryAxis = chart.method_2();
                valueAxis = chart.method_10();
                categories = ChartLayout.AxisLayout.ToCategoryNumbers(chart.method_7().GetSecondaryCategories(), series.d459woTNm().IsDate1904());
            }
            float baseY = 0f;
            // Pixel row of value zero: MaxValue/(Max-Min) of the height from the top, or from the
            // bottom when the axis is reversed. Example: Max 100, Min -50, height 300 gives zero
            // 200 px below the top. Max equal to Min divides by zero.
            if (!valueAxis.IsPlotOrderReversed) baseY = bounds.Y + (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height; else baseY = bounds.Bottom - (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
            bool hasDropLines = series.HasDropLines;
            ChartLineFormats.ChartLineFormat dropLineFormat = series.method_13();
            ChartLineFormats.ChartLineFormat highLowLineFormat = series.method_14();
            ChartFrameFormatting.BarFill upBarFill = series.method_16();
            ChartFrameFormatting.BarFill downBarFill = series.method_17();
            int categoryCount = categories.Count;
            DateAxisUnits.DateAxisUnit baseUnit = categoryAxis.BaseUnitScale;
            int minCategory = (int)categoryAxis.MinValue;
            int maxCategory = (int)categoryAxis.MaxValue;
            int intervals = 0;
            // Without between-categories spacing, the first and last category sit on the plot
            // edges, so the width splits into one interval fewer; a single category would give
            // zero and is raised to 1 to avoid a divide by zero.
            if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown) {
                intervals = AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, maxCategory, minCategory, series.d459woTNm().IsDate1904());
                if (intervals == 0) intervals = 1;
            } else intervals = AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, maxCategory, minCategory, series.d459woTNm().IsDate1904()) + 1;
            double categoryWidth = (double)bounds.Width / (double)intervals;
            float majorWidth = 0f;
            System.Collections.ArrayList seriesPoints = new System.Collections.ArrayList();
            System.Collections.ArrayList ownPoints = new System.Collections.ArrayList();
            System.Collections.IList stackedSeries = allSeries.GetSeriesOfTypes(axisGroup, lineTypes);
            for (int seriesIndex = 0; seriesIndex < stackedSeries.Count; seriesIndex++) {
                K4Ld4pbvwoO4Bpf2Sna.ChartSeries current = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[seriesIndex];
                // When the chart flag from method_30 is set, or when the series has neither
                // up/down bars nor high-low lines, other series are skipped. Otherwise every
                // stacked series is walked so the per-category extremes and first/last values can
                // be found.
                if (chart.method_30() && !current.Equals((object)series) || !series.HasUpDownBars && !series.HasHighLowLines() && !current.Equals((object)series)) {
                    continue;
                }
                // Index within the stacked line series of this axis group; only series before it
                // add to the stack.
                int stackIndex = allSeries.IndexOfSeriesOfType(current, axisGroup, lineTypes);
                int currentIndex = current.bcJYru7wp();
                System.Drawing.Pen pen = null;
                System.Collections.ArrayList points = new System.Collections.ArrayList();
                for (int pointIndex = 0; pointIndex < categoryCount; pointIndex++) {
                    ChartDataPoints.DataPoint point = current.method_10().crj(pointIndex);
                    if (point == null) {
                        // A null keeps the list aligned with categories so the later per-category
                        // pass reads the same slot in every series.
                        points.Add((object)null);
                        if (current.Equals((object)series)) ownPoints.Add((object)null);
                        continue;
                    }
                    // The pen follows the last non-null point's format; the previous one is
                    // disposed before it is replaced.
                    if (pen != null) pen.Dispose();
                    pen = Charting.Pens.PenRenderer.CreatePen(point.method_4());
                    // Category labels are expected to hold integers; a label that does not parse
                    // throws.
                    int category = int.Parse(categories[pointIndex].ToString());
                    category = AxisRendering.AxisLabelRenderer.ToUnitValue(baseUnit, category, series.d459woTNm().IsDate1904());
                    int categoryOffset = AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, category, minCategory, series.d459woTNm().IsDate1904());
                    float position = (float)(categoryWidth * categoryOffset);
                    majorWidth = (float)(categoryWidth * AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, AxisRendering.AxisLabelRenderer.AddUnits(categoryAxis.BaseUnitScale, categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit, category, series.d459woTNm().IsDate1904()), category, series.d459woTNm().IsDate1904()));
                    // With between-categories spacing or a data table, points sit in the middle of
                    // their slot instead of on the tick.
                    if (categoryAxis.AxisBetweenCategories || chart.IsDataTableShown) position += (float)(categoryWidth / 2d);
                    float pointX = 0f;
                    if (categoryAxis.IsPlotOrderReversed) pointX = bounds.X + bounds.Width - position; else pointX = bounds.X + position;
                    double value = point.YValue;
                    double stackedValue = value;
                    // Positive and negative values stack separately: a positive point adds only
                    // the positive values of the series below it, and a negative point only the
                    // zero or negative ones. Example: below values 3, -2 and 4 with this value 5
                    // give 12; with this value -1 they give -3.
                    if (value >= 0d) {
                        for (int previousIndex = 0; previousIndex < stackIndex; previousIndex++) {
                            ChartDataPoints.DataPoint previous = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[previousIndex]).method_10().crj(pointIndex);
                            if (previous != null) {
                                double previousValue = previous.YValue;
                                if (previousValue > 0d) stackedValue += previousValue;
                            }
                        }
                    } else {
                        for (int previousIndex = 0; previousIndex < stackIndex; previousIndex++) {
                            ChartDataPoints.DataPoint previous = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[previousIndex]).method_10().crj(pointIndex);
                            if (previous != null) {
                                double previousValue = previous.YValue;
                                if (previousValue <= 0d) stackedValue += previousValue;
                            }
                        }
                    }
                    // Only the size of the stack is scaled here; its sign picks the direction from
                    // the zero row further down.
                    float pointY = (float)System.Math.Abs(stackedValue) / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                    SeriesErrorBars.SeriesErrorBar errorBar = series.method_4();
                    if (errorBar != null && errorBar.DisplayType != ErrorBarEnds.ErrorBarEndKind.None) {
                        System.Drawing.PointF errorPoint = new System.Drawing.PointF(pointX, baseY);
                        double minusValue = 0d;
                        double plusValue = 0d;
                        if (errorBar != null && !point.IsEmpty()) {
                            switch (errorBar.Type) {
                            case ErrorBarKinds.ErrorBarKind.Custom:
                                double amount = errorBar.MinusValue.Count > pointIndex ? errorBar.DJrZOS3qk(errorBar.MinusValue[pointIndex]) : 0d;
                                minusValue = amount;
                                amount = errorBar.PlusValue.Count > pointIndex ? errorBar.DJrZOS3qk(errorBar.PlusValue[pointIndex]) : 0d;
                                plusValue = amount;
                                break;
                            case ErrorBarKinds.ErrorBarKind.FixedValue:
                                minusValue = errorBar.Amount;
                                plusValue = minusValue;
                                break;
                            case ErrorBarKinds.ErrorBarKind.Percentage:
                                minusValue = errorBar.Amount * System.Math.Abs(value) / 100d;
                                plusValue = minusValue;
                                break;
                            }
                        }
                        float minusLength = (float)minusValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                        float plusLength = (float)plusValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                        // The error bar sits at the stacked end of the point, not at its own
                        // value, so it is moved from the zero row by the same distance the marker
                        // is.
                        if (!valueAxis.IsPlotOrderReversed) if (value < 0d) errorPoint.Y += pointY; else errorPoint.Y -= pointY; else if (value < 0d) errorPoint.Y -= pointY; else errorPoint.Y += pointY;
                        if (current.Equals((object)series) && !point.IsEmpty()) errorBar.csa(errorPoint, minusLength, plusLength);
                    }
                    // Turns the stacked magnitude into a screen Y measured from the zero row;
                    // negative values go the other way from positive ones, and both flip on a
                    // reversed value axis.
                    if (!valueAxis.IsPlotOrderReversed) if (value < 0d) pointY = baseY + pointY; else pointY = baseY - pointY; else if (value < 0d) pointY = baseY - pointY; else pointY = baseY + pointY;
                    System.Drawing.PointF location = new System.Drawing.PointF(pointX, pointY);
                    // Only the first point is added directly; later ones go through InsertSorted,
                    // which receives the plot order direction.
                    if (points.Count == 0) points.Add((object)location); else ChartGroupRenderer.InsertSorted(location, points, categoryAxis.IsPlotOrderReversed);
                    if (!current.Equals((object)series)) {
                        continue;
                    }
                    // Drop lines, markers and labels are only for the series being drawn; other
                    // series only add their positions.
                    if (hasDropLines) Charting.Pens.PenRenderer.DrawLine(context, pointX, pointY, pointX, dropLineEnd, dropLineFormat);
                    ownPoints.Add((object)location);
                    if (point.IsEmpty()) {
                        continue;
                    }
                    object[] label = new object[4];
                    label[0] = currentIndex;
                    label[1] = pointIndex;
                    label[2] = location;
                    label[3] = categoryAxis;
                    labels.Add((object)label);
                }
                if (current.Equals((object)series)) {
                    // If every point was null no pen was made, so the series format is used for
                    // the line.
                    if (pen == null) pen = Charting.Pens.PenRenderer.CreatePen(current.method_6());
                    BarRenderer.DrawSeriesLine(context, current, points, pen, bounds);
                }
                if (pen != null) pen.Dispose();
                seriesPoints.Add((object)points);
            }
            for (int categoryIndex = 0; categoryIndex < categoryCount; categoryIndex++) {
                bool hasFirst = false;
                bool hasSecond = false;
                float maxY = 0f;
                float minY = 0f;
                float lineX = 0f;
                bool hasFirstSeries = false;
                bool hasLastSeries = false;
                float firstY = 0f;
                float lastY = 0f;
                for (int listIndex = 0; listIndex < seriesPoints.Count; listIndex++) {
                    System.Collections.ArrayList points = (System.Collections.ArrayList)seriesPoints[listIndex];
                    if (points.Count > categoryIndex && points[categoryIndex] != null) {
                        System.Drawing.PointF location = (System.Drawing.PointF)points[categoryIndex];
                        lineX = location.X;
                        // Tracks the highest and lowest Y of all series in this category; a
                        // high-low line needs at least two points.
                        if (!hasFirst) {
                            maxY = location.Y;
                            hasFirst = true;
                        } else if (!hasSecond) if (maxY < location.Y) {
                            minY = maxY;
                            maxY = location.Y;
                            hasSecond = true;
                        } else {
                            minY = location.Y;
                            hasSecond = true;
                        } else {
                            if (maxY < location.Y) maxY = location.Y;
                            if (minY > location.Y) minY = location.Y;
                        }
                        // Up/down bars compare the first stacked series with the last one walked
                        // above.
                        if (listIndex == 0) {
                            firstY = location.Y;
                            hasFirstSeries = true;
                        } else if (listIndex == seriesPoints.Count - 1) {
                            lastY = location.Y;
                            hasLastSeries = true;
                        }
                    }
                }
                if (series.HasHighLowLines()) {
                    if (hasFirst) {
                        // The line is drawn only if it stays inside the plot once clipped by
                        // ClampToBounds.
                        if (hasSecond && LineChartRenderer.ClampToBounds(valueAxis.GetMajorTickLength(), bounds, ref lineX, ref maxY, ref lineX, ref minY)) Charting.Pens.PenRenderer.DrawLine(context, lineX, maxY, lineX, minY, highLowLineFormat);
                    }
                }
                if (series.HasUpDownBars) {
                    if (hasFirstSeries) {
                        if (hasLastSeries) {
                            // majorWidth is the pixel width of one major unit measured at the last
                            // drawn point; the gap ratio trims it. Example: 60 px with gap width
                            // 150 gives 24 px.
                            int barWidth = (int)(majorWidth / (1f + gapRatio));
                            System.Drawing.RectangleF barRect = new System.Drawing.RectangleF();
                            // Screen Y grows downward, so a first value drawn above the last means
                            // a falling category and gets the down bar fill; otherwise the up bar
                            // fill.
                            if (firstY <= lastY) {
                                barRect.Width = (float)barWidth;
                                barRect.Height = lastY - firstY;
                                barRect.X = lineX - barRect.Width / 2f;
                                barRect.Y = firstY;
                                BarRenderer.DrawFilledBox(context, downBarFill, barRect);
                            } else {
                                barRect.Width = (float)barWidth;
                                barRect.Height = firstY - lastY;
                                barRect.X = lineX - barRect.Width / 2f;
                                barRect.Y = lastY;
                                BarRenderer.DrawFilledBox(context, upBarFill, barRect);
                            }
                        }
                    }
                }
            }
            LineChartRenderer.DrawPointMarkers(context, series, ownPoints, bounds);
            return labels;
        }

        internal static System.Collections.ArrayList RenderColumnSeries(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle bounds, int categoryCount) {
            ChartRenderModels.ChartModel chart = series.d459woTNm();
            SeriesAxisGroups.AxisGroup axisGroup = series.method_21();
            ChartEnums.ChartType2 chartType = ChartEnums.ChartType2.Column100PercentStacked;
            ChartSeriesLists.ChartSeriesList allSeries = chart.method_7();
            ChartAxisModel.Axis2 categoryAxis, valueAxis;
            int stackCount;
            if (axisGroup == SeriesAxisGroups.AxisGroup.Primary) {
                categoryAxis = chart.method_1();
                valueAxis = chart.method_9();
                stackCount = allSeries.CountSeries(SeriesAxisGroups.AxisGroup.Primary, chartType);
            } else {
                categoryAxis = chart.method_2();
                valueAxis = chart.method_10();
                stackCount = allSeries.CountSeries(SeriesAxisGroups.AxisGroup.Secondary, chartType);
            }
            // Time-scale category axes are drawn by a separate routine.
            if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale) return LayoutBars(context, series, bounds);
            float baseY = 0f;
            if (!valueAxis.IsPlotOrderReversed) baseY = bounds.Y + (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height; else baseY = bounds.Bottom - (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
            float overlap = series.Overlap / 100f;
            float gap = series.GapWidth / 100f;
            System.Collections.ArrayList labels = new System.Collections.ArrayList();
            int intervals = 0;
            int count = categoryCount;
            // With this axis flag set the slot count comes from the axis maximum instead of the
            // passed category count.
            if (categoryAxis.HasMixedSeries) count = (int)categoryAxis.MaxValue;
            if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown) {
                intervals = count - 1;
                if (intervals == 0) intervals = 1;
            } else intervals = count;
            double categoryWidth = (double)bounds.Width / (double)intervals;
            float offset = 0f;
            System.Collections.IList stackedSeries = allSeries.GetSeriesOfTypes(axisGroup, new ChartEnums.ChartType2[]{chartType});
            int stackIndex = allSeries.IndexOfSeriesOfType(series, axisGroup, new ChartEnums.ChartType2[]{chartType});
            // A series not found among the 100%-stacked columns of its group draws nothing.
            if (stackIndex == -1) return labels;
            int seriesIndex = series.bcJYru7wp();
            SeriesDataPoints.DataPointCollection points = series.method_10();
            System.Collections.ArrayList seriesLines = new System.Collections.ArrayList();
            for (int pointIndex = 0; pointIndex < points.Count; pointIndex++) {
                ChartDataPoints.DataPoint point = points.crj(pointIndex);
                // Each category holds stackCount bars overlapping by the overlap fraction plus one
                // gap. Example: width 100, two stacks, overlap 0, gap 1.5 gives 100/3.5, about
                // 28.6 px per bar.
                float barWidth = (float)categoryWidth / (stackCount - overlap * (stackCount - 1) + gap);
                float overlapWidth = barWidth * overlap;
                float gapWidth = barWidth * gap;
                offset = stackIndex * (barWidth - overlapWidth);
                float left = (float)categoryWidth * pointIndex + gapWidth / 2f + offset;
                if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown) left -= (float)(categoryWidth / 2d);
                if (categoryAxis.IsPlotOrderReversed) left = bounds.X + bounds.Width - left - barWidth; else left = bounds.X + left;
                System.Collections.ArrayList linePoints = new System.Collections.ArrayList();
                double value = point.YValue;
                double stackedValue = value;
                double total = 0d;
                if (value >= 0d) {
                    for (int previousIndex = 0; previousIndex < stackIndex; previousIndex++) {
                        ChartDataPoints.DataPoint previous = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[previousIndex]).method_10().crj(pointIndex);
                        if (previous != null) {
                            double previousValue = previous.YValue;
                            if (previousValue > 0d) stackedValue += previousValue;
                        }
                    }
                } else {
                    for (int previousIndex = 0; previousIndex < stackIndex; previousIndex++) {
                        ChartDataPoints.DataPoint previous = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[previousIndex]).method_10().crj(pointIndex);
                        if (previous != null) {
                            double previousValue = previous.YValue;
                            if (previousValue <= 0d) stackedValue += previousValue;
                        }
                    }
                }
                // The percentage base is the sum of absolute values of all stacked series at this
                // category, so negatives count toward 100% too.
                for (int otherIndex = 0; otherIndex < stackedSeries.Count; otherIndex++) {
                    ChartDataPoints.DataPoint other = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)stackedSeries[otherIndex]).method_10().crj(pointIndex);
                    if (other != null) {
                        double otherValue = other.YValue;
                        total += System.Math.Abs(otherValue);
                    }
                }
                // A category whose values are all zero or missing has no total and draws nothing,
                // not even a series line.
                if (total != 0d && total != 0f) {
                    // Height and top are percentages of the total mapped onto the value axis.
                    // Example: value 20, total 80, axis 0 to 100, height 200 gives 25% and 50 px.
                    float height = (float)System.Math.Abs(value) * 100f / (float)total / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                    float top = (float)System.Math.Abs(stackedValue) * 100f / (float)total / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                    bool isEmpty = false;
                    if (height == 0f) isEmpty = true;
                    SeriesErrorBars.SeriesErrorBar errorBar = series.method_4();
                    if (errorBar != null && errorBar.DisplayType != ErrorBarEnds.ErrorBarEndKind.None) {
                        System.Drawing.PointF errorPoint = new System.Drawing.PointF(left + barWidth / 2f, baseY);
                        double minusValue = 0d;
                        double plusValue = 0d;
                        float minusLength = 0f;
                        float plusLength = 0f;
                        if (errorBar != null) {
                            switch (errorBar.Type) {
                            case ErrorBarKinds.ErrorBarKind.Custom:
                                double amount = errorBar.MinusValue.Count > pointIndex ? errorBar.DJrZOS3qk(errorBar.MinusValue[pointIndex]) : 0d;
                                minusValue = amount;
                                amount = errorBar.PlusValue.Count > pointIndex ? errorBar.DJrZOS3qk(errorBar.PlusValue[pointIndex]) : 0d;
                                plusValue = amount;
                                break;
                            case ErrorBarKinds.ErrorBarKind.FixedValue:
                                minusValue = errorBar.Amount;
                                plusValue = minusValue;
                                break;
                            case ErrorBarKinds.ErrorBarKind.Percentage:
                                minusValue = errorBar.Amount * System.Math.Abs(value) / 100d;
                                plusValue = minusValue;
                                break;
                            }
                            // Error amounts are converted to percentages of the total so they
                            // match the bar scale.
                            plusValue = plusValue * 100d / total;
                            minusValue = minusValue * 100d / total;
                            minusLength = (float)minusValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                            plusLength = (float)plusValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * bounds.Height;
                            if (!valueAxis.IsPlotOrderReversed) if (value <= 0d) errorPoint.Y += top; else errorPoint.Y -= top; else if (value <= 0d) errorPoint.Y -= top; else errorPoint.Y += top;
                        }
                        errorBar.csa(errorPoint, minusLength, plusLength);
                    }
                    // The top edge is the far end of the stack minus the bar's own height for
                    // positive values; for negative values the stack grows downward so the bar
                    // starts at its near end.
                    if (!valueAxis.IsPlotOrderReversed) if (value < 0d) top = baseY + top - height; else top = baseY - top; else if (value < 0d) top = baseY - top; else top = baseY + top - height;
                    // When this format flag is set the height loses one pixel; the rectangle below
                    // adds one back to cover rounding gaps.
                    if (point.method_4().BNfuvV6Za()) height--;
                    System.Drawing.RectangleF barRect = new System.Drawing.RectangleF(left, top, barWidth, height + 1f);
                    // The bar is clipped to the plot rectangle; one pixel beyond the bottom is
                    // allowed before trimming.
                    if (barRect.Y < bounds.Y) {
                        barRect.Height -= bounds.Y - barRect.Y;
                        barRect.Y = (float)bounds.Y;
                    }
                    if (barRect.Bottom > bounds.Bottom + 1) barRect.Height -= barRect.Bottom - bounds.Bottom;
                    if (barRect.Right >= bounds.X && barRect.Left <= bounds.Right) {
                        if (barRect.X < bounds.X) {
                            barRect.Width -= bounds.X - barRect.X;
                            barRect.X = (float)bounds.X;
                        } else if (barRect.Right > bounds.Right) barRect.Width -= barRect.Right - bounds.Right;
                        // Bars clipped to less than about a third of their width are neither drawn
                        // nor labelled.
                        if (barRect.Width + 1f >= (barWidth - 1f) / 3f) {
                            if (!isEmpty) BarRenderer.DrawBar(context, point, barRect, chart.lrNZ70LIH(series.UsesStyleColors()).ZksNttDJC(seriesIndex), baseY, valueAxis);
                            object[] label = new object[5];
                            bool isAbove;
                            // The label goes above when the bar's middle is above the zero row; a
                            // zero value uses the axis direction instead.
                            if (barRect.Y + barRect.Height / 2f < baseY) isAbove = true; else if (value != 0d) isAbove = false; else if (valueAxis.IsPlotOrderReversed) isAbove = false; else isAbove = true;
                            label[0] = seriesIndex;
                            label[1] = pointIndex;
                            label[2] = barRect;
                            label[3] = categoryAxis;
                            label[4] = isAbove;
                            if (!point.IsEmpty()) labels.Add((object)label);
                            if (series.HasSeriesLines) {
                                linePoints.Add((object)barRect);
                                linePoints.Add((object)isAbove);
                            }
                        }
                    }
                    // Called for each category with a non-zero total, even when linePoints is
                    // empty, so the shared seriesLines list sees every such category.
                    ChartGroupRenderer.DrawSeriesLine(context, series, ref seriesLines, linePoints);
                }
            }
            return labels;
        }
    }
}
