using System;
using System.Collections;
using System.Drawing;
using ChartDataPoints;
using Charting.Pens;
using SeriesRendering;
using SeriesDataPoints;
using RenderTargets;
using AxisLayoutMath;
using K4Ld4pbvwoO4Bpf2Sna;
using DataLabelSettings;
using ChartRenderModels;
using SeriesErrorBars;
using YK30tDkiKuk6xm1ypoE;
using SeriesAxisGroups;
using ChartAxisModel;

namespace SeriesLines
{
	/// <summary>
	/// Lays out one series on the plot area, draws its line and markers, and returns the data
	/// labels to place. The returned list holds one object[4] per shown label: series index, point
	/// index, location and category axis.
	/// </summary>
	internal struct SeriesPointLayout
	{
		internal static ArrayList BuildPoints(RenderContext context, ChartSeries series, Rectangle bounds, float baseline, double baseValue, int pointCount)
		{
			ChartModel model = series.GetModel();
			Axis2 categoryAxis;
			Axis2 valueAxis;
			if (series.GetAxisGroup() == AxisGroup.Primary)
			{
				categoryAxis = model.GetPrimaryCategoryAxis();
				valueAxis = model.GetPrimaryValueAxis();
			}
			else
			{
				categoryAxis = model.GetSecondaryCategoryAxis();
				valueAxis = model.GetSecondaryValueAxis();
			}

			double valueMin = valueAxis.IsLogarithmic ? AxisMath.Log10(valueAxis.MinValue) : valueAxis.MinValue;
			double valueMax = valueAxis.IsLogarithmic ? AxisMath.Log10(valueAxis.MaxValue) : valueAxis.MaxValue;
			baseValue = valueAxis.IsLogarithmic ? AxisMath.Log10(baseValue) : baseValue;
			double categoryMin = categoryAxis.IsLogarithmic ? AxisMath.Log10(categoryAxis.MinValue) : categoryAxis.MinValue;
			double categoryMax = categoryAxis.IsLogarithmic ? AxisMath.Log10(categoryAxis.MaxValue) : categoryAxis.MaxValue;

			series.PrepareFormat();
			series.PrepareLine();
			series.PrepareMarker();
			series.PrepareFill();

			ArrayList labels = new ArrayList();
			// If the category span is zero, this division gives an infinite or NaN width.
			double categoryWidth = bounds.Width / (categoryMax - categoryMin);
			int count = pointCount;
			if (categoryAxis.IsCategory)
			{
				// On a category axis, MaxValue sets how many points are read, not pointCount.
				count = (int)categoryAxis.MaxValue;
				if (categoryAxis.AxisBetweenCategories)
				{
					// Adding one category slot leaves half a slot free at each edge. The point is
					// then centred in its slot further down.
					categoryWidth = bounds.Width / (categoryMax - categoryMin + 1d);
				}
			}

			Pen pen = null;
			ArrayList points = new ArrayList();
			DataPointCollection dataPoints = series.GetPoints();
			for (int index = 0; index < count; index++)
			{
				DataPoint point = dataPoints.GetPoint(index);
				if (point == null || point.IsEmpty() || point.IsHidden() || point.IsExcluded())
				{
					// A null entry keeps the slot in step with the point index, so the drawing
					// code can treat hidden or empty points as gaps.
					points.Add(null);
					continue;
				}

				if (pen != null)
				{
					pen.Dispose();
				}
				// Each visible point gets a new pen, and the previous one is released first. The
				// pen from the last visible point is the one used to draw the whole line.
				pen = PenRenderer.CreatePen(point.GetLine());

				double x = (float)categoryWidth * (point.XValue - categoryMin);
				if (categoryAxis.AxisBetweenCategories)
				{
					x += (float)categoryWidth / 2f;
				}
				if (categoryAxis.IsPlotOrderReversed)
				{
					x = bounds.X + bounds.Width - x;
				}
				else
				{
					x = bounds.X + x;
				}

				double y = baseline;
				// The offset scales the gap from baseValue against the full value span. For
				// example, with a span of 0 to 100, a height of 200 and baseValue 0, a YValue of
				// 25 gives an offset of 50 pixels. On a log axis YValue is log-scaled first, so
				// it is compared with a log-scaled baseValue.
				double yValue = valueAxis.IsLogarithmic ? AxisMath.Log10(point.YValue) : point.YValue;
				double offset = (yValue - baseValue) / (valueMax - valueMin) * bounds.Height;

				SeriesErrorBar xErrorBar = series.GetXErrorBar();
				PointF barOrigin = new PointF((float)x, baseline);
				double minus = 0d;
				double plus = 0d;
				float minusSize = 0f;
				float plusSize = 0f;
				if (xErrorBar != null)
				{
					switch (xErrorBar.Type)
					{
					case ErrorBarKinds.ErrorBarKind.Custom:
						// A custom bar with fewer values than points gives zero length for the
						// points past the end.
						minus = xErrorBar.MinusValue.Count > index ? xErrorBar.GetValue(xErrorBar.MinusValue[index]) : 0d;
						plus = xErrorBar.PlusValue.Count > index ? xErrorBar.GetValue(xErrorBar.PlusValue[index]) : 0d;
						break;
					case ErrorBarKinds.ErrorBarKind.FixedValue:
						minus = xErrorBar.Amount;
						plus = minus;
						break;
					case ErrorBarKinds.ErrorBarKind.Percentage:
						minus = xErrorBar.Amount * Math.Abs(point.XValue) / 100d;
						plus = minus;
						break;
					}
					// Bar lengths are converted from axis units to pixels at the same scale as the
					// point positions.
					minusSize = (float)(minus / (categoryMax - categoryMin) * bounds.Width);
					plusSize = (float)(plus / (categoryMax - categoryMin) * bounds.Width);
				}
				if (!valueAxis.IsPlotOrderReversed)
				{
					// Screen y grows downward, so on an axis that is not reversed, larger values
					// are drawn higher up.
					barOrigin.Y -= (float)offset;
				}
				else
				{
					barOrigin.Y += (float)offset;
				}
				if (xErrorBar != null)
				{
					xErrorBar.AddPoint(barOrigin, minusSize, plusSize);
				}

				SeriesErrorBar yErrorBar = series.GetYErrorBar();
				minus = 0d;
				plus = 0d;
				minusSize = 0f;
				plusSize = 0f;
				if (yErrorBar != null)
				{
					switch (yErrorBar.Type)
					{
					case ErrorBarKinds.ErrorBarKind.Custom:
						minus = yErrorBar.MinusValue.Count > index ? yErrorBar.GetValue(yErrorBar.MinusValue[index]) : 0d;
						plus = yErrorBar.PlusValue.Count > index ? yErrorBar.GetValue(yErrorBar.PlusValue[index]) : 0d;
						break;
					case ErrorBarKinds.ErrorBarKind.FixedValue:
						minus = yErrorBar.Amount;
						plus = minus;
						break;
					case ErrorBarKinds.ErrorBarKind.Percentage:
						minus = yErrorBar.Amount * Math.Abs(point.YValue) / 100d;
						plus = minus;
						break;
					}
					minusSize = (float)minus / (float)(valueMax - valueMin) * bounds.Height;
					plusSize = (float)plus / (float)(valueMax - valueMin) * bounds.Height;
					yErrorBar.AddPoint(barOrigin, minusSize, plusSize);
				}

				if (!valueAxis.IsPlotOrderReversed)
				{
					y -= offset;
				}
				else
				{
					y += offset;
				}
				PointF location = new PointF((float)x, (float)y);
				points.Add(location);

				DataLabel label = point.GetDataLabel();
				if (label.IsShown())
				{
					object[] info = new object[4];
					info[0] = series.GetSeriesIndex();
					info[1] = index;
					info[2] = location;
					info[3] = categoryAxis;
					labels.Add(info);
				}
			}

			// When no point was visible, the series' own line sets the pen.
			if (pen == null)
			{
				pen = PenRenderer.CreatePen(series.GetLine());
			}
			SeriesRendering.BarRenderer.DrawSeriesLine(context, series, points, pen, bounds);
			SeriesRendering.LineChartRenderer.DrawPointMarkers(context, series, points, bounds);
			if (pen != null)
			{
				pen.Dispose();
			}
			return labels;
		}
	}
}
