using System;

namespace TrendlineRendering
{
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Globalization;
	using System.Drawing.Text;

	internal partial struct SeriesRenderer
	{
		// Trendline calculation
		internal static void CalculateTrendlines(ChartRenderModels.ChartModel model)
		{
			ChartSeriesLists.ChartSeriesList seriesList = model.method_7();

			foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in seriesList)
			{
				if (series.method_11().Count == 0)
					continue;

				ChartAxisModel.Axis2 axis;
				if (series.PlotOnSecondAxis)
					axis = model.method_2();
				else
					axis = model.method_1();

				for (int index = 0; index < series.method_11().Count; index++)
				{
					double[] yValues;
					double[] xValues;
					// Null points and points flagged by IsEmpty or IsXValueMissing are excluded, so
					// the arrays can be shorter than the series; fewer than two remaining points
					// skip the fit below.
					GetTrendlineData(series, axis, out yValues, out xValues);
					// Fresh arrays are fetched for every trendline because the fit methods
					// overwrite yValues and xValues in place (log transforms, intercept shifts),
					// so sharing them between trendlines would corrupt the next fit.
					double rSquared = 0;
					SeriesTrendlines.SeriesTrendline trendline = series.method_11().XQrNkJRlr(index);
					if (!(trendline.method_0().BNfuvV6Za()
							&& (xValues.Length >= 2 && yValues.Length >= 2)))
						continue;
					switch (trendline.Type)
					{
						case TrendlineKinds.TrendlineKind.Exponential:
							trendline.method_5(FitExponential(
									yValues, xValues, trendline.method_2(),
									trendline.Intercept, out rSquared));
							break;
						case TrendlineKinds.TrendlineKind.Linear:
							trendline.method_5(FitLinear(
									yValues, xValues, trendline.method_2(),
									trendline.Intercept, out rSquared));
							break;
						case TrendlineKinds.TrendlineKind.Logarithmic:
							trendline.method_5(FitLogarithmic(yValues, xValues,
									out rSquared));
							break;
						case TrendlineKinds.TrendlineKind.Polynomial:
							trendline.method_5(FitPolynomial(
									yValues, xValues,
									trendline.Order, trendline.method_2(),
									trendline.Intercept, out rSquared));
							break;
						case TrendlineKinds.TrendlineKind.Power:
							trendline.method_5(FitPower(yValues, xValues, out rSquared));
							break;
						default:
							break;
					}

					// Moving average and any other type fall through the switch without a fit, so
					// rSquared is stored as 0 for them and the coefficients are left as they were.
					trendline.method_7(rSquared);
				}
			}
		}
		// Trendline drawing
		internal static void DrawSeries(RenderTargets.RenderContext context,
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, Rectangle plotArea,
				float originPixel, double originValue)
		{
			// Nothing is drawn when this check on the plot area holds.
			if (AxisLayoutMath.AxisMath.RE3eQZVhk(plotArea))
				return;

			for (int index = 0; index < series.method_11().Count; index++)
			{
				SeriesTrendlines.SeriesTrendline trendline = series.method_11()
						.XQrNkJRlr(index);

				// Trendlines are drawn only when their style check passes and their stored
				// coefficients are non-null and contain no NaN.
				if (trendline.method_0().BNfuvV6Za() && HasValidCoefficients(trendline.method_4()))
				{
					switch (trendline.Type)
					{
						case TrendlineKinds.TrendlineKind.Linear:
							DrawLinearTrendline(context, series, plotArea, originPixel, originValue,
									trendline);
							break;
						case TrendlineKinds.TrendlineKind.MovingAverage:
							DrawMovingAverageTrendline(context, series, plotArea, originPixel, originValue,
									trendline);
							break;
						case TrendlineKinds.TrendlineKind.Exponential:
						case TrendlineKinds.TrendlineKind.Logarithmic:
						case TrendlineKinds.TrendlineKind.Polynomial:
						case TrendlineKinds.TrendlineKind.Power:
							DrawCurveTrendline(context, series, plotArea, originPixel, originValue,
									trendline);
							break;
					}
				}
			}
		}

		private static void DrawLinearTrendline(RenderTargets.RenderContext context,
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, Rectangle plotArea,
				float originPixel, double originValue, SeriesTrendlines.SeriesTrendline trendline)
		{
			if (!trendline.method_0().BNfuvV6Za())
				return;

			ChartRenderModels.ChartModel model = series.d459woTNm();
			SeriesAxisGroups.AxisGroup axisGroup = series.method_21();
			ChartAxisModel.Axis2 categoryAxis;
			ChartAxisModel.Axis2 valueAxis;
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

			double startX;
			double endX;
			GetXRange(series, trendline, out startX, out endX);

			// On a logarithmic value axis the bounds and the origin are all passed through
			// EsGO2c6q5, so the three share one scale before the value-to-pixel ratio is taken.
			double valueMin = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MinValue)
					: valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MaxValue)
					: valueAxis.MaxValue;
			originValue = valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.EsGO2c6q5(originValue) : originValue;
			double categoryRange = 0;
			double majorUnit = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MajorUnit)
					: categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MaxValue)
					: categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MinValue)
					: categoryAxis.MinValue;
			// On a time-scale axis the major unit is re-expressed in days so that it is in the
			// same units as the x values it is added to.
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = AxisRendering.AxisLabelRenderer
						.AddUnits(
							DateAxisUnits.DateAxisUnit.Days,
							categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit,
							0,
							series.d459woTNm().IsDate1904());
			double startOffset;
			double endOffset;
			// When points sit between categories (or a data table is shown), the axis gains one
			// extra major unit and every point shifts right by half a unit. With min 1, max 5 and
			// unit 1 the range is 5, so x = 1 maps to 0.5/5 of the width, not to the left edge.
			if (!categoryAxis.AxisBetweenCategories && !model.IsDataTableShown)
			{
				categoryRange = categoryMax - categoryMin;
				startOffset = startX - categoryMin;
				endOffset = endX - categoryMin;
			}
			else
			{
				categoryRange = categoryMax - categoryMin + majorUnit;
				startOffset = startX - categoryMin + majorUnit / 2;
				// majorUnit − majorUnit / 2 equals half a unit, the same shift as the start point.
				endOffset = endX - categoryMin + majorUnit - majorUnit / 2;
			}

			double scale = plotArea.Width / categoryRange;
			double x1 = startOffset * scale;
			if (categoryAxis.IsPlotOrderReversed)
				x1 = plotArea.Right - x1;
			else
				x1 = plotArea.Left + x1;
			double y1 = originPixel;
			double startValue = EvaluateTrendline(trendline, startX);
			// Pixel offset from the origin line is proportional to the distance from originValue
			// over the full axis span: value 30, origin 0, axis 0..100 and height 200 give 60
			// pixels.
			double startDelta = (startValue - originValue) / (valueMax - valueMin) * plotArea.Height;
			// Screen y grows downward, so a larger value moves up (subtract) unless the value axis
			// is reversed.
			if (!valueAxis.IsPlotOrderReversed)
				y1 -= startDelta;
			else
				y1 += startDelta;

			double x2 = endOffset * scale;
			if (categoryAxis.IsPlotOrderReversed)
				x2 = plotArea.Right - x2;
			else
				x2 = plotArea.Left + x2;
			double y2 = originPixel;
			double endValue = EvaluateTrendline(trendline, endX);
			double endDelta = (endValue - originValue) / (valueMax - valueMin) * plotArea.Height;
			if (!valueAxis.IsPlotOrderReversed)
				y2 -= endDelta;
			else
				y2 += endDelta;

			Charting.Pens.PenRenderer.DrawLine(context, (float)x1, (float)y1,
				(float)x2, (float)y2, trendline.method_0());
			// The end point is stored so that DrawDataLabels can anchor the equation label next to
			// it; drawing must happen before labels are laid out.
			trendline.XSdBpr4EZ = new PointF((float)x2, (float)y2);
		}

		private static void DrawCurveTrendline(RenderTargets.RenderContext context,
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, Rectangle plotArea,
				float originPixel, double originValue, SeriesTrendlines.SeriesTrendline trendline)
		{
			if (!trendline.method_0().BNfuvV6Za())
				return;

			ChartRenderModels.ChartModel model = series.d459woTNm();
			SeriesAxisGroups.AxisGroup axisGroup =
					series.method_21();
			ChartAxisModel.Axis2 categoryAxis;
			ChartAxisModel.Axis2 valueAxis;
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

			double valueMin = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MinValue)
					: valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MaxValue)
					: valueAxis.MaxValue;
			originValue = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(originValue)
					: originValue;
			double startX;
			double endX;
			GetXRange(series, trendline, out startX, out endX);
			double categoryRange = 0;
			double majorUnit = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MajorUnit)
					: categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MaxValue)
					: categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MinValue)
					: categoryAxis.MinValue;
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = AxisRendering.AxisLabelRenderer
						.AddUnits(
							DateAxisUnits.DateAxisUnit.Days,
							categoryAxis.MajorUnitScale, (int)categoryAxis
								.MajorUnit,
							0, series.d459woTNm()
								.IsDate1904());
			if (!categoryAxis.AxisBetweenCategories &&
					!model.IsDataTableShown)
				categoryRange = categoryMax - categoryMin;
			else
				categoryRange = categoryMax - categoryMin + majorUnit;
			IList points = new ArrayList();
			// One step per pixel of plot width: a category range of 10 over 500 pixels samples x
			// every 0.02, so the curve resolution follows the plot size.
			double step = categoryRange / (double)plotArea.Width;
			// Sampling is clamped to the axis range, so Backward and Forward extensions never draw
			// outside the category bounds on upright charts.
			double fromX = startX < categoryMin ? categoryMin : startX;
			double toX = endX > categoryMax ? categoryMax : endX;
			double xValue;
			for (xValue = fromX; xValue <= toX; xValue += step)
			{
				double pixelX;
				if (!categoryAxis.AxisBetweenCategories &&
						!model.IsDataTableShown)
					pixelX = (xValue - categoryMin) *
							(double)plotArea.Width / categoryRange;
				else
					pixelX = (xValue - categoryMin +
								(double)majorUnit / 2) *
							(double)plotArea.Width / categoryRange;
				if (categoryAxis.IsPlotOrderReversed)
					pixelX = plotArea.Right - pixelX;
				else
					pixelX = plotArea.Left + pixelX;
				double pixelY = originPixel;
				double value = EvaluateTrendline(trendline, xValue);
				double delta = (value - originValue) / (valueMax - valueMin) *
						(double)plotArea.Height;
				if (!valueAxis.IsPlotOrderReversed)
					pixelY -= delta;
				else
					pixelY += delta;

				PointF point = new PointF((float)pixelX,
						(float)pixelY);
				points.Add(point);
			}

			DrawPolyline(context, points, trendline, true);
			// The label anchor is the last sampled point; when no samples are produced the
			// previous anchor is kept.
			if (points.Count > 0)
				trendline.XSdBpr4EZ = (PointF)points[points.Count - 1];
		}

		private static void DrawMovingAverageTrendline(RenderTargets.RenderContext context,
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, Rectangle plotArea,
				float originPixel, double originValue, SeriesTrendlines.SeriesTrendline trendline)
		{
			if (!trendline.method_0().BNfuvV6Za())
				return;

			ChartRenderModels.ChartModel model = series.d459woTNm();
			SeriesAxisGroups.AxisGroup axisGroup = series.method_21();
			ChartAxisModel.Axis2 categoryAxis;
			ChartAxisModel.Axis2 valueAxis;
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

			double valueMin = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MinValue)
					: valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MaxValue)
					: valueAxis.MaxValue;
			originValue = valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.EsGO2c6q5(originValue) : originValue;
			double startX;
			double endX;
			GetXRange(series, trendline, out startX, out endX);
			double categoryRange = 0;
			double majorUnit = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MajorUnit)
					: categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MaxValue)
					: categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MinValue)
					: categoryAxis.MinValue;
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = AxisRendering.AxisLabelRenderer
						.AddUnits(
							DateAxisUnits.DateAxisUnit.Days,
							categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit,
							0,
							series.d459woTNm().IsDate1904());
			if (!categoryAxis.AxisBetweenCategories && !model.IsDataTableShown)
				categoryRange = categoryMax - categoryMin;
			else
				categoryRange = categoryMax - categoryMin + majorUnit;
			double scale = plotArea.Width / categoryRange;
			IList points = new ArrayList();
			SeriesDataPoints.DataPointCollection dataPoints = series.method_10();
			ArrayList pointList = dataPoints.XlFuBELOy();
			// The first average needs Period points, so vertices start at index Period − 1; with
			// Period 3 the first vertex sits at the third data point. Period must be at least 1 or
			// the window reads before the start of the list.
			for (int index = trendline.Period - 1; index < pointList.Count; index++)
			{
				ChartDataPoints.DataPoint dataPoint = (ChartDataPoints.DataPoint)pointList[index];
				double average;
				if (IsPeriodEmpty(index, trendline.Period, pointList, out average))
					continue;
				double pixelX;
				if (!categoryAxis.AxisBetweenCategories &&
						!model.IsDataTableShown)
					pixelX = (dataPoint.XValue - categoryMin) * scale;
				else
					pixelX = (dataPoint.XValue - categoryMin +
								(double)majorUnit / 2) * scale;
				if (categoryAxis.IsPlotOrderReversed)
					pixelX = plotArea.Right - pixelX;
				else
					pixelX = plotArea.Left + pixelX;
				double pixelY = originPixel;
				double delta = (average - originValue) / (valueMax - valueMin) *
						(double)plotArea.Height;
				if (!valueAxis.IsPlotOrderReversed)
					pixelY -= delta;
				else
					pixelY += delta;

				PointF location = new PointF((float)pixelX, (float)pixelY);
				points.Add(location);
			}

			// Moving averages are drawn as straight segments rather than a smoothed curve, and
			// they do not record an end point for the label.
			DrawPolyline(context, points, trendline, false);
		}

		// Trendline drawing for rotated charts
		internal static void DrawRotatedSeries(RenderTargets.RenderContext context,
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, Rectangle plotArea,
				float originPixel, double originValue)
		{
			if (AxisLayoutMath.AxisMath.RE3eQZVhk(plotArea))
				return;

			for (int index = 0; index < series.method_11().Count; index++)
			{
				SeriesTrendlines.SeriesTrendline trendline = series.method_11()
						.XQrNkJRlr(index);
				if (trendline.method_0().BNfuvV6Za() && HasValidCoefficients(trendline.method_4()))
				{
					switch (trendline.Type)
					{
						case TrendlineKinds.TrendlineKind.Linear:
							DrawRotatedLinearTrendline(context, series, plotArea, originPixel, originValue,
									trendline);
							break;
						case TrendlineKinds.TrendlineKind.MovingAverage:
							DrawRotatedMovingAverageTrendline(context, series, plotArea, originPixel, originValue,
									trendline);
							break;
						case TrendlineKinds.TrendlineKind.Exponential:
						case TrendlineKinds.TrendlineKind.Logarithmic:
						case TrendlineKinds.TrendlineKind.Polynomial:
						case TrendlineKinds.TrendlineKind.Power:
							DrawRotatedCurveTrendline(context, series, plotArea, originPixel, originValue,
									trendline);
							break;
					}
				}
			}
		}

		private static void DrawRotatedLinearTrendline(RenderTargets.RenderContext context,
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, Rectangle plotArea,
				float originPixel, double originValue, SeriesTrendlines.SeriesTrendline trendline)
		{
			if (!trendline.method_0().BNfuvV6Za())
				return;

			ChartRenderModels.ChartModel model = series.d459woTNm();
			SeriesAxisGroups.AxisGroup axisGroup = series.method_21();
			ChartAxisModel.Axis2 categoryAxis;
			ChartAxisModel.Axis2 valueAxis;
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

			double startX;
			double endX;
			GetXRange(series, trendline, out startX, out endX);

			double valueMin = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MinValue)
					: valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MaxValue)
					: valueAxis.MaxValue;
			originValue = valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.EsGO2c6q5(originValue) : originValue;
			double categoryRange = 0;
			double majorUnit = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MajorUnit)
					: categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MaxValue)
					: categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MinValue)
					: categoryAxis.MinValue;
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = AxisRendering.AxisLabelRenderer
						.AddUnits(
							DateAxisUnits.DateAxisUnit.Days,
							categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit,
							0,
							series.d459woTNm().IsDate1904());
			double startOffset;
			double endOffset;
			if (!categoryAxis.AxisBetweenCategories && !model.IsDataTableShown)
			{
				categoryRange = categoryMax - categoryMin;
				startOffset = startX - categoryMin;
				endOffset = endX - categoryMin;
			}
			else
			{
				categoryRange = categoryMax - categoryMin + majorUnit;
				startOffset = startX - categoryMin + majorUnit / 2;
				endOffset = endX - categoryMin + majorUnit - majorUnit / 2;
			}

			// On rotated charts categories run vertically from the bottom and values horizontally,
			// so height and width swap roles relative to the upright case.
			double scale = plotArea.Height / categoryRange;
			double y1 = startOffset * scale;
			// Unreversed categories start at the bottom edge and grow upward, hence the
			// subtraction from Bottom.
			if (!categoryAxis.IsPlotOrderReversed)
				y1 = plotArea.Bottom - y1;
			else
				y1 = plotArea.Top + y1;
			double x1 = originPixel;
			double startValue = EvaluateTrendline(trendline, startX);
			double startDelta = (startValue - originValue) / (valueMax - valueMin) * plotArea.Width;
			// Values grow to the right on rotated charts, so a larger value adds to x unless the
			// value axis is reversed.
			if (!valueAxis.IsPlotOrderReversed)
				x1 += startDelta;
			else
				x1 -= startDelta;

			double y2 = endOffset * scale;
			if (!categoryAxis.IsPlotOrderReversed)
				y2 = plotArea.Bottom - y2;
			else
				y2 = plotArea.Top + y2;
			double x2 = originPixel;
			double endValue = EvaluateTrendline(trendline, endX);
			double endDelta = (endValue - originValue) / (valueMax - valueMin) * plotArea.Width;
			if (!valueAxis.IsPlotOrderReversed)
				x2 += endDelta;
			else
				x2 -= endDelta;
			Charting.Pens.PenRenderer.DrawLine(context, (float)x1, (float)y1,
				(float)x2, (float)y2, trendline.method_0());
			trendline.XSdBpr4EZ = new PointF((float)x2, (float)y2);
		}

		private static void DrawRotatedCurveTrendline(RenderTargets.RenderContext context,
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, Rectangle plotArea,
				float originPixel, double originValue, SeriesTrendlines.SeriesTrendline trendline)
		{
			if (!trendline.method_0().BNfuvV6Za())
				return;

			ChartRenderModels.ChartModel model = series.d459woTNm();
			SeriesAxisGroups.AxisGroup axisGroup =
					series.method_21();
			ChartAxisModel.Axis2 categoryAxis;
			ChartAxisModel.Axis2 valueAxis;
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

			double valueMin = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MinValue)
					: valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MaxValue)
					: valueAxis.MaxValue;
			originValue = valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.EsGO2c6q5(originValue) : originValue;
			double startX;
			double endX;
			GetXRange(series, trendline, out startX, out endX);
			double categoryRange = 0;
			double majorUnit = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MajorUnit)
					: categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MaxValue)
					: categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MinValue)
					: categoryAxis.MinValue;
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = AxisRendering.AxisLabelRenderer
						.AddUnits(
							DateAxisUnits.DateAxisUnit.Days,
							categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit,
							0,
							series.d459woTNm().IsDate1904());
			if (!categoryAxis.AxisBetweenCategories &&
					!model.IsDataTableShown)
				categoryRange = categoryMax - categoryMin;
			else
				categoryRange = categoryMax - categoryMin + majorUnit;
			IList points = new ArrayList();
			// One step per pixel of plot height. Here the sample range is startX..endX without
			// clamping to the axis bounds.
			double step = categoryRange / (double)plotArea.Height;
			double xValue;
			for (xValue = startX; xValue <= endX; xValue += step)
			{
				double pixelY;
				if (!categoryAxis.AxisBetweenCategories && !model.IsDataTableShown)
					pixelY = (xValue - categoryMin) * (double)plotArea.Height / categoryRange;
				else
					pixelY = (xValue - categoryMin + (double)majorUnit / 2) *
							(double)plotArea.Height / categoryRange;
				if (!categoryAxis.IsPlotOrderReversed)
					pixelY = plotArea.Bottom - pixelY;
				else
					pixelY = plotArea.Top + pixelY;
				double pixelX = originPixel;
				double value = EvaluateTrendline(trendline, xValue);
				double delta = (value - originValue) / (valueMax - valueMin) * (double)plotArea.Width;
				if (!valueAxis.IsPlotOrderReversed)
					pixelX += delta;
				else
					pixelX -= delta;

				PointF point = new PointF((float)pixelX, (float)pixelY);
				points.Add(point);
			}

			DrawPolyline(context, points, trendline, true);
			if (points.Count > 0)
				trendline.XSdBpr4EZ = (PointF)points[points.Count - 1];
		}

		private static void DrawRotatedMovingAverageTrendline(RenderTargets.RenderContext context,
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, Rectangle plotArea,
				float originPixel, double originValue, SeriesTrendlines.SeriesTrendline trendline)
		{
			if (!trendline.method_0().BNfuvV6Za())
				return;

			ChartRenderModels.ChartModel model = series.d459woTNm();
			SeriesAxisGroups.AxisGroup axisGroup = series.method_21();
			ChartAxisModel.Axis2 categoryAxis;
			ChartAxisModel.Axis2 valueAxis;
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

			double valueMin = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MinValue)
					: valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(valueAxis.MaxValue)
					: valueAxis.MaxValue;
			originValue = valueAxis.IsLogarithmic ? AxisLayoutMath.AxisMath.EsGO2c6q5(originValue) : originValue;
			double startX;
			double endX;
			GetXRange(series, trendline, out startX, out endX);
			double categoryRange = 0;
			double majorUnit = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MajorUnit)
					: categoryAxis.MajorUnit;
			double categoryMax = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MaxValue)
					: categoryAxis.MaxValue;
			double categoryMin = categoryAxis.IsLogarithmic
					? AxisLayoutMath.AxisMath.EsGO2c6q5(categoryAxis.MinValue)
					: categoryAxis.MinValue;
			if (categoryAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				majorUnit = AxisRendering.AxisLabelRenderer
						.AddUnits(
							DateAxisUnits.DateAxisUnit.Days,
							categoryAxis.MajorUnitScale, (int)categoryAxis.MajorUnit,
							0,
							series.d459woTNm().IsDate1904());
			if (!categoryAxis.AxisBetweenCategories &&
					!model.IsDataTableShown)
				categoryRange = categoryMax - categoryMin;
			else
				categoryRange = categoryMax - categoryMin + majorUnit;
			double scale = plotArea.Height / categoryRange;
			IList points = new ArrayList();
			SeriesDataPoints.DataPointCollection dataPoints = series.method_10();
			ArrayList pointList = dataPoints.XlFuBELOy();
			for (int index = trendline.Period - 1; index < pointList.Count; index++)
			{
				ChartDataPoints.DataPoint dataPoint = (ChartDataPoints.DataPoint)pointList[index];
				double average;
				if (IsPeriodEmpty(index, trendline.Period, pointList, out average))
					continue;
				double pixelY;
				if (!categoryAxis.AxisBetweenCategories &&
						!model.IsDataTableShown)
					pixelY = (dataPoint.XValue - categoryMin) * scale;
				else
					pixelY = (dataPoint.XValue - categoryMin +
								(double)majorUnit / 2) * scale;
				if (!categoryAxis.IsPlotOrderReversed)
					pixelY = plotArea.Bottom - pixelY;
				else
					pixelY = plotArea.Top + pixelY;
				double pixelX = originPixel;
				double delta = (average - originValue) / (valueMax - valueMin) *
						(double)plotArea.Width;
				if (!valueAxis.IsPlotOrderReversed)
					pixelX += delta;
				else
					pixelX -= delta;

				PointF location = new PointF((float)pixelX, (float)pixelY);
				points.Add(location);
			}

			DrawPolyline(context, points, trendline, false);
		}

		/// <summary>
		/// The average covers the Period points ending at index, skipping null and empty points and
		/// dividing only by the non-empty count: period 3 with values 2, empty, 4 gives 3. Returns
		/// true only when every point in the window is empty, and then no vertex is emitted.
		/// </summary>
		private static bool IsPeriodEmpty(int index, int period, ArrayList points, out double average)
		{
			double sum = 0;
			int emptyCount = 0;
			for (int position = index - period + 1; position <= index; position++)
			{
				ChartDataPoints.DataPoint point = (ChartDataPoints.DataPoint)points[position];
				if (point == null || point.IsEmpty())
					emptyCount++;
				else
					sum += point.YValue;
			}

			if (period == emptyCount)
			{
				average = 0;
				return true;
			}

			average = sum / (double)(period - emptyCount);
			return false;
		}

		/// <summary>
		/// Coefficient layout per type: linear and logarithmic use [slope, constant]; exponential
		/// and power use [A, B] with B as the multiplier. Unknown types evaluate to 0.
		/// </summary>
		private static double EvaluateTrendline(
			SeriesTrendlines.SeriesTrendline trendline, double x)
		{
			double[] coefficients = trendline.method_4();
			switch (trendline.Type)
			{
				case TrendlineKinds.TrendlineKind.Power:
					return coefficients[1] * Math.Pow(x, coefficients[0]);
				case TrendlineKinds.TrendlineKind.Exponential:
					return coefficients[1] * Math.Pow(2.718281828459045, coefficients[0] * x);
				case TrendlineKinds.TrendlineKind.Linear:
					return coefficients[0] * x + coefficients[1];
				case TrendlineKinds.TrendlineKind.Logarithmic:
					return coefficients[0] * Math.Log(x) + coefficients[1];
				case TrendlineKinds.TrendlineKind.Polynomial:
					break;
				default:
					return 0;
			}

			// Polynomial coefficients are read highest power first and the last one is the
			// constant: [a, b, c] gives a·x² + b·x + c, so for x = 2 and [1, 0, 3] the result is
			// 7.
			double result = 0;
			for (int index = 0; index < coefficients.Length; index++)
				result += coefficients[index] * Math.Pow(x, coefficients.Length - 1 - index);
			return result;
		}

		internal static void DrawPolyline(RenderTargets.RenderContext context,
				IList points, SeriesTrendlines.SeriesTrendline trendline, bool isCurve)
		{
			PointF[] pointArray = new PointF[points.Count];

			// Copying to PointF array
			points.CopyTo(pointArray, 0);

			// At least two points are needed for a line; a single point or an empty list draws
			// nothing.
			if (pointArray.Length > 1)
			{
				// The pen is created for this call only and disposed after drawing.
				using (Pen pen = Charting.Pens.PenRenderer.CreatePen(trendline.method_0()))
				{
					if (isCurve)
						context.DrawCurve(pen, pointArray);
					else
						context.DrawLines(pen, pointArray);
				}
			}
		}

		private static void GetTrendlineData(K4Ld4pbvwoO4Bpf2Sna.ChartSeries series,
				ChartAxisModel.Axis2 axis, out double[] yValues,
				out double[] xValues)
		{
			int count = series.method_10().Count;
			for (int index = 0; index < series.method_10().Count; index++)
			{
				ChartDataPoints.DataPoint point = series.method_10().crj(index);
				if (point == null || point.IsEmpty() || point.IsXValueMissing())
					count--;
			}

			yValues = new double[count];
			xValues = new double[count];
			int next = 0;
			for (int index = 0; index < series.method_10().Count; index++)
			{
				ChartDataPoints.DataPoint point = series.method_10().crj(index);
				if (point != null && !point.IsEmpty() &&
						!point.IsXValueMissing())
				{
					yValues[next] = point.YValue;
					xValues[next] = point.XValue;
					next++;
				}
			}
		}

		/// <summary>
		/// Only points not flagged by IsXValueMissing define the range; null or empty-flagged x values do
		/// not widen it. With no usable points the range collapses to 0..0 before the Backward and
		/// Forward extensions are applied.
		/// </summary>
		private static void GetXRange(
			K4Ld4pbvwoO4Bpf2Sna.ChartSeries series,
			SeriesTrendlines.SeriesTrendline trendline, out double minX,
			out double maxX)
		{
			minX = 2147483647;
			maxX = -2147483648;
			SeriesDataPoints.DataPointCollection points =
					series.method_10();
			bool first = true;
			for (int index = 0; index < points.Count; index++)
			{
				if (points[index] != null && !points[index].IsXValueMissing())
				{
					double x = points[index].XValue;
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
			}

			if (first)
			{
				minX = 0;
				maxX = 0;
			}

			// Backward and Forward extend the line beyond the data in x units: data 2..8 with
			// Backward 1 and Forward 3 draw from 1 to 11.
			minX = minX - trendline.Backward;
			maxX = maxX + trendline.Forward;
		}

		/// <summary>
		/// A null array or any NaN coefficient means the fit failed, for example after a log of a
		/// non-positive value; such trendlines are neither drawn nor labelled.
		/// </summary>
		private static bool HasValidCoefficients(double[] coefficients)
		{
			if (coefficients == null)
				return false;
			foreach (double coefficient in coefficients)
			{
				double value = (double)coefficient;
				if (double.IsNaN(value))
					return false;
			}

			return true;
		}

		private static double[] FitLinear(double[] yValues, double[] xValues, bool setIntercept,
				double intercept, out double rSquared)
		{
			object[][] result = null;
			double[][] inputs = new double[yValues.Length][];
			for (int index = 0; index < yValues.Length; index++)
				inputs[index] = new[] {xValues[index]};

			// Shifting y by the intercept before the fit is what makes the line pass through (0,
			// intercept); for intercept 5 and y = 7 the solver sees 2.
			if (setIntercept)
			{
				for (int index = 0; index < yValues.Length; index++)
					yValues[index] = yValues[index] - intercept;

				result = LeastSquaresFitting.LeastSquaresSolver
						.Cf9ZKVHor(yValues, inputs);
			}
			else
				result = LeastSquaresFitting.LeastSquaresSolver
						.cvu(yValues, inputs);

			// result[0] holds the coefficients and result[2][0] holds R²; the last coefficient is
			// the constant term, which is overwritten with the forced intercept when one is set.
			double[] coefficients = new double[result[0].Length];
			for (int index = 0; index < coefficients.Length; index++)
			{
				coefficients[index] = (double)result[0][index];
				if (index == coefficients.Length - 1)
				{
					if (setIntercept)
						coefficients[index] = intercept;
				}
			}

			rSquared = (double)result[2][0];
			return coefficients;
		}

		/// <summary>
		/// The columns are x, x², …, x^order per row; for order 3 and x = 2 the row is [2, 4, 8].
		/// Order is clamped to n − 1 so there are never more powers than the points can determine:
		/// 3 points allow at most order 2.
		/// </summary>
		private static double[] FitPolynomial(double[] yValues, double[] xValues, int order,
				bool setIntercept, double intercept, out double rSquared)
		{
			double[][] inputs = new double[xValues.Length][];
			if (order > xValues.Length - 1)
				order = xValues.Length - 1;
			for (int row = 0; row < xValues.Length; row++)
			{
				// Order must be at least 1 here, since column 0 is always written.
				inputs[row] = new double[order];
				inputs[row][0] = xValues[row];
				for (int power = 1; power < order; power++)
					inputs[row][power] = xValues[row] * inputs[row][power - 1];
			}

			object[][] result = null;
			// With a forced intercept the constant is subtracted from every y so the solver fits a
			// curve through the origin; the last coefficient is then replaced by the intercept
			// itself.
			if (setIntercept)
			{
				for (int index = 0; index < yValues.Length; index++)
					yValues[index] = yValues[index] - intercept;

				result = LeastSquaresFitting.LeastSquaresSolver
						.Cf9ZKVHor(yValues, inputs);
			}
			else
				result = LeastSquaresFitting.LeastSquaresSolver
						.cvu(yValues, inputs);

			double[] coefficients = new double[result[0].Length];
			for (int index = 0; index < coefficients.Length; index++)
			{
				coefficients[index] = (double)result[0][index];
				if (index == coefficients.Length - 1)
				{
					if (setIntercept)
						coefficients[index] = intercept;
				}
			}

			rSquared = (double)result[2][0];
			return coefficients;
		}
		// for y = B * x^A
		private static double[] FitPower(double[] yValues, double[] xValues, out double rSquared)
		{
			int index = 0;
			for (; index < yValues.Length; index++)
			{
				yValues[index] = Math.Log(yValues[index]);
				xValues[index] = Math.Log(xValues[index]);
			}

			double[] coefficients = FitLinear(yValues, xValues, false, 0, out rSquared);
			coefficients[1] = Math.Exp(coefficients[1]);
			return coefficients;
		}
		// for y = A * ln(x) + B
		private static double[] FitLogarithmic(double[] yValues, double[] xValues, out double rSquared)
		{
			for (int index = 0; index < yValues.Length; index++)
				xValues[index] = Math.Log(xValues[index]);

			return FitLinear(yValues, xValues, false, 0, out rSquared);
		}
		// for y = B * e^(A * x)
		private static double[] FitExponential(double[] yValues, double[] xValues, bool setIntercept,
				double intercept, out double rSquared)
		{
			int index = 0;
			for (; index < yValues.Length; index++)
				yValues[index] = Math.Log(yValues[index]);

			double logIntercept = 0;
			if (setIntercept)
				logIntercept = Math.Log(intercept);

			double[] coefficients = FitLinear(yValues, xValues, setIntercept, logIntercept, out rSquared);
			// Without a forced intercept the fitted constant is ln B and must be exponentiated;
			// with one, the caller's original value is put back rather than Exp(Log(B)).
			if (setIntercept)
				coefficients[1] = intercept;
			else
				coefficients[1] = Math.Exp(coefficients[1]);
			return coefficients;
		}
		// Trendline label drawing
		internal static void DrawDataLabels(RenderTargets.RenderContext context,
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			// For bar-type series the label goes 10 pixels below the end point, centred
			// horizontally; otherwise it sits 8 pixels to the left of the end point, centred
			// vertically.
			bool placeBelow = false;
			if (series.method_22() == ChartEnums.ChartType2.Bar ||
					series.method_22() == ChartEnums.ChartType2.StackedBar ||
					series.method_22() == ChartEnums.ChartType2.PercentStackedBar)
				placeBelow = true;
			for (int index = 0; index < series.method_11().Count; index++)
			{
				SeriesTrendlines.SeriesTrendline trendline = series.method_11()
						.XQrNkJRlr(index);
				if (!(trendline.method_0().BNfuvV6Za() &&
						HasValidCoefficients(trendline.method_4())))
					continue;
				string text = null;
				// A null label text means the label is generated from the equation and R²; any
				// non-null text, including an empty one, takes the custom branch instead.
				if (trendline.DataLabels.Text == null)
				{
					// Parts lists hold base text, superscript text and following text in that
					// order; a count above one switches measuring and drawing to the superscript
					// layout.
					ArrayList equationParts = new ArrayList();
					ArrayList rSquaredParts = new ArrayList();
					if (trendline.DisplayEquation)
					{
						double[] coefficients = trendline.method_4();
						string[] formatted = Charting.Trendlines.TrendlineRenderer.FormatCoefficients(
							series.d459woTNm(),
							trendline.method_4(), trendline);
						switch (trendline.Type)
						{
							case TrendlineKinds.TrendlineKind.Exponential:
								text = Resources2.FeatureFlags.IUuZohKNx(250974);
								if (coefficients[1] < 0)
									text += Resources2.FeatureFlags.IUuZohKNx(250986);
								// A multiplier of exactly ±1 is not printed, only its sign.
								if (Math.Abs(coefficients[1]) == 1)
									text += Resources2.FeatureFlags.IUuZohKNx(250994);
								else
									text = text +
											formatted[1] +
											Resources2.FeatureFlags.IUuZohKNx(251000);
								equationParts.Add(text);
								text = "";
								if (coefficients[0] < 0)
									text += Resources2.FeatureFlags.IUuZohKNx(251006);

								if (Math.Abs(coefficients[0]) == 1)
									text += Resources2.FeatureFlags.IUuZohKNx(251016);
								else
									text = text +
											formatted[0] +
											Resources2.FeatureFlags.IUuZohKNx(251022);

								equationParts.Add(text);
								break;
							case TrendlineKinds.TrendlineKind.Linear:
								text = Resources2.FeatureFlags.IUuZohKNx(251028);
								if (coefficients[0] < 0)
									text += Resources2.FeatureFlags.IUuZohKNx(251040);

								if (Math.Abs(coefficients[0]) == 1)
									text += Resources2.FeatureFlags.IUuZohKNx(251048);
								else
									text = text +
											formatted[0] +
											Resources2.FeatureFlags.IUuZohKNx(251054);

								if (coefficients[1] != 0)
								{
									if (coefficients[1] > 0)
										text += Resources2.FeatureFlags.IUuZohKNx(251060);

									else if (coefficients[1] < 0)
										text += Resources2.FeatureFlags.IUuZohKNx(251070);

									text += formatted[1];
								}

								equationParts.Add(text);
								break;
							case TrendlineKinds.TrendlineKind.Logarithmic:
								text = Resources2.FeatureFlags.IUuZohKNx(251080);
								if (coefficients[0] < 0)
									text += Resources2.FeatureFlags.IUuZohKNx(251092);

								if (Math.Abs(coefficients[0]) == 1)
									text += Resources2.FeatureFlags.IUuZohKNx(251100);
								else
									text = text +
											formatted[0] +
											Resources2.FeatureFlags.IUuZohKNx(251106);

								// A zero constant leaves the logarithmic equation without its
								// trailing term and also ends the case before the text is added to
								// equationParts.
								if (coefficients[1] == 0)
									break;

								if (coefficients[1] > 0)
									text += Resources2.FeatureFlags.IUuZohKNx(251120);
								else if (coefficients[1] < 0)
									text += Resources2.FeatureFlags.IUuZohKNx(251130);

								text += formatted[1];
								equationParts.Add(text);
								break;
							case TrendlineKinds.TrendlineKind.Polynomial:
								text = Resources2.FeatureFlags.IUuZohKNx(251140);
								// Polynomial labels show at most three coefficients, indices 0 to
								// 2; the third is shown only when the coefficient array holds
								// it.
								if (coefficients[0] != 0)
								{
									if (coefficients[0] < 0)
										text += Resources2.FeatureFlags.IUuZohKNx(251152);
									if (Math.Abs(coefficients[0]) == 1)
										text += Resources2.FeatureFlags.IUuZohKNx(251160);

									else
										text = text +
												formatted[0] +
												Resources2.FeatureFlags.IUuZohKNx(251166);

									equationParts.Add(text);
									equationParts.Add(
										Resources2.FeatureFlags.IUuZohKNx(251172));
								}

								text = "";
								if (coefficients[1] != 0)
								{
									if (coefficients[1] < 0)
										text += Resources2.FeatureFlags.IUuZohKNx(251178);
									else
										text += Resources2.FeatureFlags.IUuZohKNx(251188);

									if (Math.Abs(coefficients[1]) == 1)
										text += Resources2.FeatureFlags.IUuZohKNx(251198);
									else
										text = text +
												formatted[1] +
												Resources2.FeatureFlags.IUuZohKNx(251204);
								}

								if (coefficients.Length > 2 && coefficients[2] != 0)
								{
									if (coefficients[2] > 0)
										text += Resources2.FeatureFlags.IUuZohKNx(251210);
									else if (coefficients[2] < 0)
										text += Resources2.FeatureFlags.IUuZohKNx(251220);

									text += formatted[2];
								}

								equationParts.Add(text);
								break;
							case TrendlineKinds.TrendlineKind.Power:
								text = Resources2.FeatureFlags.IUuZohKNx(251230);
								if (coefficients[1] < 0)
									text += Resources2.FeatureFlags.IUuZohKNx(251242);
								if (Math.Abs(coefficients[1]) == 1)
									text += Resources2.FeatureFlags.IUuZohKNx(251250);
								else
									text = text +
											formatted[1] +
											Resources2.FeatureFlags.IUuZohKNx(251256);

								equationParts.Add(text);
								text = "";
								if (coefficients[0] < 0)
									text += Resources2.FeatureFlags.IUuZohKNx(251262);

								text += formatted[0];
								equationParts.Add(text);
								break;
						}
					}

					if (trendline.DisplayRSquared)
					{
						text = "";
						text += Resources2.FeatureFlags.IUuZohKNx(251272);
						rSquaredParts.Add(text);
						rSquaredParts.Add(
							Resources2.FeatureFlags.IUuZohKNx(251278));
						bool useDefaultFormat = true;
						string format =
							Resources2.FeatureFlags.IUuZohKNx(251284);
						// An empty label number format keeps the default; a format that matches
						// the general format name (compared case-insensitively) is also treated as
						// the default.
						if (trendline.DataLabels.GetNumberFormat() != "")
						{
							format = trendline.DataLabels.GetNumberFormat();
							useDefaultFormat = false;
							if (format.ToLower().Equals(
										Resources2.FeatureFlags.IUuZohKNx(251300)))
							{
								format =
									Resources2.FeatureFlags.IUuZohKNx(251318);
								useDefaultFormat = true;
							}
						}

						text =
							Resources2.FeatureFlags.IUuZohKNx(251334);
						string valueText =
							Localization.ResourceLookup.LookupString(
									series.d459woTNm()
									.GetFormatSettings(),
									trendline.method_6(), format);
						// When the default format rounds R² to zero, it is reformatted in exponent
						// form so that a tiny but non-zero R² still shows digits; the mantissa has
						// its trailing zeros trimmed.
						if (useDefaultFormat)
							if (double.Parse(valueText) == 0)
							{
								valueText = trendline.method_6().ToString(
									Resources2.FeatureFlags.IUuZohKNx(251344));
								string[] parts = valueText.Split(new []
								{
									'E'
								});
								if (parts.Length > 1)
								{
									valueText = TrimTrailingZeros(
										parts[0]) +
											Resources2.FeatureFlags.IUuZohKNx(251364);
									int part;
									for
									(part = 1;
											part <
											parts.Length;
											part++)
										valueText += parts[part];
								}
							}
							else
								valueText = TrimTrailingZeros(valueText);

						text += valueText;
						rSquaredParts.Add(text);
					}

					string equationText = "";
					int partIndex;
					for (partIndex = 0; partIndex < equationParts.Count; partIndex++)
						equationText += (string)equationParts[partIndex];
					string rSquaredText = "";
					for (int rIndex = 0; rIndex < rSquaredParts.Count; rIndex++)
						rSquaredText += (string)rSquaredParts[rIndex];

					if (equationText != "" || rSquaredText != "")
					{
						DataLabelSettings.DataLabel label =
							trendline.method_3();
						// Superscripts use 70 % of the label font size.
						Font smallFont =
							new Font(
							label.GetFrame().Font
							.FontFamily,
							label.GetFrame().Font
							.Size *
							0.7f);
						SizeF equationSize = new SizeF(0, 0);
						if (equationParts.Count > 0)
						{
							if (equationParts.Count == 1)
							{
								equationSize =
									TextMeasurement.TextMeasurer
									.MeasureUnwrappedText(context,
										equationText, label.GetFrame()
								.Font);
							}
							else
							{
								string firstPart = (string)equationParts[0];
								SizeF firstSize =
									TextMeasurement.TextMeasurer
									.MeasureUnwrappedText(context,
										firstPart, label.GetFrame()
								.Font);
								equationSize.Width += firstSize.Width;
								equationSize.Height += firstSize.Height;
								string secondPart = (string)equationParts[1];
								SizeF secondSize =
									TextMeasurement.TextMeasurer
									.MeasureUnwrappedText(context,
										secondPart, smallFont);
								equationSize.Width += secondSize.Width;
								if (equationParts.Count > 2)
								{
									string thirdPart = (string)equationParts[2];
									SizeF thirdSize =
										TextMeasurement.TextMeasurer
										.MeasureUnwrappedText(
										context, thirdPart,
										label.GetFrame()
										.Font);
									equationSize.Width += thirdSize.Width;
								}
							}
						}

						SizeF rSquaredSize = new SizeF(0, 0);
						if (rSquaredParts.Count > 0)
						{
							string prefix = (string)rSquaredParts[0];
							SizeF prefixSize =
								TextMeasurement.TextMeasurer
								.MeasureUnwrappedText(context,
									prefix, label.GetFrame()
								.Font);
							rSquaredSize.Width += prefixSize.Width;
							rSquaredSize.Height += prefixSize.Height;
							string exponent = (string)rSquaredParts[1];
							SizeF exponentSize =
								TextMeasurement.TextMeasurer
								.MeasureUnwrappedText(context,
									exponent, smallFont);
							rSquaredSize.Width += exponentSize.Width;
							string valuePart = (string)rSquaredParts[2];
							SizeF valueSize =
								TextMeasurement.TextMeasurer
								.MeasureUnwrappedText(context,
									valuePart, label.GetFrame()
								.Font);
							rSquaredSize.Width += valueSize.Width;
						}

						// Superscripts are raised by a quarter of the line height, so the block
						// grows by that amount to leave room: a 16 pixel line gains 4 pixels.
						float equationRaise = (float)equationSize.Height / 4;
						if (equationParts.Count > 1)
							equationSize.Height += equationRaise;

						float rSquaredRaise = (float)rSquaredSize.Height / 4;
						if (equationParts.Count > 1)
							rSquaredSize.Height += rSquaredRaise;

						// The block is as wide as the wider of the two lines and as tall as both
						// together; the narrower line is later centred by half the width
						// difference.
						float width = equationSize.Width > rSquaredSize.Width
								? equationSize.Width
								: rSquaredSize.Width;
						float height = equationSize.Height + rSquaredSize.Height;

						// Places the block to the left of the trendline end with an 8 pixel gap,
						// vertically centred on it.
						RectangleF bounds =
							new RectangleF(trendline.XSdBpr4EZ
						.X - width -
								8,
								trendline.XSdBpr4EZ.Y -
								height / 2,
								width, height);
						if (placeBelow)
							bounds = new RectangleF(
								trendline.XSdBpr4EZ.X -
									width / 2,
								trendline.XSdBpr4EZ.Y +
									10, width, height);

						label.method_0().m0byxV08j =
								Rectangle.Round(
									bounds);
						// Bounds are assigned before FDNLu3M7d is called, and the text rectangle
						// is read from vFeUCb7BW afterwards, so this order must be kept.
						label.method_0().FDNLu3M7d();

						// Preparing label rectangle
						RectangleF textBounds =
							PathBoundsHelpers.PathBounds
							.Www0w87Rt(
								PathBoundsHelpers.PathBounds
								.oUZ8CgvZ2(
									label.method_0()
									.vFeUCb7BW));
						ChartLabelFormatting.LabelFormatter.RZFwY0pm0
							(ref textBounds, trendline.cse());

						RectangleF frame =
							PathBoundsHelpers.PathBounds
							.WcFrBPw4j(textBounds);
						// The frame gets 2 pixels of horizontal and 4 pixels of vertical padding
						// around the text.
						frame.Inflate(2, 4);

						// Fill of the label rectangle
						global::Brushes.BrushFactory
								.FillBackground(
									context, frame, label.method_0()
							.GetFill());
						// Border of the label rectangle
						Charting.Pens.PenRenderer.DrawRectangleF(
							context, frame, label.method_0().method_2());

						// Now drawing labels in it
						PointF position = textBounds.Location;

						float equationIndent = 0;
						float rSquaredIndent = 0;
						if (equationSize.Width > rSquaredSize.Width)
							rSquaredIndent = (equationSize.Width - rSquaredSize.Width) / 2;
						else
							equationIndent = (rSquaredSize.Width - equationSize.Width) / 2;

						if (equationParts.Count > 0)
						{
							if (equationParts.Count == 1)
							{
								context.DrawString(
									equationText, label.method_0()
							.Font,
									new SolidBrush(
									label.method_0()
									.FontColor),
									position);
							}
							else
							{
								// The base text is drawn one raise lower, the superscript back at
								// the top, and any following text lowered again, so the
								// superscript appears lifted by a quarter line.
								position.X += equationIndent;
								position.Y += equationRaise;
								string firstPart =
									(string)equationParts[0];
								context.DrawString(
									firstPart,
									label.method_0()
								.Font,
									new SolidBrush(
									label.method_0()
									.FontColor),
									position);
								SizeF firstSize =
									TextMeasurement.TextMeasurer
									.MeasureUnwrappedText(
										context, firstPart,
										label.method_0()
										.Font);
								position.X += firstSize.Width;
								position.Y -= equationRaise;
								string secondPart =
									(string)equationParts[1];
								context.DrawString(
									secondPart, smallFont,
									new SolidBrush(
										label.method_0()
									.FontColor),
									position);
								if (equationParts.Count > 2)
								{
									SizeF secondSize =
										TextMeasurement.TextMeasurer
										.MeasureUnwrappedText(
										context, secondPart,
										smallFont);
									position.X += secondSize.Width;
									position.Y += equationRaise;
									string thirdPart =
										(string)equationParts[2];
									context.DrawString(
										thirdPart,
										label.method_0()
									.Font,
										new SolidBrush(
										label.method_0()
									.FontColor),
										position);
								}
							}
						}

						if (rSquaredParts.Count > 0)
						{
							// The R² line starts under the equation block at the left edge of the
							// text area, plus its centring indent.
							position.X = textBounds.X;
							position.Y = textBounds.Y + equationSize.Height;
							position.X += rSquaredIndent;
							position.Y += rSquaredRaise;
							string prefix =
								(string)rSquaredParts[0];

							// Writing R Squared label
							context.DrawString(
								prefix,
								label.method_0()
								.Font,
								new SolidBrush(
									label.method_0()
									.FontColor),
								position);
							SizeF prefixSize =
								TextMeasurement.TextMeasurer
								.MeasureUnwrappedText(context,
									prefix,
									label.method_0()
								.Font);
							position.X += prefixSize.Width;
							position.Y -= rSquaredRaise;
							string exponent = (string)rSquaredParts[1];
							context.DrawString(
								exponent, smallFont,
								new SolidBrush(label
										.method_0()
										.FontColor),
								position);
							if (rSquaredParts.Count > 2)
							{
								SizeF exponentSize =
									TextMeasurement.TextMeasurer
									.MeasureUnwrappedText(context,
										exponent, smallFont);
								position.X += exponentSize.Width;
								position.Y += rSquaredRaise;
								string valuePart =
									(string)rSquaredParts[2];
								context.DrawString(valuePart,
									label.method_0()
								.Font,
									new SolidBrush(label
									.method_0()
									.FontColor),
									position);
							}
						}
					}
				}
				else
				{
					// Custom data label
					text = trendline.DataLabels.Text;

					// When method_2 holds, the label's own stored size is used and the text is
					// laid out as a block; otherwise the text is measured with rotation and the
					// fitted size.
					if (trendline.method_3().IsRichText())
					{
						DataLabelSettings.DataLabel label =
							trendline.method_3();
						Size labelSize = new Size(
							label.method_0().Width,
							label.method_0().Height);
						Rectangle bounds =
							new Rectangle(
							(int)trendline.XSdBpr4EZ.X -
							labelSize.Width - 8,
							(int)trendline.XSdBpr4EZ.Y -
							labelSize.Height / 2,
							labelSize.Width, labelSize.Height);
						if (placeBelow)
							bounds = new Rectangle(
								(int)trendline.XSdBpr4EZ.X -
									labelSize.Width / 2,
								(int)trendline.XSdBpr4EZ.Y +
									10, labelSize.Width,
								labelSize.Height);

						label.method_0().m0byxV08j =
								new Rectangle(bounds.X, bounds.Y,
									bounds.Width,
									bounds.Height);
						label.method_0().FDNLu3M7d();
						RectangleF textBounds =
							new RectangleF((float)label
									.method_0()
								.vFeUCb7BW.X,
								(float)label.method_0()
								.vFeUCb7BW.Y,
								(float)label.method_0()
								.Width,
								(float)label.method_0()
								.vFeUCb7BW
								.Height);
						DrawTextBlock(context, textBounds, label);
					}
					else
					{
						// An empty custom text draws nothing, not even the frame.
						if (text != "")
						{
							DataLabelSettings.DataLabel label =
								trendline.method_3();
							SizeF maxSize =
								new SizeF(
								trendline.cse().Width,
								trendline.cse().Height);
							Size textSize =
								TextMeasurement.TextMeasurer
								.MeasureRotatedText(context, text,
									label.Rotation,
									label
									.method_0()
								.Font, maxSize,
									label
									.TextHorizontalAlignment,
									label
									.TextVerticalAlignment);
							Rectangle bounds =
								new Rectangle((int)trendline
								.XSdBpr4EZ.X -
									textSize.Width - 8,
									(int)trendline
									.XSdBpr4EZ.Y -
									textSize.Height /
									2, textSize.Width,
									textSize.Height);
							if (placeBelow)
								bounds = new
										Rectangle((int)trendline
											.XSdBpr4EZ.X -
										textSize.Width / 2,
									(int)trendline
										.XSdBpr4EZ.Y +
										10, textSize.Width,
									textSize.Height);

							label.method_0().m0byxV08j =
									new Rectangle(bounds.X,
										bounds.Y,
										bounds.Width,
										bounds.Height);
							label.method_0().FDNLu3M7d();

							// Calculating label
							// rectangle
							RectangleF textBounds =
								new RectangleF(
								(float)label
								.method_0().vFeUCb7BW
							.X,
								(float)label
								.method_0().vFeUCb7BW
							.Y,
								(float)label
								.method_0().vFeUCb7BW
							.Width,
								(float)label
								.method_0().vFeUCb7BW
							.Height);
							ChartLabelFormatting.LabelFormatter
								.RZFwY0pm0(ref textBounds,
									trendline.cse());
							RectangleF frame = textBounds;
							// Custom labels pad only vertically, by 4 pixels, unlike the generated
							// label.
							frame.Inflate(0.0f, 4.0f);
							// Fill of the label
							// rectangle
							global::Brushes.BrushFactory
								.FillBackground(
									context, frame, label
								.method_0()
								.GetFill());
							// Border of the label
							// rectangle
							Charting.Pens.PenRenderer
								.DrawRectangleF(context, frame, label
							.method_0()
							.method_2());

							// Drawing label in the
							// rectangle
							ChartLabelFormatting.LabelFormatter
								.pHNkIDKgl(context, label, Rectangle.Round(textBounds),
									text, label.Rotation,
									label.method_0()
								.Font,
									label.method_0()
								.FontColor,
									label
								.TextHorizontalAlignment,
									label
								.TextVerticalAlignment);
						}
					}
				}
			}
		}

		private static void DrawTextBlock(RenderTargets.RenderContext context,
				RectangleF bounds, DataLabelSettings.DataLabel label)
		{
			ChartTextFormats.TextFormat format =
				new ChartTextFormats.TextFormat();
			format.Cf9ZKVHor(TextMeasurement.TextMeasurer
				.ToStringAlignment(label.TextHorizontalAlignment));
			format.IPP8PDRuM(TextMeasurement.TextMeasurer
				.ToStringAlignment(label.TextVerticalAlignment));

			RichTextLayout.TextBlockLayout layout = new RichTextLayout.TextBlockLayout(
				bounds, format, label.GetRuns(), label.method_0().Font);
			layout.Draw(context);
		}

		/// <summary>
		/// Strips trailing zeros and decimal separators using the current culture's separator:
		/// "0.9500" becomes "0.95" and "1.000" becomes "1". Null or empty input gives an empty
		/// string.
		/// </summary>
		private static string TrimTrailingZeros(string value)
		{
			if (value != null && value != "")
			{
				// Convert.ToChar requires the separator to be a single character and throws for a
				// longer one.
				char separator =
					Convert.ToChar(NumberFormatInfo.CurrentInfo
							.NumberDecimalSeparator);
				int index = value.Length - 1;
				while (index >= 0 && (value[index] == '0' || value[index] == separator))
					index--;

				return value.Substring(0, index + 1);
			}

			return "";
		}
	}
}
