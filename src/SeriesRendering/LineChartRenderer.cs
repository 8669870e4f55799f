using SeriesRendering;
using ChartEnums;
using ChartAxisModel;
using ChartSeriesLists;
using SeriesDataPoints;
using RenderTargets;
using ChartLineFormats;
using K4Ld4pbvwoO4Bpf2Sna;
using DataLabelPositions;
using DataLabelSettings;
using SeriesErrorBars;
using SeriesAxisGroups;
using ChartDataPoints;
using ChartFrameFormatting;
using ChartRenderModels;
using AxisLayoutMath;
using AxisKind;
using ChartLabelFormatting;
using ErrorBarEnds;
using ChartMarkerStyles;

namespace SeriesRendering {
    internal partial struct LineChartRenderer {
        /// <summary>
        /// Splits the series into runs that stay inside or cross the plot bounds; runs that cross
        /// are drawn with a tension scaled to their size, inside runs with the normal tension.
        /// startIndex and endIndex track data point indices so per-point colours line up with the
        /// drawn points.
        /// </summary>
        internal static void DrawLineSeries(RenderContext context, System.Drawing.Pen pen, System.Collections.IList points, System.Drawing.Rectangle bounds, int startIndex, int endIndex, System.Collections.ArrayList skippedIndices, ChartSeries series) {
            float scaledTension = 0.3f;
            float tension = 0.5f;
            // With fewer than three points there is nothing to split, so the whole list is drawn
            // as one curve.
            if (points.Count < 3) {
                System.Drawing.PointF[] allPoints = ToPointArray(points);
                if (!series.IsColorVaried) {
                    context.DrawCurve(pen, allPoints, tension);
                    return;
                }
                DrawColoredSegments(context, series.GetPoints(), allPoints, tension, startIndex, endIndex, skippedIndices);
                return;
            }
            System.Collections.ArrayList pending = new System.Collections.ArrayList();
            bool hasOutside = false;
            bool hasInside = false;
            // endIndex restarts at startIndex and advances with each drawn point, stepping over
            // indices in skippedIndices so it stays aligned with the data points.
            endIndex = startIndex;
            for (int index = 0; index < points.Count; index++) {
                System.Drawing.PointF point = (System.Drawing.PointF)points[index];
                pending.Add((object)point);
                if (pending.Count == 1) {
                    // The first point of a new run fixes the data index where that run starts.
                    startIndex = endIndex;
                } else {
                    endIndex++;
                    while (skippedIndices.Contains((object)endIndex)) {
                        endIndex++;
                    }
                }
                // A point only triggers the inside/outside check when it makes a sharp jump: the
                // slope is at least 2 and the rise is at least eight times the previous rise.
                // Otherwise it stays in the pending run without a split.
                if (pending.Count >= 3) {
                    System.Drawing.PointF first = (System.Drawing.PointF)pending[pending.Count - 3];
                    System.Drawing.PointF middle = (System.Drawing.PointF)pending[pending.Count - 2];
                    // A vertical step (equal X) gives an infinite or NaN slope. NaN fails the
                    // comparison, so such a point is never skipped.
                    float slope = (point.Y - middle.Y) / (point.X - middle.X);
                    float previousRise = middle.Y - first.Y;
                    float rise = point.Y - middle.Y;
                    if (System.Math.Abs(slope) < 2 || rise / previousRise < 8) {
                        continue;
                    }
                }
                bool outside = Charting.Pens.PenRenderer.IsPointOutsideRect(point, bounds);
                if (outside) {
                    if (hasInside) {
                        // splitIndex is the last pending point that was inside the bounds, just
                        // before the current outside point.
                        int splitIndex = pending.Count - 1 - 1;
                        // Consumes the following points that are also outside, so the whole
                        // excursion goes into one scaled segment.
                        index++;
                        while (index < points.Count) {
                            System.Drawing.PointF next = (System.Drawing.PointF)points[index];
                            if (!Charting.Pens.PenRenderer.IsPointOutsideRect(next, bounds)) {
                                break;
                            }
                            pending.Add((object)next);
                            endIndex++;
                            while (skippedIndices.Contains((object)endIndex)) {
                                endIndex++;
                            }
                            index++;
                        }
                        // Steps back one so the for loop's increment lands on the first point back
                        // inside the bounds.
                        index--;
                        // A split is only done when there is an inside part before splitIndex. If
                        // pending holds just two points, or the run starts at the split, the whole
                        // run is drawn as a scaled segment.
                        if (pending.Count != 2 && splitIndex != 0) {
                            if (pending.Count > 2) {
                                System.Drawing.PointF[] insidePart = CopyPointRange(pending, 0, splitIndex);
                                if (!series.IsColorVaried) context.DrawCurve(pen, insidePart, tension);
                                else DrawColoredSegments(context, series.GetPoints(), insidePart, tension, startIndex, startIndex + splitIndex, skippedIndices);
                                // The outside part starts at splitIndex, so it shares an endpoint
                                // with the inside part and the curve stays connected.
                                DrawScaledSegment(context, pen, CopyPointRange(pending, splitIndex, pending.Count - 1), scaledTension, startIndex + splitIndex, endIndex, skippedIndices, series);
                                System.Drawing.PointF lastOutside = (System.Drawing.PointF)pending[pending.Count - 1];
                                pending.Clear();
                                // The last outside point starts the next run, so consecutive runs join
                                // end to end.
                                pending.Add((object)lastOutside);
                                startIndex = endIndex;
                                hasOutside = false;
                                hasInside = false;
                            }
                        } else {
                            DrawScaledSegment(context, pen, ToPointArray(pending), scaledTension, startIndex, endIndex, skippedIndices, series);
                            System.Drawing.PointF lastOutside = (System.Drawing.PointF)pending[pending.Count - 1];
                            pending.Clear();
                            pending.Add((object)lastOutside);
                            startIndex = endIndex;
                            hasOutside = false;
                            hasInside = false;
                        }
                    }
                } else {
                    if (hasOutside) {
                        // Coming back inside after being outside closes the crossing run, which is
                        // drawn with scaled tension.
                        DrawScaledSegment(context, pen, ToPointArray(pending), scaledTension, startIndex, endIndex, skippedIndices, series);
                        pending.Clear();
                        pending.Add((object)point);
                        startIndex = endIndex;
                        hasOutside = false;
                        hasInside = false;
                    }
                }
                if (outside) hasOutside = true;
                else hasInside = true;
            }
            // A single leftover point cannot form a curve, so it is not drawn.
            if (pending.Count > 1) {
                if (hasOutside) DrawScaledSegment(context, pen, ToPointArray(pending), scaledTension, startIndex, endIndex, skippedIndices, series);
                else {
                    System.Drawing.PointF[] remaining = ToPointArray(pending);
                    if (!series.IsColorVaried) context.DrawCurve(pen, remaining, tension);
                    else DrawColoredSegments(context, series.GetPoints(), remaining, tension, startIndex, endIndex, skippedIndices);
                }
            }
        }
        /// <summary>
        /// Reduces the tension for segments with large extents. When the magnitude of the wider
        /// dimension is above 4, tension is multiplied by 10^(4 - magnitude). For example,
        /// magnitude 6 turns 0.3 into 0.003, which keeps far-off points from making huge curve
        /// overshoots.
        /// </summary>
        private static void DrawScaledSegment(RenderContext context, System.Drawing.Pen pen, System.Drawing.PointF[] points, float tension, int startIndex, int endIndex, System.Collections.ArrayList skippedIndices, ChartSeries series) {
            float minX = 0;
            float maxX = 0;
            float minY = 0;
            float maxY = 0;
            for (int index = 0; index < points.Length; index++) {
                if (index == 0) {
                    minX = points[index].X;
                    maxX = minX;
                    minY = points[index].Y;
                    maxY = minY;
                } else {
                    if (points[index].X < minX) minX = points[index].X;
                    if (points[index].X > maxX) maxX = points[index].X;
                    if (points[index].Y < minY) minY = points[index].Y;
                    if (points[index].Y > maxY) maxY = points[index].Y;
                }
            }
            int widthMagnitude = AxisMath.GetMagnitude(maxX - minX);
            int heightMagnitude = AxisMath.GetMagnitude(maxY - minY);
            int magnitude = widthMagnitude > heightMagnitude ? widthMagnitude : heightMagnitude;
            if (magnitude > 4) tension *= (float)System.Math.Pow(10, 4 - magnitude);
            if (!series.IsColorVaried) {
                context.DrawCurve(pen, points, tension);
            } else DrawColoredSegments(context, series.GetPoints(), points, tension, startIndex, endIndex, skippedIndices);
        }
        /// <summary>
        /// Draws one sub-curve per visible data point, each with that point's own pen. segment
        /// counts only indices that are not skipped, so it follows positions in points rather than
        /// data indices.
        /// </summary>
        private static void DrawColoredSegments(RenderContext context, DataPointCollection dataPoints, System.Drawing.PointF[] points, float tension, int startIndex, int endIndex, System.Collections.ArrayList skippedIndices) {
            int segment = 0;
            for (int index = startIndex + 1; index <= endIndex; index++) {
                if (!skippedIndices.Contains((object)index) && index < dataPoints.Count) {
                    DataPoint dataPoint = dataPoints.GetPoint(index);
                    if (dataPoint != null) {
                        using (System.Drawing.Pen segmentPen = Charting.Pens.PenRenderer.CreatePen(dataPoint.GetLineFormat())) {
                            // The guard stops at the last segment in points, even if the index
                            // range covers more data points.
                            if (segment < points.Length - 1) context.DrawCurve(segmentPen, points, segment, 1, tension);
                            segment++;
                        }
                    }
                }
            }
        }
        internal static System.Drawing.PointF[] ToPointArray(System.Collections.IList list) {
            System.Drawing.PointF[] result = new System.Drawing.PointF[list.Count];
            for (int index = 0; index < list.Count; index++) {
                result[index] = (System.Drawing.PointF)list[index];
            }
            return result;
        }
        /// <summary>
        /// Both from and to are inclusive, so the result holds to - from + 1 points.
        /// </summary>
        private static System.Drawing.PointF[] CopyPointRange(System.Collections.IList list, int from, int to) {
            System.Drawing.PointF[] result = new System.Drawing.PointF[to - from + 1];
            for (int index = from; index <= to; index++) {
                result[index - from] = (System.Drawing.PointF)list[index];
            }
            return result;
        }
        /// <summary>
        /// Draws runs of gentle turns as one path and breaks at sharp corners, so each sharp corner
        /// is drawn as its own line. Needs at least two points.
        /// </summary>
        internal static void DrawPolyline(RenderContext context, System.Drawing.PointF[] points, DataPoint dataPoint) {
            if (points.Length < 3) {
                Charting.Pens.PenRenderer.DrawLineBetween(context, points[0], points[1], dataPoint.GetLineFormat());
                return;
            }
            RemoveDuplicatePoints(ref points);
            System.Collections.ArrayList run = new System.Collections.ArrayList();
            System.Drawing.PointF previous = points[0];
            System.Drawing.PointF current = points[1];
            run.Add((object)previous);
            run.Add((object)current);
            for (int index = 2; index < points.Length; index++) {
                System.Drawing.PointF next = points[index];
                // This is the interior angle at current. An angle under 30 degrees means the line
                // nearly doubles back.
                double angle = ComputeAngle(previous, current, next);
                angle = angle * 180 / 3.141592653589793;
                if (angle < 30) {
                    // The run so far is flushed, and the sharp segment is drawn alone before a new
                    // run starts from it.
                    DrawPathOrLine(context, run, dataPoint);
                    Charting.Pens.PenRenderer.DrawLineBetween(context, current, next, dataPoint.GetLineFormat());
                    previous = current;
                    current = next;
                    run.Clear();
                    run.Add((object)previous);
                    run.Add((object)current);
                } else {
                    run.Add((object)next);
                    previous = current;
                    current = next;
                }
            }
            if (run.Count > 1) DrawPathOrLine(context, run, dataPoint);
        }
        private static double ComputeAngle(System.Drawing.PointF first, System.Drawing.PointF middle, System.Drawing.PointF last) {
            double firstSide = System.Math.Sqrt(System.Math.Pow(middle.Y - first.Y, 2) + System.Math.Pow(middle.X - first.X, 2));
            double secondSide = System.Math.Sqrt(System.Math.Pow(last.Y - middle.Y, 2) + System.Math.Pow(last.X - middle.X, 2));
            double opposite = System.Math.Sqrt(System.Math.Pow(last.Y - first.Y, 2) + System.Math.Pow(last.X - first.X, 2));
            // Law of cosines. Coincident points give a zero side, so the division is undefined;
            // RemoveDuplicatePoints runs first to reduce that case.
            double cosine = (System.Math.Pow(firstSide, 2) + System.Math.Pow(secondSide, 2) - System.Math.Pow(opposite, 2)) / (2 * firstSide * secondSide);
            return System.Math.Acos(cosine);
        }
        private static void DrawPathOrLine(RenderContext context, System.Collections.ArrayList points, DataPoint dataPoint) {
            if (points.Count == 2) {
                Charting.Pens.PenRenderer.DrawLineBetween(context, (System.Drawing.PointF)points[0], (System.Drawing.PointF)points[1], dataPoint.GetLineFormat());
                return;
            }
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.PointF[] pathPoints = ToPointArray(points);
            path.AddLines(pathPoints);
            using (System.Drawing.Pen pen = Charting.Pens.PenRenderer.CreatePen(dataPoint.GetLineFormat())) {
                context.DrawPath(pen, path);
                pen.Dispose();
            }
        }
        /// <summary>
        /// Drops points within 1 unit of the last kept point on both axes, but always keeps at
        /// least two. Removed points are marked as PointF.Empty, so a real point at (0,0) would
        /// also be dropped in the compaction pass.
        /// </summary>
        private static void RemoveDuplicatePoints(ref System.Drawing.PointF[] points) {
            System.Drawing.PointF last = System.Drawing.PointF.Empty;
            if (points.Length > 0) last = points[0];
            int removed = 0;
            for (int index = 1; index < points.Length; index++) {
                System.Drawing.PointF point = points[index];
                if (points.Length - removed <= 2) {
                    break;
                }
                if (System.Math.Abs(last.X - point.X) < 1 && System.Math.Abs(last.Y - point.Y) < 1) {
                    points[index] = System.Drawing.PointF.Empty;
                    removed++;
                } else last = points[index];
            }
            if (removed > 0) {
                System.Drawing.PointF[] kept = new System.Drawing.PointF[points.Length - removed];
                int count = 0;
                for (int index = 0; index < points.Length; index++) {
                    if (!points[index].IsEmpty) {
                        kept[count] = points[index];
                        count++;
                    }
                }
                points = kept;
            }
        }
        internal static void DrawPointMarkers(RenderContext context, ChartSeries series, System.Collections.IList points, System.Drawing.Rectangle bounds) {
            // Works on a copy so the caller's rectangle is not changed. The one-pixel inflate
            // keeps markers that sit exactly on the edge.
            bounds = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            bounds.Inflate(1, 1);
            for (int index = 0; index < points.Count; index++) {
                object item = points[index];
                // Null entries stand for null or hidden points, so the list index still equals the
                // data point index.
                if (item != null) {
                    DataPoint dataPoint = series.GetPoints().GetPoint(index);
                    System.Drawing.PointF point = (System.Drawing.PointF)item;
                    if (point.X >= bounds.X && point.Y >= bounds.Y && point.X <= (bounds.X + bounds.Width) && point.Y <= (bounds.Y + bounds.Height))
                        if (dataPoint.GetMarker().IsVisible()) Charting.DataLabels.LabelPlacer.DrawMarker(context, point.X, point.Y, dataPoint.GetMarker(), dataPoint.GetMarker().MarkerSize, false);
                }
            }
        }
        /// <summary>
        /// Lays out a line series on a category axis. It draws the line, drop lines, high-low
        /// lines, up/down bars and markers, records error bars, and returns the label info (series
        /// index, point index, location, axis) for later drawing.
        /// </summary>
        internal static System.Collections.ArrayList LayoutColumnSeries(RenderContext context, ChartSeries series, System.Drawing.Rectangle plotArea, float baseline, double origin, int pointCount) {
            System.Collections.ArrayList labelInfos = new System.Collections.ArrayList();
            ChartModel chart = series.GetChart();
            ChartType2[] lineTypes = new ChartType2[2];
            lineTypes[0] = ChartType2.Line;
            lineTypes[1] = ChartType2.LineWithMarkers;
            Axis2 categoryAxis;
            Axis2 valueAxis;
            AxisGroup axisGroup = series.GetAxisGroup();
            if (axisGroup == AxisGroup.Primary) {
                categoryAxis = chart.GetPrimaryCategoryAxis();
                valueAxis = chart.GetPrimaryValueAxis();
            } else {
                categoryAxis = chart.GetSecondaryCategoryAxis();
                valueAxis = chart.GetSecondaryValueAxis();
            }
            // A time-scale category axis uses a separate point layout.
            if (categoryAxis.CategoryType == AxisCategoryType.TimeScale)
                return ChartGroupRenderer.BuildLinePoints(context, series, plotArea, baseline, (float)origin);
            ChartSeriesList allSeries = chart.GetSeries();
            float gapRatio = series.GapWidth / 100f;
            double maxValue = valueAxis.IsLogarithmic ? AxisMath.Log10(valueAxis.MaxValue) : valueAxis.MaxValue;
            double minValue = valueAxis.IsLogarithmic ? AxisMath.Log10(valueAxis.MinValue) : valueAxis.MinValue;
            // On a log axis, origin and the axis limits are all moved to log10, so offsets are
            // computed in the same space.
            origin = valueAxis.IsLogarithmic ? AxisMath.Log10(origin) : origin;
            bool hasDropLines = series.HasDropLines;
            ChartLineFormat dropLineFormat = series.GetDropLineFormat();
            ChartLineFormat highLowLineFormat = series.GetHighLowLineFormat();
            BarFill upBarFill = series.GetUpBarFill();
            BarFill downBarFill = series.GetDownBarFill();
            int divisions = 0;
            int categoryCount = pointCount;
            if (categoryAxis.HasFixedMaximum) categoryCount = (int)categoryAxis.MaxValue;
            // When points sit on the tick marks, n categories span n - 1 intervals; a single
            // category still gets one interval to avoid dividing by zero. For example, 5 points
            // over width 400 gives an interval of 100.
            if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown) {
                divisions = categoryCount - 1;
                if (divisions == 0) divisions = 1;
            } else divisions = categoryCount;
            double categoryWidth = plotArea.Width / (double)divisions;
            System.Collections.ArrayList seriesPoints = new System.Collections.ArrayList();
            System.Collections.ArrayList ownPoints = new System.Collections.ArrayList();
            System.Collections.IList lineSeries = allSeries.GetSeriesOfTypes(axisGroup, lineTypes);
            for (int seriesPosition = 0; seriesPosition < lineSeries.Count; seriesPosition++) {
                ChartSeries current = (ChartSeries)lineSeries[seriesPosition];
                // Other line series in the same group are only gathered when this series needs
                // them for up/down bars or high-low lines, and never when the chart shows a single
                // series.
                if (chart.ShowsSingleSeries() && !current.Equals(series) || !series.HasUpDownBars && !series.HasHighLowLines() && !current.Equals(series)) continue;
                int seriesIndex = current.GetIndex();
                System.Drawing.Pen linePen = null;
                System.Collections.ArrayList currentPoints = new System.Collections.ArrayList();
                DataPointCollection dataPoints = current.GetPoints();
                for (int pointIndex = 0; pointIndex < pointCount; pointIndex++) {
                    DataPoint dataPoint = dataPoints.GetPoint(pointIndex);
                    if (dataPoint == null || dataPoint.IsNull() || dataPoint.IsHidden()) {
                        // A null placeholder keeps every series list aligned by point index for
                        // the cross-series pass below.
                        currentPoints.Add((object)null);
                        if (current.Equals(series)) ownPoints.Add((object)null);
                        continue;
                    }
                    if (linePen != null) linePen.Dispose();
                    linePen = Charting.Pens.PenRenderer.CreatePen(dataPoint.GetLineFormat());
                    // The 1f nudge and the half-width shift put points at category centres when
                    // the axis is between categories. For example, width 100 at index 2 gives x =
                    // 251.
                    double x = (float)categoryWidth * pointIndex + 1f;
                    if (categoryAxis.AxisBetweenCategories || chart.IsDataTableShown)
                        x += (float)(categoryWidth / 2);
                    if (categoryAxis.IsPlotOrderReversed) x = plotArea.X + plotArea.Width - x;
                    else x = plotArea.X + x;
                    double y = baseline;
                    double value = dataPoint.YValue;
                    // The offset is a fraction of the value range scaled to the plot height. The Y
                    // axis grows downward, so a normal axis subtracts it from the baseline.
                    double offset = ((valueAxis.IsLogarithmic ? AxisMath.Log10(value) : value) - origin) / (maxValue - minValue) * plotArea.Height;
                    SeriesErrorBar errorBar = series.GetErrorBar();
                    if (errorBar != null && errorBar.DisplayType != ErrorBarEndKind.None) {
                        System.Drawing.PointF errorPoint = new System.Drawing.PointF((float)x, baseline);
                        double minus = 0;
                        double plus = 0;
                        float minusLength = 0;
                        float plusLength = 0;
                        if (errorBar != null) {
                            switch (errorBar.Type) {
                                case ErrorBarKinds.ErrorBarKind.Custom:
                                    minus = errorBar.MinusValue.Count > pointIndex ? errorBar.ToDouble(errorBar.MinusValue[pointIndex]) : 0;
                                    plus = errorBar.PlusValue.Count > pointIndex ? errorBar.ToDouble(errorBar.PlusValue[pointIndex]) : 0;
                                    break;
                                case ErrorBarKinds.ErrorBarKind.FixedValue:
                                    minus = errorBar.Amount;
                                    plus = minus;
                                    break;
                                case ErrorBarKinds.ErrorBarKind.Percentage:
                                    minus = errorBar.Amount * System.Math.Abs(value) / 100;
                                    plus = minus;
                                    break;
                            }
                            // Error lengths are converted to pixels with the same scale as the
                            // point offset.
                            minusLength = (float)minus / (float)(maxValue - minValue) * plotArea.Height;
                            plusLength = (float)plus / (float)(maxValue - minValue) * plotArea.Height;
                            if (!valueAxis.IsPlotOrderReversed) errorPoint.Y -= (float)offset;
                            else errorPoint.Y += (float)offset;
                        }
                        // Only the series being drawn records error bars, even though other series
                        // pass through this loop.
                        if (current.Equals(series)) errorBar.AddPoint(errorPoint, minusLength, plusLength);
                    }
                    if (!valueAxis.IsPlotOrderReversed) y -= offset;
                    else y += offset;
                    System.Drawing.PointF location = new System.Drawing.PointF((float)x, (float)y);
                    currentPoints.Add((object)location);
                    if (current.Equals(series)) {
                        if (hasDropLines) Charting.Pens.PenRenderer.DrawLine(context, (float)x, (float)y, (float)x, baseline, dropLineFormat);
                        ownPoints.Add((object)location);
                        object[] labelInfo = new object[4];
                        labelInfo[0] = seriesIndex;
                        labelInfo[1] = pointIndex;
                        labelInfo[2] = location;
                        labelInfo[3] = categoryAxis;
                        labelInfos.Add((object)labelInfo);
                    }
                }
                if (current.Equals(series)) {
                    // If every point was null, the series' own line format is used for the pen.
                    if (linePen == null) linePen = Charting.Pens.PenRenderer.CreatePen(current.GetLineFormat());
                    BarRenderer.DrawSeriesLine(context, series, currentPoints, linePen, plotArea);
                }
                if (linePen != null) linePen.Dispose();
                seriesPoints.Add((object)currentPoints);
            }
            // For each category, high and low come from all gathered series, while first and last
            // come from the first and last series in the list.
            for (int pointIndex = 0; pointIndex < pointCount; pointIndex++) {
                bool hasHigh = false;
                bool hasLow = false;
                float high = 0;
                float low = 0;
                float x = 0;
                bool hasFirst = false;
                bool hasLast = false;
                float first = 0;
                float last = 0;
                for (int seriesPosition = 0; seriesPosition < seriesPoints.Count; seriesPosition++) {
                    System.Collections.ArrayList currentPoints = (System.Collections.ArrayList)seriesPoints[seriesPosition];
                    if (currentPoints.Count > pointIndex && currentPoints[pointIndex] != null) {
                        System.Drawing.PointF point = (System.Drawing.PointF)currentPoints[pointIndex];
                        x = point.X;
                        if (!hasHigh) {
                            high = point.Y;
                            hasHigh = true;
                        } else {
                            if (!hasLow) {
                                if (high < point.Y) {
                                    low = high;
                                    high = point.Y;
                                    hasLow = true;
                                } else {
                                    low = point.Y;
                                    hasLow = true;
                                }
                            } else {
                                if (high < point.Y) high = point.Y;
                                if (low > point.Y) low = point.Y;
                            }
                        }
                        // first and last are set only when the first or last series has a value at
                        // this index, so a gap there suppresses the up/down bar.
                        if (seriesPosition == 0) {
                            first = point.Y;
                            hasFirst = true;
                        } else if (seriesPosition == seriesPoints.Count - 1) {
                            last = point.Y;
                            hasLast = true;
                        }
                    }
                }
                // The high-low line needs at least two series with values here. ClampToBounds
                // skips it when it lies fully outside the plot.
                if (series.HasHighLowLines())
                    if (hasHigh)
                        if (hasLow)
                            if (ClampToBounds(valueAxis.GetLineWidth(), plotArea, ref x, ref high, ref x, ref low))
                                Charting.Pens.PenRenderer.DrawLine(context, x, high, x, low, highLowLineFormat);
                if (series.HasUpDownBars)
                    if (hasFirst)
                        if (hasLast) {
                            int barWidth = (int)(categoryWidth / (1 + gapRatio));
                            System.Drawing.RectangleF bar = default(System.Drawing.RectangleF);
                            // Y grows downward, so first <= last means the first value is higher
                            // on screen than the last. That falls is a down bar.
                            if (first <= last) {
                                bar.Width = (float)barWidth;
                                bar.Height = last - first;
                                bar.X = x - bar.Width / 2;
                                bar.Y = first;
                                BarRenderer.DrawFilledBox(context, downBarFill, bar);
                            } else {
                                bar.Width = (float)barWidth;
                                bar.Height = first - last;
                                bar.X = x - bar.Width / 2;
                                bar.Y = last;
                                BarRenderer.DrawFilledBox(context, upBarFill, bar);
                            }
                        }
            }
            DrawPointMarkers(context, series, ownPoints, plotArea);
            return labelInfos;
        }
        /// <summary>
        /// Returns false when both ends lie beyond the same edge, with a margin of 1.5 times the
        /// line width. Otherwise it pulls each end back to at most that margin outside the bounds.
        /// For example, width 2 gives a margin of 3.
        /// </summary>
        internal static bool ClampToBounds(int lineWidth, System.Drawing.Rectangle bounds, ref float x1, ref float y1, ref float x2, ref float y2) {
            float margin = lineWidth * 1.5f;
            if (x1 + margin <= bounds.X && x2 + margin <= bounds.X || x1 - margin >= bounds.Right && x2 - margin >= bounds.Right) return false;
            if (y1 + margin <= bounds.Y && y2 + margin <= bounds.Y || y1 - margin >= bounds.Bottom && y2 - margin >= bounds.Bottom) return false;
            if (x1 + margin < bounds.X) x1 = bounds.X - margin;
            if (x1 - margin > bounds.Right) x1 = bounds.Right + margin;
            if (x2 + margin < bounds.X) x2 = bounds.X - margin;
            if (x2 - margin > bounds.Right) x2 = bounds.Right + margin;
            if (y1 + margin < bounds.Y) y1 = bounds.Y - margin;
            if (y1 - margin > bounds.Bottom) y1 = bounds.Bottom + margin;
            if (y2 + margin < bounds.Y) y2 = bounds.Y - margin;
            if (y2 - margin > bounds.Bottom) y2 = bounds.Bottom + margin;
            return true;
        }
        internal static void DrawDataLabels(RenderContext context, ChartModel chart, System.Collections.ArrayList labelInfos) {
            for (int index = 0; index < labelInfos.Count; index++) {
                object[] labelInfo = (object[])labelInfos[index];
                int seriesIndex = (int)labelInfo[0];
                int pointIndex = (int)labelInfo[1];
                System.Drawing.PointF location = (System.Drawing.PointF)labelInfo[2];
                Axis2 axis = (Axis2)labelInfo[3];
                int maxWidth = (int)(chart.Width * AxisMath.ScaleFactor);
                DrawDataLabel(context, axis, seriesIndex, pointIndex, location, maxWidth);
            }
        }
        internal static void DrawDataLabel(RenderContext context, Axis2 axis, int seriesIndex, int pointIndex, System.Drawing.PointF location, int maxWidth) {
            ChartSeriesList allSeries = axis.GetChart().GetSeries();
            ChartSeries series = allSeries.GetByIndex(seriesIndex);
            DataPoint dataPoint = series.GetPoints().GetPoint(pointIndex);
            DataLabel label = dataPoint.GetDataLabel();
            System.Drawing.SizeF size = LabelFormatter.MeasureLabel(context, axis, allSeries, seriesIndex, pointIndex, maxWidth);
            float left = 0;
            float top = 0;
            // The base gap is 4, plus half the bubble size or half the marker size so the label
            // clears the symbol.
            float offset = 4;
            if (series.Type == ChartType2.Bubble || series.Type == ChartType2.Bubble3D)
                offset += dataPoint.Size / 2f;
            else if (dataPoint.GetMarker().MarkerStyle != MarkerStyle.None)
                offset += (int)(dataPoint.GetMarker().MarkerSize / 2f);
            LabelPosition position = label.GetPosition();
            // Automatic picks the default position for the series type.
            if (position == LabelPosition.Automatic) position = LabelFormatter.GetDefaultPosition(allSeries[seriesIndex].Type);
            switch (position) {
                case LabelPosition.Center:
                    left = location.X - size.Width / 2;
                    top = location.Y - size.Height / 2;
                    break;
                case LabelPosition.Above:
                    left = location.X - size.Width / 2;
                    top = location.Y - size.Height - offset - LabelFormatter.Padding;
                    break;
                case LabelPosition.Below:
                    left = location.X - size.Width / 2;
                    top = location.Y + offset + LabelFormatter.Padding;
                    break;
                case LabelPosition.Left:
                    left = location.X - size.Width - offset;
                    top = location.Y - size.Height / 2;
                    if (label.IsLegendKeyShown) left -= LabelFormatter.Padding;
                    break;
                // Any other position, including Right, places the label to the right of the point.
                default:
                    left = location.X + offset;
                    top = location.Y - size.Height / 2;
                    if (label.IsLegendKeyShown) left += LabelFormatter.Padding;
                    break;
            }
            // The frame bounds are set before UpdateLayout so the text bounds used for drawing
            // come from this placement.
            label.GetFrame().Bounds = new System.Drawing.Rectangle(AxisMath.ToCoordinate(left), AxisMath.ToCoordinate(top), AxisMath.ToLength(size.Width), AxisMath.ToLength(size.Height));
            label.GetFrame().UpdateLayout();
            LabelFormatter.DrawLabel(context, axis, allSeries, seriesIndex, pointIndex, label.GetFrame().TextBounds);
        }
    }
}
