/*
 * Prepares a chart model for layout by mutating the model, its Axis2 objects and its ChartSeries
 * in place; no method here returns a new model. Series types are first folded into a few families
 * through method_23. Axes, titles, gridlines, error bars and the data table are then adjusted from
 * the type each series reports through method_22. After that, automatic palette colours and marker
 * styles are assigned to each series and its points, tick lengths are derived from label font
 * size, and labels or titles are rotated. ConfigureAxesForSeries can set IsColorVaried, which
 * ApplyPointColors later reads to decide between per-point and per-series colours.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using Charting.DataLabels;
using ChartType2 = ChartEnums.ChartType2;
using ChartAxisModel;
using ChartSeriesLists;
using SeriesDataPoints;
using K4Ld4pbvwoO4Bpf2Sna;
using AxisLabelStyles;
using ChartDataPoints;
using ChartRenderModels;
using FormattingMode = ChartFormattingModes.FormattingMode;
using SeriesAxisGroups;
using ErrorBarEnds;
using ChartMarkerStyles;

namespace ChartLayout
{
    internal partial class AxisLayout
    {
		/// <summary>
		/// Folds each series' chart type into one representative per family by passing it to
		/// method_23. For example, Area, Column, Line and LineWithDataMarkers all pass Column,
		/// Bubble3D passes Bubble, and every Scatter variant passes Scatter. The whole pass is
		/// skipped when FeatureFlags.iew(8336) is true.
		/// </summary>
		private static void NormalizePointTypes(ChartSeriesList seriesCollection)
		{
            if (Resources2.FeatureFlags.iew(8336)) return;

            foreach (ChartSeries series in seriesCollection)
			{
				// Each series first receives its own Type, and the switch below overwrites that
				// only for the types it names. A type with no case, such as Bar3DClustered or any
				// Conical, Cylindrical or Pyramid type, therefore ends with its own Type as the
				// last value passed.
				series.method_23(series.Type);
				switch (series.Type)
				{
					case ChartType2.Bar:
						series.method_23(ChartType2.Bar);
						break;
					case ChartType2.BarStacked:
						series.method_23(ChartType2.BarStacked);
						break;
					case ChartType2.Bar100PercentStacked:
						series.method_23(ChartType2.Bar100PercentStacked);
						break;
					case ChartType2.Bar3DStacked:
						series.method_23(ChartType2.Bar3DStacked);
						break;
					case ChartType2.Bar3D100PercentStacked:
						series.method_23(ChartType2.Bar3D100PercentStacked);
						break;
					case ChartType2.Bubble:
					case ChartType2.Bubble3D:
						series.method_23(ChartType2.Bubble);
						break;
					case ChartType2.Column3DStacked:
						series.method_23(ChartType2.Column3DStacked);
						break;
					case ChartType2.Column3D100PercentStacked:
						series.method_23(ChartType2.Column3D100PercentStacked);
						break;
					// Area and Line types are grouped with Column, so a line series and a column
					// series pass the same value to method_23.
					case ChartType2.Area:
					case ChartType2.Column:
					case ChartType2.Line:
					case ChartType2.LineWithDataMarkers:
						series.method_23(ChartType2.Column);
						break;
					case ChartType2.AreaStacked:
					case ChartType2.ColumnStacked:
					case ChartType2.LineStacked:
					case ChartType2.LineStackedWithDataMarkers:
						series.method_23(ChartType2.ColumnStacked);
						break;
					case ChartType2.Area100PercentStacked:
					case ChartType2.Column100PercentStacked:
					case ChartType2.Line100PercentStacked:
					case ChartType2.Line100PercentStackedWithDataMarkers:
						series.method_23(ChartType2.Column100PercentStacked);
						break;
					case ChartType2.Doughnut:
					case ChartType2.DoughnutExploded:
					case ChartType2.Pie3DExploded:
						series.method_23(ChartType2.Doughnut);
						break;
					case ChartType2.Pie:
					case ChartType2.Pie3D:
					case ChartType2.PiePie:
					case ChartType2.PieExploded:
					case ChartType2.PieBar:
						series.method_23(ChartType2.Pie);
						break;
					case ChartType2.Radar:
					case ChartType2.RadarWithDataMarkers:
						series.method_23(ChartType2.Radar);
						break;
					case ChartType2.RadarFilled:
						series.method_23(ChartType2.RadarFilled);
						break;
					case ChartType2.Scatter:
					case ChartType2.ScatterCurvesWithMarkers:
					case ChartType2.ScatterCurves:
					case ChartType2.ScatterLinesWithMarkers:
					case ChartType2.ScatterLines:
						series.method_23(ChartType2.Scatter);
						break;
				}
			}
		}

		/// <summary>
		/// Runs only when FeatureFlags.iew(8340) is true, the opposite sense of the early-return
		/// checks in NormalizePointTypes and ApplyPointColors. Series in the Primary group act on
		/// method_1 and method_9, and any other group acts on method_2 and method_10. The
		/// primarySeries and secondarySeries lists are read only when method_1 is not shared;
		/// otherwise the full list from method_7 is used.
		/// </summary>
		private static void ConfigureAxesForSeries(ChartModel chart, ChartSeriesList primarySeries, ChartSeriesList secondarySeries)
		{
            if (Resources2.FeatureFlags.iew(8340))
            {
                // allSeries holds every series regardless of group, so this single loop handles
                // both groups and is reused below for the shared-axis rule.
                ChartSeriesList allSeries = chart.method_7();
                foreach (ChartSeries series in allSeries)
                {
                    // This runs before the switch, so every type that is neither Scatter nor
                    // Bubble loses its X error bar ends, including types that later reach default.
                    if (series.method_22() != ChartType2.Scatter && series.method_22() != ChartType2.Bubble) series.GetXErrorBar().DisplayType = ErrorBarEndKind.None;
                    ChartType2 type = series.method_22();
                    switch (type)
                    {
                        // A Bubble series only clears AxisBetweenCategories on its group's axis,
                        // and continue skips the pie and doughnut handling below.
                        case ChartType2.Bubble:
                            if (series.method_21() == AxisGroup.Primary)
                            {
                                chart.method_1().AxisBetweenCategories = false;
                                continue;
                            }
                            chart.method_2().AxisBetweenCategories = false;
                            continue;
                        // Radar series hide the data table, switch their group's axis to a
                        // category scale and blank both titles, line and gridline formatting.
                        // Unlike pie and doughnut series they leave IsVisible unchanged.
                        case ChartType2.Radar:
                        case ChartType2.RadarFilled:
                            chart.IsDataTableShown = false;
                            if (series.method_21() == AxisGroup.Primary)
                            {
                                chart.method_1().CategoryType = AxisKind.AxisCategoryType.CategoryScale;
                                chart.method_1().GetTitle().Text = "";
                                chart.method_9().GetTitle().Text = "";
                                chart.method_1().GetLineFormat().Formatting = FormattingMode.None;
                                chart.method_1().GetMajorGridlines().Formatting = FormattingMode.None;
                                continue;
                            }
                            chart.method_2().CategoryType = AxisKind.AxisCategoryType.CategoryScale;
                            chart.method_2().GetTitle().Text = "";
                            chart.method_10().GetTitle().Text = "";
                            chart.method_2().GetLineFormat().Formatting = FormattingMode.None;
                            chart.method_2().GetMajorGridlines().Formatting = FormattingMode.None;
                            continue;
                        // Only Pie and Doughnut break out of the switch into the code below; every
                        // other case ends in continue.
                        case ChartType2.Doughnut:
                        case ChartType2.Pie:
                            break;
                        default:
                            continue;
                    }
                    // A Pie or Doughnut series gets per-point colours when its group varies colours.
                    // ApplyPointColors reads IsColorVaried, so this must run before it.
                    if (series.UsesVariedColors()) series.IsColorVaried = true;
                    // Nothing in this loop turns the data table back on, so one pie, doughnut or
                    // radar series anywhere in the chart is enough to hide it.
                    chart.IsDataTableShown = false;
                    // Any group other than Primary is treated as the secondary pair, method_2 and
                    // method_10.
                    if (series.method_21() == AxisGroup.Primary)
                    {
                        // Both axes of the group are hidden, their titles emptied, and their line
                        // and major gridline formatting set to None.
                        chart.method_1().IsVisible = false;
                        chart.method_1().GetTitle().Text = "";
                        chart.method_9().IsVisible = false;
                        chart.method_9().GetTitle().Text = "";
                        chart.method_1().GetLineFormat().Formatting = FormattingMode.None;
                        chart.method_1().GetMajorGridlines().Formatting = FormattingMode.None;
                        chart.method_9().GetLineFormat().Formatting = FormattingMode.None;
                        chart.method_9().GetMajorGridlines().Formatting = FormattingMode.None;
                    }
                    else
                    {
                        chart.method_2().IsVisible = false;
                        chart.method_2().GetTitle().Text = "";
                        chart.method_10().IsVisible = false;
                        chart.method_10().GetTitle().Text = "";
                        chart.method_2().GetLineFormat().Formatting = FormattingMode.None;
                        chart.method_2().GetMajorGridlines().Formatting = FormattingMode.None;
                        chart.method_10().GetLineFormat().Formatting = FormattingMode.None;
                        chart.method_10().GetMajorGridlines().Formatting = FormattingMode.None;
                    }
                }
                // When method_1 has IsShared set, the rule is worked out once over all series.
                // The result for HasMixedSeries and AxisBetweenCategories is then copied onto method_2 so
                // both axes match. Otherwise each group is judged only on its own series.
                if (chart.method_1().IsShared)
                {
                    ApplyAxisCategoryRule(allSeries, chart.method_1());
                    chart.method_2().HasMixedSeries = chart.method_1().HasMixedSeries;
                    chart.method_2().AxisBetweenCategories = chart.method_1().AxisBetweenCategories;
                }
                else
                {
                    // Here method_2 is judged only from secondarySeries, so a primary scatter
                    // series never sets flags on it.
                    ApplyAxisCategoryRule(primarySeries, chart.method_1());
                    ApplyAxisCategoryRule(secondarySeries, chart.method_2());
                }
            }
        }

		/// <summary>
		/// Sets axis flags from the mix of normalised types in the collection. Scatter-only clears
		/// AxisBetweenCategories. Scatter mixed with any other type sets HasMixedSeries. No scatter, or an
		/// empty collection, leaves the axis unchanged. The flags are only ever set one way here,
		/// never reset.
		/// </summary>
		private static void ApplyAxisCategoryRule(ChartSeriesList seriesCollection, Axis2 axis)
		{
			// One pass records whether any series reports Scatter and whether any reports another
			// type. For example, {Scatter, Column} sets both, while an empty list sets neither.
			bool hasScatter = false;
			bool hasOther = false;
			foreach (ChartSeries series in seriesCollection)
			{
				if (series.method_22() == ChartType2.Scatter)
				{
					hasScatter = true;
					continue;
				}
				hasOther = true;
			}
			// Example: {Scatter, Scatter} gives hasScatter true and hasOther false, so
			// AxisBetweenCategories is cleared and HasMixedSeries is left as it was.
			if (hasScatter && !hasOther)
			{
				axis.AxisBetweenCategories = false;
			}
			if (hasScatter)
			{
				if (hasOther)
				{
					axis.HasMixedSeries = true;
				}
			}
		}

		/// <summary>
		/// Assigns automatic fill, line and marker colours to each series and then to each of its
		/// points. Returns early when flag 8344 is set. Series are visited in collection order, but
		/// colours come from each series' own GetColorIndex index, not its position in the collection.
		/// </summary>
		internal static void ApplyPointColors(ChartModel chart)
		{
            if (Resources2.FeatureFlags.iew(8344)) return;

            // When the fill from method_8 has Automatic formatting, BNfuvV6Za is called on the
            // chart before any series colours are read from the palette.
            if (chart.method_8().GetFill().Formatting == FormattingMode.Automatic) chart.BNfuvV6Za();
            ChartSeriesList chartSeriesCollection = chart.method_7();
            for (int i = 0; i < chartSeriesCollection.Count; i++)
            {
                ChartSeries chartSeries = chartSeriesCollection.GetSeries(i);
                int colorIndex = chartSeries.GetColorIndex();
                ChartType2 type = chartSeries.Type;
                // method_27 is read once per series, and the same value gates marker handling both
                // for the series and for every one of its points.
                bool hasMarkers = chartSeries.method_27();
                // lrNZ70LIH is selected by UsesStyleColors, and ZksNttDJC returns the colour at
                // the given slot. The same lookup is repeated below for the line slot.
                Color fillColor = chart.lrNZ70LIH(chartSeries.UsesStyleColors()).ZksNttDJC(colorIndex);
                // When UsesStyleColors is false, the line colour is taken 8 slots further on than the
                // fill colour. For example, colour index 2 gives fill slot 2 and line slot 10.
                // When UsesStyleColors is true, both use the same slot.
                int lineIndex = colorIndex;
                if (!chartSeries.UsesStyleColors())
                {
                    lineIndex = colorIndex + 8;
                }
                Color lineColor = chart.lrNZ70LIH(chartSeries.UsesStyleColors()).ZksNttDJC(lineIndex);
                // Markers reuse the line colour, not the fill colour.
                Color markerColor = lineColor;
                // The fill colour is passed to Mo2NBLa3m with no check on the area's formatting,
                // unlike the line colour, which is guarded below.
                chartSeries.GetArea().Mo2NBLa3m(fillColor);
                if (chartSeries.UsesStyleColors())
                {
                    // Line colour is applied when the line format is Automatic, or when AutomaticColor
                    // is true and the format is not None. This leaves user-set formats alone.
                    if (chartSeries.method_6().Formatting == FormattingMode.Automatic || (chartSeries.method_6().AutomaticColor && chartSeries.method_6().Formatting != FormattingMode.None))
                    {
                        // In this branch only Line, LineStacked, Line100PercentStacked,
                        // ScatterCurves, ScatterLines and Radar receive the line colour. The
                        // WithDataMarkers, marker-bearing Scatter and RadarFilled variants are
                        // left as they were.
                        switch (type)
                        {
                            case ChartType2.Line:
                            case ChartType2.LineStacked:
                            case ChartType2.Line100PercentStacked:
                            case ChartType2.ScatterCurves:
                            case ChartType2.ScatterLines:
                            case ChartType2.Radar:
                                chartSeries.method_6().ZksNttDJC(lineColor);
                                break;
                        }
                    }
                    // In the UsesStyleColors branch, every series with markers ends up as Square. Its
                    // border and fill are recoloured first only if the style was not None.
                    if (hasMarkers)
                    {
                        if (chartSeries.method_8().MarkerStyle != MarkerStyle.None)
                        {
                            chartSeries.method_8().method_1().ZksNttDJC(Color.Black);
                            chartSeries.method_8().method_0().Mo2NBLa3m(markerColor);
                        }
                        chartSeries.method_8().MarkerStyle = MarkerStyle.Square;
                    }
                }
                else
                {
                    // The guard is the same as in the other branch, but here the line colour goes
                    // to every Line, Scatter and Radar variant, including those with markers and
                    // RadarFilled.
                    if (chartSeries.method_6().Formatting == FormattingMode.Automatic || (chartSeries.method_6().AutomaticColor && chartSeries.method_6().Formatting != FormattingMode.None))
                    {
                        switch (type)
                        {
                            case ChartType2.Line:
                            case ChartType2.LineStacked:
                            case ChartType2.Line100PercentStacked:
                            case ChartType2.LineWithDataMarkers:
                            case ChartType2.LineStackedWithDataMarkers:
                            case ChartType2.Line100PercentStackedWithDataMarkers:
                            case ChartType2.Scatter:
                            case ChartType2.ScatterCurvesWithMarkers:
                            case ChartType2.ScatterCurves:
                            case ChartType2.ScatterLinesWithMarkers:
                            case ChartType2.ScatterLines:
                            case ChartType2.Radar:
                            case ChartType2.RadarWithDataMarkers:
                            case ChartType2.RadarFilled:
                                chartSeries.method_6().ZksNttDJC(lineColor);
                                break;
                        }
                    }
                    if (hasMarkers)
                    {
                        if (chartSeries.method_8().MarkerStyle == MarkerStyle.Automatic)
                        {
                            chartSeries.method_8().method_1().ZksNttDJC(markerColor);
                            // An Automatic marker gets Color.Empty as its fill when colorIndex
                            // modulo 9 is 3, 4, 6, 7 or 8, and the marker colour otherwise. For
                            // example, index 12 gives 3 and Color.Empty, while index 10 gives 1
                            // and a solid fill. A negative index gives a negative remainder, which
                            // matches none of these, so it always takes the marker colour.
                            if (colorIndex % 9 == 3 || colorIndex % 9 == 4 || colorIndex % 9 == 6 || colorIndex % 9 == 7 || colorIndex % 9 == 8)
                            {
                                chartSeries.method_8().method_0().Mo2NBLa3m(Color.Empty);
                            }
                            else
                            {
                                chartSeries.method_8().method_0().Mo2NBLa3m(markerColor);
                            }
                        }
                        else if (chartSeries.method_8().MarkerStyle != MarkerStyle.None)
                        {
                            chartSeries.method_8().method_1().ZksNttDJC(markerColor);
                            // For an explicit style, X, Star, Plus, ShortDash and LongDash get
                            // Color.Empty as fill, and every other style that is not None gets the
                            // marker colour.
                            if (chartSeries.method_8().MarkerStyle == MarkerStyle.X || chartSeries.method_8().MarkerStyle == MarkerStyle.Star || chartSeries.method_8().MarkerStyle == MarkerStyle.Plus || chartSeries.method_8().MarkerStyle == MarkerStyle.ShortDash || chartSeries.method_8().MarkerStyle == MarkerStyle.LongDash)
                            {
                                chartSeries.method_8().method_0().Mo2NBLa3m(Color.Empty);
                            }
                            else
                            {
                                chartSeries.method_8().method_0().Mo2NBLa3m(markerColor);
                            }
                        }
                        // This runs after the colour step, so the Automatic test above still sees
                        // the original style. GetAutoMarkerStyle then replaces Automatic with a
                        // style computed from the series and its colorIndex.
                        if (chartSeries.method_8().MarkerStyle == MarkerStyle.Automatic)
                        {
                            chartSeries.method_8().MarkerStyle = LabelPlacer.GetAutoMarkerStyle(chartSeries, colorIndex);
                        }
                    }
                }
                bool isPieLike = false;
                // This tests the raw Type, not method_22, so all eight pie and doughnut variants
                // count, including PieBar and PiePie.
                if (chartSeries.Type == ChartType2.Pie || chartSeries.Type == ChartType2.Pie3D || chartSeries.Type == ChartType2.Pie3DExploded || chartSeries.Type == ChartType2.PieBar || chartSeries.Type == ChartType2.PieExploded || chartSeries.Type == ChartType2.PiePie || chartSeries.Type == ChartType2.Doughnut || chartSeries.Type == ChartType2.DoughnutExploded)
                {
                    isPieLike = true;
                }
                DataPointCollection points = chartSeries.method_10();
                for (int j = 0; j < points.Count; j++)
                {
                    // Null entries from crj are skipped, but j still advances, so later points
                    // keep their own position as pointIndex.
                    DataPoint dataPoint = points.crj(j);
                    int pointIndex = j;
                    if (dataPoint != null)
                    {
                        // Per-point colours apply to a pie-like series with IsColorVaried, or to
                        // any other series with IsColorVaried when it is the only series in the
                        // chart. For example, two column series that both vary colours take the
                        // else branch, and every point is coloured like its series.
                        if ((isPieLike && chartSeries.IsColorVaried) || (!isPieLike && chartSeries.IsColorVaried && chartSeriesCollection.Count == 1))
                        {
                            // The palette is indexed by point position rather than the series
                            // colour index. Point 0 takes slot 0, and without UsesStyleColors its line
                            // takes slot 8.
                            Color pointFillColor = chart.lrNZ70LIH(chartSeries.UsesStyleColors()).ZksNttDJC(pointIndex);
                            int pointLineIndex = pointIndex;
                            if (!chartSeries.UsesStyleColors())
                            {
                                pointLineIndex = pointIndex + 8;
                            }
                            Color pointLineColor = chart.lrNZ70LIH(chartSeries.UsesStyleColors()).ZksNttDJC(pointLineIndex);
                            Color pointMarkerColor = pointLineColor;
                            // Each point's fill comes from its own palette slot. For example,
                            // point 3 fills from slot 3 and, without UsesStyleColors, draws its
                            // line from slot 11.
                            dataPoint.method_3().Mo2NBLa3m(pointFillColor);
                            if (chartSeries.UsesStyleColors())
                            {
                                if (dataPoint.method_4().Formatting == FormattingMode.Automatic || (dataPoint.method_4().AutomaticColor && dataPoint.method_4().Formatting != FormattingMode.None))
                                {
                                    // The same type lists as the series branch decide which points
                                    // get a line colour, but here the colour comes from the
                                    // point's own slot.
                                    switch (type)
                                    {
                                        case ChartType2.Line:
                                        case ChartType2.LineStacked:
                                        case ChartType2.Line100PercentStacked:
                                        case ChartType2.ScatterCurves:
                                        case ChartType2.ScatterLines:
                                        case ChartType2.Radar:
                                            dataPoint.method_4().ZksNttDJC(pointLineColor);
                                            break;
                                    }
                                }
                                if (hasMarkers)
                                {
                                    if (dataPoint.method_5().MarkerStyle != MarkerStyle.None)
                                    {
                                        dataPoint.method_5().method_1().ZksNttDJC(pointMarkerColor);
                                        dataPoint.method_5().method_0().Mo2NBLa3m(Color.Black);
                                    }
                                    dataPoint.method_5().MarkerStyle = MarkerStyle.Square;
                                }
                            }
                            else
                            {
                                // In this branch the point line colour follows the wider list of
                                // Line, Scatter and Radar types used for series without
                                // UsesStyleColors.
                                if (dataPoint.method_4().Formatting == FormattingMode.Automatic || (dataPoint.method_4().AutomaticColor && dataPoint.method_4().Formatting != FormattingMode.None))
                                {
                                    switch (type)
                                    {
                                        case ChartType2.Line:
                                        case ChartType2.LineStacked:
                                        case ChartType2.Line100PercentStacked:
                                        case ChartType2.LineWithDataMarkers:
                                        case ChartType2.LineStackedWithDataMarkers:
                                        case ChartType2.Line100PercentStackedWithDataMarkers:
                                        case ChartType2.Scatter:
                                        case ChartType2.ScatterCurvesWithMarkers:
                                        case ChartType2.ScatterCurves:
                                        case ChartType2.ScatterLinesWithMarkers:
                                        case ChartType2.ScatterLines:
                                        case ChartType2.Radar:
                                        case ChartType2.RadarWithDataMarkers:
                                        case ChartType2.RadarFilled:
                                            dataPoint.method_4().ZksNttDJC(pointLineColor);
                                            break;
                                    }
                                }
                                if (hasMarkers)
                                {
                                    if (dataPoint.method_5().MarkerStyle == MarkerStyle.Automatic)
                                    {
                                        dataPoint.method_5().method_1().ZksNttDJC(pointMarkerColor);
                                        // The Color.Empty test uses pointIndex instead of
                                        // colorIndex. For example, point 4 of a varied series gets
                                        // an empty fill even when the series index would give a
                                        // solid one.
                                        if (pointIndex % 9 == 3 || pointIndex % 9 == 4 || pointIndex % 9 == 6 || pointIndex % 9 == 7 || pointIndex % 9 == 8)
                                        {
                                            dataPoint.method_5().method_0().Mo2NBLa3m(Color.Empty);
                                        }
                                        else
                                        {
                                            dataPoint.method_5().method_0().Mo2NBLa3m(pointMarkerColor);
                                        }
                                    }
                                    else if (dataPoint.method_5().MarkerStyle != MarkerStyle.None)
                                    {
                                        dataPoint.method_5().method_1().ZksNttDJC(markerColor);
                                        if (dataPoint.method_5().MarkerStyle == MarkerStyle.X || dataPoint.method_5().MarkerStyle == MarkerStyle.Star || dataPoint.method_5().MarkerStyle == MarkerStyle.Plus || dataPoint.method_5().MarkerStyle == MarkerStyle.ShortDash || dataPoint.method_5().MarkerStyle == MarkerStyle.LongDash)
                                        {
                                            dataPoint.method_5().method_0().Mo2NBLa3m(Color.Empty);
                                        }
                                        else
                                        {
                                            dataPoint.method_5().method_0().Mo2NBLa3m(markerColor);
                                        }
                                    }
                                    // The automatic style is chosen from the point's position
                                    // here, so points of one varied series can end up with
                                    // different marker styles.
                                    if (dataPoint.method_5().MarkerStyle == MarkerStyle.Automatic)
                                    {
                                        dataPoint.method_5().MarkerStyle = LabelPlacer.GetAutoMarkerStyle(chartSeries, pointIndex);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without per-point colours, each point copies the series' fill, line
                            // and marker colours, and the branches below repeat the series rules
                            // point by point.
                            dataPoint.method_3().Mo2NBLa3m(fillColor);
                            if (chartSeries.UsesStyleColors())
                            {
                                if (dataPoint.method_4().Formatting == FormattingMode.Automatic || (dataPoint.method_4().AutomaticColor && dataPoint.method_4().Formatting != FormattingMode.None))
                                {
                                    switch (type)
                                    {
                                        case ChartType2.Line:
                                        case ChartType2.LineStacked:
                                        case ChartType2.Line100PercentStacked:
                                        case ChartType2.ScatterCurves:
                                        case ChartType2.ScatterLines:
                                        case ChartType2.Radar:
                                            dataPoint.method_4().ZksNttDJC(lineColor);
                                            break;
                                    }
                                }
                                if (hasMarkers)
                                {
                                    if (dataPoint.method_5().MarkerStyle != MarkerStyle.None)
                                    {
                                        dataPoint.method_5().method_1().ZksNttDJC(Color.Black);
                                        dataPoint.method_5().method_0().Mo2NBLa3m(markerColor);
                                    }
                                    dataPoint.method_5().MarkerStyle = MarkerStyle.Square;
                                }
                            }
                            else
                            {
                                if (dataPoint.method_4().Formatting == FormattingMode.Automatic || (dataPoint.method_4().AutomaticColor && dataPoint.method_4().Formatting != FormattingMode.None))
                                {
                                    switch (type)
                                    {
                                        case ChartType2.Line:
                                        case ChartType2.LineStacked:
                                        case ChartType2.Line100PercentStacked:
                                        case ChartType2.LineWithDataMarkers:
                                        case ChartType2.LineStackedWithDataMarkers:
                                        case ChartType2.Line100PercentStackedWithDataMarkers:
                                        case ChartType2.Scatter:
                                        case ChartType2.ScatterCurvesWithMarkers:
                                        case ChartType2.ScatterCurves:
                                        case ChartType2.ScatterLinesWithMarkers:
                                        case ChartType2.ScatterLines:
                                        case ChartType2.Radar:
                                        case ChartType2.RadarWithDataMarkers:
                                        case ChartType2.RadarFilled:
                                            dataPoint.method_4().ZksNttDJC(lineColor);
                                            break;
                                    }
                                }
                                if (hasMarkers)
                                {
                                    if (dataPoint.method_5().MarkerStyle == MarkerStyle.Automatic)
                                    {
                                        dataPoint.method_5().method_1().ZksNttDJC(markerColor);
                                        // This uses the series colorIndex, so every point of a
                                        // series gets the same choice between Color.Empty and a
                                        // solid fill.
                                        if (colorIndex % 9 == 3 || colorIndex % 9 == 4 || colorIndex % 9 == 6 || colorIndex % 9 == 7 || colorIndex % 9 == 8)
                                        {
                                            dataPoint.method_5().method_0().Mo2NBLa3m(Color.Empty);
                                        }
                                        else
                                        {
                                            dataPoint.method_5().method_0().Mo2NBLa3m(markerColor);
                                        }
                                    }
                                    else if (dataPoint.method_5().MarkerStyle != MarkerStyle.None)
                                    {
                                        dataPoint.method_5().method_1().ZksNttDJC(markerColor);
                                        if (dataPoint.method_5().MarkerStyle == MarkerStyle.X || dataPoint.method_5().MarkerStyle == MarkerStyle.Star || dataPoint.method_5().MarkerStyle == MarkerStyle.Plus || dataPoint.method_5().MarkerStyle == MarkerStyle.ShortDash || dataPoint.method_5().MarkerStyle == MarkerStyle.LongDash)
                                        {
                                            dataPoint.method_5().method_0().Mo2NBLa3m(Color.Empty);
                                        }
                                        else
                                        {
                                            dataPoint.method_5().method_0().Mo2NBLa3m(markerColor);
                                        }
                                    }
                                    if (dataPoint.method_5().MarkerStyle == MarkerStyle.Automatic)
                                    {
                                        // Like the series call, this passes colorIndex rather than
                                        // j.
                                        dataPoint.method_5().MarkerStyle = LabelPlacer.GetAutoMarkerStyle(chartSeries, colorIndex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Applies the same tick scaling to the five axes from method_1, method_9, method_2,
		/// method_10 and method_11, one after another. Each result depends only on that axis's own
		/// label font.
		/// </summary>
		internal static void ScaleAxisFonts(ChartModel chart)
		{
			ApplyAxisFontScaling(chart.method_1());
			ApplyAxisFontScaling(chart.method_9());
			ApplyAxisFontScaling(chart.method_2());
			ApplyAxisFontScaling(chart.method_10());
			ApplyAxisFontScaling(chart.method_11());
		}

		private static void ApplyAxisFontScaling(Axis2 axis)
		{
			LabelStyle labelStyle = axis.GetLabelStyle();
			// Major tick length grows by 1 for every 3 points of integer font size. For example,
			// size 10 gives (10 - 1) / 3 + 1 = 4, size 4 gives 2, and sizes 1 to 3 give 1. The
			// cast truncates, so 10.9 behaves like 10.
			axis.SetMajorTickLength(((int)labelStyle.Font.Size - 1) / 3 + 1);
			// The minor tick length is set to 70% of the major one, rounded half up. For example, 4 gives
			// (int)(2.8 + 0.5) = 3.
			axis.SetMinorTickLength((int)(axis.GetMajorTickLength() * 0.7f + 0.5f));
			// The derived value is kept strictly below the major tick length where possible. For example,
			// a major tick length of 1 rounds to 1, drops to 0 here, and is then raised back to 1 below.
			if (axis.GetMinorTickLength() == axis.GetMajorTickLength())
			{
				// Among non-negative major lengths, only 0 and 1 round to an equal value, because
				// 0.7 times m plus 0.5 is below m once m is 2 or more. For example, major 2 gives
				// (int)1.9 = 1 and skips this step.
				axis.SetMinorTickLength(axis.GetMajorTickLength() - 1);
			}
			// This floor can leave the minor tick length equal to the major one. For example,
			// majors of 0 and 1 both end with a minor length of 1.
			if (axis.GetMinorTickLength() < 1)
			{
				axis.SetMinorTickLength(1);
			}
		}

		/// <summary>
		/// Returns true for every Bar-family type listed, including the 3D clustered, conical,
		/// cylindrical and pyramid variants. Every other type, the column equivalents included,
		/// returns false.
		/// </summary>
		internal static bool IsHorizontalBarType(ChartType2 chartType)
		{
			switch (chartType)
			{
				case ChartType2.Bar:
				case ChartType2.BarStacked:
				case ChartType2.Bar100PercentStacked:
				case ChartType2.Bar3DClustered:
				case ChartType2.Bar3DStacked:
				case ChartType2.Bar3D100PercentStacked:
				case ChartType2.ConicalBar:
				case ChartType2.ConicalBarStacked:
				case ChartType2.ConicalBar100PercentStacked:
				case ChartType2.CylindricalBar:
				case ChartType2.CylindricalBarStacked:
				case ChartType2.CylindricalBar100PercentStacked:
				case ChartType2.PyramidBar:
				case ChartType2.PyramidBarStacked:
				case ChartType2.PyramidBar100PercentStacked:
					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// The requested rotation is flipped for axes positioned Left or Right, so passing false
		/// still rotates a side axis. Rotation is set to 90 only when the result is true and the
		/// label style's bcJYru7wp is true; otherwise the existing rotation is kept.
		/// </summary>
		private static void RotateAxisLabels(Axis2 axis, bool rotate)
		{
			axis.GetChart();
			if (axis.GetPosition() == AxisDirection.AxisDirection.Left || axis.GetPosition() == AxisDirection.AxisDirection.Right)
			{
				rotate = !rotate;
			}
			if (rotate && axis.GetLabelStyle().bcJYru7wp)
			{
				axis.GetLabelStyle().Rotation = 90;
			}
		}

		/// <summary>
		/// Uses the same Left/Right flip as RotateAxisLabels, but it acts on the axis title and
		/// requires IsAutoRotated. For example, a Left axis called with false flips to true and, if
		/// its title auto-rotates, gets Rotation 90. A top or bottom axis called with false is left
		/// unchanged.
		/// </summary>
		internal static void RotateSecondaryAxisLabels(Axis2 axis, bool rotate)
		{
			axis.GetChart();
			if (axis.GetPosition() == AxisDirection.AxisDirection.Left || axis.GetPosition() == AxisDirection.AxisDirection.Right)
			{
				rotate = !rotate;
			}
			if (rotate && axis.GetTitle().IsAutoRotated)
			{
				axis.GetTitle().Rotation = 90;
			}
		}
	}
}
