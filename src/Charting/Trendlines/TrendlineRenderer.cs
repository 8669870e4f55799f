/*
 * Fits, draws and labels trendlines for chart series. ComputeTrendlines reads each series' points,
 * fits coefficients and R² by least squares, and stores them on the trendline objects.
 * DrawHorizontalTrendlines and DrawVerticalTrendlines later read those coefficients and map the
 * category and value ranges onto the plot rectangle, drawing a straight line, a
 * one-sample-per-pixel curve or a moving-average polyline. The straight-line and curve paths
 * record the trendline's EndPoint, and DrawTrendlineLabels uses it to place the equation, R² or
 * custom label. The required order is therefore compute, then draw, then label, with the trendline
 * objects carrying the shared state between them.
 */
using ChartSeriesLists;
using CustomLegendItem = SeriesTrendlines.SeriesTrendline;
using SeriesDataPoints;
using LabelOptions = DataLabelSettings.DataLabel;
using SeriesAxisGroups;
using ChartDataPoints;
using ChartTextFormats;
using TrendlineKinds;
using DateAxisUnits;
using LeastSquaresFitting;
namespace Charting.Trendlines
{
	internal partial struct TrendlineRenderer
	{
		/// <summary>
		/// Fits every trendline of every series in the chart and stores the coefficients and R² on
		/// each trendline. Each series with at least one trendline picks its secondary or primary
		/// category axis from PlotOnSecondAxis. The switch covers Exponential, Linear, Logarithmic,
		/// Polynomial and Power. Any other kind, such as MovingAverage, keeps whatever coefficients
		/// it already had and still gets SetRSquared(0). Hidden trendlines and series with fewer
		/// than two usable points are left untouched.
		/// </summary>
		internal static void ComputeTrendlines(ChartRenderModels.ChartModel chartArea)
		{
			ChartSeriesList seriesCollection = chartArea.GetSeries();
			
			foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in seriesCollection)
				if (series.GetTrendlines().Count != 0)
				{
					ChartAxisModel.Axis2 axis;
					if (series.PlotOnSecondAxis)
						axis = chartArea.GetSecondaryCategoryAxis();
					else
						axis = chartArea.GetPrimaryCategoryAxis();
					
					for (int i = 0; i < series.GetTrendlines().Count; i++)
					{
						// The values are collected again for every trendline, not once per series,
						// because the fit methods overwrite the arrays in place (taking logarithms
						// or subtracting the intercept). A shared array would carry one fit's
						// transformed values into the next.
						double[] yValues, xValues;
						CollectValues(series, axis, out yValues, out xValues);
						
						double rSquared = 0;
						CustomLegendItem trendline = series.GetTrendlines().Get(i);
						
						// Two points is the minimum for a fit. CollectValues drops null, empty and
						// X-less points, so a series can have many points and still fall below
						// this limit.
						if (trendline.GetLine().IsVisible() && xValues.Length >= 2 && yValues.Length >= 2)
						{
							switch (trendline.Type)
							{
								case TrendlineKind.Exponential:
									trendline.SetCoefficients(FitExponential(yValues, xValues, trendline.HasFixedIntercept(), trendline.Intercept, out rSquared));
									break;
								
								case TrendlineKind.Linear:
									trendline.SetCoefficients(FitLinear(yValues, xValues, trendline.HasFixedIntercept(), trendline.Intercept, out rSquared));
									break;
								
								case TrendlineKind.Logarithmic:
									trendline.SetCoefficients(FitLogarithmic(yValues, xValues, out rSquared));
									break;
								
								case TrendlineKind.Polynomial:
									trendline.SetCoefficients(FitPolynomial(yValues, xValues, trendline.Order, trendline.HasFixedIntercept(), trendline.Intercept, out rSquared));
									break;
								
								case TrendlineKind.Power:
									trendline.SetCoefficients(FitPower(yValues, xValues, out rSquared));
									break;
							}
							
							// rSquared is reset to 0 for each trendline, so the value stored here
							// is either the fit's result or 0 for a kind the switch does not
							// handle.
							trendline.SetRSquared(rSquared);
						}
					}
				}
		}
		
		/// <summary>
		/// Draws every visible trendline of the series on a chart whose category axis runs
		/// horizontally. Trendlines whose coefficients are null or contain NaN are skipped, so
		/// ComputeTrendlines has to run first. An empty plot rectangle draws nothing. Linear and
		/// moving-average kinds have their own routines, and the four curved kinds share the
		/// sampled-curve routine. The continue and break statements both just move on to the next
		/// trendline.
		/// </summary>
		internal static void DrawHorizontalTrendlines(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle plotArea, float baseline, double origin)
		{
			if (Utilities.MathHelper.IsEmptyRectangle(plotArea))
				return;
			for (int i = 0; i < series.GetTrendlines().Count; i++)
			{
				CustomLegendItem trendline = series.GetTrendlines().Get(i);
				
				if (trendline.GetLine().IsVisible() && HasValidCoefficients(trendline.GetCoefficients()))
				{
					switch (trendline.Type)
					{
						case TrendlineKind.Linear:
							DrawLinearHorizontal(context, series, plotArea, baseline, origin, trendline);
							continue;
						
						case TrendlineKind.MovingAverage:
							DrawMovingAverageHorizontal(context, series, plotArea, baseline, origin, trendline);
							continue;
						
						case TrendlineKind.Exponential:
						
						case TrendlineKind.Logarithmic:
						
						case TrendlineKind.Polynomial:
						
						case TrendlineKind.Power:
							DrawCurveHorizontal(context, series, plotArea, baseline, origin, trendline);
							break;
					}
				}
			}
		}
		
		/// <summary>
		/// Draws a linear trendline as one segment from its value at minX to its value at maxX (the
		/// data range widened by Backward and Forward). It then stores the right-hand end in
		/// EndPoint so DrawTrendlineLabels can anchor the label there.
		/// </summary>
		private static void DrawLinearHorizontal(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle plotArea, float baseline, double origin, CustomLegendItem trendline)
		{
			if (!trendline.GetLine().IsVisible())
				return;
			
			ChartRenderModels.ChartModel chartArea = series.GetChartArea();
			AxisGroup axisGroup = series.GetAxisGroup();
			ChartAxisModel.Axis2 categoryAxis, valueAxis;
			
			if (axisGroup == AxisGroup.Primary)
			{
				categoryAxis = chartArea.GetPrimaryCategoryAxis();
				valueAxis = chartArea.GetPrimaryValueAxis();
			}
			else
			{
				categoryAxis = chartArea.GetSecondaryCategoryAxis();
				valueAxis = chartArea.GetSecondaryValueAxis();
			}
			
			double minX, maxX;
			GetXRange(series, trendline, out minX, out maxX);
			
			// Value-axis bounds and the origin are converted with ToLogValue on a logarithmic
			// axis, so the pixel heights below are computed in the axis' own log space.
			double valueMin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MinValue) : valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MaxValue) : valueAxis.MaxValue;
			origin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(origin) : origin;
			
			double categoryRange, startOffset, endOffset;
			
			double majorUnit = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MajorUnit) : categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MaxValue) : categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MinValue) : categoryAxis.MinValue;
			
			// On a time-scale category axis, the major unit is converted from the axis'
			// MajorUnitScale into days with the chart's date system, so it can be added to X
			// values measured in days.
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = Charting.Axes.AxisRenderer.ConvertTimeUnit(DateAxisUnit.Days, categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit, 0, series.GetChartArea().GetDateSystem());
			
			// When categories are centred between tick marks, or a data table is shown, the axis
			// gains one extra major unit and each X value moves right by half a unit. For example,
			// with min 1, max 5, unit 1 and a 500-pixel plot: range = 5, scale = 100, and minX 1
			// gives an offset of 0.5, which is 50 pixels from the left edge.
			if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
			{
				categoryRange = categoryMax - categoryMin;
				startOffset = minX - categoryMin;
				endOffset = maxX - categoryMin;
			}
			else
			{
				categoryRange = categoryMax - categoryMin + majorUnit;
				startOffset = minX - categoryMin + majorUnit / 2;
				// majorUnit - majorUnit / 2 equals the half-unit shift used for the start point,
				// so both ends move by the same amount.
				endOffset = maxX - categoryMin + majorUnit - majorUnit / 2;
			}
			
			double scale = plotArea.Width / categoryRange;
			
			double x1 = startOffset * scale;
			// A reversed category axis measures the offset from the right edge instead of the
			// left.
			if (categoryAxis.IsPlotOrderReversed)
				x1 = plotArea.Right - x1;
			else
				x1 = plotArea.Left + x1;
			
			double y1 = baseline;
			double startValue = EvaluateTrendline(trendline, minX);
			// The value's pixel height is its distance from the origin as a fraction of the
			// value-axis span. For example, with span 0 to 100, a 200-pixel plot, origin 0 and
			// value 25, the height is 50 pixels. It is subtracted from the baseline, moving up the
			// screen, unless the value axis is reversed.
			double startHeight = (startValue - origin) / (valueMax - valueMin) * plotArea.Height;
			if (!valueAxis.IsPlotOrderReversed)
				y1 -= startHeight;
			else
				y1 += startHeight;
			double x2 = endOffset * scale;
			if (categoryAxis.IsPlotOrderReversed)
				x2 = plotArea.Right - x2;
			else
				x2 = plotArea.Left + x2;
			double y2 = baseline;
			double endValue = EvaluateTrendline(trendline, maxX);
			double endHeight = (endValue - origin) / (valueMax - valueMin) * plotArea.Height;
			if (!valueAxis.IsPlotOrderReversed)
				y2 -= endHeight;
			else
				y2 += endHeight;
			
			trendline.GetLine().DrawLine((float)x1, (float)y1, (float)x2, (float)y2);
			trendline.EndPoint = new System.Drawing.PointF((float)x2, (float)y2);
		}
		
		/// <summary>
		/// Draws an exponential, logarithmic, polynomial or power trendline as a smoothed curve
		/// through points sampled once per horizontal pixel, then stores the last sample in
		/// EndPoint for label placement.
		/// </summary>
		private static void DrawCurveHorizontal(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle plotArea, float baseline, double origin, CustomLegendItem trendline)
		{
			if (!trendline.GetLine().IsVisible())
				return;
			
			ChartRenderModels.ChartModel chartArea = series.GetChartArea();
			AxisGroup axisGroup = series.GetAxisGroup();
			ChartAxisModel.Axis2 categoryAxis, valueAxis;
			
			if (axisGroup == AxisGroup.Primary)
			{
				categoryAxis = chartArea.GetPrimaryCategoryAxis();
				valueAxis = chartArea.GetPrimaryValueAxis();
			}
			else
			{
				categoryAxis = chartArea.GetSecondaryCategoryAxis();
				valueAxis = chartArea.GetSecondaryValueAxis();
			}
			
			double valueMin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MinValue) : valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MaxValue) : valueAxis.MaxValue;
			origin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(origin) : origin;
			
			double minX, maxX;
			GetXRange(series, trendline, out minX, out maxX);
			
			double categoryRange = 0;
			
			double majorUnit = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MajorUnit) : categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MaxValue) : categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MinValue) : categoryAxis.MinValue;
			
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = Charting.Axes.AxisRenderer.ConvertTimeUnit(DateAxisUnit.Days, categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit, 0, series.GetChartArea().GetDateSystem());
			
			if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
				categoryRange = categoryMax - categoryMin;
			else
				categoryRange = categoryMax - categoryMin + majorUnit;
			
			System.Collections.IList points = new System.Collections.ArrayList();
			// step is the category distance covered by one pixel. For example, a category range of
			// 5 over a 500-pixel width gives 0.01, so roughly 500 samples are taken across the
			// full axis.
			double step = categoryRange / plotArea.Width;
			// Sampling is clamped to the category axis range, so a trendline extended by Backward
			// or Forward beyond the axis stops at the axis ends on this orientation.
			double start = minX < categoryMin ? categoryMin : minX;
			double end = maxX > categoryMax ? categoryMax : maxX;
			double xValue = start;
			// The loop stops as soon as xValue exceeds end. If start is already past end, no
			// points are collected, and DrawCurveThroughPoints then draws nothing.
			while (xValue <= end)
			{
				double x;
				if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
					x = (xValue - categoryMin) * plotArea.Width / categoryRange;
				else
					x = (xValue - categoryMin + majorUnit / 2) * plotArea.Width / categoryRange;
				if (categoryAxis.IsPlotOrderReversed)
					x = plotArea.Right - x;
				else
					x = plotArea.Left + x;
				double y = baseline;
				double value = EvaluateTrendline(trendline, xValue);
				double height = (value - origin) / (valueMax - valueMin) * plotArea.Height;
				if (!valueAxis.IsPlotOrderReversed)
					y -= height;
				else
					y += height;
				
				System.Drawing.PointF point = new System.Drawing.PointF((float)x, (float)y);
				
				points.Add(point);
				
				xValue += step;
			}
			
			// The curve is passed with smoothing on, so the sampled points become a cardinal
			// spline rather than pixel-to-pixel segments.
			DrawCurveThroughPoints(context, points, trendline, true);
			
			if (points.Count > 0)
				trendline.EndPoint = (System.Drawing.PointF)points[points.Count - 1];
		}
		
		/// <summary>
		/// Draws a moving-average trendline as straight segments joining one averaged point per
		/// data point, from index Period - 1 onward. Each average covers that point and the Period
		/// - 1 points before it, and is placed at the X value of the last point in the window. This
		/// path does not use the fitted coefficients.
		/// </summary>
		private static void DrawMovingAverageHorizontal(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle plotArea, float baseline, double origin, CustomLegendItem trendline)
		{
			if (!trendline.GetLine().IsVisible())
				return;
			
			ChartRenderModels.ChartModel chartArea = series.GetChartArea();
			AxisGroup axisGroup = series.GetAxisGroup();
			ChartAxisModel.Axis2 categoryAxis, valueAxis;
			
			if (axisGroup == AxisGroup.Primary)
			{
				categoryAxis = chartArea.GetPrimaryCategoryAxis();
				valueAxis = chartArea.GetPrimaryValueAxis();
			}
			else
			{
				categoryAxis = chartArea.GetSecondaryCategoryAxis();
				valueAxis = chartArea.GetSecondaryValueAxis();
			}
			
			double valueMin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MinValue) : valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MaxValue) : valueAxis.MaxValue;
			origin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(origin) : origin;
			
			double minX, maxX;
			GetXRange(series, trendline, out minX, out maxX);
			
			double categoryRange = 0;
			
			double majorUnit = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MajorUnit) : categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MaxValue) : categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MinValue) : categoryAxis.MinValue;
			
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = Charting.Axes.AxisRenderer.ConvertTimeUnit(DateAxisUnit.Days, categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit, 0, series.GetChartArea().GetDateSystem());
			
			if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
				categoryRange = categoryMax - categoryMin;
			else
				categoryRange = categoryMax - categoryMin + majorUnit;
			
			double scale = plotArea.Width / categoryRange;
			
			System.Collections.IList points = new System.Collections.ArrayList();
			DataPointCollection dataPoints = series.GetDataPoints();
			System.Collections.ArrayList pointList = dataPoints.GetPointList();
			
			// Starting at Period - 1 keeps the whole window inside the list. For example, with
			// Period 3 the first average is over indices 0 to 2 and is drawn at index 2's X value.
			for (int index = trendline.Period - 1; index < pointList.Count; index++)
			{
				DataPoint dataPoint = (DataPoint)pointList[index];
				double average;
				
				// A window made up entirely of null or empty points produces no vertex, so the
				// polyline simply joins the neighbouring averages across the gap.
				if (!IsMovingAverageEmpty(index, trendline.Period, pointList, out average))
				{
					double x;
					
					if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
						x = (dataPoint.XValue - categoryMin) * scale;
					else
						x = (dataPoint.XValue - categoryMin + majorUnit / 2) * scale;
					
					if (categoryAxis.IsPlotOrderReversed)
						x = plotArea.Right - x;
					else
						x = plotArea.Left + x;
					
					double y = baseline;
					double height = (average - origin) / (valueMax - valueMin) * plotArea.Height;
					
					if (!valueAxis.IsPlotOrderReversed)
						y -= height;
					else
						y += height;
					
					System.Drawing.PointF point = new System.Drawing.PointF((float)x, (float)y);
					
					points.Add(point);
				}
			}
			
			// Smoothing is off here, so the averages are joined by straight segments.
			DrawCurveThroughPoints(context, points, trendline, false);
		}
		
		/// <summary>
		/// Vertical counterpart of DrawHorizontalTrendlines for charts whose category axis runs up
		/// the plot and whose values grow sideways from the baseline. It applies the same
		/// visibility and coefficient checks and the same dispatch by kind.
		/// </summary>
		internal static void DrawVerticalTrendlines(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle plotArea, float baseline, double origin)
		{
			if (Utilities.MathHelper.IsEmptyRectangle(plotArea))
				return;
			for (int i = 0; i < series.GetTrendlines().Count; i++)
			{
				CustomLegendItem trendline = series.GetTrendlines().Get(i);
				
				if (trendline.GetLine().IsVisible() && HasValidCoefficients(trendline.GetCoefficients()))
				{
					switch (trendline.Type)
					{
						case TrendlineKind.Linear:
							DrawLinearVertical(context, series, plotArea, baseline, origin, trendline);
							continue;
						
						case TrendlineKind.MovingAverage:
							DrawMovingAverageVertical(context, series, plotArea, baseline, origin, trendline);
							continue;
						
						case TrendlineKind.Exponential:
						
						case TrendlineKind.Logarithmic:
						
						case TrendlineKind.Polynomial:
						
						case TrendlineKind.Power:
							DrawCurveVertical(context, series, plotArea, baseline, origin, trendline);
							break;
					}
				}
			}
		}
		
		/// <summary>
		/// Draws a linear trendline as one segment for a vertical category axis and records the
		/// segment's far end in EndPoint. The category offset arithmetic matches
		/// DrawLinearHorizontal, but it is scaled by the plot height.
		/// </summary>
		private static void DrawLinearVertical(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle plotArea, float baseline, double origin, CustomLegendItem trendline)
		{
			if (!trendline.GetLine().IsVisible())
				return;
			
			ChartRenderModels.ChartModel chartArea = series.GetChartArea();
			AxisGroup axisGroup = series.GetAxisGroup();
			ChartAxisModel.Axis2 categoryAxis, valueAxis;
			
			if (axisGroup == AxisGroup.Primary)
			{
				categoryAxis = chartArea.GetPrimaryCategoryAxis();
				valueAxis = chartArea.GetPrimaryValueAxis();
			}
			else
			{
				categoryAxis = chartArea.GetSecondaryCategoryAxis();
				valueAxis = chartArea.GetSecondaryValueAxis();
			}
			
			double minX, maxX;
			GetXRange(series, trendline, out minX, out maxX);
			
			double valueMin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MinValue) : valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MaxValue) : valueAxis.MaxValue;
			origin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(origin) : origin;
			
			double categoryRange, startOffset, endOffset;
			
			double majorUnit = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MajorUnit) : categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MaxValue) : categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MinValue) : categoryAxis.MinValue;
			
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = Charting.Axes.AxisRenderer.ConvertTimeUnit(DateAxisUnit.Days, categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit, 0, series.GetChartArea().GetDateSystem());
			
			if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
			{
				categoryRange = categoryMax - categoryMin;
				startOffset = minX - categoryMin;
				endOffset = maxX - categoryMin;
			}
			else
			{
				categoryRange = categoryMax - categoryMin + majorUnit;
				startOffset = minX - categoryMin + majorUnit / 2;
				endOffset = maxX - categoryMin + majorUnit - majorUnit / 2;
			}
			
			// Category offsets grow upward: without reversal they are subtracted from the plot's
			// bottom edge, and with reversal they are added to its top edge.
			double scale = plotArea.Height / categoryRange;
			
			double y1 = startOffset * scale;
			if (!categoryAxis.IsPlotOrderReversed)
				y1 = plotArea.Bottom - y1;
			else
				y1 = plotArea.Top + y1;
			
			// Value widths are added to the baseline, moving right, unless the value axis is
			// reversed. For example, a value span of 0 to 100 over a 300-pixel width turns a value
			// 50 above the origin into 150 pixels.
			double x1 = baseline;
			double startValue = EvaluateTrendline(trendline, minX);
			double startWidth = (startValue - origin) / (valueMax - valueMin) * plotArea.Width;
			if (!valueAxis.IsPlotOrderReversed)
				x1 += startWidth;
			else
				x1 -= startWidth;
			
			double y2 = endOffset * scale;
			if (!categoryAxis.IsPlotOrderReversed)
				y2 = plotArea.Bottom - y2;
			else
				y2 = plotArea.Top + y2;
			
			double x2 = baseline;
			double endValue = EvaluateTrendline(trendline, maxX);
			double endWidth = (endValue - origin) / (valueMax - valueMin) * plotArea.Width;
			if (!valueAxis.IsPlotOrderReversed)
				x2 += endWidth;
			else
				x2 -= endWidth;
			
			trendline.GetLine().DrawLine((float)x1, (float)y1, (float)x2, (float)y2);
			trendline.EndPoint = new System.Drawing.PointF((float)x2, (float)y2);
		}
		
		/// <summary>
		/// Vertical counterpart of DrawCurveHorizontal. It takes one sample per pixel of plot
		/// height, draws a smoothed curve, and stores the last sample in EndPoint.
		/// </summary>
		private static void DrawCurveVertical(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle plotArea, float baseline, double origin, CustomLegendItem trendline)
		{
			if (!trendline.GetLine().IsVisible())
				return;
			
			ChartRenderModels.ChartModel chartArea = series.GetChartArea();
			AxisGroup axisGroup = series.GetAxisGroup();
			ChartAxisModel.Axis2 categoryAxis, valueAxis;
			
			if (axisGroup == AxisGroup.Primary)
			{
				categoryAxis = chartArea.GetPrimaryCategoryAxis();
				valueAxis = chartArea.GetPrimaryValueAxis();
			}
			else
			{
				categoryAxis = chartArea.GetSecondaryCategoryAxis();
				valueAxis = chartArea.GetSecondaryValueAxis();
			}
			
			double valueMin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MinValue) : valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MaxValue) : valueAxis.MaxValue;
			origin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(origin) : origin;
			
			double minX, maxX;
			GetXRange(series, trendline, out minX, out maxX);
			
			double categoryRange = 0;
			
			double majorUnit = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MajorUnit) : categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MaxValue) : categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MinValue) : categoryAxis.MinValue;
			
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = Charting.Axes.AxisRenderer.ConvertTimeUnit(DateAxisUnit.Days, categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit, 0, series.GetChartArea().GetDateSystem());
			
			if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
				categoryRange = categoryMax - categoryMin;
			else
				categoryRange = categoryMax - categoryMin + majorUnit;
			
			System.Collections.IList points = new System.Collections.ArrayList();
			// Unlike the horizontal version, sampling here runs over the full minX to maxX range
			// without clamping it to the category axis limits.
			double step = categoryRange / plotArea.Height;
			double xValue = minX;
			
			while (xValue <= maxX)
			{
				double y;
				
				if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
					y = (xValue - categoryMin) * plotArea.Height / categoryRange;
				else
					y = (xValue - categoryMin + majorUnit / 2) * plotArea.Height / categoryRange;
				
				if (!categoryAxis.IsPlotOrderReversed)
					y = plotArea.Bottom - y;
				else
					y = plotArea.Top + y;
				
				double x = baseline;
				double value = EvaluateTrendline(trendline, xValue);
				double width = (value - origin) / (valueMax - valueMin) * plotArea.Width;
				
				if (!valueAxis.IsPlotOrderReversed)
					x += width;
				else
					x -= width;
				
				System.Drawing.PointF point = new System.Drawing.PointF((float)x, (float)y);
				
				points.Add(point);
				
				xValue += step;
			}
			DrawCurveThroughPoints(context, points, trendline, true);
			
			if (points.Count > 0)
				trendline.EndPoint = (System.Drawing.PointF)points[points.Count - 1];
		}
		
		/// <summary>
		/// Vertical counterpart of DrawMovingAverageHorizontal. Each window's average sets the
		/// horizontal position from the baseline, and the window's last X value sets the vertical
		/// position along the category axis.
		/// </summary>
		private static void DrawMovingAverageVertical(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle plotArea, float baseline, double origin, CustomLegendItem trendline)
		{
			if (!trendline.GetLine().IsVisible())
				return;
			
			ChartRenderModels.ChartModel chartArea = series.GetChartArea();
			AxisGroup axisGroup = series.GetAxisGroup();
			ChartAxisModel.Axis2 categoryAxis, valueAxis;
			
			if (axisGroup == AxisGroup.Primary)
			{
				categoryAxis = chartArea.GetPrimaryCategoryAxis();
				valueAxis = chartArea.GetPrimaryValueAxis();
			}
			else
			{
				categoryAxis = chartArea.GetSecondaryCategoryAxis();
				valueAxis = chartArea.GetSecondaryValueAxis();
			}
			
			double valueMin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MinValue) : valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MaxValue) : valueAxis.MaxValue;
			origin = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(origin) : origin;
			
			double minX, maxX;
			GetXRange(series, trendline, out minX, out maxX);
			
			double categoryRange = 0;
			
			double majorUnit = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MajorUnit) : categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MaxValue) : categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic ? categoryAxis.ToLogValue(categoryAxis.MinValue) : categoryAxis.MinValue;
			
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = Charting.Axes.AxisRenderer.ConvertTimeUnit(DateAxisUnit.Days, categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit, 0, series.GetChartArea().GetDateSystem());
			
			if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
				categoryRange = categoryMax - categoryMin;
			else
				categoryRange = categoryMax - categoryMin + majorUnit;
			
			double scale = plotArea.Height / categoryRange;
			
			System.Collections.IList points = new System.Collections.ArrayList();
			DataPointCollection dataPoints = series.GetDataPoints();
			System.Collections.ArrayList pointList = dataPoints.GetPointList();
			
			for (int index = trendline.Period - 1; index < pointList.Count; index++)
			{
				DataPoint dataPoint = (DataPoint)pointList[index];
				double average;
				
				if (!IsMovingAverageEmpty(index, trendline.Period, pointList, out average))
				{
					double y;
					
					if (!categoryAxis.AxisBetweenCategories && !chartArea.IsDataTableShown)
						y = (dataPoint.XValue - categoryMin) * scale;
					else
						y = (dataPoint.XValue - categoryMin + majorUnit / 2) * scale;
					
					if (!categoryAxis.IsPlotOrderReversed)
						y = plotArea.Bottom - y;
					else
						y = plotArea.Top + y;
					
					double x = baseline;
					double width = (average - origin) / (valueMax - valueMin) * plotArea.Width;
					
					if (!valueAxis.IsPlotOrderReversed)
						x += width;
					else
						x -= width;
					
					System.Drawing.PointF point = new System.Drawing.PointF((float)x, (float)y);
					
					points.Add(point);
				}
			}
			
			DrawCurveThroughPoints(context, points, trendline, false);
		}
		
		/// <summary>
		/// Averages the Period points that end at endIndex, skipping null and empty points. It
		/// returns true, with average 0, only when every point in the window is missing. For
		/// example, with period 3 and Y values 2, empty and 6, the sum is 8 with one point missing,
		/// giving an average of 4 and a return value of false. The caller has to ensure endIndex -
		/// period + 1 is not negative.
		/// </summary>
		private static bool IsMovingAverageEmpty(int endIndex, int period, System.Collections.ArrayList points, out double average)
		{
			double sum = 0;
			int missing = 0;
			
			for (int index = endIndex - period + 1; index <= endIndex; index++)
			{
				DataPoint dataPoint = (DataPoint)points[index];
				
				if (dataPoint == null || dataPoint.IsEmpty())
					missing++;
				else
					sum += dataPoint.YValue;
			}
			
			if (period == missing)
			{
				average = 0;
				return true;
			}
			
			average = sum / (period - missing);
			return false;
		}
		
		/// <summary>
		/// Evaluates the fitted equation at x using the coefficient layout the fit methods produce.
		/// Power is c1·x^c0, Exponential is c1·e^(c0·x), Linear is c0·x + c1, and Logarithmic is
		/// c0·ln x + c1. Polynomial is a sum in which coefficients[0] multiplies the highest power
		/// and the last coefficient is the constant term. Any other kind evaluates to 0.
		/// </summary>
		private static double EvaluateTrendline(CustomLegendItem trendline, double x)
		{
			double[] coefficients = trendline.GetCoefficients();
			
			switch (trendline.Type)
			{
				case TrendlineKind.Power:
					return coefficients[1] * System.Math.Pow(x, coefficients[0]);
				
				case TrendlineKind.Exponential:
					return coefficients[1] * System.Math.Pow(2.718281828459045, coefficients[0] * x);
				
				case TrendlineKind.Linear:
					return coefficients[0] * x + coefficients[1];
				
				case TrendlineKind.Logarithmic:
					return coefficients[0] * System.Math.Log(x) + coefficients[1];
				
				case TrendlineKind.Polynomial:
					double value = 0;
					// Example: coefficients {2, 3, 1} at x = 2 give 2·4 + 3·2 + 1 = 15.
					for (int i = 0; i < coefficients.Length; i++)
						value += coefficients[i] * System.Math.Pow(x, coefficients.Length - 1 - i);
					return value;
				
				default:
					return 0;
			}
		}
		
		/// <summary>
		/// Needs at least two points. Smooth mode uses a GDI+ cardinal spline; otherwise the points
		/// are joined by straight lines in an open figure.
		/// </summary>
		internal static void DrawCurveThroughPoints(RenderTargets.RenderContext context, System.Collections.IList points, CustomLegendItem trendline, bool smooth)
		{
			// The untyped list is copied into an array because GraphicsPath.AddCurve and AddLines
			// take PointF arrays.
			System.Drawing.PointF[] pointArray = new System.Drawing.PointF[points.Count];
			
			points.CopyTo(pointArray, 0);
			
			if (pointArray.Length > 1)
			{
				System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
				
				// GraphicsPath.AddCurve uses GDI+'s default tension and passes through every
				// point. AddLines joins consecutive points with straight segments.
				if (smooth)
					path.AddCurve(pointArray);
				else
					path.AddLines(pointArray);
				
				trendline.GetLine().DrawPath(path);
			}
		}
		
		/// <summary>
		/// Builds the parallel Y and X arrays used for fitting. It makes three passes over the data
		/// points: the smallest X value, then the count of usable points, then the fill. Null
		/// points, empty points and points without an X value are all left out. For example, five
		/// points with one empty give arrays of length four, in the original order.
		/// </summary>
		private static void CollectValues(K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, ChartAxisModel.Axis2 axis, out double[] yValues, out double[] xValues)
		{
			// minX starts at int.MaxValue, so it keeps that value if no point has a usable X.
			double minX = int.MaxValue;
			
			int i;
			DataPoint point;
			
			for (i = 0; i < series.GetDataPoints().Count; i++)
			{
				point = series.GetDataPoints().GetPoint(i);
				
				if (point != null && !point.IsEmpty() && !point.IsXValueMissing() && point.XValue < minX)
					minX = point.XValue;
			}
			
			int count = series.GetDataPoints().Count;
			int j;
			DataPoint candidate;
			
			for (j = 0; j < series.GetDataPoints().Count; j++)
			{
				candidate = series.GetDataPoints().GetPoint(j);
				
				if (candidate == null || candidate.IsEmpty() || candidate.IsXValueMissing())
					count--;
			}
			
			// The arrays are sized from the count pass, so the fill pass must apply exactly the
			// same exclusion test, or next would overrun or leave unused slots.
			yValues = new double[count];
			xValues = new double[count];
			
			int next = 0;
			
			for (int k = 0; k < series.GetDataPoints().Count; k++)
			{
				DataPoint dataPoint = series.GetDataPoints().GetPoint(k);
				
				if (dataPoint != null && !dataPoint.IsEmpty() && !dataPoint.IsXValueMissing())
				{
					yValues[next] = dataPoint.YValue;
					
					if (dataPoint.IsXValueMissing())
						xValues[next] = minX;
					else
						xValues[next] = dataPoint.XValue;
					
					next++;
				}
			}
		}
		
		/// <summary>
		/// Finds the X range over which a trendline is drawn. It takes the minimum and maximum X of
		/// every non-null point with an X value, then widens the range by the trendline's Backward
		/// and Forward amounts. Empty points still count here, unlike in CollectValues. For
		/// example, X values 1 to 10 with Backward 2 and Forward 3 give -1 to 13.
		/// </summary>
		private static void GetXRange(K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, CustomLegendItem trendline, out double minX, out double maxX)
		{
			minX = int.MaxValue;
			maxX = int.MinValue;
			
			DataPointCollection dataPoints = series.GetDataPoints();
			
			bool first = true;
			
			for (int i = 0; i < dataPoints.Count; i++)
				if (dataPoints[i] != null && !dataPoints[i].IsXValueMissing())
				{
					double x = dataPoints[i].XValue;
					
					// The first qualifying point seeds both bounds, so the int.MaxValue and
					// int.MinValue starting values never survive when any point qualifies.
					if (first)
					{
						minX = x;
						maxX = x;
						first = false;
					}
					
					if (x < minX)
						minX = x;
					if (x > maxX)
						maxX = x;
				}
			
			// With no qualifying point, the range collapses to 0..0 before the Backward and
			// Forward extensions are applied.
			if (first)
			{
				minX = 0;
				maxX = 0;
			}
			
			minX = minX - trendline.Backward;
			maxX = maxX + trendline.Forward;
		}
		
		/// <summary>
		/// The drawing and label paths treat a trendline as unfitted when its coefficient array is
		/// null or any entry is NaN. Infinite coefficients still pass this check.
		/// </summary>
		private static bool HasValidCoefficients(double[] coefficients)
		{
			if (coefficients == null)
				return false;
			
			foreach (double coefficient in coefficients)
			{
				if (double.IsNaN(coefficient))
					return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Least-squares straight-line fit with X as the single regressor. The solver's result[0]
		/// holds the coefficients and result[2][0] holds R². EvaluateTrendline reads the first
		/// coefficient as the slope and coefficients[1] as the constant.
		/// </summary>
		private static double[] FitLinear(double[] yValues, double[] xValues, bool fixedIntercept, double intercept, out double rSquared)
		{
			double[][] regressors = new double[yValues.Length][];
			
			for (int i = 0; i < yValues.Length; i++)
				regressors[i] = new double[]{xValues[i]};
			
			object[][] result = null;
			
			// With a fixed intercept, that intercept is subtracted from every Y value, which
			// changes the caller's array, and the line is then fitted through the origin. For
			// example, intercept 5 and Y values 7 and 9 at X 1 and 2 become 2 and 4, which have
			// slope 2.
			if (fixedIntercept)
			{
				for (int j = 0; j < yValues.Length; j++)
					yValues[j] = yValues[j] - intercept;
				
				result = LeastSquaresSolver.SolveThroughOrigin(yValues, regressors);
			}
			else
				result = LeastSquaresSolver.Solve(yValues, regressors);
			
			double[] coefficients = new double[result[0].Length];
			
			for (int k = 0; k < coefficients.Length; k++)
			{
				coefficients[k] = (double)result[0][k];
				
				// When the intercept is fixed, the last coefficient is overwritten with it, so
				// evaluation adds back the amount that was subtracted from Y before fitting.
				if (k == coefficients.Length - 1)
				{
					if (fixedIntercept)
						coefficients[k] = intercept;
				}
			}
			
			rSquared = (double)result[2][0];
			return coefficients;
		}
		
		/// <summary>
		/// Polynomial least-squares fit that uses the powers x, x², … up to x^order as regressors.
		/// The fixed-intercept handling is the same as in FitLinear: Y is shifted, the fit goes
		/// through the origin, and the last coefficient is replaced with the intercept.
		/// </summary>
		private static double[] FitPolynomial(double[] yValues, double[] xValues, int order, bool fixedIntercept, double intercept, out double rSquared)
		{
			double[][] regressors = new double[xValues.Length][];
			
			// The order is capped at one less than the number of points. For example, three points
			// with order 4 are fitted as a quadratic.
			if (order > xValues.Length - 1)
				order = xValues.Length - 1;
			
			int i, j;
			
			for (i = 0; i < xValues.Length; i++)
			{
				regressors[i] = new double[order];
				// Each row is built by repeated multiplication. For example, x = 3 with order 3
				// gives {3, 9, 27}.
				regressors[i][0] = xValues[i];
				
				for (j = 1; j < order; j++)
					regressors[i][j] = xValues[i] * regressors[i][j - 1];
			}
			
			object[][] result = null;
			if (fixedIntercept)
			{
				for (int k = 0; k < yValues.Length; k++)
					yValues[k] = yValues[k] - intercept;
				
				result = LeastSquaresSolver.SolveThroughOrigin(yValues, regressors);
			}
			else
				result = LeastSquaresSolver.Solve(yValues, regressors);
			
			double[] coefficients = new double[result[0].Length];
			
			for (int n = 0; n < coefficients.Length; n++)
			{
				coefficients[n] = (double)result[0][n];
				
				if (n == coefficients.Length - 1)
				{
					if (fixedIntercept)
						coefficients[n] = intercept;
				}
			}
			
			rSquared = (double)result[2][0];
			return coefficients;
		}
		
		/// <summary>
		/// Power fit y = c1·x^c0, computed as a straight-line fit of ln y against ln x. Both input
		/// arrays are replaced by their logarithms, so zero or negative values give infinite or NaN
		/// logarithms, which flow into the fit.
		/// </summary>
		private static double[] FitPower(double[] yValues, double[] xValues, out double rSquared)
		{
			int i = 0;
			
			for (; i < yValues.Length; i++)
			{
				yValues[i] = System.Math.Log(yValues[i]);
				xValues[i] = System.Math.Log(xValues[i]);
			}
			
			double[] coefficients = FitLinear(yValues, xValues, false, 0, out rSquared);
			// The straight line's constant is ln c1, so it is exponentiated back. For example, a
			// fitted constant of ln 2 becomes 2.
			coefficients[1] = System.Math.Exp(coefficients[1]);
			
			return coefficients;
		}
		
		/// <summary>
		/// Logarithmic fit y = c0·ln x + c1. Only X is transformed, in place, and the line's slope
		/// and constant are used as they are.
		/// </summary>
		private static double[] FitLogarithmic(double[] yValues, double[] xValues, out double rSquared)
		{
			for (int i = 0; i < yValues.Length; i++)
				xValues[i] = System.Math.Log(xValues[i]);
			
			return FitLinear(yValues, xValues, false, 0, out rSquared);
		}
		
		/// <summary>
		/// Exponential fit y = c1·e^(c0·x), computed as a straight-line fit of ln y against x. The
		/// Y array is replaced by its logarithms. A fixed intercept is fitted in log space as
		/// ln(intercept).
		/// </summary>
		private static double[] FitExponential(double[] yValues, double[] xValues, bool fixedIntercept, double intercept, out double rSquared)
		{
			int i = 0;
			
			for (; i < yValues.Length; i++)
				yValues[i] = System.Math.Log(yValues[i]);
			
			double logIntercept = 0;
			
			if (fixedIntercept)
				logIntercept = System.Math.Log(intercept);
			
			double[] coefficients = FitLinear(yValues, xValues, fixedIntercept, logIntercept, out rSquared);
			
			// The stored constant is returned to the original scale. A fixed intercept is written
			// back unchanged, and a fitted constant is exponentiated, so ln 3 becomes 3.
			if (fixedIntercept)
				coefficients[1] = intercept;
			else
				coefficients[1] = System.Math.Exp(coefficients[1]);
			
			return coefficients;
		}
		
		/// <summary>
		/// Draws each visible, fitted trendline's label next to the EndPoint recorded while
		/// drawing, so it has to run after the trendlines are drawn. When the label has no text, an
		/// equation and/or an R² line is built from resource fragments and the coefficients.
		/// Otherwise the custom text is drawn, either as rich-text runs or as plain rotated text.
		/// </summary>
		internal static void DrawTrendlineLabels(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			bool isBarChart = false;
			
			// Bar-type charts place the label centred just below the end point. All other charts
			// place it to the left of the end point, centred vertically on it.
			if (series.GetChartType() == ChartEnums.ChartType2.Bar
			    || series.GetChartType() == ChartEnums.ChartType2.StackedBar
			    || series.GetChartType() == ChartEnums.ChartType2.PercentStackedBar)
				isBarChart = true;
			
			for (int index = 0; index < series.GetTrendlines().Count; index++)
			{
				CustomLegendItem trendline = series.GetTrendlines().Get(index);
				
				if (trendline.GetLine().IsVisible() && HasValidCoefficients(trendline.GetCoefficients()))
				{
					string text = null;
					
					if (trendline.GetLabel().Text == null)
					{
						System.Collections.ArrayList equationParts = new System.Collections.ArrayList();
						System.Collections.ArrayList rSquaredParts = new System.Collections.ArrayList();
						
						// equationParts holds either one string, or a base part, a superscript
						// part and optionally a tail part. Multi-part equations are measured and
						// drawn with the middle part in a smaller, raised font. The signs come
						// from the raw coefficients, and the magnitudes come from
						// FormatCoefficients.
						if (trendline.DisplayEquation)
						{
							double[] coefficients = trendline.GetCoefficients();
							string[] formatted = FormatCoefficients(series.GetChartArea(), trendline.GetCoefficients(), trendline);
							
							switch (trendline.Type)
							{
								case TrendlineKind.Exponential:
									text = Resources2.FeatureFlags.GetString(255064);
									if (coefficients[1] < 0)
										text += Resources2.FeatureFlags.GetString(255076);
									
									// A coefficient whose magnitude is exactly 1 gets a fixed
									// fragment instead of its formatted number.
									if (System.Math.Abs(coefficients[1]) == 1)
										text += Resources2.FeatureFlags.GetString(255084);
									else
										text = text + formatted[1] + Resources2.FeatureFlags.GetString(255090);
									
									equationParts.Add(text);
									text = "";
									
									if (coefficients[0] < 0)
										text += Resources2.FeatureFlags.GetString(255096);
									
									if (System.Math.Abs(coefficients[0]) == 1)
										text += Resources2.FeatureFlags.GetString(255106);
									else
										text = text + formatted[0] + Resources2.FeatureFlags.GetString(255112);
									
									equationParts.Add(text);
									break;
								
								case TrendlineKind.Linear:
									text = Resources2.FeatureFlags.GetString(255118);
									
									if (coefficients[0] < 0)
										text += Resources2.FeatureFlags.GetString(255130);
									
									if (System.Math.Abs(coefficients[0]) == 1)
										text += Resources2.FeatureFlags.GetString(255138);
									else
										text = text + formatted[0] + Resources2.FeatureFlags.GetString(255144);
									
									if (coefficients[1] != 0)
									{
										if (coefficients[1] > 0)
											text += Resources2.FeatureFlags.GetString(255150);
										else if (coefficients[1] < 0)
											text += Resources2.FeatureFlags.GetString(255160);
										
										text += formatted[1];
									}
									
									equationParts.Add(text);
									break;
								
								case TrendlineKind.Logarithmic:
									text = Resources2.FeatureFlags.GetString(255170);
									
									if (coefficients[0] < 0)
										text += Resources2.FeatureFlags.GetString(255182);
									
									if (System.Math.Abs(coefficients[0]) == 1)
										text += Resources2.FeatureFlags.GetString(255190);
									else
										text = text + formatted[0] + Resources2.FeatureFlags.GetString(255196);
									
									// A zero constant ends the case here, so the Logarithmic text
									// is only added to equationParts when the constant is
									// non-zero.
									if (coefficients[1] == 0)
										break;
									if (coefficients[1] > 0)
										text += Resources2.FeatureFlags.GetString(255210);
									else if (coefficients[1] < 0)
										text += Resources2.FeatureFlags.GetString(255220);
									
									text += formatted[1];
									equationParts.Add(text);
									break;
								
								case TrendlineKind.Polynomial:
									text = Resources2.FeatureFlags.GetString(255230);
									
									// With a zero leading coefficient, only the single text built
									// below is added, and the equation is then drawn on one line
									// without a superscript.
									if (coefficients[0] != 0)
									{
										if (coefficients[0] < 0)
											text += Resources2.FeatureFlags.GetString(255242);
										
										if (System.Math.Abs(coefficients[0]) == 1)
											text += Resources2.FeatureFlags.GetString(255250);
										else
											text = text + formatted[0] + Resources2.FeatureFlags.GetString(255256);
										
										equationParts.Add(text);
										
										equationParts.Add(Resources2.FeatureFlags.GetString(255262));
									}
									
									text = "";
									
									if (coefficients[1] != 0)
									{
										if (coefficients[1] < 0)
											text += Resources2.FeatureFlags.GetString(255268);
										else
											text += Resources2.FeatureFlags.GetString(255278);
										
										if (System.Math.Abs(coefficients[1]) == 1)
											text += Resources2.FeatureFlags.GetString(255288);
										else
											text = text + formatted[1] + Resources2.FeatureFlags.GetString(255294);
									}
									
									// The constant term is only read when the coefficient array
									// has more than two entries.
									if (coefficients.Length > 2 && coefficients[2] != 0)
									{
										if (coefficients[2] > 0)
											text += Resources2.FeatureFlags.GetString(255300);
										else if (coefficients[2] < 0)
											text += Resources2.FeatureFlags.GetString(255310);
										
										text += formatted[2];
									}
									
									equationParts.Add(text);
									break;
								
								case TrendlineKind.Power:
									text = Resources2.FeatureFlags.GetString(255320);
									if (coefficients[1] < 0)
										text += Resources2.FeatureFlags.GetString(255332);
									
									if (System.Math.Abs(coefficients[1]) == 1)
										text += Resources2.FeatureFlags.GetString(255340);
									else
										text = text + formatted[1] + Resources2.FeatureFlags.GetString(255346);
									
									equationParts.Add(text);
									
									text = "";
									if (coefficients[0] < 0)
										text += Resources2.FeatureFlags.GetString(255352);
									
									text += formatted[0];
									equationParts.Add(text);
									break;
							}
						}
						
						// The R² line is always three parts: a base, a superscript and the
						// formatted value, in the same layout as a multi-part equation.
						if (trendline.DisplayRSquared)
						{
							text = "";
							text += Resources2.FeatureFlags.GetString(255362);
							
							rSquaredParts.Add(text);
							
							rSquaredParts.Add(Resources2.FeatureFlags.GetString(255368));
							
							// By default the value is formatted with a resource format and
							// trailing zeros are trimmed. A label number format replaces that
							// format and turns trimming off, unless it matches one particular
							// resource string case-insensitively, in which case another resource
							// format is used and trimming stays on.
							bool trimZeros = true;
							
							string format = Resources2.FeatureFlags.GetString(255374);
							
							if (trendline.GetLabel().GetNumberFormat() != "")
							{
								format = trendline.GetLabel().GetNumberFormat();
								trimZeros = false;
								
								if (format.ToLower().Equals(Resources2.FeatureFlags.GetString(255390)))
								{
									format = Resources2.FeatureFlags.GetString(255408);
									trimZeros = true;
								}
							}
							
							text = Resources2.FeatureFlags.GetString(255424);
							
							string value = Localization.ResourceLookup.LookupString(series.GetChartArea().GetNumberFormat(), trendline.GetRSquared(), format);
							
							if (trimZeros)
							{
								// A value that formats to zero is shown again through a second
								// format. The text is split on 'E', the mantissa's trailing zeros
								// are trimmed, a fragment is appended, and then the exponent is
								// appended. double.Parse reads the text with the current culture.
								if (double.Parse(value) == 0)
								{
									value = trendline.GetRSquared().ToString(Resources2.FeatureFlags.GetString(255434));
									string[] parts = value.Split(new char[]{'E'});
									
									if (parts.Length > 1)
									{
										value = TrimTrailingZeros(parts[0]) + Resources2.FeatureFlags.GetString(255454);
										
										for (int i = 1; i < parts.Length; i++)
											value += parts[i];
									}
								}
								else
									value = TrimTrailingZeros(value);
							}
							
							text += value;
							rSquaredParts.Add(text);
						}
						
						string equation = "";
						
						int partIndex;
						
						for (partIndex = 0; partIndex < equationParts.Count; partIndex++)
							equation += (string)equationParts[partIndex];
						
						string rSquared = "";
						
						for (int rIndex = 0; rIndex < rSquaredParts.Count; rIndex++)
							rSquared += (string)rSquaredParts[rIndex];
						
						if (equation != "" || rSquared != "")
						{
							LabelOptions label = trendline.GetLabel();
							
							// The superscript font is 70% of the label font's size in the same
							// family.
							System.Drawing.Font superscriptFont = new System.Drawing.Font(label.GetTextBox().Font.FontFamily, label.GetTextBox().Font.Size * 0.7f);
							
							System.Drawing.SizeF equationSize = new System.Drawing.SizeF(0, 0);
							
							// A single-part equation is measured as one string. Otherwise the
							// widths of the base, superscript and tail are added together, and the
							// height comes from the base part alone.
							if (equationParts.Count > 0)
								if (equationParts.Count == 1)
									equationSize = TextMeasurement.TextMeasurer.MeasureString(context, equation, label.GetTextBox().Font);
								else
								{
									string basePart = (string)equationParts[0];
									
									System.Drawing.SizeF baseSize = TextMeasurement.TextMeasurer.MeasureString(context, basePart, label.GetTextBox().Font);
									
									equationSize.Width += baseSize.Width;
									equationSize.Height += baseSize.Height;
									
									string superscriptPart = (string)equationParts[1];
									
									System.Drawing.SizeF superscriptSize = TextMeasurement.TextMeasurer.MeasureString(context, superscriptPart, superscriptFont);
									
									equationSize.Width += superscriptSize.Width;
									
									if (equationParts.Count > 2)
									{
										string tailPart = (string)equationParts[2];
										
										System.Drawing.SizeF tailSize = TextMeasurement.TextMeasurer.MeasureString(context, tailPart, label.GetTextBox().Font);
										
										equationSize.Width += tailSize.Width;
									}
								}
							
							System.Drawing.SizeF rSquaredSize = new System.Drawing.SizeF(0, 0);
							
							if (rSquaredParts.Count > 0)
							{
								string rBasePart = (string)rSquaredParts[0];
								
								System.Drawing.SizeF rBaseSize = TextMeasurement.TextMeasurer.MeasureString(context, rBasePart, label.GetTextBox().Font);
								
								rSquaredSize.Width += rBaseSize.Width;
								rSquaredSize.Height += rBaseSize.Height;
								
								string rSuperscriptPart = (string)rSquaredParts[1];
								
								System.Drawing.SizeF rSuperscriptSize = TextMeasurement.TextMeasurer.MeasureString(context, rSuperscriptPart, superscriptFont);
								
								rSquaredSize.Width += rSuperscriptSize.Width;
								
								string rTailPart = (string)rSquaredParts[2];
								
								System.Drawing.SizeF rTailSize = TextMeasurement.TextMeasurer.MeasureString(context, rTailPart, label.GetTextBox().Font);
								
								rSquaredSize.Width += rTailSize.Width;
							}
							
							// The raise is a quarter of the line height. Base and tail text are
							// drawn that far below the line top and the superscript sits at the
							// top, so the box is made taller by the raise.
							float equationRaise = equationSize.Height / 4;
							
							if (equationParts.Count > 1)
								equationSize.Height += equationRaise;
							
							float rSquaredRaise = rSquaredSize.Height / 4;
							
							if (equationParts.Count > 1)
								rSquaredSize.Height += rSquaredRaise;
							
							// The box is as wide as the wider line and as tall as both lines
							// together. The narrower line is later centred by half the width
							// difference.
							float width = (equationSize.Width > rSquaredSize.Width) ? equationSize.Width : rSquaredSize.Width;
							
							float height = equationSize.Height + rSquaredSize.Height;
							
							System.Drawing.RectangleF bounds = new System.Drawing.RectangleF(trendline.EndPoint.X - width - 8, trendline.EndPoint.Y - height / 2, width, height);
							
							if (isBarChart)
								bounds = new System.Drawing.RectangleF(trendline.EndPoint.X - width / 2, trendline.EndPoint.Y + 10, width, height);
							
							// The text box's layout may adjust the requested rectangle, so the
							// final bounds are read back from it and then kept inside the plot
							// area before the fill and border are drawn.
							label.GetTextBox().RequestedBounds = System.Drawing.Rectangle.Round(bounds);
							label.GetTextBox().UpdateLayout();
							System.Drawing.RectangleF textBounds = new System.Drawing.RectangleF(label.GetTextBox().Bounds.X, label.GetTextBox().Bounds.Y, label.GetTextBox().Bounds.Width, label.GetTextBox().Bounds.Height);
							
							trendline.GetLine().GetPlotArea().ClampToBounds(ref textBounds);
							
							System.Drawing.RectangleF frame = textBounds;
							// The background and border frame extends 2 pixels on each side and 4
							// pixels above and below the text.
							frame.Inflate(2, 4);
							
							label.GetTextBox().GetFill().Fill(frame);
							label.GetTextBox().GetBorder().Draw(frame);
							
							System.Drawing.PointF location = textBounds.Location;
							
							float equationIndent = 0;
							
							float rSquaredIndent = 0;
							
							if (equationSize.Width > rSquaredSize.Width)
								rSquaredIndent = (equationSize.Width - rSquaredSize.Width) / 2;
							else
								equationIndent = (rSquaredSize.Width - equationSize.Width) / 2;
							
							// When drawing a multi-part equation, the base is lowered by the
							// raise, the superscript is drawn raised at the base's right edge, and
							// the tail is lowered again after the superscript's measured width.
							if (equationParts.Count > 0)
								if (equationParts.Count == 1)
									context.DrawString(equation, label.GetTextBox().Font, new System.Drawing.SolidBrush(label.GetTextBox().FontColor), location);
								else
								{
									location.X += equationIndent;
									location.Y += equationRaise;
									
									string basePart = (string)equationParts[0];
									
									context.DrawString(basePart, label.GetTextBox().Font, new System.Drawing.SolidBrush(label.GetTextBox().FontColor), location);
									System.Drawing.SizeF baseSize = TextMeasurement.TextMeasurer.MeasureString(context, basePart, label.GetTextBox().Font);
									
									location.X += baseSize.Width;
									location.Y -= equationRaise;
									
									string superscriptPart = (string)equationParts[1];
									
									context.DrawString(superscriptPart, superscriptFont, new System.Drawing.SolidBrush(label.GetTextBox().FontColor), location);
									
									if (equationParts.Count > 2)
									{
										System.Drawing.SizeF superscriptSize = TextMeasurement.TextMeasurer.MeasureString(context, superscriptPart, superscriptFont);
										
										location.X += superscriptSize.Width;
										location.Y += equationRaise;
										
										string tailPart = (string)equationParts[2];
										
										context.DrawString(tailPart, label.GetTextBox().Font, new System.Drawing.SolidBrush(label.GetTextBox().FontColor), location);
									}
								}
							
							if (rSquaredParts.Count > 0)
							{
								// The R² line starts at the left edge of the box, below the
								// equation's height, and is shifted by its centring indent.
								location.X = textBounds.X;
								location.Y = textBounds.Y + equationSize.Height;
								location.X += rSquaredIndent;
								location.Y += rSquaredRaise;
								
								string rBasePart = (string)rSquaredParts[0];
								
								context.DrawString(rBasePart, label.GetTextBox().Font, new System.Drawing.SolidBrush(label.GetTextBox().FontColor), location);
								
								System.Drawing.SizeF rBaseSize = TextMeasurement.TextMeasurer.MeasureString(context, rBasePart, label.GetTextBox().Font);
								
								location.X += rBaseSize.Width;
								location.Y -= rSquaredRaise;
								
								string rSuperscriptPart = (string)rSquaredParts[1];
								
								context.DrawString(rSuperscriptPart, superscriptFont, new System.Drawing.SolidBrush(label.GetTextBox().FontColor), location);
								
								if (rSquaredParts.Count > 2)
								{
									System.Drawing.SizeF rSuperscriptSize = TextMeasurement.TextMeasurer.MeasureString(context, rSuperscriptPart, superscriptFont);
									
									location.X += rSuperscriptSize.Width;
									location.Y += rSquaredRaise;
									
									string rTailPart = (string)rSquaredParts[2];
									
									context.DrawString(rTailPart, label.GetTextBox().Font, new System.Drawing.SolidBrush(label.GetTextBox().FontColor), location);
								}
							}
						}
					}
					else
					{
						text = trendline.GetLabel().Text;
						
						// Rich-text labels take their size from the text box rather than from
						// measurement, and are laid out from the label's runs by DrawRichLabel.
						if (trendline.GetLabel().IsRichText())
						{
							LabelOptions label = trendline.GetLabel();
							
							System.Drawing.Size size = new System.Drawing.Size(label.GetTextBox().Width, label.GetTextBox().Height);
							
							System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle((int)trendline.EndPoint.X - size.Width - 8, (int)trendline.EndPoint.Y - size.Height / 2, size.Width, size.Height);
							
							if (isBarChart)
								rectangle = new System.Drawing.Rectangle((int)trendline.EndPoint.X - size.Width / 2, (int)trendline.EndPoint.Y + 10, size.Width, size.Height);
							
							label.GetTextBox().RequestedBounds = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
							label.GetTextBox().UpdateLayout();
							System.Drawing.RectangleF textBounds = new System.Drawing.RectangleF(label.GetTextBox().Bounds.X, label.GetTextBox().Bounds.Y, label.GetTextBox().Width, label.GetTextBox().Bounds.Height);
							
							DrawRichLabel(context, textBounds, label);
						}
						else if (text != "")
						{
							// Plain custom text is measured with its rotation and alignment, using
							// the plot area's size as the available space. It is placed the same
							// way as the automatic label, and its frame is inflated only
							// vertically.
							LabelOptions label = trendline.GetLabel();
							
							System.Drawing.SizeF available = new System.Drawing.SizeF(trendline.GetLine().GetPlotArea().Width, trendline.GetLine().GetPlotArea().Height);
							
							System.Drawing.Size size = TextMeasurement.TextMeasurer.MeasureRotatedText(context, text, label.Rotation, label.GetTextBox().Font, available, label.TextHorizontalAlignment, label.TextVerticalAlignment);
							
							System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle((int)trendline.EndPoint.X - size.Width - 8, (int)trendline.EndPoint.Y - size.Height / 2, size.Width, size.Height);
							
							if (isBarChart)
								rectangle = new System.Drawing.Rectangle((int)trendline.EndPoint.X - size.Width / 2, (int)trendline.EndPoint.Y + 10, size.Width, size.Height);
							
							label.GetTextBox().RequestedBounds = new System.Drawing.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
							label.GetTextBox().UpdateLayout();
							System.Drawing.RectangleF textBounds = new System.Drawing.RectangleF(label.GetTextBox().Bounds.X, label.GetTextBox().Bounds.Y, label.GetTextBox().Bounds.Width, label.GetTextBox().Bounds.Height);
							
							trendline.GetLine().GetPlotArea().ClampToBounds(ref textBounds);
							
							System.Drawing.RectangleF frame = textBounds;
							frame.Inflate(0, 4);
							
							label.GetTextBox().GetFill().Fill(frame);
							label.GetTextBox().GetBorder().Draw(frame);
							
							ChartLabelFormatting.LabelFormatter.DrawText(context, label, System.Drawing.Rectangle.Round(textBounds), text, label.Rotation, label.GetTextBox().Font, label.GetTextBox().FontColor, label.TextHorizontalAlignment, label.TextVerticalAlignment);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Lays out and draws the label's formatted runs inside bounds, with the label's horizontal
		/// and vertical alignment converted into text-format alignments.
		/// </summary>
		private static void DrawRichLabel(RenderTargets.RenderContext context, System.Drawing.RectangleF bounds, LabelOptions label)
		{
			TextFormat format = new TextFormat();
			
			format.SetAlignment(TextMeasurement.TextMeasurer.ToStringAlignment(label.TextHorizontalAlignment));
			format.SetLineAlignment(TextMeasurement.TextMeasurer.ToStringAlignment(label.TextVerticalAlignment));
			
			RichTextLayout.TextBlockLayout layout = new RichTextLayout.TextBlockLayout(bounds, format, label.GetRuns(), label.GetTextBox().Font);
			
			layout.Draw(context);
		}
		
		/// <summary>
		/// Removes trailing '0' and decimal-separator characters from the end of the text. For
		/// example, "0.8500" becomes "0.85" and "2.000" becomes "2". Null or empty input returns an
		/// empty string.
		/// </summary>
		/// <summary>
		/// The equation's coefficients as text, without their signs (the equation writes the signs
		/// itself), in the number format of the trendline's label or, without one, the general
		/// format.
		/// </summary>
		internal static string[] FormatCoefficients(ChartRenderModels.ChartModel chart, double[] coefficients, CustomLegendItem trendline)
		{
			// An empty label number format is passed on as null.
			string format = trendline.GetLabel() != null ? trendline.GetLabel().GetNumberFormat() : "";
			if (format == "")
				format = null;
			string[] formatted = new string[coefficients.Length];
			// Absolute values are formatted because the equation writes signs itself. For example,
			// -2.5 is formatted as 2.5, and DrawTrendlineLabels adds the minus fragment from its
			// own coefficients[i] < 0 check.
			for (int i = 0; i < coefficients.Length; i++)
				formatted[i] = Localization.ResourceLookup.LookupString(chart.GetNumberFormat(), System.Math.Abs(coefficients[i]), format);
			return formatted;
		}

		/// <summary>
		/// The decimal separator comes from the current culture's NumberFormatInfo and is taken as
		/// a single character, so this matches text produced under the same culture. The loop walks
		/// back from the last character while it is '0' or the separator.
		/// </summary>
		private static string TrimTrailingZeros(string text)
		{
			if (text != null && text != "")
			{
				char separator = System.Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
				int end = text.Length - 1;
				char ch = text[end];
				
				while (ch == '0' || ch == separator)
				{
					end--;
					if (end < 0)
						break;
					
					ch = text[end];
				}
				
				return text.Substring(0, end + 1);
			}
			
			return "";
		}
	}
}
