#pragma warning disable 1591

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using AxisKind;
using AxisRendering;
using ChartDataPoints;
using Brushes;
using SeriesRendering;
using ChartEnums;
using ChartLayout;
using Charting.Pens;
using DateAxisUnits;
using SeriesDataPoints;
using RenderTargets;
using AxisLayoutMath;
using GEAs0xkz3cwaYb2JOEg;
using ChartLineFormats;
using K4Ld4pbvwoO4Bpf2Sna;
using RcaIZ6bH0BVjUKVvUh5;
using ChartRenderModels;
using SeriesErrorBars;
using PathBoundsHelpers;
using YK30tDkiKuk6xm1ypoE;
using SeriesAxisGroups;
using ChartAxisModel;
using ChartSeriesLists;
using FillStyle = DataPointFormatting.DataPointFormat;

namespace AreaSeriesDrawing
{
    internal struct SeriesDrawing
    {
        /// <summary>
        /// Returns the data-label anchors for one area series as object arrays of series index,
        /// point index, anchor and category axis. Fewer than two categories draws nothing and
        /// returns an empty list.
        /// </summary>
        internal static ArrayList DrawLineSeries(RenderContext context, ChartModel chart, ChartSeries series, Rectangle plotArea, float baseline, double baseValue, int categoryCount)
        {
            ArrayList labels = new ArrayList();
            if (categoryCount < 2)
                return labels;
            Axis2 categoryAxis, valueAxis;
            if (series.method_21() == AxisGroup.Primary)
            {
                categoryAxis = chart.method_1();
                valueAxis = chart.method_9();
            }
            else
            {
                categoryAxis = chart.method_2();
                valueAxis = chart.method_10();
            }
            // Time-scale category axes place points by date offset instead of by index, so they
            // take a separate path.
            if (categoryAxis.CategoryType == AxisCategoryType.TimeScale)
                return DrawLineSeriesByDate(context, chart, series, plotArea, baseline, (float)baseValue);
            // On a logarithmic value axis the min, max and base value all go through the same
            // transform. Heights below are then fractions of the transformed range.
            double maxValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(valueAxis.MaxValue) : valueAxis.MaxValue;
            double minValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(valueAxis.MinValue) : valueAxis.MinValue;
            baseValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(baseValue) : baseValue;
            bool hasDropLines = series.HasDropLines;
            ChartLineFormat dropLineFormat = series.method_13();
            int pointCount = categoryCount;
            // When this axis flag is set, the axis maximum replaces the category count as the
            // number of points walked.
            if (categoryAxis.HasMixedSeries)
                pointCount = (int)categoryAxis.MaxValue;
            int slotCount;
            // With points on the tick marks, n points span n-1 gaps, so the first and last points
            // land on the plot edges. A single point would give zero gaps, so the count is clamped
            // to 1 to avoid dividing by zero.
            if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown)
            {
                slotCount = pointCount - 1;
                if (slotCount == 0)
                    slotCount = 1;
            }
            else
                slotCount = pointCount;
            // For example, a plot 400 px wide with 5 points has 4 slots of 100 px, giving x = 0,
            // 100, ..., 400. Between categories it has 5 slots of 80 px, and each x is shifted by
            // 40 to the slot centre.
            double slotWidth = (double)plotArea.Width / slotCount;
            ArrayList points = new ArrayList();
            ArrayList missing = new ArrayList();
            DataPointCollection dataPoints = series.method_10();
            // The sign trackers start at the opposite value and flip once a positive or negative
            // value is seen. They are combined into the sign code after the loop.
            int positiveSign = -1;
            int negativeSign = 1;
            for (int index = 0; index < pointCount; index++)
            {
                DataPoint point = dataPoints.crj(index);
                double x = (float)slotWidth * index;
                if (categoryAxis.AxisBetweenCategories || chart.IsDataTableShown)
                    x += (float)(slotWidth / 2d);
                // A reversed category axis mirrors x from the right edge of the plot area.
                if (categoryAxis.IsPlotOrderReversed)
                    x = plotArea.X + plotArea.Width - x;
                else
                    x = plotArea.X + x;
                if (point != null && !point.IsEmpty())
                {
                    if (point.YValue > 0d && positiveSign != 1)
                        positiveSign = 1;
                    else if (point.YValue < 0d && negativeSign != -1)
                        negativeSign = -1;
                    double y = baseline;
                    double value = point.YValue;
                    // Height is the distance from the base value as a fraction of the axis range.
                    // For example, base 0, range 0..50, value 25 and a plot 200 px high give 100
                    // px above the baseline.
                    double height = ((valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(value) : value) - baseValue) / (maxValue - minValue) * plotArea.Height;
                    if (!valueAxis.IsPlotOrderReversed)
                        y -= height;
                    else
                        y += height;
                    PointF location = new PointF((float)x, (float)y);
                    // A last point within 1 px of the right edge is pushed 1 px outward, depending
                    // on the series pen setting. The clip in FillArea is widened by 2 px so this
                    // pixel stays visible.
                    if (!series.method_6().BNfuvV6Za() && index == pointCount - 1 && plotArea.Right - location.X <= 1f)
                        location.X += 1f;
                    // Points are kept in ascending x order, so a reversed axis still yields a
                    // left-to-right outline.
                    InsertSorted(location, points);
                    SeriesErrorBar errorBar = series.method_4();
                    float minusHeight = 0f;
                    float plusHeight = 0f;
                    if (errorBar != null)
                    {
                        double minus, plus;
                        GetErrorAmounts(errorBar, index, value, out minus, out plus);
                        minusHeight = (float)minus / (float)(maxValue - minValue) * plotArea.Height;
                        plusHeight = (float)plus / (float)(maxValue - minValue) * plotArea.Height;
                    }
                    if (errorBar != null)
                        errorBar.csa(location, minusHeight, plusHeight);
                }
                else if (point == null)
                    missing.Add(index);
                else
                    InsertSorted(new PointF((float)x, baseline), points);
            }
            // Sign code: 1 means only positive values, 2 means only negative values, 3 means both,
            // and 0 means no non-zero values.
            int signs = 0;
            if (positiveSign > 0 && negativeSign > 0)
                signs = 1;
            else if (positiveSign < 0 && negativeSign < 0)
                signs = 2;
            else if (positiveSign > 0 && negativeSign < 0)
                signs = 3;
            FillArea(context, series, points, missing, baseline, hasDropLines, dropLineFormat, labels, categoryAxis, plotArea, signs);
            return labels;
        }

        /// <summary>
        /// Date-axis variant of DrawLineSeries. The x position comes from each date's offset from
        /// the axis minimum in base units, and the sign code is always 1.
        /// </summary>
        private static ArrayList DrawLineSeriesByDate(RenderContext context, ChartModel chart, ChartSeries series, Rectangle plotArea, float baseline, float baseValue)
        {
            ArrayList labels = new ArrayList();
            Axis2 categoryAxis, valueAxis;
            ArrayList dates;
            if (series.method_21() == AxisGroup.Primary)
            {
                categoryAxis = chart.method_1();
                valueAxis = chart.method_9();
                dates = AxisLayout.ToCategoryNumbers(chart.method_7().GetPrimaryCategories(), chart.IsDate1904());
            }
            else
            {
                categoryAxis = chart.method_2();
                valueAxis = chart.method_10();
                dates = AxisLayout.ToCategoryNumbers(chart.method_7().GetSecondaryCategories(), chart.IsDate1904());
            }
            double minValue = valueAxis.MinValue;
            double maxValue = valueAxis.MaxValue;
            bool hasDropLines = series.HasDropLines;
            ChartLineFormat dropLineFormat = series.method_13();
            int pointCount = dates.Count;
            DateAxisUnit baseUnit = categoryAxis.BaseUnitScale;
            int minDate = (int)categoryAxis.MinValue;
            // The slot count comes from the date span, not from the number of dates, so gaps in
            // the dates leave empty space on the axis.
            double slotWidth = (double)plotArea.Width / GetDateSlotCount(chart, categoryAxis);
            ArrayList points = new ArrayList();
            ArrayList missing = new ArrayList();
            for (int index = 0; index < pointCount; index++)
            {
                DataPoint point = series.method_10().crj(index);
                float x = GetDateX(chart, categoryAxis, baseUnit, minDate, slotWidth, dates[index], plotArea);
                if (point != null && !point.IsEmpty())
                {
                    float y = baseline;
                    float value = (float)point.YValue;
                    float height = (value - baseValue) / (float)(maxValue - minValue) * plotArea.Height;
                    if (!valueAxis.IsPlotOrderReversed)
                        y -= height;
                    else
                        y += height;
                    PointF location = new PointF(x, y);
                    InsertSorted(location, points);
                    SeriesErrorBar errorBar = series.method_4();
                    float minusHeight = 0f;
                    float plusHeight = 0f;
                    if (errorBar != null)
                    {
                        double minus, plus;
                        GetErrorAmounts(errorBar, index, value, out minus, out plus);
                        minusHeight = (float)minus / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                        plusHeight = (float)plus / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                    }
                    if (errorBar != null)
                        errorBar.csa(location, minusHeight, plusHeight);
                }
                else if (point == null)
                    missing.Add(index);
                else
                    InsertSorted(new PointF(x, baseline), points);
            }
            FillArea(context, series, points, missing, baseline, hasDropLines, dropLineFormat, labels, categoryAxis, plotArea, 1);
            return labels;
        }

        /// <summary>
        /// Draws one layer of a stacked area chart. Each layer's top edge is the running total of
        /// its own value and the values of all series below it in the stack.
        /// </summary>
        internal static ArrayList DrawStackedAreaSeries(RenderContext context, ChartModel chart, ChartSeries series, Rectangle plotArea, float baseline, int categoryCount)
        {
            ArrayList labels = new ArrayList();
            if (categoryCount < 2)
                return labels;
            AxisGroup group = series.method_21();
            ChartType2[] chartTypes = new ChartType2[] { ChartType2.AreaStacked };
            Axis2 categoryAxis, valueAxis;
            if (group == AxisGroup.Primary)
            {
                categoryAxis = chart.method_1();
                valueAxis = chart.method_9();
            }
            else
            {
                categoryAxis = chart.method_2();
                valueAxis = chart.method_10();
            }
            if (categoryAxis.CategoryType == AxisCategoryType.TimeScale)
                return DrawStackedAreaSeriesByDate(context, chart, series, plotArea, baseline, group);
            // Stacked layers grow from the value-zero line, not from the baseline argument, so
            // negative totals extend downward from zero.
            float zeroLine = GetZeroLine(valueAxis, plotArea);
            ChartSeriesList allSeries = chart.method_7();
            bool hasDropLines = series.HasDropLines;
            ChartLineFormat dropLineFormat = series.method_13();
            int pointCount = categoryCount;
            if (categoryAxis.HasMixedSeries)
                pointCount = (int)categoryAxis.MaxValue;
            int slotCount;
            if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown)
            {
                slotCount = pointCount - 1;
                if (slotCount == 0)
                    slotCount = 1;
            }
            else
                slotCount = pointCount;
            double slotWidth = (double)plotArea.Width / slotCount;
            ArrayList layers = new ArrayList();
            IList stackSeries = allSeries.GetSeriesOfTypes(group, chartTypes);
            ArrayList drawnSeries = new ArrayList();
            int stackPosition = allSeries.IndexOfSeriesOfType(series, group, chartTypes);
            ChartSeries previousSeries = null;
            // Only the series directly below this one is rebuilt, because its top edge is the
            // lower edge of this layer's fill.
            if (stackPosition > 0)
                previousSeries = allSeries.GetNthSeries(stackPosition - 1, group, chartTypes);
            if (previousSeries != null)
                drawnSeries.Add(previousSeries);
            drawnSeries.Add(series);
            for (int layerIndex = 0; layerIndex < drawnSeries.Count; layerIndex++)
            {
                ChartSeries layerSeries = (ChartSeries)drawnSeries[layerIndex];
                int stackIndex = allSeries.IndexOfSeriesOfType(layerSeries, group, chartTypes);
                ArrayList layerPoints = new ArrayList();
                DataPointCollection dataPoints = allSeries.GetSeries(layerSeries.bcJYru7wp()).method_10();
                for (int pointIndex = 0; pointIndex < categoryCount; pointIndex++)
                {
                    DataPoint point = dataPoints.crj(pointIndex);
                    // Stacked layers sit 1 px to the right of the plain area x positions.
                    double x = (float)slotWidth * pointIndex + 1f;
                    if (categoryAxis.AxisBetweenCategories || chart.IsDataTableShown)
                        x += (float)(slotWidth / 2d);
                    if (categoryAxis.IsPlotOrderReversed)
                        x = plotArea.X + plotArea.Width - x;
                    else
                        x = plotArea.X + x;
                    if (point != null && !point.IsEmpty())
                    {
                        double value = point.YValue;
                        double total = value;
                        // Values of every lower series in the stack are added. A null lower point
                        // contributes nothing.
                        for (int below = 0; below < stackIndex; below++)
                        {
                            DataPoint lower = ((ChartSeries)stackSeries[below]).method_10().crj(pointIndex);
                            if (lower != null)
                                total += lower.YValue;
                        }
                        // Height uses the absolute total, and ToStackY decides from the sign of
                        // the total whether to go up or down from zero.
                        float height = (float)Math.Abs(total) / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                        PointF location = new PointF((float)x, ToStackY(total, height, zeroLine, valueAxis.IsPlotOrderReversed));
                        InsertSorted(location, layerPoints);
                        // Error bars are attached only for the series being drawn, not for the
                        // lower series rebuilt for its outline.
                        if (layerSeries.Equals(series))
                        {
                            SeriesErrorBar errorBar = series.method_4();
                            float minusHeight = 0f;
                            float plusHeight = 0f;
                            if (errorBar != null)
                            {
                                double minus, plus;
                                GetErrorAmounts(errorBar, pointIndex, value, out minus, out plus);
                                minusHeight = (float)minus / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                                plusHeight = (float)plus / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                            }
                            if (errorBar != null)
                                errorBar.csa(location, minusHeight, plusHeight);
                        }
                    }
                    else
                        InsertSorted(GetLowerLayerPoint(layers, layerIndex, pointIndex, (float)x, baseline), layerPoints);
                }
                layers.Add(layerPoints);
            }
            FillStackedAreas(context, drawnSeries, layers, baseline, hasDropLines, dropLineFormat, labels, categoryAxis, plotArea);
            return labels;
        }

        /// <summary>
        /// Date-axis variant of stacked areas. Drop-line settings come from the first stacked
        /// series in the group, not from the series drawn.
        /// </summary>
        private static ArrayList DrawStackedAreaSeriesByDate(RenderContext context, ChartModel chart, ChartSeries series, Rectangle plotArea, float baseline, AxisGroup group)
        {
            ArrayList labels = new ArrayList();
            ChartType2[] chartTypes = new ChartType2[] { ChartType2.AreaStacked };
            ChartSeriesList allSeries = chart.method_7();
            ChartSeries firstSeries = chart.method_7().FindSeries(group, ChartType2.AreaStacked);
            if (firstSeries == null)
                return labels;
            Axis2 categoryAxis, valueAxis;
            ArrayList dates;
            if (group == AxisGroup.Primary)
            {
                categoryAxis = chart.method_1();
                valueAxis = chart.method_9();
                dates = AxisLayout.ToCategoryNumbers(chart.method_7().GetPrimaryCategories(), chart.IsDate1904());
            }
            else
            {
                categoryAxis = chart.method_2();
                valueAxis = chart.method_10();
                dates = AxisLayout.ToCategoryNumbers(chart.method_7().GetSecondaryCategories(), chart.IsDate1904());
            }
            float zeroLine = GetZeroLine(valueAxis, plotArea);
            bool hasDropLines = firstSeries.HasDropLines;
            ChartLineFormat dropLineFormat = firstSeries.method_13();
            int pointCount = dates.Count;
            DateAxisUnit baseUnit = categoryAxis.BaseUnitScale;
            int minDate = (int)categoryAxis.MinValue;
            double slotWidth = (double)plotArea.Width / GetDateSlotCount(chart, categoryAxis);
            ArrayList layers = new ArrayList();
            IList stackSeries = allSeries.GetSeriesOfTypes(group, chartTypes);
            ArrayList drawnSeries = new ArrayList();
            int stackPosition = allSeries.IndexOfSeriesOfType(series, group, chartTypes);
            ChartSeries previousSeries = null;
            if (stackPosition > 0)
                previousSeries = allSeries.GetNthSeries(stackPosition - 1, group, chartTypes);
            if (previousSeries != null)
                drawnSeries.Add(previousSeries);
            drawnSeries.Add(series);
            for (int layerIndex = 0; layerIndex < drawnSeries.Count; layerIndex++)
            {
                ChartSeries layerSeries = (ChartSeries)drawnSeries[layerIndex];
                int stackIndex = allSeries.IndexOfSeriesOfType(layerSeries, group, chartTypes);
                int seriesIndex = layerSeries.bcJYru7wp();
                ArrayList layerPoints = new ArrayList();
                for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
                {
                    DataPoint point = allSeries.GetSeries(seriesIndex).method_10().crj(pointIndex);
                    float x = GetDateX(chart, categoryAxis, baseUnit, minDate, slotWidth, dates[pointIndex], plotArea);
                    if (point != null && !point.IsEmpty())
                    {
                        double value = point.YValue;
                        double total = value;
                        for (int below = 0; below < stackIndex; below++)
                        {
                            DataPoint lower = ((ChartSeries)stackSeries[below]).method_10().crj(pointIndex);
                            if (lower != null)
                                total += lower.YValue;
                        }
                        float height = (float)Math.Abs(total) / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                        PointF location = new PointF(x, ToStackY(total, height, zeroLine, valueAxis.IsPlotOrderReversed));
                        InsertSorted(location, layerPoints);
                        if (layerSeries.Equals(series))
                        {
                            SeriesErrorBar errorBar = series.method_4();
                            float minusHeight = 0f;
                            float plusHeight = 0f;
                            if (errorBar != null)
                            {
                                double minus, plus;
                                GetErrorAmounts(errorBar, pointIndex, value, out minus, out plus);
                                minusHeight = (float)minus / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                                plusHeight = (float)plus / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                            }
                            if (errorBar != null)
                                errorBar.csa(location, minusHeight, plusHeight);
                        }
                    }
                    else
                        InsertSorted(GetLowerLayerPoint(layers, layerIndex, pointIndex, x, baseline), layerPoints);
                }
                layers.Add(layerPoints);
            }
            FillStackedAreas(context, drawnSeries, layers, baseline, hasDropLines, dropLineFormat, labels, categoryAxis, plotArea);
            return labels;
        }

        /// <summary>
        /// Like the stacked variant, but each total is rescaled to a percentage of the category's
        /// sum of absolute values.
        /// </summary>
        internal static ArrayList DrawPercentStackedAreaSeries(RenderContext context, ChartModel chart, ChartSeries series, Rectangle plotArea, float baseline, int categoryCount)
        {
            ArrayList labels = new ArrayList();
            if (categoryCount < 2)
                return labels;
            AxisGroup group = series.method_21();
            ChartType2[] chartTypes = new ChartType2[] { ChartType2.Area100PercentStacked };
            Axis2 categoryAxis, valueAxis;
            if (group == AxisGroup.Primary)
            {
                categoryAxis = chart.method_1();
                valueAxis = chart.method_9();
            }
            else
            {
                categoryAxis = chart.method_2();
                valueAxis = chart.method_10();
            }
            if (categoryAxis.CategoryType == AxisCategoryType.TimeScale)
                return DrawPercentStackedAreaSeriesByDate(context, chart, series, plotArea, baseline, group);
            float zeroLine = GetZeroLine(valueAxis, plotArea);
            ChartSeriesList allSeries = chart.method_7();
            bool hasDropLines = series.HasDropLines;
            ChartLineFormat dropLineFormat = series.method_13();
            int pointCount = categoryCount;
            if (categoryAxis.HasMixedSeries)
                pointCount = (int)categoryAxis.MaxValue;
            int slotCount;
            if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown)
            {
                slotCount = pointCount - 1;
                if (slotCount == 0)
                    slotCount = 1;
            }
            else
                slotCount = pointCount;
            double slotWidth = (double)plotArea.Width / slotCount;
            ArrayList layers = new ArrayList();
            IList stackSeries = allSeries.GetSeriesOfTypes(group, chartTypes);
            ArrayList drawnSeries = new ArrayList();
            int stackPosition = allSeries.IndexOfSeriesOfType(series, group, chartTypes);
            ChartSeries previousSeries = null;
            if (stackPosition > 0)
                previousSeries = allSeries.GetNthSeries(stackPosition - 1, group, chartTypes);
            if (previousSeries != null)
                drawnSeries.Add(previousSeries);
            drawnSeries.Add(series);
            for (int layerIndex = 0; layerIndex < drawnSeries.Count; layerIndex++)
            {
                ChartSeries layerSeries = (ChartSeries)drawnSeries[layerIndex];
                int stackIndex = allSeries.IndexOfSeriesOfType(layerSeries, group, chartTypes);
                ArrayList layerPoints = new ArrayList();
                DataPointCollection dataPoints = allSeries.GetSeries(layerSeries.bcJYru7wp()).method_10();
                for (int pointIndex = 0; pointIndex < categoryCount; pointIndex++)
                {
                    DataPoint point = dataPoints.crj(pointIndex);
                    double x = (float)slotWidth * pointIndex + 1f;
                    if (categoryAxis.AxisBetweenCategories || chart.IsDataTableShown)
                        x += (float)(slotWidth / 2d);
                    if (categoryAxis.IsPlotOrderReversed)
                        x = plotArea.X + plotArea.Width - x;
                    else
                        x = plotArea.X + x;
                    if (point != null && !point.IsEmpty())
                    {
                        double value = point.YValue;
                        double total = value;
                        // The sum covers every series in the stack, above and below this one. For
                        // example, values 10 and 30 give a sum of 40, and the upper layer's total
                        // of 40 maps to 100. On an axis of 0..100 in a plot 200 px high, that is
                        // 200 px.
                        double sum = 0d;
                        for (int below = 0; below < stackIndex; below++)
                        {
                            DataPoint lower = ((ChartSeries)stackSeries[below]).method_10().crj(pointIndex);
                            if (lower != null)
                                total += lower.YValue;
                        }
                        for (int other = 0; other < stackSeries.Count; other++)
                        {
                            DataPoint sibling = ((ChartSeries)stackSeries[other]).method_10().crj(pointIndex);
                            if (sibling != null)
                                sum += Math.Abs(sibling.YValue);
                        }
                        float height = 0f;
                        // When all values in a category are zero, the sum is zero and the height
                        // stays 0 rather than dividing by zero.
                        if (sum != 0d)
                            height = (float)Math.Abs(total) * 100f / (float)sum / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                        PointF location = new PointF((float)x, ToStackY(total, height, zeroLine, valueAxis.IsPlotOrderReversed));
                        InsertSorted(location, layerPoints);
                        if (layerSeries.Equals(series))
                        {
                            SeriesErrorBar errorBar = series.method_4();
                            float minusHeight = 0f;
                            float plusHeight = 0f;
                            if (errorBar != null)
                            {
                                double minus, plus;
                                GetErrorAmounts(errorBar, pointIndex, value, out minus, out plus);
                                // Error amounts are scaled by the same percentage factor as the
                                // point, so the bars match the rescaled height.
                                plus = plus * 100d / sum;
                                minus = minus * 100d / sum;
                                minusHeight = (float)minus / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                                plusHeight = (float)plus / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                            }
                            if (errorBar != null)
                                errorBar.csa(location, minusHeight, plusHeight);
                        }
                    }
                    else
                        InsertSorted(GetLowerLayerPoint(layers, layerIndex, pointIndex, (float)x, baseline), layerPoints);
                }
                layers.Add(layerPoints);
            }
            FillStackedAreas(context, drawnSeries, layers, baseline, hasDropLines, dropLineFormat, labels, categoryAxis, plotArea);
            return labels;
        }

        /// <summary>
        /// Date-axis variant of percent-stacked areas. Drop-line settings come from the first
        /// series of the type in the group.
        /// </summary>
        private static ArrayList DrawPercentStackedAreaSeriesByDate(RenderContext context, ChartModel chart, ChartSeries series, Rectangle plotArea, float baseline, AxisGroup group)
        {
            ArrayList labels = new ArrayList();
            ChartType2[] chartTypes = new ChartType2[] { ChartType2.Area100PercentStacked };
            ChartSeriesList allSeries = chart.method_7();
            ChartSeries firstSeries = chart.method_7().FindSeries(group, ChartType2.Area100PercentStacked);
            if (firstSeries == null)
                return labels;
            Axis2 categoryAxis, valueAxis;
            ArrayList dates;
            if (group == AxisGroup.Primary)
            {
                categoryAxis = chart.method_1();
                valueAxis = chart.method_9();
                dates = AxisLayout.ToCategoryNumbers(chart.method_7().GetPrimaryCategories(), chart.IsDate1904());
            }
            else
            {
                categoryAxis = chart.method_2();
                valueAxis = chart.method_10();
                dates = AxisLayout.ToCategoryNumbers(chart.method_7().GetSecondaryCategories(), chart.IsDate1904());
            }
            float zeroLine = GetZeroLine(valueAxis, plotArea);
            bool hasDropLines = firstSeries.HasDropLines;
            ChartLineFormat dropLineFormat = firstSeries.method_13();
            int pointCount = dates.Count;
            DateAxisUnit baseUnit = categoryAxis.BaseUnitScale;
            int minDate = (int)categoryAxis.MinValue;
            double slotWidth = (double)plotArea.Width / GetDateSlotCount(chart, categoryAxis);
            ArrayList layers = new ArrayList();
            IList stackSeries = allSeries.GetSeriesOfTypes(group, chartTypes);
            ArrayList drawnSeries = new ArrayList();
            int stackPosition = allSeries.IndexOfSeriesOfType(series, group, chartTypes);
            ChartSeries previousSeries = null;
            if (stackPosition > 0)
                previousSeries = allSeries.GetNthSeries(stackPosition - 1, group, chartTypes);
            if (previousSeries != null)
                drawnSeries.Add(previousSeries);
            drawnSeries.Add(series);
            for (int layerIndex = 0; layerIndex < drawnSeries.Count; layerIndex++)
            {
                ChartSeries layerSeries = (ChartSeries)drawnSeries[layerIndex];
                int stackIndex = allSeries.IndexOfSeriesOfType(layerSeries, group, chartTypes);
                int seriesIndex = layerSeries.bcJYru7wp();
                ArrayList layerPoints = new ArrayList();
                for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
                {
                    DataPoint point = allSeries.GetSeries(seriesIndex).method_10().crj(pointIndex);
                    float x = GetDateX(chart, categoryAxis, baseUnit, minDate, slotWidth, dates[pointIndex], plotArea);
                    if (point != null && !point.IsEmpty())
                    {
                        double value = point.YValue;
                        double total = value;
                        double sum = 0d;
                        for (int below = 0; below < stackIndex; below++)
                        {
                            DataPoint lower = ((ChartSeries)stackSeries[below]).method_10().crj(pointIndex);
                            if (lower != null)
                                total += lower.YValue;
                        }
                        for (int other = 0; other < stackSeries.Count; other++)
                        {
                            DataPoint sibling = ((ChartSeries)stackSeries[other]).method_10().crj(pointIndex);
                            if (sibling != null)
                                sum += Math.Abs(sibling.YValue);
                        }
                        float height = 0f;
                        if (sum != 0d)
                            height = (float)Math.Abs(total) * 100f / (float)sum / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                        PointF location = new PointF(x, ToStackY(total, height, zeroLine, valueAxis.IsPlotOrderReversed));
                        InsertSorted(location, layerPoints);
                        if (layerSeries.Equals(series))
                        {
                            SeriesErrorBar errorBar = series.method_4();
                            float minusHeight = 0f;
                            float plusHeight = 0f;
                            if (errorBar != null)
                            {
                                double minus, plus;
                                GetErrorAmounts(errorBar, pointIndex, value, out minus, out plus);
                                plus = plus * 100d / sum;
                                minus = minus * 100d / sum;
                                minusHeight = (float)minus / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                                plusHeight = (float)plus / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
                            }
                            if (errorBar != null)
                                errorBar.csa(location, minusHeight, plusHeight);
                        }
                    }
                    else
                        InsertSorted(GetLowerLayerPoint(layers, layerIndex, pointIndex, x, baseline), layerPoints);
                }
                layers.Add(layerPoints);
            }
            FillStackedAreas(context, drawnSeries, layers, baseline, hasDropLines, dropLineFormat, labels, categoryAxis, plotArea);
            return labels;
        }

        /// <summary>
        /// Converts an error-bar setting into value-unit amounts below and above a point. Custom
        /// type reads per-point lists and uses 0 past their end. Percentage type uses the absolute
        /// value, so amount 5 on value -40 gives 2 each way. Any other type yields 0.
        /// </summary>
        private static void GetErrorAmounts(SeriesErrorBar errorBar, int index, double value, out double minus, out double plus)
        {
            minus = 0d;
            plus = 0d;
            switch (errorBar.Type)
            {
                case ErrorBarKinds.ErrorBarKind.Custom:
                    minus = errorBar.MinusValue.Count > index ? errorBar.DJrZOS3qk(errorBar.MinusValue[index]) : 0d;
                    plus = errorBar.PlusValue.Count > index ? errorBar.DJrZOS3qk(errorBar.PlusValue[index]) : 0d;
                    break;
                case ErrorBarKinds.ErrorBarKind.FixedValue:
                    minus = errorBar.Amount;
                    plus = minus;
                    break;
                case ErrorBarKinds.ErrorBarKind.Percentage:
                    minus = errorBar.Amount * Math.Abs(value) / 100d;
                    plus = minus;
                    break;
            }
        }

        /// <summary>
        /// Returns the y of value 0 on the value axis. For example, range -50..100 in a plot 300 px
        /// high puts zero 200 px below the top, or 200 px above the bottom when the axis is
        /// reversed.
        /// </summary>
        private static float GetZeroLine(Axis2 valueAxis, Rectangle plotArea)
        {
            float offset = (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * plotArea.Height;
            if (!valueAxis.IsPlotOrderReversed)
                return plotArea.Y + offset;
            return plotArea.Bottom - offset;
        }

        /// <summary>
        /// A non-positive total goes below the zero line and a positive total goes above it. A
        /// reversed axis swaps the two directions.
        /// </summary>
        private static float ToStackY(double total, float height, float zeroLine, bool reversed)
        {
            if (!reversed)
                return total <= 0d ? zeroLine + height : zeroLine - height;
            return total <= 0d ? zeroLine - height : zeroLine + height;
        }

        /// <summary>
        /// Searches downward for the closest lower layer whose entry at this index is not null.
        /// Layer 0 and the case with no such layer both fall back to the baseline.
        /// </summary>
        private static PointF GetLowerLayerPoint(ArrayList layers, int layerIndex, int pointIndex, float x, float baseline)
        {
            PointF location = new PointF(x, baseline);
            int lower = layerIndex;
            for (; lower > 0; lower--)
                if (((ArrayList)layers[lower - 1])[pointIndex] != null)
                    break;
            if (lower > 0)
                location = (PointF)((ArrayList)layers[lower - 1])[pointIndex];
            if (layerIndex == 0)
                location = new PointF(x, baseline);
            return location;
        }

        /// <summary>
        /// Between categories every base unit in the span gets its own slot, giving span + 1. On
        /// tick marks the span is the number of gaps, clamped to at least 1.
        /// </summary>
        private static int GetDateSlotCount(ChartModel chart, Axis2 categoryAxis)
        {
            int span = AxisLabelRenderer.CountUnits(categoryAxis.BaseUnitScale, (int)categoryAxis.MaxValue, (int)categoryAxis.MinValue, chart.IsDate1904());
            if (categoryAxis.AxisBetweenCategories || chart.IsDataTableShown)
                return span + 1;
            if (span == 0)
                span = 1;
            return span;
        }

        /// <summary>
        /// Date values are parsed from their text as integers, so int.Parse throws FormatException
        /// on non-integer text. The result is the number of base units from the axis minimum.
        /// </summary>
        private static int GetDateOffset(ChartModel chart, DateAxisUnit baseUnit, int minDate, object dateValue)
        {
            int date = int.Parse(dateValue.ToString());
            date = AxisLabelRenderer.ToUnitValue(baseUnit, date, chart.IsDate1904());
            return AxisLabelRenderer.CountUnits(baseUnit, date, minDate, chart.IsDate1904());
        }

        private static float GetDateX(ChartModel chart, Axis2 categoryAxis, DateAxisUnit baseUnit, int minDate, double slotWidth, object dateValue, Rectangle plotArea)
        {
            float position = (float)(slotWidth * GetDateOffset(chart, baseUnit, minDate, dateValue));
            if (categoryAxis.AxisBetweenCategories || chart.IsDataTableShown)
                position += (float)(slotWidth / 2d);
            if (categoryAxis.IsPlotOrderReversed)
                return plotArea.X + plotArea.Width - position;
            return plotArea.X + position;
        }

        /// <summary>
        /// Inserts before the first non-null point with a larger x. An equal x goes after existing
        /// points, which keeps input order for ties. Null entries are skipped during the
        /// comparison.
        /// </summary>
        private static void InsertSorted(PointF point, IList points)
        {
            if (points.Count == 0)
            {
                points.Add(point);
                return;
            }
            int index;
            for (index = 0; index < points.Count; index++)
                if (points[index] != null)
                {
                    PointF existing = (PointF)points[index];
                    if (!(point.X >= existing.X))
                        break;
                }
            if (index < points.Count)
                points.Insert(index, point);
            if (index == points.Count)
                points.Add(point);
        }

        /// <summary>
        /// Axis-aligned bounds of a polygon, used to size fill brushes. An empty array yields a
        /// zero rectangle at the origin.
        /// </summary>
        internal static RectangleF GetPointsBounds(PointF[] points)
        {
            float left, right, top, bottom;
            int index;
            PointF point;
            left = 0;
            right = 0;
            top = 0;
            bottom = 0;
            if (points.Length > 0)
            {
                left = points[0].X;
                right = points[0].X;
                top = points[0].Y;
                bottom = points[0].Y;
            }
            for (index = 1; index < points.Length; index++)
            {
                point = points[index];
                if (point.X < left)
                    left = point.X;
                if (point.X > right)
                    right = point.X;
                if (point.Y < top)
                    top = point.Y;
                if (point.Y > bottom)
                    bottom = point.Y;
            }
            return new RectangleF(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Fills a single area series between its points and the baseline, adds label anchors and
        /// optional drop lines. The graphics state is saved and clipped to the plot area, then
        /// restored at the end.
        /// </summary>
        private static void FillArea(RenderContext context, ChartSeries series, IList points, ArrayList missing, float baseline, bool hasDropLines, ChartLineFormat dropLineFormat, ArrayList labels, Axis2 categoryAxis, Rectangle plotArea, int signs)
        {
            // A polygon needs at least two points.
            if (points.Count < 2)
                return;
            // Clipping starts 1 px below the top and is 2 px wider than the plot, so the 1 px
            // nudge of the last point stays visible.
            Rectangle clip = new Rectangle(plotArea.X, plotArea.Y + 1, plotArea.Width + 2, plotArea.Height);
            GraphicsState state = context.SaveState();
            context.GetClipBounds();
            context.SetClip(clip);
            if (!series.method_39())
            {
                for (int index = 0; index < points.Count; index++)
                {
                    PointF point = (PointF)points[index];
                    if (!ContainsIndex(index, missing) && series.Points[index] != null)
                        labels.Add(new object[] { series.bcJYru7wp(), index, new PointF(point.X, (point.Y + baseline) / 2f), categoryAxis });
                }
            }
            else
            {
                PointF center = PointF.Empty;
                // When method_39 holds, a single label is placed at the middle of the series. With
                // an even count it averages the two central points, for example indices 2 and 1
                // for four points.
                if (points.Count % 2 == 0)
                {
                    PointF upper = (PointF)points[points.Count / 2];
                    PointF lower = (PointF)points[points.Count / 2 - 1];
                    center.X = (upper.X + lower.X) / 2f;
                    center.Y = ((upper.Y + baseline) / 2f + (lower.Y + baseline) / 2f) / 2f;
                }
                else
                {
                    PointF middle = (PointF)points[points.Count / 2];
                    center = new PointF(middle.X, (middle.Y + baseline) / 2f);
                }
                if (series.Points[0] != null)
                    labels.Add(new object[] { series.bcJYru7wp(), 0, center, categoryAxis });
            }
            ArrayList segment = new ArrayList();
            for (int index = 0; index < points.Count; index++)
            {
                PointF point = (PointF)points[index];
                // Points collect into a segment until a missing index or the last point closes it.
                if (!ContainsIndex(index, missing) && index != points.Count - 1)
                {
                    segment.Add(point);
                    continue;
                }
                if (!ContainsIndex(index, missing) && index == points.Count - 1)
                    segment.Add(point);
                if (segment.Count > 1)
                {
                    // The outline is the segment followed by its baseline projections in reverse.
                    // For example, A, B, C becomes A, B, C, C', B', A', a closed polygon down to
                    // the baseline.
                    PointF[] outline = new PointF[2 * segment.Count];
                    for (int k = 0; k < segment.Count; k++)
                    {
                        PointF current = (PointF)segment[k];
                        outline[k] = current;
                        outline[outline.Length - 1 - k] = new PointF(current.X, baseline);
                    }
                    RectangleF bounds = GetPointsBounds(outline);
                    using (Brush brush = BrushFactory.CreateFillBrush(series.GetArea(), bounds))
                    {
                        context.FillPolygon(brush, outline);
                        context.DrawPolygon(PenRenderer.CreatePen(series.method_6()), outline);
                    }
                    PointF first = outline[0];
                    // The fill outline leaves the left edge implicit, so a vertical line from the
                    // first point to the baseline is drawn separately.
                    PenRenderer.DrawLine(context, first.X, first.Y, first.X, baseline, series.method_6());
                }
                segment = new ArrayList();
            }
            if (hasDropLines)
            {
                // Drop lines skip the first and last points, which already meet the baseline at
                // the polygon edges.
                for (int index = 1; index < points.Count - 1; index++)
                {
                    PointF point = (PointF)points[index];
                    if (!ContainsIndex(index, missing))
                        PenRenderer.DrawLine(context, point.X, point.Y, point.X, baseline, dropLineFormat);
                }
            }
            series.DisposeBrushes();
            context.RestoreState(state);
        }

        private static bool ContainsIndex(int index, ArrayList indices)
        {
            for (int k = 0; k < indices.Count; k++)
                if ((int)indices[k] == index)
                    return true;
            return false;
        }

        /// <summary>
        /// Fills the top layer of a stacked area. A lower layer, when present, supplies the bottom
        /// edge of the outline and the label midpoints.
        /// </summary>
        private static void FillStackedAreas(RenderContext context, IList seriesList, IList layers, float baseline, bool hasDropLines, ChartLineFormat dropLineFormat, ArrayList labels, Axis2 categoryAxis, Rectangle plotArea)
        {
            var clip = new Rectangle(plotArea.X, plotArea.Y + 1, plotArea.Width, plotArea.Height + 1);
            var state = context.SaveState();
            context.GetClipBounds();
            context.SetClip(clip);
            // The loop starts at the last layer, so only the series being drawn is filled. Earlier
            // layers serve only as its lower boundary.
            for (var layerIndex = layers.Count - 1; layerIndex < layers.Count; layerIndex++)
            {
                var layer = (ArrayList)layers[layerIndex];
                var layerSeries = (ChartSeries)seriesList[layerIndex];
                ArrayList lowerLayer = null;
                if (layerIndex > 0)
                    lowerLayer = (ArrayList)layers[layerIndex - 1];
                if (layer.Count >= 2)
                {
                    var first = (PointF)layer[0];
                    PenRenderer.DrawLine(context, first.X, first.Y, first.X, baseline, layerSeries.method_6());
                    PointF[] outline = new PointF[2 * layer.Count];
                    for (int k = 0; k < layer.Count; k++)
                    {
                        PointF current = (PointF)layer[k];
                        outline[k] = current;
                        if (lowerLayer == null)
                            outline[outline.Length - 1 - k] = new PointF(current.X, baseline);
                        else
                            outline[outline.Length - 1 - k] = (PointF)lowerLayer[k];
                    }
                    if (!layerSeries.method_39())
                    {
                        for (int k = 0; k < layer.Count; k++)
                        {
                            if (layerSeries.Points[k] != null)
                            {
                                PointF current = (PointF)layer[k];
                                // The label anchor is the midpoint between this layer's point and
                                // the matching point of its lower edge.
                                labels.Add(new object[] { layerSeries.bcJYru7wp(), k, new PointF(current.X, (current.Y + outline[outline.Length - 1 - k].Y) / 2f), categoryAxis });
                            }
                        }
                    }
                    else
                    {
                        PointF center = PointF.Empty;
                        if (layer.Count % 2 == 0)
                        {
                            PointF upper = (PointF)layer[layer.Count / 2];
                            PointF lower = (PointF)layer[layer.Count / 2 - 1];
                            if (lowerLayer == null)
                            {
                                center.X = (upper.X + lower.X) / 2f;
                                center.Y = ((upper.Y + baseline) / 2f + (lower.Y + baseline) / 2f) / 2f;
                            }
                            else
                            {
                                PointF upperBelow = (PointF)lowerLayer[layer.Count / 2];
                                PointF lowerBelow = (PointF)lowerLayer[layer.Count / 2 - 1];
                                center.X = (upper.X + lower.X) / 2f;
                                center.Y = ((upper.Y + upperBelow.Y) / 2f + (lower.Y + lowerBelow.Y) / 2f) / 2f;
                            }
                        }
                        else
                        {
                            PointF middle = (PointF)layer[layer.Count / 2];
                            if (lowerLayer == null)
                                center = new PointF(middle.X, (middle.Y + baseline) / 2f);
                            else
                            {
                                PointF middleBelow = (PointF)lowerLayer[layer.Count / 2];
                                center = new PointF(middle.X, (middle.Y + middleBelow.Y) / 2f);
                            }
                        }
                        if (layerSeries.Points[0] != null)
                            labels.Add(new object[] { layerSeries.bcJYru7wp(), 0, center, categoryAxis });
                    }
                    RectangleF bounds = GetPointsBounds(outline);
                    using (Brush brush = BrushFactory.CreateFillBrush(layerSeries.GetArea(), bounds))
                    {
                        context.FillPolygon(brush, outline);
                    }
                    context.DrawPolygon(PenRenderer.CreatePen(layerSeries.method_6()), outline);
                }
            }
            if (hasDropLines)
            {
                for (int layerIndex = 0; layerIndex < layers.Count; layerIndex++)
                {
                    ArrayList layer = (ArrayList)layers[layerIndex];
                    // Drop lines run to the baseline for every built layer, skipping each layer's
                    // end points.
                    for (int k = 1; k < layer.Count - 1; k++)
                    {
                        PointF point = (PointF)layer[k];
                        PenRenderer.DrawLine(context, point.X, point.Y, point.X, baseline, dropLineFormat);
                    }
                }
            }
            context.RestoreState(state);
        }

        /// <summary>
        /// Draws 3D area ribbons one series at a time, in an order chosen from the chart rotation
        /// so that nearer ribbons paint over farther ones.
        /// </summary>
        internal static void Draw3DBarSeries(RenderContext context, ChartModel chart, float baseline, double baseValue, int categoryCount)
        {
            if (categoryCount < 2)
                return;
            ChartSeriesList allSeries = chart.method_7();
            Axis2 valueAxis = chart.method_9();
            Axis2 categoryAxis = chart.method_1();
            if (categoryAxis.CategoryType == AxisCategoryType.TimeScale)
            {
                Draw3DBarSeriesByDate(context, chart, baseline, baseValue);
                return;
            }
            float depthRatio = chart.DepthPercent / 100f;
            float gapDepth = chart.GapDepth / 100f;
            ArrayList labels = new ArrayList();
            bool betweenCategories = categoryAxis.AxisBetweenCategories || chart.IsDataTableShown;
            int slotCount;
            if (betweenCategories)
                slotCount = categoryCount;
            else
            {
                slotCount = categoryCount - 1;
                if (slotCount == 0)
                    slotCount = 1;
            }
            // Slot width divides the 3D plot width as in the 2D case: n-1 gaps on tick marks, n
            // slots between categories.
            float slotWidth = chart.method_13().GetBoxWidth() / slotCount;
            // Band depth is the slot width times the depth ratio, shrunk by the gap depth. For
            // example, 100 px at depth 100% and gap 50% gives about 66.7 px.
            float bandWidth = slotWidth * depthRatio / (1f + gapDepth);
            ArrayList bands = new ArrayList();
            IList seriesList = allSeries.GetSortedSeries();
            // Rotation in 0..90 or 180..270 draws series from the last one back, and 90..180 or
            // 270..360 from the first one. A rotation outside 0..360 draws nothing.
            bool frontToBack = chart.Rotation >= 0 && chart.Rotation < 90 || chart.Rotation >= 180 && chart.Rotation < 270;
            bool backToFront = chart.Rotation >= 90 && chart.Rotation < 180 || chart.Rotation >= 270 && chart.Rotation < 360;
            if (!frontToBack && !backToFront)
                return;
            // In the second quadrant of each pair, both series order and category order are
            // flipped.
            bool reverse = frontToBack ? chart.Rotation >= 180 && chart.Rotation < 270 : chart.Rotation >= 270 && chart.Rotation < 360;
            for (int seriesNumber = 0; seriesNumber < seriesList.Count; seriesNumber++)
            {
                int listIndex = frontToBack ? seriesList.Count - 1 - seriesNumber : seriesNumber;
                if (reverse)
                    listIndex = seriesList.Count - 1 - listIndex;
                // A reversed series axis flips the series order once more.
                if (chart.method_11().IsPlotOrderReversed)
                    listIndex = seriesList.Count - 1 - listIndex;
                ChartSeries current = (ChartSeries)seriesList[listIndex];
                int seriesIndex = current.bcJYru7wp();
                DataPointCollection dataPoints = current.method_10();
                DataPoint lastPoint = null;
                for (int step = 0; step < categoryCount; step++)
                {
                    int slot = reverse ? categoryCount - 1 - step : step;
                    float position = chart.method_13().GetBoxLeft() + slotWidth * slot;
                    if (betweenCategories)
                        position += slotWidth / 2f;
                    int dataIndex = categoryAxis.IsPlotOrderReversed ? categoryCount - 1 - slot : slot;
                    DataPoint point = AddBarBand(context, chart, current, seriesIndex, seriesList.Count, valueAxis, dataPoints, dataIndex, categoryCount, position, bandWidth, baseline, baseValue, bands, labels);
                    if (point != null)
                        lastPoint = point;
                }
                // Bands for one series are drawn as one ribbon, then cleared, so the next series
                // starts empty. Its labels are positioned right away.
                Draw3DRibbon(context, chart, lastPoint, bands);
                bands.Clear();
                BarSeriesDrawing.PositionDataLabels(context, chart, labels);
                labels.Clear();
            }
        }

        /// <summary>
        /// Date-axis variant of Draw3DBarSeries. Category positions come from date offsets in base
        /// units.
        /// </summary>
        private static void Draw3DBarSeriesByDate(RenderContext context, ChartModel chart, float baseline, double baseValue)
        {
            ChartSeriesList allSeries = chart.method_7();
            Axis2 valueAxis = chart.method_9();
            Axis2 categoryAxis = chart.method_1();
            float depthRatio = chart.DepthPercent / 100f;
            float gapDepth = chart.GapDepth / 100f;
            ArrayList labels = new ArrayList();
            DateAxisUnit baseUnit = categoryAxis.BaseUnitScale;
            int minDate = (int)categoryAxis.MinValue;
            bool betweenCategories = categoryAxis.AxisBetweenCategories || chart.IsDataTableShown;
            float slotWidth = chart.method_13().GetBoxWidth() / GetDateSlotCount(chart, categoryAxis);
            float bandWidth = slotWidth * depthRatio / (1f + gapDepth);
            ArrayList bands = new ArrayList();
            IList seriesList = allSeries.GetSortedSeries();
            ArrayList dates = AxisLayout.ToCategoryNumbers(chart.method_7().GetPrimaryCategories(), chart.IsDate1904());
            int dateCount = dates.Count;
            bool frontToBack = chart.Rotation >= 0 && chart.Rotation < 90 || chart.Rotation >= 180 && chart.Rotation < 270;
            bool backToFront = chart.Rotation >= 90 && chart.Rotation < 180 || chart.Rotation >= 270 && chart.Rotation < 360;
            if (!frontToBack && !backToFront)
                return;
            bool reverse = frontToBack ? chart.Rotation >= 180 && chart.Rotation < 270 : chart.Rotation >= 270 && chart.Rotation < 360;
            for (int seriesNumber = 0; seriesNumber < seriesList.Count; seriesNumber++)
            {
                int listIndex = frontToBack ? seriesList.Count - 1 - seriesNumber : seriesNumber;
                if (reverse)
                    listIndex = seriesList.Count - 1 - listIndex;
                if (chart.method_11().IsPlotOrderReversed)
                    listIndex = seriesList.Count - 1 - listIndex;
                ChartSeries current = (ChartSeries)seriesList[listIndex];
                int seriesIndex = current.bcJYru7wp();
                DataPointCollection dataPoints = current.method_10();
                DataPoint lastPoint = null;
                for (int step = 0; step < dateCount; step++)
                {
                    int slot = reverse ? dateCount - 1 - step : step;
                    float position = chart.method_13().GetBoxLeft() + (float)(slotWidth * GetDateOffset(chart, baseUnit, minDate, dates[slot]));
                    if (betweenCategories)
                        position += slotWidth / 2f;
                    int dataIndex = categoryAxis.IsPlotOrderReversed ? dateCount - 1 - slot : slot;
                    DataPoint point = AddBarBand(context, chart, current, seriesIndex, seriesList.Count, valueAxis, dataPoints, dataIndex, dateCount, position, bandWidth, baseline, baseValue, bands, labels);
                    if (point != null)
                        lastPoint = point;
                }
                Draw3DRibbon(context, chart, lastPoint, bands);
                bands.Clear();
                BarSeriesDrawing.PositionDataLabels(context, chart, labels);
                labels.Clear();
            }
        }

        /// <summary>
        /// Appends the bottom and top band edges for one category and records its label anchor. It
        /// returns the point only when it holds a value, and missing values get zero height.
        /// </summary>
        private static DataPoint AddBarBand(RenderContext context, ChartModel chart, ChartSeries current, int seriesIndex, int seriesCount, Axis2 valueAxis, DataPointCollection dataPoints, int dataIndex, int pointCount, float position, float bandWidth, float baseline, double baseValue, ArrayList bands, ArrayList labels)
        {
            DataPoint point = dataPoints.crj(dataIndex);
            bool hasValue = point != null && !point.IsEmpty();
            double value = hasValue ? point.YValue : 0d;
            float height = GetBarHeight(chart, valueAxis, baseValue, value);
            PointF[] bottom = BarSeriesDrawing.ComputeSegmentPoints(context, chart, baseline, 0f, position, bandWidth, seriesIndex + 1, seriesCount);
            bands.Add(bottom);
            PointF[] top = BarSeriesDrawing.ComputeSegmentPoints(context, chart, baseline, height, position, bandWidth, seriesIndex + 1, seriesCount);
            bands.Add(top);
            if (!hasValue)
            {
                return null;
            }
            // When method_39 holds, a single label is added for the first point, at the plot
            // centre. Its height is the middle value, averaged over the two central points when
            // the count is even.
            if (!current.method_39())
                labels.Add(new object[] { seriesIndex, dataIndex, GetLabelAnchor(chart, bottom, top) });
            else if (dataIndex == 0)
            {
                float center = chart.method_13().GetBoxWidth() / 2f;
                center = chart.method_13().GetBoxLeft() + center;
                double middleValue;
                if (pointCount % 2 == 0)
                    middleValue = (dataPoints.crj(pointCount / 2).YValue + dataPoints.crj(pointCount / 2 - 1).YValue) / 2d;
                else
                    middleValue = dataPoints.crj(pointCount / 2).YValue;
                float middleHeight = GetBarHeight(chart, valueAxis, baseValue, middleValue);
                PointF[] middleBottom = BarSeriesDrawing.ComputeSegmentPoints(context, chart, baseline, 0f, center, bandWidth, seriesIndex + 1, seriesCount);
                PointF[] middleTop = BarSeriesDrawing.ComputeSegmentPoints(context, chart, baseline, middleHeight, center, bandWidth, seriesIndex + 1, seriesCount);
                labels.Add(new object[] { seriesIndex, dataIndex, GetLabelAnchor(chart, middleBottom, middleTop) });
            }
            return point;
        }

        /// <summary>
        /// Height is (base - value) / range times the plot height, so a value above the base gives
        /// a negative height. For example, base 0, value 20, range 100 and height 300 give -60. A
        /// reversed axis flips the sign.
        /// </summary>
        private static float GetBarHeight(ChartModel chart, Axis2 valueAxis, double baseValue, double value)
        {
            float height = (float)(baseValue - value) / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.method_13().GetBoxHeight();
            if (valueAxis.IsPlotOrderReversed)
                height = -height;
            return height;
        }

        /// <summary>
        /// Label anchor is the midpoint of the bottom and top edges at the visible corner. Corner 1
        /// is used when rotation is in 90..270, otherwise corner 0.
        /// </summary>
        private static PointF GetLabelAnchor(ChartModel chart, PointF[] bottom, PointF[] top)
        {
            int corner = chart.Rotation >= 90 && chart.Rotation < 270 ? 1 : 0;
            return new PointF((bottom[corner].X + top[corner].X) / 2f, (bottom[corner].Y + top[corner].Y) / 2f);
        }

        /// <summary>
        /// Draws stacked or percent-stacked 3D areas. Layer 0 is a base layer at the baseline, and
        /// each series adds a layer above it.
        /// </summary>
        internal static void Draw3DStackedBars(RenderContext context, ChartModel chart, float baseline, double baseValue, int categoryCount, bool percent)
        {
            if (categoryCount < 2)
                return;
            ChartSeriesList allSeries = chart.method_7();
            Axis2 valueAxis = chart.method_9();
            Axis2 categoryAxis = chart.method_1();
            if (categoryAxis.CategoryType == AxisCategoryType.TimeScale)
            {
                Draw3DStackedBarsByDate(context, chart, baseline, baseValue, percent);
                return;
            }
            float depthRatio = chart.DepthPercent / 100f;
            float gapDepth = chart.GapDepth / 100f;
            // Stacked band heights are measured from the value-zero line, not from the baseline.
            float zeroLine = Get3DZeroLine(chart, valueAxis);
            ArrayList labels = new ArrayList();
            bool betweenCategories = categoryAxis.AxisBetweenCategories || chart.IsDataTableShown;
            int slotCount;
            if (betweenCategories)
                slotCount = categoryCount;
            else
            {
                slotCount = categoryCount - 1;
                if (slotCount == 0)
                    slotCount = 1;
            }
            float slotWidth = chart.method_13().GetBoxWidth() / slotCount;
            float bandWidth = slotWidth * depthRatio / (1f + gapDepth);
            ArrayList layers = new ArrayList();
            ArrayList baseLayer = new ArrayList();
            for (int slot = 0; slot < categoryCount; slot++)
            {
                float position = chart.method_13().GetBoxLeft() + slotWidth * slot;
                if (betweenCategories)
                    position += slotWidth / 2f;
                baseLayer.Add(ComputeBandPoints(chart, position, bandWidth, baseline, context));
            }
            layers.Add(baseLayer);
            IList seriesList = allSeries.GetSortedSeries();
            DataPoint[] lastPoints = new DataPoint[seriesList.Count];
            ArrayList previousLayer = null;
            for (int stackIndex = 0; stackIndex < seriesList.Count; stackIndex++)
            {
                ChartSeries current = (ChartSeries)seriesList[stackIndex];
                int seriesIndex = current.bcJYru7wp();
                DataPointCollection dataPoints = current.method_10();
                ArrayList layer = new ArrayList();
                if (stackIndex == 0)
                    previousLayer = baseLayer;
                for (int slot = 0; slot < categoryCount; slot++)
                {
                    float position = chart.method_13().GetBoxLeft() + slotWidth * slot;
                    if (betweenCategories)
                        position += slotWidth / 2f;
                    int dataIndex = categoryAxis.IsPlotOrderReversed ? categoryCount - 1 - slot : slot;
                    DataPoint point = dataPoints.crj(dataIndex);
                    bool hasValue = point != null && !point.IsEmpty();
                    double stacked = 0d;
                    double total = 0d;
                    if (hasValue)
                    {
                        // lastPoints holds the last point with a value in each series. It supplies
                        // the fill and pen for that series' faces.
                        lastPoints[stackIndex] = point;
                        // The 3D stacks sum absolute values, so negative values also stack away
                        // from zero.
                        stacked = Math.Abs(point.YValue);
                        for (int below = 0; below < stackIndex; below++)
                        {
                            DataPoint lower = ((ChartSeries)seriesList[below]).method_10().crj(dataIndex);
                            if (lower != null)
                                stacked += Math.Abs(lower.YValue);
                        }
                    }
                    for (int other = 0; other < seriesList.Count; other++)
                    {
                        DataPoint sibling = ((ChartSeries)seriesList[other]).method_10().crj(dataIndex);
                        if (sibling != null)
                            total += Math.Abs(sibling.YValue);
                    }
                    float height;
                    if (!percent)
                        height = (float)stacked / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.method_13().GetBoxHeight();
                    else
                    {
                        // A category whose total is zero gets no band in percent mode, which
                        // leaves the layer shorter. Code that indexes layers checks Count before
                        // reading a slot.
                        if (total == 0d)
                            continue;
                        // For example, stacked 30 of total 40 on a range of 0..100 and a plot 200
                        // px high gives 75 percent, which is 150 px.
                        height = (float)stacked * 100f / (float)total / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.method_13().GetBoxHeight();
                    }
                    if (valueAxis.IsPlotOrderReversed)
                        height = -height;
                    PointF[] band = ComputeBandPoints(chart, position, bandWidth, zeroLine - height, context);
                    layer.Add(band);
                    if (hasValue)
                    {
                        if (!current.method_39() && previousLayer.Count > slot)
                            labels.Add(new object[] { seriesIndex, dataIndex, GetStackLabelAnchor(chart, (PointF[])previousLayer[slot], band) });
                        // The centre label for the series is added once, at the last slot, when
                        // the whole layer is known.
                        if (slot == categoryCount - 1)
                            labels.Add(new object[] { seriesIndex, 0, GetStackCenter(chart, layer, previousLayer, categoryCount) });
                    }
                }
                layers.Add(layer);
                previousLayer = layer;
            }
            DrawStackedLayers(context, chart, lastPoints, layers);
            BarSeriesDrawing.PositionDataLabels(context, chart, labels);
        }

        private static void Draw3DStackedBarsByDate(RenderContext context, ChartModel chart, float baseline, double baseValue, bool percent)
        {
            ChartSeriesList allSeries = chart.method_7();
            Axis2 valueAxis = chart.method_9();
            Axis2 categoryAxis = chart.method_1();
            float depthRatio = chart.DepthPercent / 100f;
            float gapDepth = chart.GapDepth / 100f;
            float zeroLine = Get3DZeroLine(chart, valueAxis);
            ArrayList labels = new ArrayList();
            DateAxisUnit baseUnit = categoryAxis.BaseUnitScale;
            int minDate = (int)categoryAxis.MinValue;
            bool betweenCategories = categoryAxis.AxisBetweenCategories || chart.IsDataTableShown;
            float slotWidth = chart.method_13().GetBoxWidth() / GetDateSlotCount(chart, categoryAxis);
            float bandWidth = slotWidth * depthRatio / (1f + gapDepth);
            ArrayList dates = AxisLayout.ToCategoryNumbers(chart.method_7().GetPrimaryCategories(), chart.IsDate1904());
            int dateCount = dates.Count;
            ArrayList layers = new ArrayList();
            ArrayList baseLayer = new ArrayList();
            for (int slot = 0; slot < dateCount; slot++)
            {
                float position = chart.method_13().GetBoxLeft() + (float)(slotWidth * GetDateOffset(chart, baseUnit, minDate, dates[slot]));
                if (betweenCategories)
                    position += slotWidth / 2f;
                baseLayer.Add(ComputeBandPoints(chart, position, bandWidth, baseline, context));
            }
            layers.Add(baseLayer);
            IList seriesList = allSeries.GetSortedSeries();
            DataPoint[] lastPoints = new DataPoint[seriesList.Count];
            ArrayList previousLayer = null;
            for (int stackIndex = 0; stackIndex < seriesList.Count; stackIndex++)
            {
                ChartSeries current = (ChartSeries)seriesList[stackIndex];
                int seriesIndex = current.bcJYru7wp();
                DataPointCollection dataPoints = current.method_10();
                ArrayList layer = new ArrayList();
                if (stackIndex == 0)
                    previousLayer = baseLayer;
                for (int slot = 0; slot < dateCount; slot++)
                {
                    float position = chart.method_13().GetBoxLeft() + (float)(slotWidth * GetDateOffset(chart, baseUnit, minDate, dates[slot]));
                    if (betweenCategories)
                        position += slotWidth / 2f;
                    int dataIndex = categoryAxis.IsPlotOrderReversed ? dateCount - 1 - slot : slot;
                    DataPoint point = dataPoints.crj(dataIndex);
                    bool hasValue = point != null && !point.IsEmpty();
                    double stacked = 0d;
                    double total = 0d;
                    if (hasValue)
                    {
                        lastPoints[stackIndex] = point;
                        stacked = Math.Abs(point.YValue);
                        for (int below = 0; below < stackIndex; below++)
                        {
                            DataPoint lower = ((ChartSeries)seriesList[below]).method_10().crj(dataIndex);
                            if (lower != null)
                                stacked += Math.Abs(lower.YValue);
                        }
                    }
                    for (int other = 0; other < seriesList.Count; other++)
                    {
                        DataPoint sibling = ((ChartSeries)seriesList[other]).method_10().crj(dataIndex);
                        // Unlike the category variant, the date variant leaves flagged points out
                        // of the percent total.
                        if (sibling != null && !sibling.IsEmpty())
                            total += Math.Abs(sibling.YValue);
                    }
                    float height;
                    if (!percent)
                        height = (float)stacked / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.method_13().GetBoxHeight();
                    else
                    {
                        if (total == 0d)
                            continue;
                        height = (float)stacked * 100f / (float)total / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.method_13().GetBoxHeight();
                    }
                    if (valueAxis.IsPlotOrderReversed)
                        height = -height;
                    PointF[] band = ComputeBandPoints(chart, position, bandWidth, zeroLine - height, context);
                    layer.Add(band);
                    if (hasValue)
                    {
                        if (!current.method_39() && previousLayer.Count > slot)
                            labels.Add(new object[] { seriesIndex, dataIndex, GetStackLabelAnchor(chart, (PointF[])previousLayer[slot], band) });
                        if (slot == dateCount - 1)
                            labels.Add(new object[] { seriesIndex, 0, GetStackCenter(chart, layer, previousLayer, dateCount) });
                    }
                }
                previousLayer = layer;
                layers.Add(layer);
            }
            DrawStackedLayers(context, chart, lastPoints, layers);
            BarSeriesDrawing.PositionDataLabels(context, chart, labels);
        }

        /// <summary>
        /// Returns the y of value 0 in 3D plot coordinates. It is measured from the plot top, or
        /// from the other end when the axis is reversed.
        /// </summary>
        private static float Get3DZeroLine(ChartModel chart, Axis2 valueAxis)
        {
            if (!valueAxis.IsPlotOrderReversed)
                return (float)(chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight()) + (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.method_13().GetBoxHeight();
            return (float)chart.method_13().GetBoxBottom() - (float)valueAxis.MaxValue / (float)(valueAxis.MaxValue - valueAxis.MinValue) * chart.method_13().GetBoxHeight();
        }

        /// <summary>
        /// The x comes from the band itself, and the y is the midpoint between the band and the
        /// layer below it at the visible corner.
        /// </summary>
        private static PointF GetStackLabelAnchor(ChartModel chart, PointF[] lower, PointF[] band)
        {
            int corner = chart.Rotation >= 90 && chart.Rotation < 270 ? 1 : 0;
            return new PointF(band[corner].X, (lower[corner].Y + band[corner].Y) / 2f);
        }

        /// <summary>
        /// Averages four band corners around the middle of the layer and the layer below. It needs
        /// at least two entries. With an odd count it uses the middle entry and the next one.
        /// </summary>
        private static PointF GetStackCenter(ChartModel chart, ArrayList layer, ArrayList previousLayer, int pointCount)
        {
            PointF[] upperLeft = (PointF[])layer[pointCount / 2 - 1];
            PointF[] upperRight = (PointF[])layer[pointCount / 2];
            PointF[] lowerLeft = (PointF[])previousLayer[pointCount / 2 - 1];
            PointF[] lowerRight = (PointF[])previousLayer[pointCount / 2];
            if (pointCount % 2 != 0)
            {
                upperRight = (PointF[])layer[pointCount / 2 + 1];
                lowerRight = (PointF[])previousLayer[pointCount / 2 + 1];
            }
            int corner = chart.Rotation >= 90 && chart.Rotation < 270 ? 1 : 0;
            return new PointF(
                (upperLeft[corner].X + lowerLeft[corner].X + upperRight[corner].X + lowerRight[corner].X) / 4f,
                (upperLeft[corner].Y + lowerLeft[corner].Y + upperRight[corner].Y + lowerRight[corner].Y) / 4f);
        }

        /// <summary>
        /// Bands come in bottom/top pairs per category, so at least two categories (four bands) are
        /// needed. Where the bottom and top edges cross between two categories, the segment is
        /// split at the crossing so that each half is shaded with the right face on top.
        /// </summary>
        private static void Draw3DRibbon(RenderContext context, ChartModel chart, DataPoint point, IList bands)
        {
            if (bands.Count < 4 || point == null)
                return;
            int count = bands.Count / 2;
            PointF[] lowerFront = new PointF[count];
            PointF[] lowerBack = new PointF[count];
            PointF[] upperFront = new PointF[count];
            PointF[] upperBack = new PointF[count];
            // Index 0 of each band is its front edge and index 1 is its back edge.
            for (int k = 0; k < bands.Count; k += 2)
            {
                PointF[] bottom = (PointF[])bands[k];
                PointF[] top = (PointF[])bands[k + 1];
                lowerFront[k / 2] = bottom[0];
                lowerBack[k / 2] = bottom[1];
                upperFront[k / 2] = top[0];
                upperBack[k / 2] = top[1];
            }
            for (int k = 1; k < count; k++)
            {
                PointF frontCross;
                if (TryIntersect(lowerFront[k - 1], lowerFront[k], upperFront[k - 1], upperFront[k], out frontCross))
                {
                    PointF backCross;
                    if (TryIntersect(lowerBack[k - 1], lowerBack[k], upperBack[k - 1], upperBack[k], out backCross))
                    {
                        DrawRibbonSegment(context, chart, point, new PointF[] { lowerFront[k - 1], frontCross, backCross, lowerBack[k - 1], upperFront[k - 1], frontCross, backCross, upperBack[k - 1] });
                        DrawRibbonSegment(context, chart, point, new PointF[] { frontCross, lowerFront[k], lowerBack[k], backCross, frontCross, upperFront[k], upperBack[k], backCross });
                    }
                }
                else
                    DrawRibbonSegment(context, chart, point, new PointF[] { lowerFront[k - 1], lowerFront[k], lowerBack[k], lowerBack[k - 1], upperFront[k - 1], upperFront[k], upperBack[k], upperBack[k - 1] });
            }
            // The side face is drawn last so it covers the segment edges.
            DrawRibbonFaces(context, chart, point, lowerFront, lowerBack, upperFront, upperBack);
        }

        /// <summary>
        /// Intersects two segments as lines y = m x + c. Vertical segments and equal slopes return
        /// false. The result is true only when the crossing lies strictly inside both x spans, in
        /// the same direction. For example, (0,0)-(2,2) and (0,2)-(2,0) cross at (1,1).
        /// </summary>
        private static bool TryIntersect(PointF startA, PointF endA, PointF startB, PointF endB, out PointF crossing)
        {
            crossing = new PointF(0f, 0f);
            if (startA.X == endA.X || startB.X == endB.X)
                return false;
            float slopeA = (startA.Y - endA.Y) / (startA.X - endA.X);
            float offsetA = startA.Y - slopeA * startA.X;
            float slopeB = (startB.Y - endB.Y) / (startB.X - endB.X);
            float offsetB = startB.Y - slopeB * startB.X;
            if (slopeA == slopeB)
                return false;
            crossing.X = (offsetB - offsetA) / (slopeA - slopeB);
            crossing.Y = slopeA * crossing.X + offsetA;
            return startA.X < crossing.X && endA.X > crossing.X && startB.X < crossing.X && endB.X > crossing.X
                || startA.X > crossing.X && endA.X < crossing.X && startB.X > crossing.X && endB.X < crossing.X;
        }

        private static void DrawRibbonSegment(RenderContext context, ChartModel chart, DataPoint point, PointF[] corners)
        {
            FillStyle fill = point.method_3();
            using (Pen pen = PenRenderer.CreatePen(point.method_4()))
            {
                // A larger summed y means a face lower on screen. Elevation decides which of the
                // two horizontal faces is painted first and ends up covered.
                bool lowerBelow = corners[0].Y + corners[1].Y + corners[2].Y + corners[3].Y > corners[4].Y + corners[5].Y + corners[6].Y + corners[7].Y;
                PointF[] lower = new PointF[] { corners[0], corners[1], corners[2], corners[3] };
                PointF[] upper = new PointF[] { corners[4], corners[5], corners[6], corners[7] };
                if ((chart.Elevation > 0) == lowerBelow)
                {
                    // Horizontal faces use two-thirds shading and the connecting face uses one
                    // half, to tell the faces apart.
                    FillShadedPolygon(context, fill, pen, lower, 0.6666667f);
                    FillShadedPolygon(context, fill, pen, upper, 0.6666667f);
                }
                else
                {
                    FillShadedPolygon(context, fill, pen, upper, 0.6666667f);
                    FillShadedPolygon(context, fill, pen, lower, 0.6666667f);
                }
                if (chart.Rotation <= 360)
                    FillShadedPolygon(context, fill, pen, new PointF[] { corners[1], corners[2], corners[6], corners[5] }, 0.5f);
            }
        }

        /// <summary>
        /// Fills a polygon with a faded brush sized to its bounds, then outlines it with the given
        /// pen.
        /// </summary>
        private static void FillShadedPolygon(RenderContext context, FillStyle fill, Pen pen, PointF[] points, float shade)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            using (Brush brush = BrushFactory.CreateFadedBrush(fill, PathBounds.E1lZEIVSc(path), shade))
            {
                context.FillPath(brush, path);
            }
            context.DrawPath(pen, path);
        }

        /// <summary>
        /// Draws the long side face of the ribbon. The back edges are used for rotation in 90..270,
        /// the front edges otherwise, and nothing beyond 360.
        /// </summary>
        private static void DrawRibbonFaces(RenderContext context, ChartModel chart, DataPoint point, PointF[] lowerFront, PointF[] lowerBack, PointF[] upperFront, PointF[] upperBack)
        {
            FillStyle fill = point.method_3();
            using (Pen pen = PenRenderer.CreatePen(point.method_4()))
            {
                PointF[] lower, upper;
                if (chart.Rotation > 90 && chart.Rotation <= 270)
                {
                    lower = lowerBack;
                    upper = upperBack;
                }
                else if (chart.Rotation <= 360)
                {
                    lower = lowerFront;
                    upper = upperFront;
                }
                else
                    return;
                // Lower edge points are followed by the upper edge points in reverse, which closes
                // the polygon.
                PointF[] outline = new PointF[lower.Length * 2];
                for (int k = 0; k < lower.Length; k++)
                {
                    outline[k] = lower[k];
                    outline[outline.Length - 1 - k] = upper[k];
                }
                GraphicsPath path = new GraphicsPath();
                path.AddPolygon(outline);
                using (Brush brush = BrushFactory.CreateFillBrush(fill, PathBounds.E1lZEIVSc(path)))
                {
                    context.FillPath(brush, path);
                }
                context.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Returns the two depth corners of a band at the given y. Positions left of the plot
        /// centre use shape vertices 0 and 3, and positions to the right use vertices 1 and 2. The
        /// offset passed is twice the distance from the centre.
        /// </summary>
        private static PointF[] ComputeBandPoints(ChartModel chart, float position, float bandWidth, float y, RenderContext context)
        {
            PointF[] points = new PointF[2];
            float center = chart.method_13().GetBoxCenterX();
            float offset;
            if (position <= center)
            {
                offset = 2f * (center - position);
                points[0] = BarSeriesDrawing.ComputeShapeVertex(chart, y, offset, bandWidth, 0);
                points[1] = BarSeriesDrawing.ComputeShapeVertex(chart, y, offset, bandWidth, 3);
            }
            else
            {
                offset = 2f * (position - center);
                points[0] = BarSeriesDrawing.ComputeShapeVertex(chart, y, offset, bandWidth, 1);
                points[1] = BarSeriesDrawing.ComputeShapeVertex(chart, y, offset, bandWidth, 2);
            }
            return points;
        }

        /// <summary>
        /// layers[0] is the base layer, so layer i uses lastPoints[i - 1] for its colours. The top
        /// faces are drawn only when elevation is not negative.
        /// </summary>
        private static void DrawStackedLayers(RenderContext context, ChartModel chart, DataPoint[] lastPoints, IList layers)
        {
            if (layers.Count < 2)
                return;
            IList baseLayer = (IList)layers[0];
            IList topLayer = (IList)layers[layers.Count - 1];
            for (int slot = 1; slot < baseLayer.Count; slot++)
            {
                if (chart.Elevation < 0)
                    continue;
                int topIndex = layers.Count - 1;
                DataPoint topPoint = lastPoints[topIndex - 1];
                FillStyle fill = topPoint.method_3();
                using (Pen pen = PenRenderer.CreatePen(topPoint.method_4()))
                {
                    PointF[] crossing;
                    bool crosses = TryGetCrossing(topLayer, baseLayer, slot, out crossing);
                    // On a normal axis, the top face of the highest layer is drawn only where it
                    // lies above the base in both adjacent slots.
                    if (!chart.method_9().IsPlotOrderReversed)
                    {
                        if (IsAbove(topLayer, baseLayer, slot))
                        {
                            IList layer = (IList)layers[topIndex];
                            if (layer.Count <= slot)
                                continue;
                            PointF[] previous = (PointF[])layer[slot - 1];
                            PointF[] current = (PointF[])layer[slot];
                            FillShadedPolygon(context, fill, pen, new PointF[] { previous[0], previous[1], current[1], current[0] }, 0.6666667f);
                        }
                    }
                    else if (crosses)
                    {
                        IList layer = (IList)layers[topIndex];
                        PointF[] side = (PointF[])layer[slot - 1];
                        if (crossing[0].Y >= side[0].Y)
                            side = (PointF[])baseLayer[slot - 1];
                        FillShadedPolygon(context, fill, pen, new PointF[] { side[0], side[1], crossing[1], crossing[0] }, 0.6666667f);
                        side = (PointF[])layer[slot];
                        if (crossing[0].Y >= side[0].Y)
                            side = (PointF[])baseLayer[slot];
                        FillShadedPolygon(context, fill, pen, new PointF[] { side[0], side[1], crossing[1], crossing[0] }, 0.6666667f);
                    }
                }
            }
            // End caps join each layer to the one below it. They sit at the last slot for rotation
            // up to 180 and at the first slot beyond.
            for (int layerIndex = 1; layerIndex < layers.Count; layerIndex++)
            {
                DataPoint point = lastPoints[layerIndex - 1];
                FillStyle fill = point.method_3();
                using (Pen pen = PenRenderer.CreatePen(point.method_4()))
                {
                    IList lower = (IList)layers[layerIndex - 1];
                    IList upper = (IList)layers[layerIndex];
                    PointF[] lowerEnd, upperEnd;
                    if (chart.Rotation <= 180)
                    {
                        lowerEnd = (PointF[])lower[lower.Count - 1];
                        upperEnd = (PointF[])upper[upper.Count - 1];
                    }
                    else
                    {
                        lowerEnd = (PointF[])lower[0];
                        upperEnd = (PointF[])upper[0];
                    }
                    FillShadedPolygon(context, fill, pen, new PointF[] { lowerEnd[0], lowerEnd[1], upperEnd[1], upperEnd[0] }, 0.5f);
                }
            }
            // The side face uses the back corner when the far side faces the viewer.
            bool farSide = chart.Rotation > 90 && chart.Rotation <= 270 || chart.Rotation > 360;
            for (int layerIndex = 1; layerIndex < layers.Count; layerIndex++)
            {
                DataPoint point = lastPoints[layerIndex - 1];
                FillStyle fill = point.method_3();
                using (Pen pen = PenRenderer.CreatePen(point.method_4()))
                {
                    IList lower = (IList)layers[layerIndex - 1];
                    IList upper = (IList)layers[layerIndex];
                    int length = upper.Count * 2;
                    PointF[] outline = new PointF[length];
                    int corner = farSide ? 1 : 0;
                    for (int k = 0; k < lower.Count; k++)
                    {
                        if (upper.Count > k)
                        {
                            outline[k] = ((PointF[])lower[k])[corner];
                            outline[length - k - 1] = ((PointF[])upper[k])[corner];
                        }
                    }
                    GraphicsPath path = new GraphicsPath();
                    path.AddPolygon(outline);
                    using (Brush brush = BrushFactory.CreateFillBrush(fill, PathBounds.E1lZEIVSc(path)))
                    {
                        context.FillPath(brush, path);
                    }
                    context.DrawPath(pen, path);
                }
            }
        }

        /// <summary>
        /// Smaller y is higher on screen, so the upper layer is above only if it is higher at both
        /// ends of the slot. A slot the upper layer lacks counts as above.
        /// </summary>
        private static bool IsAbove(IList upper, IList lower, int slot)
        {
            if (upper.Count <= slot)
                return true;
            PointF upperPrevious = ((PointF[])upper[slot - 1])[0];
            PointF upperCurrent = ((PointF[])upper[slot])[0];
            PointF lowerPrevious = ((PointF[])lower[slot - 1])[0];
            PointF lowerCurrent = ((PointF[])lower[slot])[0];
            return upperPrevious.Y < lowerPrevious.Y && upperCurrent.Y < lowerCurrent.Y;
        }

        /// <summary>
        /// Front crossing decides the result. The back crossing is computed only for its point.
        /// </summary>
        private static bool TryGetCrossing(IList upper, IList lower, int slot, out PointF[] crossing)
        {
            crossing = new PointF[2];
            if (upper.Count <= slot)
                return false;
            PointF front;
            bool crosses = TryIntersect(((PointF[])upper[slot - 1])[0], ((PointF[])upper[slot])[0], ((PointF[])lower[slot - 1])[0], ((PointF[])lower[slot])[0], out front);
            PointF back;
            TryIntersect(((PointF[])upper[slot - 1])[1], ((PointF[])upper[slot])[1], ((PointF[])lower[slot - 1])[1], ((PointF[])lower[slot])[1], out back);
            crossing[0] = front;
            crossing[1] = back;
            return crosses;
        }
    }
}
