namespace ChartAreaLayout
{
	internal partial struct AxisLayoutHelper
	{
		/// <summary>
		/// Renders one chart area in a fixed order: gridlines first, then series shapes,
		/// trendlines, data labels, axes and titles, then data table and legend, so each later
		/// layer paints over the earlier ones.
		/// </summary>
		internal static void RenderPlotArea(ChartRenderModels.ChartModel chartArea)
		{
			if (Resources2.FeatureFlags.iew(10024))
			{
				return;
			}
			if (!chartArea.fxUNKu8Ukf)
			{
				LayoutPlotArea(chartArea);
			}
			// The text rendering hint is captured before any drawing because several steps below
			// switch to AntiAlias and must restore exactly this value afterwards.
			System.Drawing.Text.TextRenderingHint textRenderingHint = chartArea.GetRenderContext().GetTextRenderingHint();
			Charting.Trendlines.TrendlineRenderer.ComputeTrendlines(chartArea);
			RenderTargets.RenderContext context = chartArea.GetRenderContext();
			ChartSeriesLists.ChartSeriesList allSeries = chartArea.method_7();
			// Nothing is drawn when there are no series or no series has points, which also keeps
			// primarySeriesList.cwx(0) below from running on an empty chart.
			if (chartArea.method_7().Count == 0 || GetMaxPointCount(chartArea.method_7().GetDataSeries()) == 0)
			{
				return;
			}
			ChartSeriesLists.ChartSeriesList primarySeriesList = new ChartSeriesLists.ChartSeriesList(chartArea);
			ChartSeriesLists.ChartSeriesList secondarySeriesList = new ChartSeriesLists.ChartSeriesList(chartArea);
			foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries item in allSeries)
			{
				if (item.method_20() == SeriesAxisGroups.AxisGroup.Primary)
				{
					primarySeriesList.Add(item);
				}
				else
				{
					secondarySeriesList.Add(item);
				}
			}
			// The first series of each axis group decides chart type, cross position and grid
			// style for that whole group.
			K4Ld4pbvwoO4Bpf2Sna.ChartSeries primarySeries = primarySeriesList.GetSeries(0);
			// With no secondary series, a placeholder Column series stands in, so the secondary
			// checks below always have a non-null series to read a chart type from.
			K4Ld4pbvwoO4Bpf2Sna.ChartSeries secondarySeries = new K4Ld4pbvwoO4Bpf2Sna.ChartSeries(chartArea, null, ChartEnums.ChartType2.Column);
			if (secondarySeriesList.Count > 0)
			{
				secondarySeries = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)secondarySeriesList[0];
			}
			// The result of IsHorizontalBarType selects which axis is treated as the value axis,
			// and it is passed to every position and axis call for that group, so the two must
			// stay paired.
			bool bIsCrossStacked = IsHorizontalBarType(primarySeries.method_22());
			bool bIsCrossStacked2 = IsHorizontalBarType(secondarySeries.method_22());
			int positiveChartType = GetMaxPointCount(primarySeriesList.GetDataSeries());
			int negativeChartType = GetMaxPointCount(secondarySeriesList.GetDataSeries());
			// This flag is read before NcLUQ2fDH runs on the same object, so it reflects the state
			// before that call; when set, the series layout loop below is skipped entirely.
			bool skipSeriesLayout = chartArea.method_8().bUlamrWO2();
			chartArea.method_8().NcLUQ2fDH();
			System.Drawing.Rectangle cxa = chartArea.method_8().cxa;
			// Value cross positions are computed along both X and Y for each group, because
			// bar-type series lay out horizontally and use the X scale while the others use the Y
			// scale.
			float chartAreaScale = GetValueCrossPosition(chartArea.method_9(), cxa.X, cxa.Width, bIsCrossStacked);
			double crossAt = chartArea.method_9().CrossAt;
			float chartAreaScale2 = GetValueCrossPosition(chartArea.method_10(), cxa.X, cxa.Width, bIsCrossStacked2);
			double crossAt2 = chartArea.method_10().CrossAt;
			float chartAreaScale3 = GetValueCrossPosition(chartArea.method_9(), cxa.Y, cxa.Height, bIsCrossStacked);
			float chartAreaScale4 = GetValueCrossPosition(chartArea.method_10(), cxa.Y, cxa.Height, bIsCrossStacked2);
			float categoryCross = GetCategoryCrossPosition(chartArea.method_1(), cxa.Y, cxa.Height, bIsCrossStacked, primarySeriesList);
			float categoryCross2 = GetCategoryCrossPosition(chartArea.method_2(), cxa.Y, cxa.Height, bIsCrossStacked2, secondarySeriesList);
			float dY = 0f;
			float dY2 = 0f;
			// Scatter and bubble charts have a numeric X axis, so their cross point comes from
			// GetValueCrossPosition, with the stacked flag inverted, instead of from category
			// slots.
			if (primarySeries.method_22() != ChartEnums.ChartType2.Scatter && primarySeries.method_22() != ChartEnums.ChartType2.Bubble)
			{
				dY = GetCategoryCrossPosition(chartArea.method_1(), cxa.X, cxa.Width, bIsCrossStacked, primarySeriesList);
			}
			else
			{
				dY = GetValueCrossPosition(chartArea.method_1(), cxa.X, cxa.Width, !bIsCrossStacked);
			}
			if (secondarySeries.method_22() != ChartEnums.ChartType2.Scatter && secondarySeries.method_22() != ChartEnums.ChartType2.Bubble)
			{
				dY2 = GetCategoryCrossPosition(chartArea.method_2(), cxa.X, cxa.Width, bIsCrossStacked2, secondarySeriesList);
			}
			else
			{
				dY2 = GetValueCrossPosition(chartArea.method_2(), cxa.X, cxa.Width, !bIsCrossStacked2);
			}
			// Radar charts draw radial rings in place of the usual tick gridlines on both axes.
			if (primarySeries.method_22() != ChartEnums.ChartType2.Radar && primarySeries.method_22() != ChartEnums.ChartType2.RadarFilled)
			{
				Charting.Axes.AxisRenderer.DrawTickGridLines(context, chartArea.method_1(), cxa, bIsCrossStacked, primarySeries);
				Charting.Axes.AxisRenderer.DrawTickGridLines(context, chartArea.method_9(), cxa, bIsCrossStacked, primarySeries);
			}
			else
			{
				Charting.Axes.AxisRenderer.DrawRadialGridLines(context, chartArea.method_9(), cxa, positiveChartType);
			}
			if (secondarySeries.method_22() != ChartEnums.ChartType2.Radar && secondarySeries.method_22() != ChartEnums.ChartType2.RadarFilled)
			{
				Charting.Axes.AxisRenderer.DrawTickGridLines(context, chartArea.method_2(), cxa, bIsCrossStacked2, secondarySeries);
				Charting.Axes.AxisRenderer.DrawTickGridLines(context, chartArea.method_10(), cxa, bIsCrossStacked2, secondarySeries);
			}
			else
			{
				Charting.Axes.AxisRenderer.DrawRadialGridLines(context, chartArea.method_10(), cxa, negativeChartType);
			}
			int maxPointCount = 0;
			float valueScaleX = 0f;
			float valueScaleY = 0f;
			double valueCrossAt = 0.0;
			System.Collections.IList seriesList = allSeries.GetDataSeries();
			System.Collections.ArrayList columnLayouts = new System.Collections.ArrayList();
			System.Collections.ArrayList pointLayouts = new System.Collections.ArrayList();
			System.Collections.ArrayList barLayouts = new System.Collections.ArrayList();
			System.Collections.ArrayList radarLayouts = new System.Collections.ArrayList();
			bool pieDrawn = false;
			for (int i = 0; i < seriesList.Count; i++)
			{
				if (skipSeriesLayout)
				{
					break;
				}
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[i];
				if (series.method_20() == SeriesAxisGroups.AxisGroup.Primary)
				{
					maxPointCount = positiveChartType;
					valueScaleX = chartAreaScale;
					valueCrossAt = crossAt;
					valueScaleY = chartAreaScale3;
				}
				else
				{
					maxPointCount = negativeChartType;
					valueScaleX = chartAreaScale2;
					valueCrossAt = crossAt2;
					valueScaleY = chartAreaScale4;
				}
				// When jodz1UgRl is set, the value scale no longer follows the series' own axis
				// group; it follows whichever value axis aBTNJJnNsh matches, while maxPointCount
				// still comes from the series' group.
				if (chartArea.jodz1UgRl)
				{
					if (chartArea.method_9() == chartArea.aBTNJJnNsh)
					{
						valueScaleX = chartAreaScale;
						valueCrossAt = crossAt;
						valueScaleY = chartAreaScale3;
					}
					else
					{
						valueScaleX = chartAreaScale2;
						valueCrossAt = crossAt2;
						valueScaleY = chartAreaScale4;
					}
				}
				// Each layout method returns label layouts that are gathered by shape family and
				// drawn only after every series and trendline, so labels are never covered by a
				// later series.
				if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.Column }))
				{
					System.Collections.ArrayList layouts = BarSeriesRendering.BarSeriesRenderer.CalculateBarLayout(context, series, cxa, valueScaleY, valueCrossAt, maxPointCount);
					columnLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.StackedColumn, ChartEnums.ChartType2.ColumnStacked }))
				{
					System.Collections.ArrayList layouts = BarSeriesRendering.BarSeriesRenderer.BuildBarLayout(context, series, cxa, maxPointCount);
					columnLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.StackedColumn100, ChartEnums.ChartType2.Column100PercentStacked }))
				{
					System.Collections.ArrayList layouts = BarSeriesRendering.BarSeriesRenderer.LayoutStackedColumns(context, series, cxa, maxPointCount);
					columnLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.Line, ChartEnums.ChartType2.LineMarkers, ChartEnums.ChartType2.LineWithDataMarkers }))
				{
					System.Collections.ArrayList layouts = BarSeriesRendering.BarSeriesRenderer.LayoutLineSeries(context, series, cxa, valueScaleY, valueCrossAt, maxPointCount);
					pointLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.StackedLine, ChartEnums.ChartType2.StackedLineMarkers, ChartEnums.ChartType2.LineStacked, ChartEnums.ChartType2.LineStackedWithDataMarkers }))
				{
					System.Collections.ArrayList layouts = BarSeriesRendering.BarSeriesRenderer.BuildLineLayout(context, series, cxa, valueScaleY, maxPointCount);
					pointLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.StackedLine100, ChartEnums.ChartType2.StackedLine100Markers, ChartEnums.ChartType2.Line100PercentStacked, ChartEnums.ChartType2.Line100PercentStackedWithDataMarkers }))
				{
					System.Collections.ArrayList layouts = BarSeriesRendering.BarSeriesRenderer.CalculateBarLayouts(context, series, cxa, valueScaleY, maxPointCount);
					pointLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.Bar }))
				{
					System.Collections.ArrayList layouts = ChartLayout.ColumnShapeBuilder.BuildBars(context, chartArea, series, cxa, valueScaleX, valueCrossAt, maxPointCount);
					barLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.StackedBar, ChartEnums.ChartType2.BarStacked }))
				{
					System.Collections.ArrayList layouts = ChartLayout.ColumnShapeBuilder.BuildStackedBars(context, chartArea, series, cxa, maxPointCount);
					barLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.StackedBar100, ChartEnums.ChartType2.Bar100PercentStacked }))
				{
					System.Collections.ArrayList layouts = ChartLayout.ColumnShapeBuilder.BuildPercentStackedBars(context, chartArea, series, cxa, maxPointCount);
					barLayouts.AddRange(layouts);
				}
				else if (series.T9psCURnb(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.Bubble }))
				{
					System.Collections.ArrayList layouts = App.ChartDataLabels.DataLabelBuilder.BuildLabelEntries(context, series, cxa, valueScaleY, valueCrossAt, maxPointCount);
					pointLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.Area }))
				{
					System.Collections.ArrayList layouts = AreaSeriesDrawing.SeriesDrawing.DrawLineSeries(context, chartArea, series, cxa, valueScaleY, valueCrossAt, maxPointCount);
					pointLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.StackedArea, ChartEnums.ChartType2.AreaStacked }))
				{
					System.Collections.ArrayList layouts = AreaSeriesDrawing.SeriesDrawing.DrawStackedAreaSeries(context, chartArea, series, cxa, valueScaleY, maxPointCount);
					pointLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.StackedArea100, ChartEnums.ChartType2.Area100PercentStacked }))
				{
					System.Collections.ArrayList layouts = AreaSeriesDrawing.SeriesDrawing.DrawPercentStackedAreaSeries(context, chartArea, series, cxa, valueScaleY, maxPointCount);
					pointLayouts.AddRange(layouts);
				}
				else if (series.T9psCURnb(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.Doughnut, ChartEnums.ChartType2.Pie }) && !pieDrawn)
				{
					Charting.Pie.PieChartRenderer.RenderPieSeries(context, cxa, series);
					pieDrawn = true;
				}
				else if (series.T9psCURnb(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.Radar, ChartEnums.ChartType2.RadarFilled }))
				{
					System.Collections.ArrayList layouts = RadarSeriesShapes.RadarSeriesRenderer.ComputeLabelPositions(context, series, cxa, maxPointCount);
					radarLayouts.AddRange(layouts);
				}
				else if (series.VdRu2fX6h(new ChartEnums.ChartType2[] { ChartEnums.ChartType2.Scatter, ChartEnums.ChartType2.ScatterLines }))
				{
					System.Collections.ArrayList layouts = BubbleLayout.ChartPlotLayout.LayoutPointLabels(context, series, cxa, valueScaleY, valueCrossAt, maxPointCount);
					pointLayouts.AddRange(layouts);
				}
			}
			// This pass runs after all series shapes are laid out, so what it draws from each
			// series' high-low and drop lines lies on top of every series.
			for (int j = 0; j < seriesList.Count; j++)
			{
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[j];
				AxisLayoutMath.AxisMath.DrawSeriesLines(context, series.GetHighLowLines(), series.method_22(), cxa);
				AxisLayoutMath.AxisMath.DrawSeriesLines(context, series.GetDropLines(), series.method_22(), cxa);
			}
			// The group-based scale lookup is repeated here on purpose: jodz1UgRl does not apply
			// to trendlines, which always use the series' own axis group.
			for (int k = 0; k < seriesList.Count; k++)
			{
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[k];
				if (series.method_20() == SeriesAxisGroups.AxisGroup.Primary)
				{
					maxPointCount = positiveChartType;
					valueScaleX = chartAreaScale;
					valueCrossAt = crossAt;
					valueScaleY = chartAreaScale3;
				}
				else
				{
					maxPointCount = negativeChartType;
					valueScaleX = chartAreaScale2;
					valueCrossAt = crossAt2;
					valueScaleY = chartAreaScale4;
				}
				if (series.method_10().Count > 0)
				{
					// Bar charts run horizontally, so their trendlines use the X value scale;
					// every other type uses the Y scale.
					switch (series.method_22())
					{
					case ChartEnums.ChartType2.StackedBar100:
					case ChartEnums.ChartType2.StackedBar:
					case ChartEnums.ChartType2.Bar:
						Charting.Trendlines.TrendlineRenderer.DrawVerticalTrendlines(context, series, cxa, valueScaleX, valueCrossAt);
						break;
					default:
						Charting.Trendlines.TrendlineRenderer.DrawHorizontalTrendlines(context, series, cxa, valueScaleY, valueCrossAt);
						break;
					}
				}
			}
			BarSeriesRendering.BarSeriesRenderer.DrawDataLabels(context, chartArea, columnLayouts);
			BarSeriesRendering.BarSeriesRenderer.PositionDataLabels(context, chartArea, pointLayouts);
			ChartLayout.ColumnShapeBuilder.DrawShapes(context, chartArea, cxa, barLayouts);
			RadarSeriesShapes.RadarSeriesRenderer.RenderLabels(context, chartArea, radarLayouts);
			if (chartArea.method_12().WpWulqm0v())
			{
				chartArea.method_12().cwu();
			}
			// Axis text is drawn with AntiAlias when method_3().method_1().method_2() is set; the
			// captured hint is put back once the axes are done.
			if (chartArea.method_3().method_1().method_2())
			{
				chartArea.GetRenderContext().SetTextRenderingHint(System.Drawing.Text.TextRenderingHint.AntiAlias);
			}
			if (primarySeries.method_34())
			{
				Charting.Axes.AxisRenderer.DrawRadialLabels(context, primarySeriesList, chartArea.method_1(), cxa);
			}
			else if (chartArea.method_1().IsVisible && primarySeries.method_22() != ChartEnums.ChartType2.Radar && primarySeries.method_22() != ChartEnums.ChartType2.RadarFilled)
			{
				// For cross-stacked layouts the category axis is positioned by the X value cross,
				// and otherwise by the Y value cross.
				if (bIsCrossStacked)
				{
					Charting.Axes.AxisRenderer.DrawCategoryAxisLabels(context, chartArea.method_1(), chartArea.method_9().IsPlotOrderReversed, chartAreaScale, cxa, positiveChartType);
				}
				else if (primarySeries.method_22() != ChartEnums.ChartType2.Bubble && primarySeries.method_22() != ChartEnums.ChartType2.Scatter)
				{
					Charting.Axes.AxisRenderer.DrawCategoryAxis(context, chartArea.method_1(), chartArea.method_9().IsPlotOrderReversed, chartAreaScale3, cxa, positiveChartType, bIsCrossStacked);
				}
				else
				{
					Charting.Axes.AxisRenderer.DrawGroupedAxisLabels(context, chartArea.method_1(), chartArea.method_9().IsPlotOrderReversed, chartAreaScale3, cxa, primarySeries);
				}
			}
			if (secondarySeries.method_34())
			{
				Charting.Axes.AxisRenderer.DrawRadialLabels(context, secondarySeriesList, chartArea.method_2(), cxa);
			}
			else if (chartArea.method_2().IsVisible && secondarySeries.method_22() != ChartEnums.ChartType2.Radar && secondarySeries.method_22() != ChartEnums.ChartType2.RadarFilled)
			{
				if (bIsCrossStacked2)
				{
					Charting.Axes.AxisRenderer.DrawCategoryAxisLabels(context, chartArea.method_2(), chartArea.method_10().IsPlotOrderReversed, chartAreaScale2, cxa, negativeChartType);
				}
				else if (secondarySeries.method_22() != ChartEnums.ChartType2.Bubble && secondarySeries.method_22() != ChartEnums.ChartType2.Scatter)
				{
					Charting.Axes.AxisRenderer.DrawCategoryAxis(context, chartArea.method_2(), chartArea.method_10().IsPlotOrderReversed, chartAreaScale4, cxa, negativeChartType, bIsCrossStacked2);
				}
				else
				{
					Charting.Axes.AxisRenderer.DrawGroupedAxisLabels(context, chartArea.method_2(), chartArea.method_10().IsPlotOrderReversed, chartAreaScale4, cxa, secondarySeries);
				}
			}
			if (chartArea.method_9().IsVisible)
			{
				if (bIsCrossStacked)
				{
					Charting.Axes.AxisRenderer.DrawGroupedAxisLabels(context, chartArea.method_9(), chartArea.method_1().IsPlotOrderReversed, categoryCross, cxa, primarySeries);
				}
				else if (primarySeries.method_22() == ChartEnums.ChartType2.Radar || primarySeries.method_22() == ChartEnums.ChartType2.RadarFilled)
				{
					Charting.Axes.AxisRenderer.DrawRadialTicks(context, primarySeriesList, chartArea.method_9(), cxa);
				}
				else
				{
					Charting.Axes.AxisRenderer.DrawAxisLabels(context, chartArea.method_9(), chartArea.method_1().IsPlotOrderReversed, dY, cxa, primarySeries);
				}
			}
			if (chartArea.method_10().IsVisible)
			{
				if (bIsCrossStacked2)
				{
					Charting.Axes.AxisRenderer.DrawGroupedAxisLabels(context, chartArea.method_10(), chartArea.method_2().IsPlotOrderReversed, categoryCross2, cxa, secondarySeries);
				}
				else if (secondarySeries.method_22() == ChartEnums.ChartType2.Radar || secondarySeries.method_22() == ChartEnums.ChartType2.RadarFilled)
				{
					Charting.Axes.AxisRenderer.DrawRadialTicks(context, secondarySeriesList, chartArea.method_10(), cxa);
				}
				else
				{
					Charting.Axes.AxisRenderer.DrawAxisLabels(context, chartArea.method_10(), chartArea.method_2().IsPlotOrderReversed, dY2, cxa, secondarySeries);
				}
			}
			if (chartArea.method_3().method_1().method_2())
			{
				chartArea.GetRenderContext().SetTextRenderingHint(textRenderingHint);
			}
			// The AntiAlias switch is done per series around each trendline label and restored
			// each time, so the next series always starts with the original hint.
			for (int l = 0; l < seriesList.Count; l++)
			{
				if (chartArea.method_3().method_1().method_2() && chartArea.method_8().method_1().method_2())
				{
					chartArea.GetRenderContext().SetTextRenderingHint(System.Drawing.Text.TextRenderingHint.AntiAlias);
				}
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries labelSeries = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[l];
				Charting.Trendlines.TrendlineRenderer.DrawTrendlineLabels(context, labelSeries);
				if (chartArea.method_3().method_1().method_2() && chartArea.method_8().method_1().method_2())
				{
					chartArea.GetRenderContext().SetTextRenderingHint(textRenderingHint);
				}
			}
			if (chartArea.method_1().GetTitle().WpWulqm0v())
			{
				chartArea.method_1().GetTitle().cwu();
			}
			if (chartArea.method_9().GetTitle().WpWulqm0v())
			{
				chartArea.method_9().GetTitle().cwu();
			}
			// Secondary axis titles are drawn only when secondary series exist; ValidateSeriesAxes
			// clears those titles in that case as well.
			if (chartArea.method_2().GetTitle().WpWulqm0v() && secondarySeriesList.Count > 0)
			{
				chartArea.method_2().GetTitle().cwu();
			}
			if (chartArea.method_10().GetTitle().WpWulqm0v() && secondarySeriesList.Count > 0)
			{
				chartArea.method_10().GetTitle().cwu();
			}
			if (chartArea.IsDataTableShown)
			{
				// For category or date charts only X and Width are aligned with the plot rectangle
				// and Y stays as it was; other charts also put the table right below the plot.
				if (CanUseCategoryAxis(chartArea.method_1()) || IsDateChartType(chartArea.Type))
				{
					chartArea.method_4().Bounds.X = chartArea.method_8().cxa.X;
					chartArea.method_4().Bounds.Width = chartArea.method_8().cxa.Width;
				}
				else
				{
					chartArea.method_4().Bounds.X = chartArea.method_8().cxa.X;
					chartArea.method_4().Bounds.Y = chartArea.method_8().cxa.Bottom;
					chartArea.method_4().Bounds.Width = chartArea.method_8().cxa.Width;
				}
				Charting.DataTables.DataTableRenderer.DrawDataTable(context, chartArea.method_4(), chartArea.method_4().Bounds.X, chartArea.method_4().Bounds.Y, chartArea.method_4().Bounds.Width, bIsCrossStacked);
			}
			bool legendByPoint = chartArea.method_6().fVuKor3XA;
			if (chartArea.IsLegendShown)
			{
				if (chartArea.method_3().method_1().method_2() && chartArea.method_6().method_0().method_1().method_2())
				{
					chartArea.GetRenderContext().SetTextRenderingHint(System.Drawing.Text.TextRenderingHint.AntiAlias);
				}
				// A single-group pie or doughnut chart, or a legend by point, lists one entry per
				// point and not one per series.
				if (secondarySeriesList.Count == 0 && (primarySeries.method_22() == ChartEnums.ChartType2.Doughnut || primarySeries.method_22() == ChartEnums.ChartType2.Pie || legendByPoint))
				{
					K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = primarySeries;
					if (primarySeries.Type == ChartEnums.ChartType2.Pie || primarySeries.Type == ChartEnums.ChartType2.PieExploded)
					{
						// For pie charts the legend uses the series with the most points, so no
						// point goes missing from it; on a tie, the earlier series wins.
						for (int m = 1; m < chartArea.method_7().Count; m++)
						{
							if (chartArea.method_7()[m].Points != null && series.method_9() != null && chartArea.method_7()[m].Points.Count > series.method_9().Count)
							{
								series = chartArea.method_7().GetSeries(m);
							}
						}
					}
					ChartRendering.LegendLayout.DrawAxisLabels(context, chartArea.method_6(), series);
				}
				else
				{
					ChartRendering.LegendLayout.DrawLegendItems(context, chartArea.method_6(), bIsCrossStacked, primarySeries);
				}
				if (chartArea.method_3().method_1().method_2() && chartArea.method_6().method_0().method_1().method_2())
				{
					chartArea.GetRenderContext().SetTextRenderingHint(textRenderingHint);
				}
			}
			// This runs last, so it paints over everything drawn above.
			chartArea.method_3().method_2().DuNYBLqfi(chartArea.method_3().cxa);
		}

		/// <summary>
		/// Sorts series into axis groups and checks them. Returns an empty string on success, or a
		/// resource message on failure. It may move primary series onto the secondary axis.
		/// </summary>
		internal static string ValidateSeriesAxes(ChartRenderModels.ChartModel chartArea)
		{
			ChartSeriesLists.ChartSeriesList allSeries = chartArea.method_7();
			ChartSeriesLists.ChartSeriesList primarySeriesList = new ChartSeriesLists.ChartSeriesList(chartArea);
			ChartSeriesLists.ChartSeriesList secondarySeriesList = new ChartSeriesLists.ChartSeriesList(chartArea);
			foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries item in allSeries)
			{
				if (item.method_20() == SeriesAxisGroups.AxisGroup.Primary)
				{
					primarySeriesList.Add(item);
				}
				else
				{
					secondarySeriesList.Add(item);
				}
			}
			// A chart with no primary series is rejected before any normalisation runs.
			if (primarySeriesList.Count == 0)
			{
				return Resources2.FeatureFlags.IUuZohKNx(253070);
			}
			NormalizePointTypes(allSeries);
			K4Ld4pbvwoO4Bpf2Sna.ChartSeries firstPrimary = primarySeriesList.GetSeries(0);
			// Each primary series whose type differs from the first primary is moved to the
			// secondary group, so the primary group holds a single chart type. For example,
			// Column, Line, Column becomes Column, Column on primary and Line on secondary.
			for (int i = 1; i < primarySeriesList.Count; i++)
			{
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = primarySeriesList.GetSeries(i);
				if (series.method_22() != firstPrimary.method_22())
				{
					series.method_21(SeriesAxisGroups.AxisGroup.Secondary);
					secondarySeriesList.Add(series);
				}
			}
			K4Ld4pbvwoO4Bpf2Sna.ChartSeries firstSecondary = new K4Ld4pbvwoO4Bpf2Sna.ChartSeries(chartArea, null, ChartEnums.ChartType2.Column);
			if (secondarySeriesList.Count > 0)
			{
				firstSecondary = secondarySeriesList.GetSeries(0);
			}
			else
			{
				chartArea.method_2().IsVisible = false;
				chartArea.method_2().GetTitle().Text = "";
				chartArea.method_10().IsVisible = false;
				chartArea.method_10().GetTitle().Text = "";
			}
			// Mixed types are allowed only once across the two groups; a second differing type on
			// the secondary group fails validation.
			for (int j = 1; j < secondarySeriesList.Count; j++)
			{
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = secondarySeriesList.GetSeries(j);
				if (series.method_22() != firstSecondary.method_22())
				{
					return Resources2.FeatureFlags.IUuZohKNx(253256);
				}
			}
			return "";
		}
	}
}
