using System;
using System.Collections;
using System.Drawing;

namespace BarSeriesRendering
{
    internal partial struct BarSeriesRenderer
    {
        /// <summary>
        /// Builds the 100% stacked line for one series and returns one entry per plotted point for
        /// data labels: position, category index, anchor point and category axis. Sibling 100% line
        /// series on the same axis group are also walked when up/down bars or series lines need
        /// their points, but only this series is drawn, gets drop lines, markers and label entries.
        /// </summary>
        private static ArrayList DrawLineSeries(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, Rectangle plotRect, float dropLineEnd)
        {
            var chartArea = series.GetChartArea();
            var Types = new ChartEnums.ChartType2[] { ChartEnums.ChartType2.LineStacked100, ChartEnums.ChartType2.LineStacked100WithDataMarkers };
            var axisGroup = series.GetAxisGroup();
            var SeriesCollection = chartArea.GetSeriesCollection();
            // GapWidth is a percentage, so 150 becomes 1.5; it later sets the up/down bar width as
            // xValueOfSeriesLine / (1 + GapWidth).
            var GapWidth = series.GapWidth / 100.0f;
            ChartAxisModel.Axis2 x_axis;
            ChartAxisModel.Axis2 y_axis;
            ArrayList list_CateogryName;
            if (axisGroup == SeriesAxisGroups.AxisGroup.Primary)
            {
                x_axis = chartArea.GetCategoryAxis();
                y_axis = chartArea.GetValueAxis();
                list_CateogryName = ChartAreaLayout.AxisLayoutHelper.ConvertToIntList(chartArea.GetSeriesCollection().GetCategoryValues(), chartArea.IsDate1904());
            }
            else
            {
                x_axis = chartArea.GetSecondaryCategoryAxis();
                y_axis = chartArea.GetSecondaryValueAxis();
                list_CateogryName = ChartAreaLayout.AxisLayoutHelper.ConvertToIntList(chartArea.GetSeriesCollection().GetSecondaryCategoryValues(), chartArea.IsDate1904());
            }
            var yScaleLineCoordinate = 0.0f;
            // Pixel Y of value zero on the value axis. With Min -100, Max 100 and a 200 px plot,
            // zero sits at Y + 100/200*200 = Y + 100; reversed order measures the same distance up
            // from the bottom.
            if (!y_axis.IsPlotOrderReversed) yScaleLineCoordinate = plotRect.Y + (float)y_axis.MaxValue / (float)(y_axis.MaxValue - y_axis.MinValue) * plotRect.Height;
            else yScaleLineCoordinate = plotRect.Bottom - (float)y_axis.MaxValue / (float)(y_axis.MaxValue - y_axis.MinValue) * plotRect.Height;

            var HasDropLines = series.HasDropLines;
            var structDropLines = series.GetDropLines();
            var structSeriesLines = series.GetHighLowLines();
            var structUpBar = series.GetUpBars();
            var structDownBar = series.GetDownBars();
            var CateogryCount = list_CateogryName.Count;
            var categoryUnit_Scale = x_axis.BaseUnitScale;
            var min_categoryName_AsOrder = (int)x_axis.MinValue;
            var max_categoryName_AsOrder = (int)x_axis.MaxValue;
            var ticksBetweenCategories = 0;

            // Ticks on categories (and no data table) means points sit on the unit boundaries, so
            // the width is split into CountUnits spans, never fewer than one to avoid dividing by
            // zero. Otherwise each category gets a whole slot, hence the +1.
            if (!x_axis.AxisBetweenCategories && !chartArea.IsDataTableShown)
            {
                ticksBetweenCategories = Charting.Axes.AxisRenderer.CountUnits(categoryUnit_Scale, max_categoryName_AsOrder, min_categoryName_AsOrder, chartArea.IsDate1904());
                if (ticksBetweenCategories == 0) ticksBetweenCategories = 1;
            }
            else ticksBetweenCategories = Charting.Axes.AxisRenderer.CountUnits(categoryUnit_Scale, max_categoryName_AsOrder, min_categoryName_AsOrder, chartArea.IsDate1904()) + 1;
            // Pixel width of one base unit on the category axis; 600 px over 12 units gives 50 px
            // per unit.
            var perOverlapLength = (double)plotRect.Width / ticksBetweenCategories;
            var xValueOfSeriesLine = 0.0f;
            var ListOfSeriesLines = new ArrayList();
            var markerList = new ArrayList();
            var dataLabelPointsCoordinates = new ArrayList();
            var seriesList = SeriesCollection.GetSeriesByAxisGroup(axisGroup, Types);
            foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries seriesChartType in seriesList)
            {
                // Another series is only needed when this series has up/down bars or series lines,
                // and never in 3D; the series itself is always processed.
                var ds = chartArea.Is3D() && !seriesChartType.Equals(series) || (!series.HasUpDownBars && !series.HasHighLowLines() && !seriesChartType.Equals(series));
                if (ds)
                {
                    continue;
                }
                // Index of this series within the 100% line group; only the series before it are
                // added into its stacked total.
                var precedingSeriesCount = SeriesCollection.IndexOfSeries(seriesChartType, axisGroup, Types);
                var dataLablePosition = seriesChartType.GetDataLabelPosition();
                var pointCoordinatesList = new ArrayList();
                for (var curCategoryIndex = 0; curCategoryIndex < CateogryCount; curCategoryIndex++)
                {
                    var series_Item = seriesChartType.GetDataPoints().GetPoint(curCategoryIndex);
                    if (series_Item == null || series_Item.IsBlank())
                    {
                        // A null placeholder keeps the list indexed by category, so the series
                        // lines and up/down bars loop below can read the same index across series.
                        pointCoordinatesList.Add(null);
                        if (seriesChartType.Equals(series)) markerList.Add(null);
                        continue;
                    }
                    var _category = int.Parse(list_CateogryName[curCategoryIndex].ToString());
                    // Dates are snapped to the base unit before counting, so a mid-month date on a
                    // month axis lands on its month's slot.
                    _category = Charting.Axes.AxisRenderer.AlignToBaseUnit(categoryUnit_Scale, _category, chartArea.IsDate1904());
                    int _ticks = Charting.Axes.AxisRenderer.CountUnits(categoryUnit_Scale, _category, min_categoryName_AsOrder, chartArea.IsDate1904());
                    float xLabel = (float)(perOverlapLength * _ticks);
                    // Distance from the start of the major unit holding this category to the
                    // category, in pixels. Only the value left by the last plotted point is kept,
                    // and it feeds the up/down bar width.
                    xValueOfSeriesLine = (float)(perOverlapLength * Charting.Axes.AxisRenderer.CountUnits(categoryUnit_Scale, Charting.Axes.AxisRenderer.GetMajorUnitStart(x_axis.BaseUnitScale, x_axis.MajorUnitScale, (int)x_axis.MajorUnit, _category, chartArea.IsDate1904()), _category, chartArea.IsDate1904()));
                    // In between-categories mode the point sits in the middle of its slot, half a
                    // unit in.
                    if (x_axis.AxisBetweenCategories || chartArea.IsDataTableShown) xLabel += (float)(perOverlapLength / 2.0);
                    var xValueOfPoint = 0.0f;
                    if (x_axis.IsPlotOrderReversed) xValueOfPoint = (float)(plotRect.X + plotRect.Width - xLabel);
                    else xValueOfPoint = (float)(plotRect.X + xLabel);
                    var YValue = series_Item.YValue;
                    var sumYValueFromZeroToZ = YValue;
                    var sumYValuesOfSeries = 0.0;
                    // Positive values stack only on the positive values before them and negative
                    // values only on the non-positive ones, so both sides grow away from zero on
                    // their own.
                    if (YValue >= 0)
                    {
                        for (var i = 0; i < precedingSeriesCount; i++)
                        {
                            var dd = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[i]).GetDataPoints().GetPoint(curCategoryIndex);
                            if (dd == null) continue;
                            var _dd = dd.YValue;
                            if (_dd > 0) sumYValueFromZeroToZ += _dd;
                        }
                    }
                    else
                    {
                        for (var i = 0; i < precedingSeriesCount; i++)
                        {
                            var dd = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[i]).GetDataPoints().GetPoint(curCategoryIndex);
                            if (dd == null) continue;
                            var _dd = dd.YValue;
                            if (_dd <= 0) sumYValueFromZeroToZ += _dd;
                        }
                    }
                    // The 100% base is the sum of absolute values of every series in the group at
                    // this category, including series skipped by the loop above.
                    for (var i = 0; i < seriesList.Count; i++)
                    {
                        var dd = ((K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[i]).GetDataPoints().GetPoint(curCategoryIndex);
                        if (dd == null) continue;
                        var _dd = dd.YValue;
                        sumYValuesOfSeries += Math.Abs(_dd);
                    }
                    // When every value at this category is zero there is no percentage to plot.
                    // The point is left out here, and a null placeholder keeps later entries in
                    // pointCoordinatesList in line with category indexes.
                    if (sumYValuesOfSeries == 0)
                    {
                        pointCoordinatesList.Add(null);
                        if (seriesChartType.Equals(series)) markerList.Add(null);
                        continue;
                    }
                    // Height of the stacked percentage in pixels. With stacked 30, total 120 and
                    // axis span 100, that is 30*100/120 = 25%, so 25/100 of the plot height.
                    var pointYValue = (float)Math.Abs(Convert.ToDouble(sumYValueFromZeroToZ)) * 100.0f / (float)sumYValuesOfSeries / (float)(y_axis.MaxValue - y_axis.MinValue) * plotRect.Height;
                    // The error bar settings come from the drawn series and are applied only while
                    // that series is the one being walked.
                    var structEachSeriesLines = series.GetErrorBar();
                    if (structEachSeriesLines != null && structEachSeriesLines.DisplayType != ErrorBarEnds.ErrorBarEndKind.None && seriesChartType.Equals(series))
                    {
                        var perSeriesLine = new PointF((float)xValueOfPoint, yScaleLineCoordinate);
                        var SeriesLineValue = 0.0;
                        var PercentOfSeriesLine = 0.0;
                        var PositionOfSeriesLine = 0.0f;
                        var PositionOfPercent = 0.0f;

                        switch (structEachSeriesLines.Type)
                        {
                            case ErrorBarKinds.ErrorBarKind.Custom:
                                // Custom values are per category; when a list is shorter than the
                                // category count the missing side counts as zero.
                                SeriesLineValue = structEachSeriesLines.MinusValue.Count > curCategoryIndex ? structEachSeriesLines.ToDouble(structEachSeriesLines.MinusValue[curCategoryIndex]) : 0;
                                PercentOfSeriesLine = structEachSeriesLines.PlusValue.Count > curCategoryIndex ? structEachSeriesLines.ToDouble(structEachSeriesLines.PlusValue[curCategoryIndex]) : 0;
                                break;
                            case ErrorBarKinds.ErrorBarKind.FixedValue:
                                SeriesLineValue = structEachSeriesLines.Amount;
                                PercentOfSeriesLine = SeriesLineValue;
                                break;
                            case ErrorBarKinds.ErrorBarKind.Percentage:
                                // A percentage error is taken of this point's own absolute value,
                                // not the stacked total.
                                SeriesLineValue = structEachSeriesLines.Amount * Math.Abs(Convert.ToDouble(YValue)) / 100;
                                PercentOfSeriesLine = SeriesLineValue;
                                break;
                        }
                        // Error amounts are turned into the same percent scale as the points, then
                        // into pixels; 6 on a total of 120 is 5%.
                        PercentOfSeriesLine = PercentOfSeriesLine * 100.0 / sumYValuesOfSeries;
                        SeriesLineValue = SeriesLineValue * 100.0 / sumYValuesOfSeries;
                        PositionOfSeriesLine = (float)SeriesLineValue / (float)(y_axis.MaxValue - y_axis.MinValue) * plotRect.Height;
                        PositionOfPercent = (float)PercentOfSeriesLine / (float)(y_axis.MaxValue - y_axis.MinValue) * plotRect.Height;
                        // The error bar is anchored at the plotted point: up from the zero line
                        // for positive values, down for negative ones, and the other way round
                        // when the value axis is reversed.
                        if (!y_axis.IsPlotOrderReversed)
                        {
                            if (YValue < 0)
                                perSeriesLine.Y += pointYValue;
                            else
                                perSeriesLine.Y -= pointYValue;
                        }
                        else
                        {
                            if (YValue < 0)
                                perSeriesLine.Y -= pointYValue;
                            else
                                perSeriesLine.Y += pointYValue;
                        }
                        structEachSeriesLines.AddBar(perSeriesLine, PositionOfSeriesLine, PositionOfPercent);
                    }
                    // Turns the pixel height into an absolute Y, using the same sign and
                    // axis-direction rules as the error bar anchor.
                    if (!y_axis.IsPlotOrderReversed)
                    {
                        if (YValue < 0)
                            pointYValue = yScaleLineCoordinate + pointYValue;
                        else
                            pointYValue = yScaleLineCoordinate - pointYValue;
                    }
                    else
                    {
                        if (YValue < 0)
                            pointYValue = yScaleLineCoordinate - pointYValue;
                        else
                            pointYValue = yScaleLineCoordinate + pointYValue;
                    }
                    var pointCoordinates = new PointF(xValueOfPoint, pointYValue);
                    // Points are kept ordered by X so the line is drawn left to right, even when
                    // category values are out of order or the axis is reversed.
                    if (pointCoordinatesList.Count == 0)
                        pointCoordinatesList.Add(pointCoordinates);
                    else
                        InsertPointByX(pointCoordinates, pointCoordinatesList, x_axis.IsPlotOrderReversed);
                    // Drop lines, markers and label anchors belong only to the series being drawn.
                    if (!seriesChartType.Equals(series))
                        continue;
                    if (HasDropLines)
                        structDropLines.AddLine(xValueOfPoint, pointYValue, xValueOfPoint, dropLineEnd);
                    markerList.Add(pointCoordinates);
                    var _points = new object[] { dataLablePosition, curCategoryIndex, pointCoordinates, x_axis };
                    dataLabelPointsCoordinates.Add(_points);
                }
                // Every walked series has its point list added, even when it isn't drawn, because
                // series lines and up/down bars below compare points across series.
                if (seriesChartType.Equals(series)) DrawSeriesLine(context, seriesChartType, pointCoordinatesList, plotRect);
                ListOfSeriesLines.Add(pointCoordinatesList);
            }
            // Series lines and up/down bars are drawn only in 2D.
            if (!chartArea.Is3D())
            {
                for (var i = 0; i < CateogryCount; i++)
                {
                    var IS_1st_INIT = false;
                    var IS_2nd_INIT = false;
                    var UpBar_MinBar = 0f;
                    var maxUpBar = 0f;
                    var x = 0f;
                    var HasTopLine = false;
                    var HasLowLine = false;
                    var HighForTopLine = 0f;
                    var LowForLowLine = 0f;
                    // For each category this finds the largest and smallest Y among all series,
                    // used for the series line. The first list in the group gives the low end and
                    // the last gives the high end, used for the up/down bar.
                    for (var j = 0; j < ListOfSeriesLines.Count; j++)
                    {
                        var pts = (ArrayList)ListOfSeriesLines[j];
                        if (pts.Count <= i || pts[i] == null) continue;
                        var pt = (PointF)pts[i];
                        x = pt.X;
                        if (!IS_1st_INIT)
                        {
                            UpBar_MinBar = pt.Y;
                            IS_1st_INIT = true;
                        }
                        else if (!IS_2nd_INIT)
                        {
                            // Larger Y means lower on screen, so UpBar_MinBar holds the greatest Y
                            // and maxUpBar the smallest.
                            if (UpBar_MinBar < pt.Y)
                            {
                                maxUpBar = UpBar_MinBar;
                                UpBar_MinBar = pt.Y;
                                IS_2nd_INIT = true;
                            }
                            else
                            {
                                maxUpBar = pt.Y;
                                IS_2nd_INIT = true;
                            }
                        }
                        else
                        {
                            if (UpBar_MinBar < pt.Y) UpBar_MinBar = pt.Y;
                            if (maxUpBar > pt.Y) maxUpBar = pt.Y;
                        }
                        // The first series with a point at this index sets the low end. The last
                        // list sets the high end only when it has a point here and is not also the
                        // first, because else-if skips it in that case.
                        if (j == 0)
                        {
                            LowForLowLine = pt.Y;
                            HasLowLine = true;
                        }
                        else if (j == ListOfSeriesLines.Count - 1)
                        {
                            HighForTopLine = pt.Y;
                            HasTopLine = true;
                        }
                    }
                    // A series line needs at least two points at the category.
                    if (series.HasHighLowLines() && IS_1st_INIT && IS_2nd_INIT) structSeriesLines.AddLine(x, UpBar_MinBar, x, maxUpBar);
                    if (!series.HasUpDownBars) continue;
                    if (!HasTopLine) continue;
                    if (!HasLowLine) continue;
                    // The bar width comes from the major-unit offset of the last plotted point,
                    // shrunk by the gap width. With offset 50 and gap 150%, that is 50 / 2.5 = 20
                    // px, cut to an int.
                    var widthOfUpDownBars = (int)(xValueOfSeriesLine / (1 + GapWidth));
                    var perRect = new RectangleF();
                    {
                        // When the first series' Y is at or above the last series' Y on screen, a
                        // down bar is drawn. Otherwise an up bar is drawn, spanning from the
                        // higher to the lower point.
                        if (LowForLowLine <= HighForTopLine)
                        {
                            perRect.Width = (float)widthOfUpDownBars;
                            perRect.Height = HighForTopLine - LowForLowLine;
                            perRect.X = x - perRect.Width / 2;
                            perRect.Y = LowForLowLine;
                            FitLabelArea(context, structDownBar, perRect);
                        }
                        else
                        {
                            perRect.Width = (float)widthOfUpDownBars;
                            perRect.Height = LowForLowLine - HighForTopLine;
                            perRect.X = x - perRect.Width / 2;
                            perRect.Y = HighForTopLine;
                            FitLabelArea(context, structUpBar, perRect);
                        }
                    }
                }
            }
            // Marks the plotted points as visible, in 2D only. The marker list keeps null
            // placeholders for blank points of this series.
            if (!chartArea.Is3D()) App.ChartDataLabels.DataLabelBuilder.MarkVisiblePoints(context, series, markerList, plotRect);
            return dataLabelPointsCoordinates;
        }

        /// <summary>
        /// Draws clustered bars, where each category slot holds one band per visible series, side
        /// by side. Date category axes go to DrawDateBars instead.
        /// </summary>
        internal static void DrawClusteredBars(RenderTargets.RenderContext context, ChartRenderModels.ChartModel chartArea, float baseLine, double crossesAt, int categoryCount)
        {
            var seriesCollection = chartArea.GetSeriesCollection();
            // This is the number of series, not categories; it is passed to GetBandWidth as the
            // number of bands in a cluster.
            var CateogryCount = seriesCollection.Count;
            var y_axis = chartArea.GetValueAxis();
            var x_axis = chartArea.GetCategoryAxis();
            if (x_axis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
            {
                DrawDateBars(context, chartArea, baseLine, crossesAt);
                return;
            }
            var ListOfDataLabel = new ArrayList();
            // outerBandWidth is one category slot; the gap eats overlap pixels, and half of it
            // goes before the first band.
            var outerBandWidth = chartArea.GetPlotArea().GetWidth() / categoryCount;
            var bandWidth = chartArea.GetPlotArea().GetBandWidth(false, categoryCount, CateogryCount);
            var margin = chartArea.GetPlotArea().GetMargin();
            var overlap = bandWidth * chartArea.GapWidth / 100.0f;

            for (var cIndex = 0; cIndex < categoryCount; cIndex++)
            {
                var categoryIndex = cIndex;
                // Past 180 degrees of rotation both categories and series are walked backwards, so
                // the draw order flips.
                if (chartArea.Rotation > 180)
                    categoryIndex = categoryCount - 1 - cIndex;
                var ListOfSeries = seriesCollection.GetVisibleSeries();
                double seriesDrawingIndex = 1;
                for (var index1 = 0; index1 < ListOfSeries.Count; index1++)
                {
                    var index = index1;
                    if (chartArea.Rotation > 180) index = ListOfSeries.Count - 1 - index1;
                    var SeriesItem = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)ListOfSeries[index];
                    var seriesDataLabelPosition = SeriesItem.GetDataLabelPosition();
                    // The band offset uses the original series index, so a series keeps its place
                    // in the cluster whatever the draw order.
                    var offset = index * bandWidth;
                    var barPoint = outerBandWidth * categoryIndex + overlap / 2 + offset;
                    barPoint = chartArea.GetPlotArea().GetLeft() + barPoint;
                    var SeriesItems = SeriesItem.GetDataPoints();
                    var drawnEntityIndex = categoryIndex;
                    // On a reversed category axis the slot for categoryIndex shows the data point
                    // from the mirrored index.
                    if (x_axis.IsPlotOrderReversed) drawnEntityIndex = categoryCount - 1 - categoryIndex;
                    var current = SeriesItems.GetPoint(drawnEntityIndex);
                    if (current == null || current.IsBlank()) continue;
                    var barValue = y_axis.ToAxisValue(current.YValue);
                    // Length of the bar from the crossing value to the point's value, as a share
                    // of the axis span times the plot height; negative on a reversed value axis.
                    var barWidth = (float)Utilities.MathHelper.Difference(crossesAt, barValue) / (float)(y_axis.MaxValue - y_axis.MinValue) * chartArea.GetPlotArea().GetHeight();
                    if (y_axis.IsPlotOrderReversed) barWidth = -barWidth;
                    // seriesDrawingIndex is passed by ref so DrawShapeBars can advance it across the
                    // series in one category.
                    SeriesRendering.BarSeriesDrawing.DrawShapeBars(context, current, chartArea, barPoint, bandWidth, margin, baseLine, barWidth, double.NaN, ref seriesDrawingIndex);
                    var posExceedZero = true;
                    // Labels treat a length of zero or less as pointing the positive way.
                    // DrawDateBars uses a strict < here, so a zero-length bar is classed
                    // differently there.
                    if (Utilities.MathHelper.Difference(barWidth, 0.0d) <= 0) posExceedZero = true;
                    else posExceedZero = false;
                    var perLabelPoint = SeriesRendering.BarSeriesDrawing.ComputeEdgeLabelPoint(chartArea, barPoint, bandWidth, baseLine, barWidth);

                    var _values = new object[] { seriesDataLabelPosition, drawnEntityIndex, perLabelPoint, posExceedZero };
                    ListOfDataLabel.Add(_values);
                }
            }
            // All labels are drawn after every bar, so no bar covers a label.
            DrawDataLabels(context, chartArea, ListOfDataLabel);
        }

        /// <summary>
        /// Draws the bar.
        /// </summary>
        private static void DrawDateBars(RenderTargets.RenderContext context, ChartRenderModels.ChartModel chartArea, float baseLine, double crossesAt)
        {
            var seriesCollection = chartArea.GetSeriesCollection();
            var CateogryCount = seriesCollection.Count;
            var y_axis = chartArea.GetValueAxis();
            var x_axis = chartArea.GetCategoryAxis();
            var ListOfDataLabel = new ArrayList();
            var max_index = (int)x_axis.MaxValue;
            var min_index = (int)x_axis.MinValue;
            DateAxisUnits.DateAxisUnit scale = x_axis.BaseUnitScale;
            // The +1 counts both ends, so a span from unit 0 to unit 11 gives 12 slots.
            int unitCount = Charting.Axes.AxisRenderer.CountUnits(scale, max_index, min_index, chartArea.IsDate1904()) + 1;
            var outerBandWidth = chartArea.GetPlotArea().GetWidth() / unitCount;
            var bandWidth = chartArea.GetPlotArea().GetBandWidth(false, unitCount, CateogryCount);
            var margin = chartArea.GetPlotArea().GetMargin();
            var overlap = bandWidth * chartArea.GapWidth / 100.0f;

            var categoryName = ChartAreaLayout.AxisLayoutHelper.ConvertToIntList(chartArea.GetSeriesCollection().GetCategoryValues(), chartArea.IsDate1904());
            var count_CategoryNames = categoryName.Count;

            for (var cIndex = 0; cIndex < count_CategoryNames; cIndex++)
            {
                var categoryIndex = cIndex;
                if (chartArea.Rotation > 180) categoryIndex = count_CategoryNames - 1 - cIndex;
                // Category values are parsed back from the int list, so they must be whole
                // numbers.
                var categoryValue = int.Parse(categoryName[categoryIndex].ToString());
                categoryValue = Charting.Axes.AxisRenderer.AlignToBaseUnit(scale, categoryValue, chartArea.IsDate1904());
                var ticks = Charting.Axes.AxisRenderer.CountUnits(scale, categoryValue, (int)x_axis.MinValue, chartArea.IsDate1904());
                var offset = (float)(outerBandWidth * ticks);
                var barPoint = chartArea.GetPlotArea().GetLeft() + overlap / 2 + offset;
                var ListOfSeries = seriesCollection.GetVisibleSeries();
                double seriesDrawingIndex = 1;
                for (var index1 = 0; index1 < ListOfSeries.Count; index1++)
                {
                    var index = index1;
                    if (chartArea.Rotation > 180) index = ListOfSeries.Count - 1 - index1;
                    var SeriesItem = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)ListOfSeries[index];
                    var seriesDataLabelPosition = SeriesItem.GetDataLabelPosition();
                    var offset1 = index * bandWidth;
                    var barPoint1 = barPoint + offset1;
                    var SeriesItems = SeriesItem.GetDataPoints();
                    var drawnEntityIndex = categoryIndex;
                    // The data point index is mirrored over the count of category values, not over
                    // the count of axis units.
                    if (x_axis.IsPlotOrderReversed) drawnEntityIndex = count_CategoryNames - 1 - categoryIndex;
                    var current = SeriesItems.GetPoint(drawnEntityIndex);
                    if (current == null || current.IsBlank()) continue;
                    var barValue = y_axis.ToAxisValue(current.YValue);
                    var barWidth = (float)Utilities.MathHelper.Difference(crossesAt, barValue) / (float)(y_axis.MaxValue - y_axis.MinValue) * chartArea.GetPlotArea().GetHeight();
                    if (y_axis.IsPlotOrderReversed) barWidth = -barWidth;
                    SeriesRendering.BarSeriesDrawing.DrawShapeBars(context, current, chartArea, barPoint1, bandWidth, margin, baseLine, barWidth, double.NaN, ref seriesDrawingIndex);
                    var posExceedZero = true;
                    if (Utilities.MathHelper.Difference(barWidth, 0.0d) < 0.0d) posExceedZero = true;
                    else posExceedZero = false;
                    var perLabelPoint = SeriesRendering.BarSeriesDrawing.ComputeEdgeLabelPoint(chartArea, barPoint1, bandWidth, baseLine, barWidth);
                    var _values = new object[] { seriesDataLabelPosition, drawnEntityIndex, perLabelPoint, posExceedZero };
                    ListOfDataLabel.Add(_values);
                }
            }
            DrawDataLabels(context, chartArea, ListOfDataLabel);
        }

        /// <summary>
        /// Draws stacked bars.
        /// </summary>
        internal static void DrawStackedBars(RenderTargets.RenderContext context, ChartRenderModels.ChartModel chartArea, double crossesAt, int categoryCount)
        {
            var seriesCollection = chartArea.GetSeriesCollection();
            var y_axis = chartArea.GetValueAxis();
            var x_axis = chartArea.GetCategoryAxis();
            var ListOfSeries = seriesCollection.GetVisibleSeries();
            // As read by the checks below, 1 bases the stack on the axis minimum, 2 on the axis
            // maximum, and any other result on zero.
            var ListOfSeriesCount = ChartAreaLayout.AxisLayoutHelper.ClassifySeriesSign(ListOfSeries);
            var minValue = 0.0;
            if (ListOfSeriesCount == 1) minValue = y_axis.MinValue;
            else if (ListOfSeriesCount == 2) minValue = y_axis.MaxValue;
            var yScaleLineCoordinate = 0.0f;
            // Pixel Y of the stack base. On a reversed axis it is measured from Max, otherwise
            // from Min; with Min 0, base 0 and height 200, it is the bottom.
            if (chartArea.GetValueAxis().IsPlotOrderReversed) yScaleLineCoordinate = chartArea.GetPlotArea().GetBottom() - (float)Math.Abs((y_axis.MaxValue - minValue) / (float)(y_axis.MaxValue - y_axis.MinValue)) * chartArea.GetPlotArea().GetHeight();
            else yScaleLineCoordinate = chartArea.GetPlotArea().GetBottom() - (float)Math.Abs((y_axis.MinValue - minValue) / (float)(y_axis.MaxValue - y_axis.MinValue)) * chartArea.GetPlotArea().GetHeight();
            if (x_axis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
            {
                DrawStackedDateBars(context, chartArea, yScaleLineCoordinate, crossesAt, ListOfSeriesCount, minValue);
                return;
            }
            var dataLabelPointsCoordinates = new ArrayList();
            var outerBandWidth = chartArea.GetPlotArea().GetWidth() / categoryCount;
            var bandWidth = chartArea.GetPlotArea().GetBandWidth(false, categoryCount, 1);
            var margin = chartArea.GetPlotArea().GetMargin();
            var overlap = bandWidth * chartArea.GapWidth / 100.0f;
            for (var cIndex = 0; cIndex < categoryCount; cIndex++)
            {
                var categoryIndex = cIndex;
                if (chartArea.Rotation > 180) categoryIndex = categoryCount - 1 - cIndex;
                var barPoint = chartArea.GetPlotArea().GetLeft() + outerBandWidth * categoryIndex + overlap / 2;
                var currentSerias = new ArrayList();
                for (var i = 0; i < ListOfSeries.Count; i++)
                {
                    var SeriesItem = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)ListOfSeries[i];
                    var seriesDataLabelPosition = SeriesItem.GetDataLabelPosition();
                    var SeriesItems = SeriesItem.GetDataPoints();
                    var drawnEntityIndex = categoryIndex;
                    if (x_axis.IsPlotOrderReversed) drawnEntityIndex = categoryCount - 1 - categoryIndex;
                    var ele = SeriesItems.GetPoint(drawnEntityIndex);
                    var serialsIndex = i;
                    if (ele == null || ele.IsBlank()) continue;
                    var barValue = ele.YValue;
                    // TryGetStackedValue rewrites barValue as the segment value and returns
                    // dBarWidth as the running stack end; false skips the point with no bar or
                    // label.
                    if (Utilities.MathHelper.TryGetStackedValue(ref barValue, out var dBarWidth, ListOfSeries, serialsIndex, drawnEntityIndex, y_axis.MaxValue, y_axis.MinValue))
                    {
                        // Only the first segment is shifted by the base value, since later
                        // segments start on the previous stack end.
                        if (ListOfSeriesCount == 1 && i == 0)
                            barValue -= minValue;
                        else if (ListOfSeriesCount == 2 && i == 0)
                            barValue -= minValue;
                        var currentBarWidth = (float)barValue / (float)(y_axis.MaxValue - y_axis.MinValue) * chartArea.GetPlotArea().GetHeight();
                        // dCurrentBarWidth is the pixel distance from the base to the stack end;
                        // subtracting the segment length gives where the segment starts.
                        var dCurrentBarWidth = (float)(dBarWidth - minValue) / (float)(y_axis.MaxValue - y_axis.MinValue) * chartArea.GetPlotArea().GetHeight();
                        var y = 0.0f;
                        if (y_axis.IsPlotOrderReversed)
                            y = yScaleLineCoordinate + (dCurrentBarWidth - currentBarWidth);
                        else
                        {
                            y = yScaleLineCoordinate - (dCurrentBarWidth - currentBarWidth);
                            currentBarWidth = -currentBarWidth;
                        }
                        var y1 = y + currentBarWidth;
                        // Both ends are clamped into the plot's vertical range before the height
                        // is worked out, so a segment past the axis limits is cut at the edge.
                        if (y > chartArea.GetPlotArea().GetBottom()) y = chartArea.GetPlotArea().GetBottom();
                        if (y < chartArea.GetPlotArea().GetBottom() - chartArea.GetPlotArea().GetHeight()) y = chartArea.GetPlotArea().GetBottom() - chartArea.GetPlotArea().GetHeight();
                        if (y1 > chartArea.GetPlotArea().GetBottom()) y1 = chartArea.GetPlotArea().GetBottom();
                        if (y1 < chartArea.GetPlotArea().GetBottom() - chartArea.GetPlotArea().GetHeight()) y1 = chartArea.GetPlotArea().GetBottom() - chartArea.GetPlotArea().GetHeight();
                        currentBarWidth = y1 - y;
                        var _barValue = new object[] { ele, barPoint, y, currentBarWidth, dBarWidth };
                        // InsertOrdered places the entry in currentSerias according to barValue
                        // and the axis; bars are drawn later in that list's order.
                        SeriesRendering.BarSeriesDrawing.InsertOrdered(barValue, _barValue, currentSerias, y_axis);
                        var perLabelPoint = SeriesRendering.BarSeriesDrawing.ComputeCenterLabelPoint(chartArea, barPoint, bandWidth, margin, y, currentBarWidth);

                        var _values = new object[] { seriesDataLabelPosition, drawnEntityIndex, perLabelPoint };
                        dataLabelPointsCoordinates.Add(_values);
                    }
                }
                var seriesDrawingIndex = 1.0;
                for (var i = 0; i < currentSerias.Count; i++)
                {
                    var ele = (object[])currentSerias[i];
                    var barValue = (ChartDataPoints.DataPoint)ele[0];
                    SeriesRendering.BarSeriesDrawing.DrawShapeBars(context, barValue, chartArea, (float)ele[1], bandWidth, margin, (float)ele[2], (float)ele[3], (double)ele[4], ref seriesDrawingIndex);
                }
                currentSerias.Clear();
                // Labels are drawn and cleared per category, so each category's labels sit above
                // its own bars but can be covered by bars drawn for later categories.
                DrawDataLabels(context, chartArea, dataLabelPointsCoordinates);
                dataLabelPointsCoordinates.Clear();
            }
        }

        /// <summary>
        /// Stacked bars on a date category axis. zeroLine and baseValue come from DrawStackedBars;
        /// seriesSign has the same meaning as the count checked there.
        /// </summary>
        private static void DrawStackedDateBars(RenderTargets.RenderContext context, ChartRenderModels.ChartModel chartArea, float zeroLine, double crossesAt, int seriesSign, double baseValue)
        {
            var seriesCollection = chartArea.GetSeriesCollection();
            var y_axis = chartArea.GetValueAxis();
            var x_axis = chartArea.GetCategoryAxis();
            var dataLabelPointsCoordinates = new ArrayList();
            var max_index = (int)x_axis.MaxValue;
            var min_index = (int)x_axis.MinValue;
            DateAxisUnits.DateAxisUnit scale = x_axis.BaseUnitScale;
            int unitCount = Charting.Axes.AxisRenderer.CountUnits(scale, max_index, min_index, chartArea.IsDate1904()) + 1;
            var outerBandWidth = chartArea.GetPlotArea().GetWidth() / unitCount;
            var bandWidth = chartArea.GetPlotArea().GetBandWidth(false, unitCount, 1);
            var margin = chartArea.GetPlotArea().GetMargin();
            var overlap = bandWidth * chartArea.GapWidth / 100.0f;

            var categoryName = ChartAreaLayout.AxisLayoutHelper.ConvertToIntList(chartArea.GetSeriesCollection().GetCategoryValues(), chartArea.IsDate1904());
            var count_CategoryNames = categoryName.Count;

            for (var cIndex = 0; cIndex < count_CategoryNames; cIndex++)
            {
                var categoryIndex = cIndex;
                if (chartArea.Rotation > 180) categoryIndex = count_CategoryNames - 1 - cIndex;
                var categoryValue = int.Parse(categoryName[categoryIndex].ToString());
                categoryValue = Charting.Axes.AxisRenderer.AlignToBaseUnit(scale, categoryValue, chartArea.IsDate1904());
                // Slot position is the number of base units from the axis minimum to the aligned
                // category date.
                var ticks = Charting.Axes.AxisRenderer.CountUnits(scale, categoryValue, (int)x_axis.MinValue, chartArea.IsDate1904());
                var offset = (float)(outerBandWidth * ticks);
                var barPoint = chartArea.GetPlotArea().GetLeft() + overlap / 2 + offset;
                var currentSerias = new ArrayList();
                var ListOfSeries = seriesCollection.GetVisibleSeries();
                for (var i1 = 0; i1 < ListOfSeries.Count; i1++)
                {
                    var SeriesItem = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)ListOfSeries[i1];
                    var seriesDataLabelPosition = SeriesItem.GetDataLabelPosition();
                    var SeriesItems = SeriesItem.GetDataPoints();
                    var drawnEntityIndex = categoryIndex;
                    if (x_axis.IsPlotOrderReversed) drawnEntityIndex = count_CategoryNames - 1 - categoryIndex;
                    var ele = SeriesItems.GetPoint(drawnEntityIndex);
                    var i2 = i1;
                    if (ele == null || ele.IsBlank()) continue;
                    var barValue = ele.YValue;
                    if (Utilities.MathHelper.TryGetStackedValue(ref barValue, out var dBarWidth, ListOfSeries, i2, drawnEntityIndex, y_axis.MaxValue, y_axis.MinValue))
                    {
                        // Only the first segment is shifted by the base value, as in
                        // DrawStackedBars.
                        if (seriesSign == 1 && i1 == 0)
                            barValue -= baseValue;
                        else if (seriesSign == 2 && i1 == 0)
                            barValue -= baseValue;
                        var currentBarWidth = (float)barValue / (float)(y_axis.MaxValue - y_axis.MinValue) * chartArea.GetPlotArea().GetHeight();
                        var dCurrentBarWidth = (float)(dBarWidth - baseValue) / (float)(y_axis.MaxValue - y_axis.MinValue) * chartArea.GetPlotArea().GetHeight();
                        var y = 0.0f;
                        if (y_axis.IsPlotOrderReversed)
                            y = zeroLine + (dCurrentBarWidth - currentBarWidth);
                        else
                        {
                            y = zeroLine - (dCurrentBarWidth - currentBarWidth);
                            currentBarWidth = -currentBarWidth;
                        }
                        var y1 = y + currentBarWidth;
                        // Clamped to the plot area the same way as in DrawStackedBars.
                        if (y > chartArea.GetPlotArea().GetBottom()) y = chartArea.GetPlotArea().GetBottom();
                        if (y < chartArea.GetPlotArea().GetBottom() - chartArea.GetPlotArea().GetHeight()) y = chartArea.GetPlotArea().GetBottom() - chartArea.GetPlotArea().GetHeight();
                        if (y1 > chartArea.GetPlotArea().GetBottom()) y1 = chartArea.GetPlotArea().GetBottom();
                        if (y1 < chartArea.GetPlotArea().GetBottom() - chartArea.GetPlotArea().GetHeight()) y1 = chartArea.GetPlotArea().GetBottom() - chartArea.GetPlotArea().GetHeight();
                        currentBarWidth = y1 - y;
                        var _barValue = new object[] { ele, barPoint, y, currentBarWidth, dBarWidth };
                        SeriesRendering.BarSeriesDrawing.InsertOrdered(barValue, _barValue, currentSerias, y_axis);
                        var perLabelPoint = SeriesRendering.BarSeriesDrawing.ComputeCenterLabelPoint(chartArea, barPoint, bandWidth, margin, y, currentBarWidth);
                        var _values = new object[] { seriesDataLabelPosition, drawnEntityIndex, perLabelPoint };
                        dataLabelPointsCoordinates.Add(_values);
                    }
                }
                var seriesDrawingIndex = 1.0;
                for (var i = 0; i < currentSerias.Count; i++)
                {
                    var ele = (object[])currentSerias[i];
                    var barValue = (ChartDataPoints.DataPoint)ele[0];
                    SeriesRendering.BarSeriesDrawing.DrawShapeBars(context, barValue, chartArea, (float)ele[1], bandWidth, margin, (float)ele[2], (float)ele[3], (double)ele[4], ref seriesDrawingIndex);
                }
                currentSerias.Clear();
                DrawDataLabels(context, chartArea, dataLabelPointsCoordinates);
                dataLabelPointsCoordinates.Clear();
            }
        }
    }
}
