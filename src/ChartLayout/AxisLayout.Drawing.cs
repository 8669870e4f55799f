/*
 * Draws a laid-out chart onto its render context in a fixed back-to-front order, and prepares
 * secondary-axis state for label building. DrawChart lays the chart out if needed and splits the
 * series into primary and secondary axis groups. It computes axis crossing positions from the plot
 * area's inner bounds and draws gridlines. It then builds shape lists per chart family and draws
 * series lines, trendlines, collected shapes, titles, axis labels, data labels, data table and
 * legend. The text rendering hint is switched to anti-alias around text steps and restored to the
 * value read on entry. BuildLabelText repeats the axis-group split and, when there are no
 * secondary series, hides both secondary axes and clears their titles.
 */
using System.Collections;
using Resources2;
using System.Drawing;
using System.Drawing.Text;
using AxisRendering;
using SeriesRendering;
using Charting.DataLabels;
using Charting.Pie;
using Charting.Rendering;
using BubbleCharts;
using SeriesLines;
using TrendlineRendering;
using RadarCharts;
using TextRendering;
using ChartSeriesLists;
using RenderTargets;
using K4Ld4pbvwoO4Bpf2Sna;
using DataLabelSettings;
using ChartRenderModels;
using SeriesTrendlines;
using SeriesRenderer = TrendlineRendering.SeriesRenderer;
using AxisLayoutMath;
using SeriesAxisGroups;
using ChartEnums;
using ChartAreaRendering;
using AreaSeriesDrawing;

namespace ChartLayout
{
    internal partial class AxisLayout
    {
        /// <summary>
        /// Draws every chart element onto the chart's render context. Nothing below the layout step
        /// is drawn when the chart has no series or the point-count helper returns 0 for all point
        /// lists. Later steps paint over earlier ones, so the order of calls here sets the stacking
        /// order.
        /// </summary>
        internal static void DrawChart(ChartModel chart)
        {
            // When the feature flag is set, the method returns before any layout or drawing.
            if (FeatureFlags.IsSet(8332)) return;
            // Layout runs only when the chart is not yet laid out, so an already laid-out chart
            // keeps its plot area; everything below reads those bounds.
            if (!chart.IsLaidOut)
            {
                LayoutChart(chart);
            }
            // Read before any anti-alias switch, so each text block below can restore the hint the
            // caller had set.
            TextRenderingHint textRenderingHint = chart.GetRenderContext().GetTextRenderingHint();
            // Trendlines are calculated before any drawing, so the trendline pass and the
            // trendline data labels further down use current values.
            SeriesRenderer.CalculateTrendlines(chart);
            RenderContext g = chart.GetRenderContext();
            ChartSeriesList allSeries = chart.GetSeries();
            // Guard for the whole drawing body: with zero series, or a zero result from the
            // point-count helper, nothing but the layout above happens.
            if (chart.GetSeries().Count != 0 && GetMaxPointCount(chart.GetSeries().GetPointLists()) != 0)
            {
                // Series are split by axis group; any group other than Primary goes to the
                // secondary list.
                ChartSeriesList primarySeries = new ChartSeriesList(chart);
                ChartSeriesList secondarySeries = new ChartSeriesList(chart);
                foreach (ChartSeries series in allSeries)
                {
                    if (series.GetAxisGroup() == AxisGroup.Primary)
                    {
                        primarySeries.Add(series);
                    }
                    else
                    {
                        secondarySeries.Add(series);
                    }
                }
                // The first primary series decides the type-dependent choices for the primary
                // group: bar orientation, pie fitting, radar paths, date labels and legend style.
                ChartSeries primaryFirst = primarySeries.GetItem(0);
                // A placeholder Column series used when there are no secondary series, so the
                // secondary branches below still have a series with a known type; Column is
                // neither radar nor bubble nor scatter.
                ChartSeries secondaryFirst = new ChartSeries(chart, null, ChartType2.Column);
                if (secondarySeries.Count > 0)
                {
                    secondaryFirst = (ChartSeries)secondarySeries[0];
                }
                // These flags are passed to every position, gridline and label call for their
                // group, and choose between the X-based and Y-based value positions for bar-type
                // series.
                bool primaryIsAxisType = IsHorizontalBarType(primaryFirst.GetChartType());
                bool secondaryIsAxisType = IsHorizontalBarType(secondaryFirst.GetChartType());
                // Per-group point counts feed category spacing in the layout calls and in the tick
                // and category label calls.
                int primaryPointCount = GetMaxPointCount(primarySeries.GetPointLists());
                int secondaryPointCount = GetMaxPointCount(secondarySeries.GetPointLists());
                // Read before the plot area is fitted below; when true the series layout loop
                // exits on its first pass, so no series shapes are built, while gridlines, axis
                // labels, titles and legend are still drawn.
                bool plotTooSmall = chart.GetPlotArea().IsTooSmall();
                // Only Pie and PieExploded as the first primary type get a square plot area; every
                // other type, doughnut included, goes through AreaRenderer's plot area layout.
                switch (primaryFirst.Type)
                {
                    case ChartType2.Pie:
                    case ChartType2.PieExploded:
                        chart.GetPlotArea().FitToSquare();
                        break;
                    default:
                        AreaRenderer.LayoutPlotArea(g, chart.GetPlotArea());
                        break;
                }
                // Rectangle is a struct, so plotBounds holds the inner bounds as they stand after
                // the fit or layout above; every position and shape call uses this value.
                Rectangle plotBounds = chart.GetPlotArea().InnerBounds;
                // Value-axis positions are computed along both X and Y for each group; bar-type
                // series later use the X value and all other series the Y value. The crossing
                // values are kept beside them for the layout calls.
                float primaryValueX = ComputeValueAxisPosition(chart.GetValueAxis(), plotBounds.X, plotBounds.Width, primaryIsAxisType);
                double primaryCrossAt = chart.GetValueAxis().CrossAt;
                float secondaryValueX = ComputeValueAxisPosition(chart.GetSecondaryValueAxis(), plotBounds.X, plotBounds.Width, secondaryIsAxisType);
                double secondaryCrossAt = chart.GetSecondaryValueAxis().CrossAt;
                float primaryValueY = ComputeValueAxisPosition(chart.GetValueAxis(), plotBounds.Y, plotBounds.Height, primaryIsAxisType);
                float secondaryValueY = ComputeValueAxisPosition(chart.GetSecondaryValueAxis(), plotBounds.Y, plotBounds.Height, secondaryIsAxisType);
                // Category-axis positions along Y are used to place value-axis labels for
                // horizontal bar types.
                float primaryCategoryY = ComputeCategoryAxisPosition(chart.GetCategoryAxis(), plotBounds.Y, plotBounds.Height, primaryIsAxisType, primarySeries);
                float secondaryCategoryY = ComputeCategoryAxisPosition(chart.GetSecondaryCategoryAxis(), plotBounds.Y, plotBounds.Height, secondaryIsAxisType, secondarySeries);
                float primaryCategoryX;
                // Scatter and bubble series have a numeric X axis, so the category axis is
                // positioned with the value-axis helper and the orientation flag inverted.
                if (primaryFirst.GetChartType() != ChartType2.Bubble && primaryFirst.GetChartType() != ChartType2.Scatter)
                {
                    primaryCategoryX = ComputeCategoryAxisPosition(chart.GetCategoryAxis(), plotBounds.X, plotBounds.Width, primaryIsAxisType, primarySeries);
                }
                else
                {
                    primaryCategoryX = ComputeValueAxisPosition(chart.GetCategoryAxis(), plotBounds.X, plotBounds.Width, !primaryIsAxisType);
                }
                float secondaryCategoryX;
                if (secondaryFirst.GetChartType() != ChartType2.Bubble && secondaryFirst.GetChartType() != ChartType2.Scatter)
                {
                    secondaryCategoryX = ComputeCategoryAxisPosition(chart.GetSecondaryCategoryAxis(), plotBounds.X, plotBounds.Width, secondaryIsAxisType, secondarySeries);
                }
                else
                {
                    secondaryCategoryX = ComputeValueAxisPosition(chart.GetSecondaryCategoryAxis(), plotBounds.X, plotBounds.Width, !secondaryIsAxisType);
                }
                // Gridlines are drawn before any series so series shapes paint over them; radar
                // charts get radial gridlines sized by the group's point count.
                if (primaryFirst.IsRadar())
                {
                    AxisLabelRenderer.DrawRadialGridlines(g, chart.GetValueAxis(), plotBounds, primaryPointCount);
                }
                else
                {
                    AxisLabelRenderer.DrawGridlines(g, chart.GetCategoryAxis(), plotBounds, primaryIsAxisType, primaryFirst);
                    AxisLabelRenderer.DrawGridlines(g, chart.GetValueAxis(), plotBounds, primaryIsAxisType, primaryFirst);
                }
                // With the placeholder Column series this takes the non-radar branch, so secondary
                // gridline calls are made even when no secondary series exist.
                if (secondaryFirst.IsRadar())
                {
                    AxisLabelRenderer.DrawRadialGridlines(g, chart.GetSecondaryValueAxis(), plotBounds, secondaryPointCount);
                }
                else
                {
                    AxisLabelRenderer.DrawGridlines(g, chart.GetSecondaryCategoryAxis(), plotBounds, secondaryIsAxisType, secondaryFirst);
                    AxisLabelRenderer.DrawGridlines(g, chart.GetSecondaryValueAxis(), plotBounds, secondaryIsAxisType, secondaryFirst);
                }
                // Every data label, whether for a series, a single point or a trendline, gets the
                // plot area's inner width and height as its container size before any label is
                // drawn by the data label pass near the end.
                for (int seriesIndex = 0; seriesIndex < allSeries.Count; seriesIndex++)
                {
                    DataLabel seriesLabel = allSeries.GetItem(seriesIndex).GetDataLabel();
                    seriesLabel.GetLayout().SetContainerWidth(chart.GetPlotArea().InnerBounds.Width);
                    seriesLabel.GetLayout().SetContainerHeight(chart.GetPlotArea().InnerBounds.Height);
                    for (int pointIndex = 0; pointIndex < allSeries[seriesIndex].Points.Count; pointIndex++)
                    {
                        DataLabel pointLabel = allSeries.GetItem(seriesIndex).GetPoints().GetPoint(pointIndex).GetDataLabel();
                        pointLabel.GetLayout().SetContainerWidth(chart.GetPlotArea().InnerBounds.Width);
                        pointLabel.GetLayout().SetContainerHeight(chart.GetPlotArea().InnerBounds.Height);
                    }
                    for (int trendIndex = 0; trendIndex < allSeries.GetItem(seriesIndex).GetTrendlines().Count; trendIndex++)
                    {
                        SeriesTrendline trendline = allSeries.GetItem(seriesIndex).GetTrendlines().GetItem(trendIndex);
                        trendline.GetDataLabel().GetLayout().SetContainerWidth(chart.GetPlotArea().InnerBounds.Width);
                        trendline.GetDataLabel().GetLayout().SetContainerHeight(chart.GetPlotArea().InnerBounds.Height);
                    }
                }
                // Working values are reassigned per series from its axis group; the zero starts
                // only give the locals a value before the loop.
                int pointCount = 0;
                float valueX = 0f;
                float valueY = 0f;
                double crossAt = 0.0;
                // The ordered list fixes the series order for layout, series lines, trendlines and
                // data labels alike.
                IList orderedSeries = allSeries.GetOrderedList();
                // Shapes are collected by family and painted together after all series are laid
                // out, so each family draws in one pass and the families stack in a fixed order.
                ArrayList columnItems = new ArrayList();
                ArrayList lineItems = new ArrayList();
                ArrayList barItems = new ArrayList();
                ArrayList radarItems = new ArrayList();
                // Only the first pie or doughnut series in order is rendered; later ones match no
                // branch and add nothing.
                bool pieDrawn = false;
                for (int index = 0; index < orderedSeries.Count; index++)
                {
                    if (plotTooSmall)
                    {
                        break;
                    }
                    ChartSeries series = (ChartSeries)orderedSeries[index];
                    if (series.GetAxisGroup() == AxisGroup.Primary)
                    {
                        pointCount = primaryPointCount;
                        valueX = primaryValueX;
                        crossAt = primaryCrossAt;
                        valueY = primaryValueY;
                    }
                    else
                    {
                        pointCount = secondaryPointCount;
                        valueX = secondaryValueX;
                        crossAt = secondaryCrossAt;
                        valueY = secondaryValueY;
                    }
                    // With a single value axis the group choice is overridden for positions:
                    // primary values are used when the chart's value axis is the shared one,
                    // secondary values otherwise. The point count still follows the series' own
                    // group.
                    if (chart.UseSingleValueAxis)
                    {
                        if (chart.GetValueAxis() == chart.SharedValueAxis)
                        {
                            valueX = primaryValueX;
                            crossAt = primaryCrossAt;
                            valueY = primaryValueY;
                        }
                        else
                        {
                            valueX = secondaryValueX;
                            crossAt = secondaryCrossAt;
                            valueY = secondaryValueY;
                        }
                    }
                    // Branches are tested in order and the first match wins; a type matching none
                    // adds nothing. Plain Column passes valueY and crossAt, while the stacked
                    // column variants are laid out from the point count alone.
                    if (series.IsOfType(ChartType2.Column))
                    {
                        ArrayList points = BarSeriesRendering.BarSeriesRenderer.CalculateBarLayout(g, series, plotBounds, valueY, crossAt, pointCount);
                        columnItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.ColumnStacked))
                    {
                        ArrayList points = BarSeriesRendering.BarSeriesRenderer.BuildBarLayout(g, series, plotBounds, pointCount);
                        columnItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.Column100PercentStacked))
                    {
                        ArrayList points = BarSeriesRendering.BarSeriesRenderer.LayoutStackedColumns(g, series, plotBounds, pointCount);
                        columnItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.Line, ChartType2.LineWithDataMarkers))
                    {
                        ArrayList points = BarSeriesRendering.BarSeriesRenderer.LayoutLineSeries(g, series, plotBounds, valueY, crossAt, pointCount);
                        lineItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.LineStacked, ChartType2.LineStackedWithDataMarkers))
                    {
                        ArrayList points = BarSeriesRendering.BarSeriesRenderer.BuildLineLayout(g, series, plotBounds, valueY, pointCount);
                        lineItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.Line100PercentStacked, ChartType2.Line100PercentStackedWithDataMarkers))
                    {
                        ArrayList points = BarSeriesRendering.BarSeriesRenderer.CalculateBarLayouts(g, series, plotBounds, valueY, pointCount);
                        lineItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.Bar))
                    {
                        // Horizontal bar variants receive valueX instead of valueY and also get
                        // the chart; their results go to barItems.
                        ArrayList points = ColumnShapeBuilder.BuildBars(g, chart, series, plotBounds, valueX, crossAt, pointCount);
                        barItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.BarStacked))
                    {
                        ArrayList points = ColumnShapeBuilder.BuildStackedBars(g, chart, series, plotBounds, pointCount);
                        barItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.Bar100PercentStacked))
                    {
                        ArrayList points = ColumnShapeBuilder.BuildPercentStackedBars(g, chart, series, plotBounds, pointCount);
                        barItems.AddRange(points);
                    }
                    else if (series.IsInGroup(ChartType2.Scatter))
                    {
                        ArrayList points = SeriesPointLayout.BuildPoints(g, series, plotBounds, valueY, crossAt, pointCount);
                        lineItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.Area))
                    {
                        ArrayList points = SeriesDrawing.DrawLineSeries(g, chart, series, plotBounds, valueY, crossAt, pointCount);
                        lineItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.AreaStacked))
                    {
                        ArrayList points = SeriesDrawing.DrawStackedAreaSeries(g, chart, series, plotBounds, valueY, pointCount);
                        lineItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.Area100PercentStacked))
                    {
                        ArrayList points = SeriesDrawing.DrawPercentStackedAreaSeries(g, chart, series, plotBounds, valueY, pointCount);
                        lineItems.AddRange(points);
                    }
                    else if (series.IsInGroup(ChartType2.Pie, ChartType2.Doughnut) && !pieDrawn)
                    {
                        // The pie is drawn immediately instead of being collected, so it sits
                        // under the shapes painted after the loop.
                        PieChartRenderer.RenderPieSeries(g, plotBounds, series);
                        pieDrawn = true;
                    }
                    else if (series.IsRadar())
                    {
                        // Radar points go to their own list and are painted as markers after the
                        // other families.
                        ArrayList points = RadarSeriesPainter.BuildRadarPoints(g, series, plotBounds, pointCount);
                        radarItems.AddRange(points);
                    }
                    else if (series.IsOfType(ChartType2.Bubble, ChartType2.Bubble3D))
                    {
                        ArrayList points = BubbleChartRenderer.CollectSeriesPoints(g, series, plotBounds, valueY, crossAt, pointCount);
                        lineItems.AddRange(points);
                    }
                }
                // High-low and drop lines are drawn for every series after the layout loop, even
                // when the plot was too small, and before trendlines and collected shapes are
                // painted.
                for (int index = 0; index < orderedSeries.Count; index++)
                {
                    ChartSeries series = (ChartSeries)orderedSeries[index];
                    AxisMath.DrawSeriesLines(g, series.GetHighLowLines(), series.GetChartType(), plotBounds);
                    AxisMath.DrawSeriesLines(g, series.GetDropLines(), series.GetChartType(), plotBounds);
                }
                // Same axis-group selection as the layout loop but without the single-value-axis
                // override; bar types draw trendlines against valueX, all other types against
                // valueY.
                for (int index = 0; index < orderedSeries.Count; index++)
                {
                    ChartSeries series = (ChartSeries)orderedSeries[index];
                    if (series.GetAxisGroup() == AxisGroup.Primary)
                    {
                        pointCount = primaryPointCount;
                        valueX = primaryValueX;
                        crossAt = primaryCrossAt;
                        valueY = primaryValueY;
                    }
                    else
                    {
                        pointCount = secondaryPointCount;
                        valueX = secondaryValueX;
                        crossAt = secondaryCrossAt;
                        valueY = secondaryValueY;
                    }
                    if (series.GetTrendlines().Count > 0)
                    {
                        switch (series.GetChartType())
                        {
                            case ChartType2.Bar:
                            case ChartType2.BarStacked:
                            case ChartType2.Bar100PercentStacked:
                                SeriesRenderer.DrawRotatedSeries(g, series, plotBounds, valueX, crossAt);
                                break;
                            default:
                                SeriesRenderer.DrawSeries(g, series, plotBounds, valueY, crossAt);
                                break;
                        }
                    }
                }
                // Collected shapes are painted in a fixed order, columns, then the line list, then
                // bars, then radar markers, so later families overlap earlier ones.
                BarSeriesRendering.BarSeriesRenderer.DrawDataLabels(g, chart, columnItems);
                BarSeriesRendering.BarSeriesRenderer.PositionDataLabels(g, chart, lineItems);
                ColumnShapeBuilder.DrawShapes(g, chart, plotBounds, barItems);
                RadarSeriesPainter.DrawMarkers(g, chart, radarItems);
                // The chart title is drawn only when it has text, after all series shapes.
                if (chart.GetTitle().HasText())
                {
                    LabelPainter.DrawLabel(chart, chart.GetTitle());
                }
                // Anti-aliasing is switched on for the axis label block only when the chart area
                // font asks for it; the hint read on entry is restored after the value-axis
                // labels.
                if (chart.GetChartArea().GetFont().IsAntiAliased())
                {
                    chart.GetRenderContext().SetTextRenderingHint(TextRenderingHint.AntiAlias);
                }
                // Radar category labels are drawn whether or not the category axis is visible;
                // otherwise labels need a visible axis and are chosen by type. Horizontal bars
                // place category labels at valueX, date categories use date labels at valueY, and
                // all others use tick labels. The reversal flag comes from the value axis.
                if (primaryFirst.IsRadar())
                {
                    AxisLabelRenderer.DrawRadarCategoryLabels(g, primarySeries, chart.GetCategoryAxis(), plotBounds);
                }
                else if (chart.GetCategoryAxis().IsVisible)
                {
                    if (primaryIsAxisType)
                    {
                        AxisLabelRenderer.DrawCategoryAxisLabels(g, chart.GetCategoryAxis(), chart.GetValueAxis().IsPlotOrderReversed, primaryValueX, plotBounds, primaryPointCount);
                    }
                    else if (primaryFirst.HasDateCategories())
                    {
                        AxisLabelRenderer.DrawDateLabels(g, chart.GetCategoryAxis(), chart.GetValueAxis().IsPlotOrderReversed, primaryValueY, plotBounds);
                    }
                    else
                    {
                        AxisLabelRenderer.DrawTickLabels(g, chart.GetCategoryAxis(), chart.GetValueAxis().IsPlotOrderReversed, primaryValueY, plotBounds, primaryPointCount, primaryIsAxisType);
                    }
                }
                // Mirrors the primary block with the secondary axes; with the placeholder Column
                // series only the visibility check decides whether labels are drawn.
                if (secondaryFirst.IsRadar())
                {
                    AxisLabelRenderer.DrawRadarCategoryLabels(g, secondarySeries, chart.GetSecondaryCategoryAxis(), plotBounds);
                }
                else if (chart.GetSecondaryCategoryAxis().IsVisible)
                {
                    if (secondaryIsAxisType)
                    {
                        AxisLabelRenderer.DrawCategoryAxisLabels(g, chart.GetSecondaryCategoryAxis(), chart.GetSecondaryValueAxis().IsPlotOrderReversed, secondaryValueX, plotBounds, secondaryPointCount);
                    }
                    else if (secondaryFirst.HasDateCategories())
                    {
                        AxisLabelRenderer.DrawDateLabels(g, chart.GetSecondaryCategoryAxis(), chart.GetSecondaryValueAxis().IsPlotOrderReversed, secondaryValueY, plotBounds);
                    }
                    else
                    {
                        AxisLabelRenderer.DrawTickLabels(g, chart.GetSecondaryCategoryAxis(), chart.GetSecondaryValueAxis().IsPlotOrderReversed, secondaryValueY, plotBounds, secondaryPointCount, secondaryIsAxisType);
                    }
                }
                // Value-axis labels are placed at the category axis crossing: the Y position for
                // horizontal bar types, the X position otherwise, and radar charts use their own
                // label routine.
                if (chart.GetValueAxis().IsVisible)
                {
                    if (primaryIsAxisType)
                    {
                        AxisLabelRenderer.DrawValueAxisLabels(g, chart.GetValueAxis(), chart.GetCategoryAxis().IsPlotOrderReversed, primaryCategoryY, plotBounds, primaryFirst);
                    }
                    else if (primaryFirst.IsRadar())
                    {
                        AxisLabelRenderer.DrawRadarValueLabels(g, primarySeries, chart.GetValueAxis(), plotBounds);
                    }
                    else
                    {
                        AxisLabelRenderer.DrawAxisLabels(g, chart.GetValueAxis(), chart.GetCategoryAxis().IsPlotOrderReversed, primaryCategoryX, plotBounds, primaryFirst);
                    }
                }
                if (chart.GetSecondaryValueAxis().IsVisible)
                {
                    if (secondaryIsAxisType)
                    {
                        AxisLabelRenderer.DrawValueAxisLabels(g, chart.GetSecondaryValueAxis(), chart.GetSecondaryCategoryAxis().IsPlotOrderReversed, secondaryCategoryY, plotBounds, secondaryFirst);
                    }
                    else if (secondaryFirst.IsRadar())
                    {
                        AxisLabelRenderer.DrawRadarValueLabels(g, secondarySeries, chart.GetSecondaryValueAxis(), plotBounds);
                    }
                    else
                    {
                        AxisLabelRenderer.DrawAxisLabels(g, chart.GetSecondaryValueAxis(), chart.GetCategoryAxis().IsPlotOrderReversed, secondaryCategoryX, plotBounds, secondaryFirst);
                    }
                }
                if (chart.GetChartArea().GetFont().IsAntiAliased())
                {
                    chart.GetRenderContext().SetTextRenderingHint(textRenderingHint);
                }
                // Data labels for every series are drawn after axis labels, so they sit above
                // gridlines, shapes and axis text.
                for (int index = 0; index < orderedSeries.Count; index++)
                {
                    ChartSeries series = (ChartSeries)orderedSeries[index];
                    SeriesRenderer.DrawDataLabels(g, series);
                }
                // Each axis title gets the plot area's inner size as its container just before it
                // is drawn.
                if (chart.GetCategoryAxis().GetTitle().HasText())
                {
                    chart.GetCategoryAxis().GetTitle().GetLayout().SetContainerHeight(chart.GetPlotArea().InnerBounds.Height);
                    chart.GetCategoryAxis().GetTitle().GetLayout().SetContainerWidth(chart.GetPlotArea().InnerBounds.Width);
                    LabelPainter.DrawLabel(chart, chart.GetCategoryAxis().GetTitle());
                }
                if (chart.GetValueAxis().GetTitle().HasText())
                {
                    chart.GetValueAxis().GetTitle().GetLayout().SetContainerHeight(chart.GetPlotArea().InnerBounds.Height);
                    chart.GetValueAxis().GetTitle().GetLayout().SetContainerWidth(chart.GetPlotArea().InnerBounds.Width);
                    LabelPainter.DrawLabel(chart, chart.GetValueAxis().GetTitle());
                }
                // Secondary axis titles are drawn only when secondary series exist, even if the
                // title has text.
                if (chart.GetSecondaryCategoryAxis().GetTitle().HasText() && secondarySeries.Count > 0)
                {
                    chart.GetSecondaryCategoryAxis().GetTitle().GetLayout().SetContainerHeight(chart.GetPlotArea().InnerBounds.Height);
                    chart.GetSecondaryCategoryAxis().GetTitle().GetLayout().SetContainerWidth(chart.GetPlotArea().InnerBounds.Width);
                    LabelPainter.DrawLabel(chart, chart.GetSecondaryCategoryAxis().GetTitle());
                }
                if (chart.GetSecondaryValueAxis().GetTitle().HasText() && secondarySeries.Count > 0)
                {
                    chart.GetSecondaryValueAxis().GetTitle().GetLayout().SetContainerHeight(chart.GetPlotArea().InnerBounds.Height);
                    chart.GetSecondaryValueAxis().GetTitle().GetLayout().SetContainerWidth(chart.GetPlotArea().InnerBounds.Width);
                    LabelPainter.DrawLabel(chart, chart.GetSecondaryValueAxis().GetTitle());
                }
                // The data table gets its own anti-alias switch and restore, under the same font
                // condition as the axis labels.
                if (chart.IsDataTableShown)
                {
                    if (chart.GetChartArea().GetFont().IsAntiAliased())
                    {
                        chart.GetRenderContext().SetTextRenderingHint(TextRenderingHint.AntiAlias);
                    }
                    // For a date-axis candidate or a calendar-unit chart type only X and width are
                    // aligned to the plot area and Y is left as it is; otherwise the table is also
                    // moved to start at the plot area's bottom edge.
                    if (IsDateAxisCandidate(chart.GetCategoryAxis()) || IsCalendarUnit(chart.Type))
                    {
                        chart.GetDataTable().Bounds.X = chart.GetPlotArea().InnerBounds.X;
                        chart.GetDataTable().Bounds.Width = chart.GetPlotArea().InnerBounds.Width;
                    }
                    else
                    {
                        chart.GetDataTable().Bounds.X = chart.GetPlotArea().InnerBounds.X;
                        chart.GetDataTable().Bounds.Y = chart.GetPlotArea().InnerBounds.Bottom;
                        chart.GetDataTable().Bounds.Width = chart.GetPlotArea().InnerBounds.Width;
                    }
                    ChartPainter.PaintDataTable(g, chart.GetDataTable(), primaryIsAxisType);
                    if (chart.GetChartArea().GetFont().IsAntiAliased())
                    {
                        chart.GetRenderContext().SetTextRenderingHint(textRenderingHint);
                    }
                }
                // Read before the legend check; it can switch the legend to per-point entries for
                // any chart type without secondary series.
                bool showPointEntries = chart.GetLegend().ShowPointEntries;
                if (chart.IsLegendShown)
                {
                    // Anti-aliasing for the legend needs both the chart area font and the legend
                    // text font to ask for it.
                    if (chart.GetChartArea().GetFont().IsAntiAliased() && chart.GetLegend().GetTextArea().GetFont().IsAntiAliased())
                    {
                        chart.GetRenderContext().SetTextRenderingHint(TextRenderingHint.AntiAlias);
                    }
                    // Per-point legend entries are used only when there are no secondary series
                    // and the first primary series is Pie or Doughnut, or the legend asks for
                    // point entries; otherwise per-series entries are drawn.
                    if (secondarySeries.Count == 0 && (primaryFirst.GetChartType() == ChartType2.Pie || primaryFirst.GetChartType() == ChartType2.Doughnut || showPointEntries))
                    {
                        ChartSeries legendSeries = primaryFirst;
                        // For doughnuts the series with the most points supplies the entries,
                        // scanning from index 1 with a strict comparison; for counts 3, 5, 5 the
                        // series at index 1 wins, because 5 > 5 is false for the one at index 2.
                        if (primaryFirst.Type == ChartType2.Doughnut || primaryFirst.Type == ChartType2.DoughnutExploded)
                        {
                            for (int index = 1; index < chart.GetSeries().Count; index++)
                            {
                                if (chart.GetSeries()[index].Points != null && legendSeries.GetPoints() != null && chart.GetSeries()[index].Points.Count > legendSeries.GetPoints().Count)
                                {
                                    legendSeries = chart.GetSeries().GetItem(index);
                                }
                            }
                        }
                        LabelPlacer.DrawColumnLabels(g, chart.GetLegend(), legendSeries);
                    }
                    else
                    {
                        LabelPlacer.DrawLegendLabels(g, chart.GetLegend(), primaryIsAxisType, primaryFirst);
                    }
                    // Restores the hint under the same condition that switched it, so a hint is
                    // never restored without having been changed here.
                    if (chart.GetChartArea().GetFont().IsAntiAliased() && chart.GetLegend().GetTextArea().GetFont().IsAntiAliased())
                    {
                        chart.GetRenderContext().SetTextRenderingHint(textRenderingHint);
                    }
                }
            }
        }

        /// <summary>
        /// Splits the series by axis group and returns the flag-provided string when there are no
        /// primary series. Otherwise it normalizes point types across all series and, when no
        /// secondary series exist, hides both secondary axes and clears their titles before
        /// returning an empty string.
        /// </summary>
        internal static string BuildLabelText(ChartModel chart)
        {
            ChartSeriesList allSeries = chart.GetSeries();
            ChartSeriesList primarySeries = new ChartSeriesList(chart);
            ChartSeriesList secondarySeries = new ChartSeriesList(chart);
            foreach (ChartSeries series in allSeries)
            {
                if (series.GetAxisGroup() == AxisGroup.Primary)
                {
                    primarySeries.Add(series);
                }
                else
                {
                    secondarySeries.Add(series);
                }
            }
            // With no primary series the flag string is returned before normalization, and the
            // chart's axes are left unchanged.
            if (primarySeries.Count == 0)
            {
                return FeatureFlags.GetString(248862);
            }
            // Point types are normalized across all series, secondary ones included, only once at
            // least one primary series exists.
            NormalizePointTypes(allSeries);
            ChartSeries secondaryFirst = new ChartSeries(chart, null, ChartType2.Column);
            if (secondarySeries.Count > 0)
            {
                secondaryFirst = secondarySeries.GetItem(0);
            }
            else
            {
                // Hiding the secondary axes makes DrawChart skip their axis labels, since those
                // branches check IsVisible and the placeholder Column series is not radar.
                // Clearing the titles keeps them empty.
                chart.GetSecondaryCategoryAxis().IsVisible = false;
                chart.GetSecondaryCategoryAxis().GetTitle().Text = "";
                chart.GetSecondaryValueAxis().IsVisible = false;
                chart.GetSecondaryValueAxis().GetTitle().Text = "";
            }
            // The empty string is returned whether or not secondary series exist.
            return "";
        }
    }
}
