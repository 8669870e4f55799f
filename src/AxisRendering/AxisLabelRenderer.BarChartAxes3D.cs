/*
 * Draws the tick marks, axis lines and labels for a chart that has rotation, elevation and depth,
 * using the two wall corners that ChartLayoutEngine.GetWallCorners returns as the ends of each
 * axis edge. DrawValueAxisLabels places value labels below the horizontal edge and then calls
 * DrawHorizontalTicks. DrawCategoryLabels draws the vertical category axis and hands time-scale
 * axes to DrawVerticalCategoryLabels. Both category paths finish with their own tick helper. Every
 * position is linear interpolation between the corners, in value units, date slots or equal
 * category slots, and the corner order flips when the plot order is reversed.
 */
using System;
using AxisLayoutMath;

namespace AxisRendering
{
	internal partial struct AxisLabelRenderer
	{
	/// <summary>
	/// Draws major then minor ticks along the edge from points[0] to points[1]. The edge's slope
	/// decides whether the strokes are vertical or horizontal. When depth is positive, the whole
	/// pass is repeated once with the corners lifted by depth. Spacing is in base-unit slots of the
	/// axis range.
	/// </summary>
	private static void DrawTickMarks(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, int depth)
	{
		// Each method here returns before drawing anything when its numbered flag is disabled.
		if (Resources2.FeatureFlags.IsDisabled(8888)) return;
		ChartRenderModels.ChartModel axisGroup = axis.GetChart();
		axisGroup.GetPlotArea();
		// Nothing is drawn unless at least one tick style is set and the axis pen is visible.
		if ((((axis.MajorTickMark != TickMarkStyle.TickMarkKind.xlNone || axis.MinorTickMark != TickMarkStyle.TickMarkKind.xlNone))) && axis.GetLinePen().IsVisible())
		{
			System.Drawing.PointF[] points = ChartLayout.ChartLayoutEngine.GetWallCorners(axisGroup);
			// This is the edge's angle from horizontal, and the absolute value keeps it in 0..π/2
			// in either direction. Equal X values are taken as vertical, which avoids dividing by
			// zero.
			double radians = (points[1].X == points[0].X) ? (System.Math.PI / 2) : System.Math.Atan(System.Math.Abs((points[0].Y - points[1].Y) / (points[1].X - points[0].X)));
			int degrees = AxisLayoutMath.AxisMath.RoundToInt(180f * radians / System.Math.PI);
			bool kaiti = false;
			// kaiti is true when the edge is at or below AngleThreshold degrees, that is close to
			// horizontal. Such an edge gets vertical strokes and loops bounded on X; steeper edges
			// get horizontal strokes and loops bounded on Y.
			if (degrees <= AxisLayoutMath.AxisMath.AngleThreshold)
			{
				kaiti = true;
			}
			// Both bounds are truncated to int before units are counted, so fractional axis ends
			// are dropped.
			int majorInterval = (int)axis.MaxValue;
			int minInterval = (int)axis.MinValue;
			DateAxisUnits.DateAxisUnit u = axis.BaseUnitScale;
			int distance;
			// With labels between categories or a data table shown, there is one slot more than
			// the unit count. Otherwise a zero count is raised to 1, so the step divisions below
			// never divide by zero.
			if (((axis.AxisBetweenCategories || axisGroup.IsDataTableShown)))
			{
				distance = CountUnits(u, majorInterval, minInterval, axis.GetChart().Use1904DateSystem()) + 1;
			}
			else
			{
				distance = CountUnits(u, majorInterval, minInterval, axis.GetChart().Use1904DateSystem());
				if (distance == 0)
				{
					distance = 1;
				}
			}

			// When the chart is viewed from below and has depth, the edge is lifted by depth here
			// and depth is cleared. The loop then draws one pass at the lifted position instead of
			// two.
			if (axisGroup.Elevation < 0 && depth > 0)
			{
				points[0].Y -= depth;
				points[1].Y -= depth;
				depth = 0;
			}

			// This loop runs at most twice: once at the current edge, and again after lifting both
			// corners if depth is still positive.
			while (true)
			{
				if (kaiti == false)
				{
					// The rotation test is true for rotations in [90, 225) or from 270 up, for
					// example 100 or 300 but not 20 or 240. majorOutCross draws right of the point
					// (x to x + length) and majorInCross draws left.
					bool majorOutCross = false;
					bool majorInCross = false;
					switch (axis.MajorTickMark)
					{
					case TickMarkStyle.TickMarkKind.xlCross:
						majorOutCross = true;
						majorInCross = true;
						break;
					case TickMarkStyle.TickMarkKind.xlInside:
						if ((((axisGroup.Rotation >= 90) && ((axisGroup.Rotation < 225 || axisGroup.Rotation >= 270)))))
						{
							majorInCross = true;
						}
						else
						{
							majorOutCross = true;
						}
						break;
					case TickMarkStyle.TickMarkKind.xlOutside:
						if ((((axisGroup.Rotation >= 90) && ((axisGroup.Rotation < 225 || axisGroup.Rotation >= 270)))))
						{
							majorOutCross = true;
						}
						else
						{
							majorInCross = true;
						}
						break;
					}
					System.Drawing.PointF point1;
					System.Drawing.PointF point2;
					// With reversed plot order the walk starts at points[1], so the first tick is
					// at the minimum end.
					if (!axis.IsPlotOrderReversed)
					{
						point1 = points[0];
						point2 = points[1];
					}
					else
					{
						point1 = points[1];
						point2 = points[0];
					}
					// This is the per-slot offset. For example, a 200-pixel vertical run with
					// distance 10 gives 20 pixels per slot.
					float xStep = (point2.X - point1.X) / distance;
					float yStep = (point2.Y - point1.Y) / distance;
					float xPoint = point1.X;
					float yPoint = point1.Y;
					// The loop continues while yPoint lies between the end Y values in either
					// direction. The rounded tests keep a tick at the far end when float
					// accumulation lands a fraction past it.
					while ((point1.Y <= yPoint && yPoint <= point2.Y) || (point1.Y >= yPoint && yPoint >= point2.Y) || System.Math.Round(yPoint) == System.Math.Round(point1.Y) || System.Math.Round(yPoint) == System.Math.Round(point2.Y))
					{
						if (majorOutCross)
						{
							Charting.Pens.PenRenderer.DrawLine(context, xPoint, yPoint, xPoint + axis.GetMajorTickLength(), yPoint, axis.GetLinePen());
						}
						if (majorInCross)
						{
							Charting.Pens.PenRenderer.DrawLine(context, xPoint - axis.GetMajorTickLength(), yPoint, xPoint, yPoint, axis.GetLinePen());
						}
						// Each advance is the slot offset times the count CountUnits returns from
						// MinValue to the value AddUnits gives for one MajorUnit. Because that
						// count is measured from MinValue and not from the current tick, every
						// step has the same length.
						xPoint += xStep * CountUnits(u, AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)axis.MajorUnit, (int)axis.MinValue, axis.GetChart().Use1904DateSystem()), (int)axis.MinValue, axis.GetChart().Use1904DateSystem());
						yPoint += yStep * CountUnits(u, AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)axis.MajorUnit, (int)axis.MinValue, axis.GetChart().Use1904DateSystem()), (int)axis.MinValue, axis.GetChart().Use1904DateSystem());
					}

					// Here minorInCross draws right and minorOutCross draws left, the reverse of
					// the major flag names. Under the same rotation test, an inside minor tick
					// therefore lands on the same side as an inside major tick.
					bool minorOutCross = false;
					bool minorInCross = false;
					switch (axis.MinorTickMark)
					{
					case TickMarkStyle.TickMarkKind.xlCross:
						minorOutCross = true;
						minorInCross = true;
						break;
					case TickMarkStyle.TickMarkKind.xlInside:
						if ((((axisGroup.Rotation >= 90) && ((axisGroup.Rotation < 225 || axisGroup.Rotation >= 270)))))
						{
							minorOutCross = true;
						}
						else
						{
							minorInCross = true;
						}
						break;
					case TickMarkStyle.TickMarkKind.xlOutside:
						if ((((axisGroup.Rotation >= 90) && ((axisGroup.Rotation < 225 || axisGroup.Rotation >= 270)))))
						{
							minorInCross = true;
						}
						else
						{
							minorOutCross = true;
						}
						break;
					}

					// Minor ticks restart at the first corner, so they share the major ticks'
					// origin.
					xPoint = point1.X;
					yPoint = point1.Y;
					while ((point1.Y <= yPoint && yPoint <= point2.Y) || (point1.Y >= yPoint && yPoint >= point2.Y) || System.Math.Round(yPoint) == System.Math.Round(point1.Y) || System.Math.Round(yPoint) == System.Math.Round(point2.Y))
					{
						if (minorInCross)
						{
							Charting.Pens.PenRenderer.DrawLine(context, xPoint, yPoint, xPoint + axis.GetMinorTickLength(), yPoint, axis.GetLinePen());
						}
						if (minorOutCross)
						{
							Charting.Pens.PenRenderer.DrawLine(context, xPoint - axis.GetMinorTickLength(), yPoint, xPoint, yPoint, axis.GetLinePen());
						}

						// The date-system flag is read once per step and shared by both advances.
						bool cyou = axis.GetChart().Use1904DateSystem();
						xPoint += xStep * CountUnits(u, AddUnits(axis.BaseUnitScale, axis.MinorUnitScale,
							(int)axis.MinorUnit, (int)axis.MinValue, cyou), (int)axis.MinValue, cyou);
						yPoint += yStep * CountUnits(u, AddUnits(axis.BaseUnitScale, axis.MinorUnitScale,
							(int)axis.MinorUnit, (int)axis.MinValue, cyou), (int)axis.MinValue, cyou);
					}
				}
				else
				{
					// This branch handles a near-horizontal edge, so strokes are vertical. For
					// Elevation 0 or above, an inside tick sets majorOutCross, which draws from y
					// - length up to y. A negative elevation draws down to y + length instead.
					bool majorOutCross = false;
					bool majorInCross = false;
					switch (axis.MajorTickMark)
					{
					case TickMarkStyle.TickMarkKind.xlCross:
						majorOutCross = true;
						majorInCross = true;
						break;
					case TickMarkStyle.TickMarkKind.xlInside:
						if (axisGroup.Elevation >= 0)
						{
							majorOutCross = true;
						}
						else
						{
							majorInCross = true;
						}
						break;
					case TickMarkStyle.TickMarkKind.xlOutside:
						if (axisGroup.Elevation >= 0)
						{
							majorInCross = true;
						}
						else
						{
							majorOutCross = true;
						}
						break;
					}
					System.Drawing.PointF point1;
					System.Drawing.PointF point2;
					if (!axis.IsPlotOrderReversed)
					{
						point1 = points[0];
						point2 = points[1];
					}
					else
					{
						point1 = points[1];
						point2 = points[0];
					}
					float xStep = (point2.X - point1.X) / distance;
					float yStep = (point2.Y - point1.Y) / distance;
					float xPoint = point1.X;
					float yPoint = point1.Y;
					// The bound tests X because Y barely changes along a near-horizontal edge and
					// cannot mark where the edge ends.
					while ((point1.X <= xPoint && xPoint <= point2.X) || (point1.X >= xPoint && xPoint >= point2.X) || System.Math.Round(xPoint) == System.Math.Round(point1.X) || System.Math.Round(xPoint) == System.Math.Round(point2.X))
					{
						if (majorOutCross)
						{
							Charting.Pens.PenRenderer.DrawLine(context, xPoint, yPoint - axis.GetMajorTickLength(), xPoint, yPoint, axis.GetLinePen());
						}
						if (majorInCross)
						{
							Charting.Pens.PenRenderer.DrawLine(context, xPoint, yPoint, xPoint, yPoint + axis.GetMajorTickLength(), axis.GetLinePen());
						}
						xPoint += xStep * CountUnits(u, AddUnits(axis.BaseUnitScale, axis.MajorUnitScale,
							(int)axis.MajorUnit, (int)axis.MinValue, axis.GetChart().Use1904DateSystem()), (int)axis.MinValue, axis.GetChart().Use1904DateSystem());
						yPoint += yStep * CountUnits(u, AddUnits(axis.BaseUnitScale, axis.MajorUnitScale,
							(int)axis.MajorUnit, (int)axis.MinValue, axis.GetChart().Use1904DateSystem()), (int)axis.MinValue, axis.GetChart().Use1904DateSystem());
					}

					// Minor ticks follow the same elevation rule and the same up and down strokes
					// as the major ones.
					bool minorOutCross = false;
					bool minorInCross = false;
					switch (axis.MinorTickMark)
					{
					case TickMarkStyle.TickMarkKind.xlCross:
						minorOutCross = true;
						minorInCross = true;
						break;
					case TickMarkStyle.TickMarkKind.xlInside:
						if (axisGroup.Elevation >= 0)
						{
							minorOutCross = true;
						}
						else
						{
							minorInCross = true;
						}
						break;
					case TickMarkStyle.TickMarkKind.xlOutside:
						if (axisGroup.Elevation >= 0)
						{
							minorInCross = true;
						}
						else
						{
							minorOutCross = true;
						}
						break;
					}
					xPoint = point1.X;
					yPoint = point1.Y;
					while ((point1.X <= xPoint && xPoint <= point2.X) || (point1.X >= xPoint && xPoint >= point2.X) || System.Math.Round(xPoint) == System.Math.Round(point1.X) || System.Math.Round(xPoint) == System.Math.Round(point2.X))
					{
						if (minorOutCross)
						{
							Charting.Pens.PenRenderer.DrawLine(context, xPoint, yPoint - axis.GetMinorTickLength(), xPoint, yPoint, axis.GetLinePen());
						}
						if (minorInCross)
						{
							Charting.Pens.PenRenderer.DrawLine(context, xPoint, yPoint, xPoint, yPoint + axis.GetMinorTickLength(), axis.GetLinePen());
						}
						xPoint += xStep * CountUnits(u, AddUnits(axis.BaseUnitScale, axis.MinorUnitScale,
							(int)axis.MinorUnit, (int)axis.MinValue, axis.GetChart().Use1904DateSystem()),
							(int)axis.MinValue, axis.GetChart().Use1904DateSystem());
						yPoint += yStep * CountUnits(u, AddUnits(axis.BaseUnitScale, axis.MinorUnitScale,
							(int)axis.MinorUnit, (int)axis.MinValue, axis.GetChart().Use1904DateSystem()),
							(int)axis.MinValue, axis.GetChart().Use1904DateSystem());
					}
				}

				// After the first pass, a positive depth triggers one more pass with both corners
				// lifted. Depth is then zero, so the next check exits.
				if (depth <= 0)
				{
					break;
				}
				points[0].Y -= depth;
				points[1].Y -= depth;
				depth = 0;
			}
		}
	}

	/// <summary>
	/// Draws the value axis line along the wall edge and a label under each kept tick value. Each
	/// label is placed linearly between MinValue and MaxValue across the plot width. The ticks are
	/// then drawn through DrawHorizontalTicks.
	/// </summary>
	internal static void DrawValueAxisLabels(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis)
	{
		if (Resources2.FeatureFlags.IsDisabled(8892)) return;
		// When settings hide axis labels, the axis line and ticks are skipped too, because the
		// return comes before any drawing.
		if (axis.GetChart().GetSettings().HidesAxisLabels())
		{
			return;
		}
		ChartRenderModels.ChartModel axisGroup = axis.GetChart();
		ChartEnums.ChartType2 excelChartType = axisGroup.Type;
		axisGroup.GetPlotArea();
		System.Drawing.PointF[] points = ChartLayout.ChartLayoutEngine.GetWallCorners(axisGroup);
		Charting.Pens.PenRenderer.DrawLineBetween(context, points[0], points[1], axis.GetLinePen());
		AxisLabelStyles.LabelStyle f = axis.GetLabelStyle();
		// The number format and link state come from the first value of the first series. When
		// that point is null, the format is empty and linking is off.
		K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = axisGroup.GetSeriesCollection().GetSeries(0);
		ChartDataPoints.DataPoint category = series.GetValues().GetPoint(0);
		string numberFormat = (category != null) ? category.GetNumberFormat() : "";
		bool isLinked = (category != null) && category.IsFormatLinked();
		bool cuIsLinked = false;
		if (f.LinkedSource && category != null)
		{
			cuIsLinked = true; 
		}
		float y = 0f;
		// Labels start one major tick length below the edge so they clear the tick strokes.
		y = points[0].Y + axis.GetMajorTickLength();
		System.Collections.ArrayList list = axis.TickValues;
		// On a logarithmic axis the bounds and step go through LogScale and each tick goes through
		// LogValue. Positions are then interpolated in that scale.
		double maxvalue = (axis.IsLogarithmic) ? AxisLayoutMath.AxisMath.LogScale(axis.MaxValue) : axis.MaxValue;
		double minvalue = (axis.IsLogarithmic) ? AxisLayoutMath.AxisMath.LogScale(axis.MinValue) : axis.MinValue;
		double everystep = (axis.IsLogarithmic) ? AxisLayoutMath.AxisMath.LogScale(axis.MajorUnit) : axis.MajorUnit;
		for (int i = 0; i < axis.TickValues.Count; i++)
		{
			double number = (double)(axis.TickValues[i]);
			double num = (axis.IsLogarithmic) ? AxisLayoutMath.AxisMath.LogValue(number) : number;
			// A tick is skipped when its AxisMath.Difference to a neighbour is not exactly
			// everystep. From index 2 on, the previous tick is compared; indices 0 and 1 compare
			// with the next one.
			if (i - 1 > 0)
			{
				if (System.Math.Abs(AxisLayoutMath.AxisMath.Difference(number, System.Convert.ToDouble(list[i - 1]))) != everystep)
				{
					continue;
				}
			}
			else if (i + 1 < list.Count && System.Math.Abs(AxisLayoutMath.AxisMath.Difference(number, System.Convert.ToDouble(list[i + 1]))) != everystep)
			{
				continue;
			}

			float x;
			// The offset is the tick's fraction of the range times the plot width. For example,
			// min 0, max 100, tick 25 and width 400 give 100 pixels. Reversed order measures back
			// from points[1].
			x = (float)((num - minvalue) / (maxvalue - minvalue) * (double)axisGroup.GetPlotArea().GetWidth());
			if (!axis.IsPlotOrderReversed)
				x = points[0].X + x;
			else
				x = points[1].X - x;

			if (axis.TickLabelPosition != Enums.TickLabelPosition.xlTickLabelPositionNone)
			{
				// Date axis types divide the value by 100 and take their format from a resource
				// string. That numberFormat replacement stays in effect for all later ticks.
				if (ChartLayout.AxisLayout.IsDateAxisType(excelChartType))
				{
					num /= 100;
					numberFormat = Resources2.FeatureFlags.GetString(250072);
				}
				string value = "";
				// Linear values are scaled by 10 to the display unit's exponent before formatting;
				// logarithmic ones are left as they are.
				num = (axis.IsLogarithmic) ? num : num * System.Math.Pow(10, (double)axis.GetDisplayUnit().GetExponent());
				System.Drawing.Color color = f.FontColor;
				// Linked labels use the series point's format. Otherwise FormatLabel and the
				// style's number format decide the text and colour.
				if (cuIsLinked)
				{
					value = ChartLabelFormatting.LabelFormatter.FormatValue(axis.GetChart().GetWorkbook(), num, numberFormat, isLinked);
					color = ChartLabelFormatting.LabelFormatter.GetValueColor(num, numberFormat, color);
				}
				else
				{
					value = FormatLabel(axis, num);
					color = ChartLabelFormatting.LabelFormatter.GetValueColor(num, f.GetNumberFormat(), color);
				}
				// The box is centred horizontally on x and hangs down from y, which matches its
				// top alignment.
				System.Drawing.RectangleF rect = new System.Drawing.RectangleF(x - axis.LabelWidth / 2f, y, axis.LabelWidth, axis.LabelHeight);
				DrawLabel(context,
					System.Drawing.Rectangle.Round(rect), value, f.Rotation, f.Font, color,
					TextAlignments.TextAlignment.xlCenter,
					TextAlignments.TextAlignment.xlTop);
			}
		}
		DrawHorizontalTicks(context, axis);
	}

	/// <summary>
	/// Draws major then minor ticks as vertical strokes along the wall edge, spaced in value units
	/// instead of date slots.
	/// </summary>
	private static void DrawHorizontalTicks(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis)
	{
		if (Resources2.FeatureFlags.IsDisabled(8896)) return;
		ChartRenderModels.ChartModel axisGroup = axis.GetChart();
		axisGroup.GetPlotArea();
		if ((((axis.MajorTickMark != TickMarkStyle.TickMarkKind.xlNone || axis.MinorTickMark != TickMarkStyle.TickMarkKind.xlNone))) && axis.GetLinePen().IsVisible())
		{
			System.Drawing.PointF[] points = ChartLayout.ChartLayoutEngine.GetWallCorners(axisGroup);
			bool majorOutCross = false;
			bool majorInCross = false;
			// This mapping is fixed, with no rotation or elevation test. Inside draws up from y -
			// length to y, outside draws down to y + length, and cross draws both.
			switch (axis.MajorTickMark)
			{
			case TickMarkStyle.TickMarkKind.xlCross:
				majorOutCross = true;
				majorInCross = true;
				break;
			case TickMarkStyle.TickMarkKind.xlInside:
				majorOutCross = true;
				break;
			case TickMarkStyle.TickMarkKind.xlOutside:
				majorInCross = true;
				break;
			};
			System.Drawing.PointF point1;
			System.Drawing.PointF point2;
			if (!axis.IsPlotOrderReversed)
			{
				point1 = points[0];
				point2 = points[1];
			}
			else
			{
				point1 = points[1];
				point2 = points[0];
			}
			// This is pixels per value unit. For example, a 400-pixel edge over 0..100 gives 4, so
			// a MajorUnit of 20 advances 80 pixels and gives ticks at 0, 80, ..., 400, six in all.
			float xStep = (float)((point2.X - point1.X) / (axis.MaxValue - axis.MinValue));
			float xPoint = point1.X;
			float yPoint = point1.Y;
			// The loop is bounded on X, and the rounded endpoint tests keep the last tick despite
			// float drift.
			while ((point1.X <= xPoint && xPoint <= point2.X) || (point1.X >= xPoint && xPoint >= point2.X) || System.Math.Round(xPoint) == System.Math.Round(point1.X) || System.Math.Round(xPoint) == System.Math.Round(point2.X))
			{
				if (majorOutCross)
				{
					Charting.Pens.PenRenderer.DrawLine(context, xPoint, yPoint - axis.GetMajorTickLength(), xPoint, yPoint, axis.GetLinePen());
				}
				if (majorInCross)
				{
					Charting.Pens.PenRenderer.DrawLine(context, xPoint, yPoint, xPoint, yPoint + axis.GetMajorTickLength(), axis.GetLinePen());
				}
				xPoint += xStep * (float)(axis.MajorUnit);
			}

			// The major flags are reset and reused for the minor tick style.
			majorOutCross = false;
			majorInCross = false;

			switch (axis.MinorTickMark)
			{
			case TickMarkStyle.TickMarkKind.xlCross:
				majorOutCross = true;
				majorInCross = true;
				break;
			case TickMarkStyle.TickMarkKind.xlInside:
				majorOutCross = true;
				break;
			case TickMarkStyle.TickMarkKind.xlOutside:
				majorInCross = true;
				break;
			};

			xPoint = point1.X;
			yPoint = point1.Y;
			while ((point1.X <= xPoint && xPoint <= point2.X) || (point1.X >= xPoint && xPoint >= point2.X) || System.Math.Round(xPoint) == System.Math.Round(point1.X) || System.Math.Round(xPoint) == System.Math.Round(point2.X))
			{
				if (majorOutCross)
				{
					Charting.Pens.PenRenderer.DrawLine(context, xPoint, yPoint - axis.GetMinorTickLength(), xPoint, yPoint, axis.GetLinePen());
				}

				if (majorInCross)
				{
					Charting.Pens.PenRenderer.DrawLine(context, xPoint, yPoint, xPoint, yPoint + axis.GetMinorTickLength(), axis.GetLinePen());
				}
				xPoint += xStep * (float)(axis.MinorUnit);
			}
		}
	}

	/// <summary>
	/// Draws the vertical category axis: its line, and a second line where the value axis crosses.
	/// It then draws one label per equal slot, the ticks through DrawTickMarks2, and multi-level
	/// labels when the series supply levels. Time-scale axes go to DrawVerticalCategoryLabels
	/// instead.
	/// </summary>
	internal static void DrawCategoryLabels(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, int tickCount, System.Drawing.Rectangle bounds)
	{
		if (Resources2.FeatureFlags.IsDisabled(8900)) return;
		if (axis.GetChart().GetSettings().HidesAxisLabels())
		{
			return;
		}

		if (axis.CategoryType == AxisKind.AxisCategoryType.xlTimeScale)
		{
			DrawVerticalCategoryLabels(context, axis);
			return;
		}

		ChartRenderModels.ChartModel axisGroup = axis.GetChart();
		axisGroup.GetPlotArea();
		System.Drawing.PointF[] points = ChartLayout.ChartLayoutEngine.GetWallCorners(axisGroup);
		ChartLayout.ChartLayoutEngine.GetAnchorPoint(axisGroup);

		double valueDisttance;
		// valueDisttance is how far CrossAt lies from the value axis's start, measured from
		// MaxValue when that axis is reversed.
		if (axisGroup.GetValueAxis().IsPlotOrderReversed)
		{
			valueDisttance = axisGroup.GetValueAxis().MaxValue - axisGroup.GetValueAxis().CrossAt;
		}
		else
		{
			valueDisttance = axisGroup.GetValueAxis().CrossAt - axisGroup.GetValueAxis().MinValue;
		}

		// The distance becomes pixels across the plot width, and the cast truncates. For example,
		// range 0..100, CrossAt 25 and width 400 give length 100.
		int length = (int)(valueDisttance / (double)(axisGroup.GetValueAxis().MaxValue - axisGroup.GetValueAxis().MinValue) * axisGroup.GetPlotArea().GetWidth());
		// The edge line is always drawn. The crossing line is drawn only when length is positive.
		Charting.Pens.PenRenderer.DrawLine(context, points[0].X, points[0].Y, points[0].X, points[0].Y - axisGroup.GetPlotArea().GetHeight(), axis.GetLinePen());
		if (length > 0)
		{
			Charting.Pens.PenRenderer.DrawLine(context, points[0].X + length, points[0].Y, points[0].X + length, points[0].Y - axisGroup.GetPlotArea().GetHeight(), axis.GetLinePen());
		}
		// With labels next to the axis, the anchor moves to the crossing line. This shift stays in
		// points[0] for all later placement, including the multi-level labels.
		if (axis.TickLabelPosition == Enums.TickLabelPosition.xlTickLabelPositionNextToAxis)
		{
			points[0].X += length;
		}

		//绘制刻度值
		float x = 0;
		float y1 = axis.GetLabelStyle().GetSpacing();
		TextAlignments.TextAlignment hAlign = TextAlignments.TextAlignment.xlRight;
		// Label boxes end one spacing gap left of the anchor and are right-aligned toward it.
		x = points[0].X - axis.CategoryLabelWidth - y1;
		float widthPerTick = axisGroup.GetPlotArea().GetHeight() / tickCount;

		AxisLabelStyles.LabelStyle f = axis.GetLabelStyle();
		System.Collections.ArrayList list = axis.GetChart().GetSeriesCollection().GetCategories();
		bool cuIsLinked = false;
		// Linked formatting needs LinkedSource on the style and at least one category.
		if ((f.LinkedSource && list.Count > 0))
		{
			cuIsLinked = true;
		}
		for (int i = 0; i < tickCount; i++)
		{
			// This is the slot centre. For example, height 300 and tickCount 3 give 100-pixel
			// slots, so label 0 is centred 50 above the bottom, or 50 below the top when reversed.
			// Half the label height is then subtracted to centre the box.
			double temp = i * widthPerTick;
			temp += widthPerTick / 2f;
			float y;
			if (axis.IsPlotOrderReversed)
			{
				y = (float)(points[0].Y - axisGroup.GetPlotArea().GetHeight() + temp) - axis.CategoryLabelHeight / 2f;
			}
			else
			{
				y = (float)(points[0].Y - temp) - axis.CategoryLabelHeight / 2f;
			}

			if (axis.TickLabelPosition != Enums.TickLabelPosition.xlTickLabelPositionNone)
			{
				// Only every TickLabelSpacing-th slot gets a label, and only when a tick value
				// exists for that index.
				if (i % axis.TickLabelSpacing == 0)
				{
					if (i < axis.TickValues.Count)
					{
						string value = "";
						System.Drawing.Color color = f.FontColor;
						if (!cuIsLinked)
						{
							value = FormatLabel(axis, axis.TickValues[i]);
							color = ChartLabelFormatting.LabelFormatter.GetValueColor(axis.TickValues[i], f.GetNumberFormat(), color);
						} 
						else
						{
							// An index past the category list formats with an empty format and no
							// link.
							string str1 = "";
							bool bol1 = false;
							str1 = ((i < list.Count)
								? ((Trees.DataPoint)list[i])
								.GetNumberFormat() : "");
							bol1 = ((i < list.Count)
								? ((Trees.DataPoint)list[i]).IsFormatLinked()
								: false);
							value = ChartLabelFormatting.LabelFormatter.FormatValue(axis.GetChart().GetWorkbook(), axis.TickValues[i],
								str1, bol1);
							color = ChartLabelFormatting.LabelFormatter.GetValueColor(axis.TickValues[i], str1, color);
						}
						System.Drawing.RectangleF rect = new System.Drawing.RectangleF(x, y, axis.CategoryLabelWidth, axis.CategoryLabelHeight);
						DrawLabel(context,
							System.Drawing.Rectangle.Round(rect), value, f.Rotation, f.Font, color, hAlign,
							TextAlignments.TextAlignment.xlCenter);
					}
				}
			}
		}

		// Ticks are drawn after the labels, using the crossing length and the slot count.
		DrawTickMarks2(context, axis, length, tickCount);

		// Multi-level labels need levels and categories. The first category of level 0 is
		// formatted and measured, but the measured size is not kept.
		System.Collections.ArrayList[] ArrSeriesCategory = axisGroup.GetSeriesCollection().GetCategoryLevels();
		if (ArrSeriesCategory != null && ArrSeriesCategory.Length > 0 && list.Count > 0)
		{
			if ((((axis.TickLabelPosition != Enums.TickLabelPosition.xlTickLabelPositionNone))) )
			{
				System.Collections.IList listTemp = ArrSeriesCategory[0];
				Trees.DataPoint firstCategory = (Trees.DataPoint)listTemp[0];
				string strCategory = ChartLabelFormatting.LabelFormatter.FormatValue(axis.GetChart().GetWorkbook(), firstCategory.GetValue(), firstCategory.GetNumberFormat(), firstCategory.IsFormatLinked());
				TextMeasurement.TextMeasurer.MeasureRotatedText(axis.GetChart().GetRenderContext(), strCategory, 0, f.Font, new System.Drawing.SizeF(bounds.Width, bounds.Height), TextAlignments.TextAlignment.xlCenter, TextAlignments.TextAlignment.xlCenter);

				float startY = 0;
				if (!axis.IsPlotOrderReversed)
				{
					startY = points[0].Y;
				}
				else
				{
					startY = points[0].Y - axisGroup.GetPlotArea().GetHeight();
				}
				// The start x leaves one spacing gap per level plus one, and one LabelWidth, left
				// of the anchor. startY is the bottom corner, or the top when the plot order is
				// reversed.
				x = points[0].X - y1 * (ArrSeriesCategory.Length + 1) - axis.LabelWidth;
				float longestX = points[0].X;
				DrawMultiLevelCategoryLabels(context, ArrSeriesCategory, true, axis, f, widthPerTick, bounds, y1, longestX, x, startY);
			}
		}
	}

	/// <summary>
	/// This is the time-scale variant, with the same axis lines and crossing shift. Each label is
	/// placed by how many base units its tick value lies past MinValue, and the ticks come from
	/// DrawScaledTickMarks.
	/// </summary>
	private static void DrawVerticalCategoryLabels(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis)
	{
		if (Resources2.FeatureFlags.IsDisabled(8904)) return;
		ChartRenderModels.ChartModel axisGroup = axis.GetChart();
		ChartGeometry.AxisExtent excelPlotArea = axisGroup.GetPlotArea();
		System.Drawing.PointF[] points = ChartLayout.ChartLayoutEngine.GetWallCorners(axisGroup);
		ChartLayout.ChartLayoutEngine.GetAnchorPoint(axisGroup);

		double valueDisttance;
		if (axisGroup.GetValueAxis().IsPlotOrderReversed)
		{
			valueDisttance = axisGroup.GetValueAxis().MaxValue - axisGroup.GetValueAxis().CrossAt;
		}
		else
		{
			valueDisttance = axisGroup.GetValueAxis().CrossAt - axisGroup.GetValueAxis().MinValue;
		}

		int length = (int)(valueDisttance / (double)(axisGroup.GetValueAxis().MaxValue - axisGroup.GetValueAxis().MinValue) * axisGroup.GetPlotArea().GetWidth());
		Charting.Pens.PenRenderer.DrawLine(context, points[0].X, points[0].Y, points[0].X, points[0].Y - axisGroup.GetPlotArea().GetHeight(), axis.GetLinePen());
		if (length > 0)
		{
			Charting.Pens.PenRenderer.DrawLine(context, points[0].X + length, points[0].Y, points[0].X + length, points[0].Y - axisGroup.GetPlotArea().GetHeight(), axis.GetLinePen());
		}
		if (axis.TickLabelPosition == Enums.TickLabelPosition.xlTickLabelPositionNextToAxis)
		{
			points[0].X += length;
		}

		System.Collections.ArrayList list = axis.TickValues;

		//绘制刻度值
		float x = 0;
		float y1 = axis.GetLabelStyle().GetSpacing();
		float halfEachItemHeight = axis.LabelHeight / 2f;
		TextAlignments.TextAlignment hAlign = TextAlignments.TextAlignment.xlRight;
		x = points[0].X - axis.LabelWidth - y1;

		AxisLabelStyles.LabelStyle f = axis.GetLabelStyle();
		System.Collections.ArrayList list1 = axis.GetChart().GetSeriesCollection().GetCategories();
		int majorInterval = (int)axis.MaxValue;
		int minInterval = (int)axis.MinValue;
		DateAxisUnits.DateAxisUnit u = axis.BaseUnitScale;
		// There is one slot per base unit in the range plus one. For example, if CountUnits gives
		// 6, distance is 7, and a 350-pixel height gives 50-pixel slots.
		int distance = CountUnits(u, majorInterval, minInterval, axis.GetChart().Use1904DateSystem()) + 1;
		float widthPerTick = excelPlotArea.GetHeight() / distance;
		for (int i = 0; i < list.Count; i++)
		{
			// Each tick value is parsed from its string as an int, so it must be a whole number.
			// With 50-pixel slots, a tick 2 units past MinValue centres at 50 * 2 + 25 = 125
			// pixels from the start edge.
			int tempStep = int.Parse((axis.TickValues[i]).ToString());
			int num2 = CountUnits(u, tempStep, minInterval, axis.GetChart().Use1904DateSystem());
			float temp = (float)(widthPerTick * num2);
			temp += widthPerTick / 2;

			float y;
			if (axis.IsPlotOrderReversed)
			{
				y = (float)(points[0].Y - axisGroup.GetPlotArea().GetHeight() + temp);
			}
			else
			{
				y = (float)(points[0].Y - temp);
			}

			if (axis.TickLabelPosition != Enums.TickLabelPosition.xlTickLabelPositionNone)
			{
				if (i % axis.TickLabelSpacing == 0)
				{
					if (i < axis.TickValues.Count)
					{
						string value = "";
						System.Drawing.Color color = f.FontColor;
						// The FormatLabel text is the default. It is replaced only when linking is
						// on and a category maps to this tick.
						value = FormatLabel(axis, tempStep);
						color = ChartLabelFormatting.LabelFormatter.GetValueColor(tempStep, f.GetNumberFormat(), color);
						if ((f.LinkedSource && axisGroup.GetSeriesCollection().HasLinkedCategories))
						{
							string str1 = "";
							bool bol1 = false;
							// The first category whose ToAxisIndex equals the tick wins. If none
							// matches, the default text and colour stay.
							foreach (Trees.DataPoint po in list1)
							{
								if (ChartLayout.AxisLayout.ToAxisIndex(po.GetValue(), axis.GetChart().Use1904DateSystem()) == System.Convert.ToInt32(tempStep))
								{
									str1 = po.GetNumberFormat();
									bol1 = po.IsFormatLinked();
									value = ChartLabelFormatting.LabelFormatter.FormatValue(axis.GetChart().GetWorkbook(), tempStep, str1, bol1);
									color = ChartLabelFormatting.LabelFormatter.GetValueColor(tempStep, str1, color);
									break;
								}
							}
						} System.Drawing.RectangleF rect = new System.Drawing.RectangleF(x, y - halfEachItemHeight, axis.LabelWidth, axis.LabelHeight);
						// The box is centred vertically on the slot centre using half of
						// LabelHeight.
						DrawLabel(context,
							System.Drawing.Rectangle.Round(rect), value, f.Rotation, f.Font, color, hAlign,
							TextAlignments.TextAlignment.xlCenter);
					}
				}
			}
		}
		// Time-scale ticks are drawn after all labels, using the crossing length.
		DrawScaledTickMarks(context, length, axis);
	}
	}
}
