/*
 * Lays out and draws a pie chart from the first data series of a chart area. RenderPieSeries
 * gathers a color, a value and a label string for each point. It shrinks the area's rectangle with
 * FitPieBounds to suit the elevation and height percent, then passes everything to the pie
 * renderer, which computes the layout and then draws. BuildLabelText joins the series name,
 * category, value and percentage in that fixed order. InsetLabelBounds separately trims a
 * rectangle for pie charts under auto layout.
 */
using System;
using System.Collections;
using System.Drawing;
using ChartAxisModel;
using ChartEnums;
using Data2;
using RenderTargets;
using ChartLabelFormatting;
using kf;
using Labels2;
using DataLabelPositions;
using qhOmTtPwiqG5o4vu6S3;
using QPnO57SgJ41YUuLso4j;
using Resources2;
using SeriesModel;
using Utilities;
using x4PtKOS7ijc4hMnWGo7;
using CategoryItem = Trees.DataPoint;
using ChartArea = ChartRenderModels.ChartModel;
using SeriesDataPoints;
using LabelOptions = DataLabelSettings.DataLabel;
using PieRenderer = PieChartLabeling.PieLayoutEngine;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using ChartDataPoints;

namespace ChartLabelLayout
{
	internal struct LabelLayoutHelper
	{
		/// <summary>
		/// Acts only on non-empty rectangles of Pie or Pie3D areas under auto layout. It trims 4
		/// pixels from each side, then trims more when labels sit at OutsideEnd or BestFit. That
		/// extra is 6 percent of the area's size per side, for example 30 for a 500-wide area
		/// before MathHelper.T9psCURnb.
		/// </summary>
		internal static void InsetLabelBounds(ChartArea area, ref Rectangle bounds, Series2 series)
		{
			if (bounds.Width > 0 && bounds.Height > 0)
			{
				if (area.Type != ChartType2.Pie && area.Type != ChartType2.Pie3D)
				{
					return;
				}
				if (area.method_8().IsAutoLayout())
				{
					bounds.X += 4;
					bounds.Y += 4;
					bounds.Width -= 2 * 4;
					bounds.Height -= 2 * 4;
					if (series.method_37())
					{
						if (series.method_2().GetPosition() == LabelPosition.OutsideEnd || series.method_2().GetPosition() == LabelPosition.BestFit)
						{
							int insetX = MathHelper.T9psCURnb(area.Width / 100f * 6f);
							int insetY = MathHelper.T9psCURnb(area.Height / 100f * 6f);
							bounds.X += insetX;
							bounds.Y += insetY;
							bounds.Width -= 2 * insetX;
							bounds.Height -= 2 * insetY;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes a 0.75 percent margin from each side. It then works out the height a pie of the
		/// current width needs: width * (sin e + k * h% * cos e). If that fits, the height is cut
		/// to it and the rectangle centered vertically; otherwise the width is cut to height /
		/// factor and centered horizontally. At elevation 90 the factor is 1, so the result is
		/// square and the depth is 0.
		/// </summary>
		private static void FitPieBounds(ref Rectangle bounds, ChartArea area)
		{
			int marginX = MathHelper.T9psCURnb(bounds.Width / 400f * 3f);
			int marginY = MathHelper.T9psCURnb(bounds.Height / 400f * 3f);
			bounds.X += marginX;
			bounds.Y += marginY;
			bounds.Width -= 2 * marginX;
			bounds.Height -= 2 * marginY;
			// Math.PI / 18 is 10 degrees, so this is 1 / (7 cos 10°), about 0.145.
			double depthFactor = 1.0 / 7.0 / Math.Cos(Math.PI / 18.0);
			double elevation = area.Elevation * Math.PI / 180d;
			double fittedHeight = bounds.Width * (Math.Sin(elevation) + depthFactor * area.HeightPercent / 100d * Math.Cos(elevation));
			double fittedWidth = bounds.Height / (Math.Sin(elevation) + depthFactor * area.HeightPercent / 100d * Math.Cos(elevation));
			if (fittedHeight <= bounds.Height)
			{
				bounds.Y = MathHelper.DuNYBLqfi(bounds.Y + bounds.Height / 2f - fittedHeight / 2d);
				bounds.Height = MathHelper.DuNYBLqfi(fittedHeight);
			}
			else
			{
				bounds.X = MathHelper.DuNYBLqfi(bounds.X + bounds.Width / 2f - fittedWidth / 2d);
				bounds.Width = MathHelper.DuNYBLqfi(fittedWidth);
			}
			double depth = bounds.Width * depthFactor * area.HeightPercent / 100d * Math.Cos(elevation);
			double depthRatio = depth / bounds.Height;
			// Stores the depth as a fraction of the fitted height on the area.
			area.method_26((float)depthRatio);
		}

		internal static void RenderPieSeries(RenderContext context, ChartArea area)
		{
			Series2 series = (Series2)area.method_7().GetDataSeries()[0];
			DataPointCollection points = series.method_9();
			Color[] colors = new Color[points.Count];
			Color[] variedColors = area.method_16().GetTheme().GetStyleColors(area.GetStyle(), points.Count);
			for (int i = 0; i < points.Count; i++)
			{
				DataPoint point = points.dSJN7OMu2(i);
				// Varied points take theme colors in index order; otherwise every slice uses the
				// series area's foreground color.
				if (series.IsColorVaried)
				{
					point.method_3().LonZKh2CN(variedColors[i]);
				}
				else
				{
					point.method_3().LonZKh2CN(series.GetArea().ForegroundColor);
				}
				colors[i] = point.method_3().ForegroundColor;
			}
			double[] values = new double[points.Count];
			for (int i = 0; i < points.Count; i++)
			{
				DataPoint point = points.dSJN7OMu2(i);
				values[i] = point.YValue;
			}
			string[] labels = new string[points.Count];
			double total = 0d;
			// The total uses absolute values, so negative points still count toward the whole. A
			// zero total, including an empty series, returns before anything is drawn.
			for (int i = 0; i < points.Count; i++)
			{
				total += Math.Abs(points[i].YValue);
			}
			if (total == 0d)
			{
				return;
			}
			for (int i = 0; i < points.Count; i++)
			{
				DataPoint point = points.dSJN7OMu2(i);
				double value = point.YValue;
				double fraction = 0d;
				if (total != 0d)
				{
					// The fraction keeps the sign of the value: 30, -10 and 60 give a total of 100
					// and fractions 0.3, -0.1 and 0.6.
					fraction = value / total;
				}
				labels[i] = BuildLabelText(series, i, fraction);
			}
			Rectangle pieBounds = area.method_8().cxb;
			FitPieBounds(ref pieBounds, area);
			// The renderer is disposed after drawing; SetSeries and CalculateLayout must run
			// before Render.
			using (PieRenderer renderer = new PieRenderer(pieBounds.X, pieBounds.Y, pieBounds.Width, pieBounds.Height, values, colors, area.method_25(), labels, points))
			{
				renderer.SetSeries(series);
				renderer.CalculateLayout(context);
				renderer.Render(context);
			}
		}

		/// <summary>
		/// Each shown part is appended after a separator only if text is already non-empty. With
		/// the series name and value shown and separator ", ", the result is "Sales, 25". An empty
		/// series name therefore leaves no leading separator.
		/// </summary>
		private static string BuildLabelText(Series2 series, int index, double fraction)
		{
			ChartArea area = series.G9n8NNPJQ();
			DataPoint point = series.method_9().dSJN7OMu2(index);
			ArrayList categories = area.method_7().GetPrimaryCategories();
			Axis2 axis = area.method_1();
			LabelOptions options = point.method_6();
			bool linked = options.LinkedSource;
			bool linkedSource = options.LinkedSource;
			// When the percentage is shown, the value is formatted with an empty format instead of
			// the label's number format.
			string valueFormat = options.IsPercentageShown ? "" : options.GetNumberFormat();
			// An empty label number format falls back to a fixed format string for the percentage.
			string percentFormat = options.GetNumberFormat() == "" ? FeatureFlags.IUuZohKNx(255596) : options.GetNumberFormat();
			string seriesName = series.Name;
			// Indexes beyond the axis values give an empty category text.
			string categoryText = index < axis.Values.Count ? LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), axis.Values[index], valueFormat, linked) : "";
			if (linkedSource)
			{
				// Linked labels format the category with the category item's name as the format
				// and its enabled flag as the linked flag.
				string categoryFormat = !(index >= 0 && index < categories.Count) ? "" : ((CategoryItem)categories[index]).GetName();
				bool categoryLinked = index >= 0 && index < categories.Count && ((CategoryItem)categories[index]).IsEnabled();
				categoryText = !(index >= 0 && index < axis.Values.Count) ? "" : LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), axis.Values[index], categoryFormat, categoryLinked);
			}
			string valueText = LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), (object)point.YValue, valueFormat, linked);
			if (linkedSource)
			{
				// Linked labels format the value with the point's own number format and link
				// state.
				valueText = LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), (object)point.YValue, point.GetNumberFormat(), point.IsFormatLinked());
			}
			string percentText = LabelFormatter.EkUTeF2tJ(area.GetFormatSettings(), (object)fraction, percentFormat, linked);
			string separator = LabelFormatter.ddb(options.Separator);
			string text = "";
			if (options.IsSeriesNameShown)
			{
				text += seriesName;
			}
			if (options.IsCategoryNameShown)
			{
				if (text != "")
				{
					text += separator;
				}
				text += categoryText;
			}
			if (options.IsValueShown)
			{
				if (text != "")
				{
					text += separator;
				}
				text += valueText;
			}
			if (options.IsPercentageShown)
			{
				if (text != "")
				{
					text += separator;
				}
				text += percentText;
			}
			return text;
		}
	}
}
