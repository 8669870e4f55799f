/*
 * Draws the axis-related lines of a chart with a render context: straight grid lines across a
 * rectangular plot area, polygonal grid rings for a plot with a given number of sides, and a
 * vertical value axis with its labels and tick marks. Each entry point first checks a numbered
 * feature flag and returns on empty bounds. Positions come from the axis's range and units,
 * converted with ToLogValue on logarithmic axes, and are scaled to pixels of the given rectangle.
 * The axis supplies the pens (major and minor grid lines, axis line), so these methods only
 * compute coordinates. DrawAxisLabels calls DrawMajorTicks for each labelled tick, then
 * DrawMinorTicks once, then draws the display-unit label.
 */
using RenderTargets;
using ChartEnums;
using ChartAxisModel;
using AxisLabelStyles;
using Resources2;
using ChartLabelFormatting;
using System;
using System.Data;
using System.Drawing;
using ee;
using Utilities;
using kf;
using TextAlignments;
using ChartAreaLayout;
using SeriesModel;
using Data2;
using AxisKind;
using TickMarkStyle;
using ChartArea = ChartRenderModels.ChartModel;
using LabelHandle = TextRendering.LabelLayout;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using ChartDataPoints;

namespace Charting.Axes
{
	internal partial struct AxisRenderer
	{
		/// <summary>
		/// Draws major and then minor grid lines across bounds, one line per axis unit step. Each
		/// line's offset is a pixel distance from the axis start, found as scale times the value's
		/// distance from min. isHorizontalChart and the axis direction decide whether lines are
		/// horizontal or vertical. IsPlotOrderReversed decides whether offsets are measured from
		/// the top or right edge instead of the bottom or left. Nothing is drawn when neither grid
		/// line set is visible.
		/// </summary>
		internal static void DrawTickGridLines(RenderContext context, Axis2 axis, Rectangle bounds, bool isHorizontalChart, Series2 series)
		{
			// Drawing is skipped entirely while this flag is off.
			if (!FeatureFlags.IsEnabled(10412))
			{
				return;
			}
			if (MathHelper.IsEmpty(bounds))
			{
				return;
			}
			if (!axis.GetMajorGridLines().IsVisible() && !axis.GetMinorGridLines().IsVisible())
			{
				return;
			}
			// length is the pixel span the axis covers. On a horizontal chart a Left/Right axis
			// spans the height, and otherwise the width; on other charts it is the reverse.
			int length = 0;
			if (isHorizontalChart)
			{
				if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
				{
					length = bounds.Height;
				}
				else
				{
					length = bounds.Width;
				}
			}
			else if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
			{
				length = bounds.Width;
			}
			else
			{
				length = bounds.Height;
			}
			double scale = 0.0;
			// Time-scale stepping is used only for category axes pointing Left or Right; every
			// other axis steps by plain arithmetic.
			bool isTimeScale = axis.CategoryType == AxisCategoryType.TimeScale && (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right);
			// maxValue is the loop bound for both grid passes and may be moved one unit further
			// below, while max keeps the axis maximum.
			double maxValue = axis.IsLogarithmic ? axis.ToLogValue(axis.MaxValue) : axis.MaxValue;
			double majorUnit = axis.IsLogarithmic ? axis.ToLogValue(axis.MajorUnit) : axis.MajorUnit;
			double max;
			double min;
			// Category axes (Left/Right and not a scatter chart) get one slot per whole category.
			// Example: MinValue 1, MaxValue 5, width 400 and no between-categories layout gives
			// count 4 and scale 100. With between-categories or a data table, count becomes 5,
			// scale 80 and maxValue 6, so a line is also drawn past the last category.
			if (!series.IsScatterChart() && (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right))
			{
				max = (int)axis.MaxValue;
				min = (int)axis.MinValue;
				int count;
				if (isTimeScale)
				{
					// Without between-categories layout or a data table, lines sit on the
					// categories themselves; a count of 0 is raised to 1 so the division below
					// never divides by zero.
					if (!axis.GetChartArea().GetPlotOptions().AxisBetweenCategories && !axis.GetChartArea().IsDataTableShown)
					{
						count = GetUnitCount(axis.BaseUnitScale, (int)max, (int)min, axis.GetChartArea().GetDateBase());
						if (count == 0)
						{
							count = 1;
						}
					}
					else
					{
						// The extra unit and the advanced maxValue make room for one more slot
						// after the last date.
						count = GetUnitCount(axis.BaseUnitScale, (int)max, (int)min, axis.GetChartArea().GetDateBase()) + 1;
						maxValue = AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, 1, (int)maxValue, axis.GetChartArea().GetDateBase());
					}
				}
				else if (!axis.GetChartArea().GetPlotOptions().AxisBetweenCategories && !axis.GetChartArea().IsDataTableShown)
				{
					count = (int)max - (int)min;
					if (count == 0)
					{
						count = 1;
					}
				}
				else
				{
					count = (int)max - (int)min + 1;
					maxValue++;
				}
				// Pixels per category unit; offsets below multiply it by a category or date-unit
				// count.
				scale = (double)length / (double)count;
			}
			else
			{
				// Value and scatter axes scale by the continuous range. Example: min 0, max 100,
				// length 200 gives scale 2, so the value 25 lands 50 pixels from the start edge.
				max = axis.IsLogarithmic ? axis.ToLogValue(axis.MaxValue) : axis.MaxValue;
				min = axis.IsLogarithmic ? axis.ToLogValue(axis.MinValue) : axis.MinValue;
				scale = length / (max - min);
			}
			// A majorUnit of 0 or less would never advance the loop, so the major pass is skipped
			// for it.
			if (axis.GetMajorGridLines().IsVisible() && majorUnit > 0.0)
			{
				double majorValue = min;
				while (majorValue <= maxValue)
				{
					double majorOffset;
					if (isTimeScale)
					{
						// On a time scale the offset counts base units between min and the current
						// date rather than subtracting raw values.
						int units = GetUnitCount(axis.BaseUnitScale, (int)majorValue, (int)min, axis.GetChartArea().GetDateBase());
						majorOffset = scale * (double)units;
					}
					else
					{
						majorOffset = scale * (majorValue - min);
					}
					// When the plot-area border is drawn, the lines at min and at maxValue are
					// left out; every line between them is still drawn.
					if (!axis.GetChartArea().GetPlotArea().GetBorder().IsDrawn() || (majorValue != min && majorValue != maxValue))
					{
						// Four placements: horizontal lines measured up from Bottom or down from
						// Y, or vertical lines measured right from X or left from Right, chosen by
						// chart orientation, axis direction and reversed plot order.
						if (isHorizontalChart)
						{
							if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
							{
								if (axis.IsPlotOrderReversed)
								{
									axis.GetMajorGridLines().DrawLine(bounds.X, (float)((double)bounds.Y + majorOffset), bounds.Right, (float)((double)bounds.Y + majorOffset));
								}
								else
								{
									axis.GetMajorGridLines().DrawLine(bounds.X, (float)((double)bounds.Bottom - majorOffset), bounds.Right, (float)((double)bounds.Bottom - majorOffset));
								}
							}
							else if (axis.IsPlotOrderReversed)
							{
								axis.GetMajorGridLines().DrawLine((float)((double)bounds.Right - majorOffset), bounds.Y, (float)((double)bounds.Right - majorOffset), bounds.Bottom);
							}
							else
							{
								axis.GetMajorGridLines().DrawLine((float)((double)bounds.X + majorOffset), bounds.Y, (float)((double)bounds.X + majorOffset), bounds.Bottom);
							}
						}
						else if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
						{
							if (axis.IsPlotOrderReversed)
							{
								axis.GetMajorGridLines().DrawLine((float)((double)bounds.Right - majorOffset), bounds.Y, (float)((double)bounds.Right - majorOffset), bounds.Bottom);
							}
							else
							{
								axis.GetMajorGridLines().DrawLine((float)((double)bounds.X + majorOffset), bounds.Y, (float)((double)bounds.X + majorOffset), bounds.Bottom);
							}
						}
						else if (axis.IsPlotOrderReversed)
						{
							axis.GetMajorGridLines().DrawLine(bounds.X, (float)((double)bounds.Y + majorOffset), bounds.Right, (float)((double)bounds.Y + majorOffset));
						}
						else
						{
							axis.GetMajorGridLines().DrawLine(bounds.X, (float)((double)bounds.Bottom - majorOffset), bounds.Right, (float)((double)bounds.Bottom - majorOffset));
						}
					}
					// The step matches how offsets were measured: date units on a time scale, a
					// major unit times TickMarkSpacing on category axes, and MathHelper.Add
					// otherwise.
					if (isTimeScale)
					{
						majorValue = AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)majorUnit, (int)majorValue, axis.GetChartArea().GetDateBase());
					}
					else if (!series.IsScatterChart() && (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right))
					{
						majorValue += majorUnit * (double)axis.TickMarkSpacing;
					}
					else
					{
						majorValue = MathHelper.Add(majorValue, majorUnit);
					}
				}
			}
			// Logarithmic axes get minor lines inside each decade; other axes get evenly spaced
			// minor lines that skip positions already taken by major lines.
			if (axis.IsLogarithmic)
			{
				double logMinorUnit = axis.MinorUnit;
				// The exponent taken from MinorUnit is applied to the step multipliers 1 to 10 in
				// the inner loop.
				int exponent = MathHelper.GetExponent(logMinorUnit);
				double logMinorStep = axis.IsLogarithmic ? axis.ToLogValue(logMinorUnit) : logMinorUnit;
				if (axis.GetMinorGridLines().IsVisible() && logMinorUnit > 0.0)
				{
					// The outer loop walks through one converted minor step at a time and runs one
					// step past maxValue, so lines inside the last decade are reached.
					for (double decade = min; decade <= maxValue + logMinorStep; decade = MathHelper.Add(decade, logMinorStep))
					{
						for (int step = 1; step <= 10; step++)
						{
							// The candidate value is step raised to the exponent, times 10 to the
							// power of decade; it is then converted with ToLogValue to be placed
							// on the same scale as min.
							double tickValue = Math.Pow(step, exponent) * Math.Pow(10.0, decade);
							tickValue = axis.ToLogValue(tickValue);
							// A multiplier of 1 is drawn only in the first decade, and candidates
							// beyond maxValue are dropped.
							if ((step != 1 || decade == min) && tickValue <= maxValue)
							{
								double logOffset = scale * (tickValue - min);
								if (isHorizontalChart)
								{
									if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
									{
										if (axis.IsPlotOrderReversed)
										{
											axis.GetMinorGridLines().DrawLine(bounds.X, (float)((double)bounds.Y + logOffset), bounds.Right, (float)((double)bounds.Y + logOffset));
										}
										else
										{
											axis.GetMinorGridLines().DrawLine(bounds.X, (float)((double)bounds.Bottom - logOffset), bounds.Right, (float)((double)bounds.Bottom - logOffset));
										}
									}
									else if (axis.IsPlotOrderReversed)
									{
										axis.GetMinorGridLines().DrawLine((float)((double)bounds.Right - logOffset), bounds.Y, (float)((double)bounds.Right - logOffset), bounds.Bottom);
									}
									else
									{
										axis.GetMinorGridLines().DrawLine((float)((double)bounds.X + logOffset), bounds.Y, (float)((double)bounds.X + logOffset), bounds.Bottom);
									}
								}
								else if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
								{
									if (axis.IsPlotOrderReversed)
									{
										axis.GetMinorGridLines().DrawLine((float)((double)bounds.Right - logOffset), bounds.Y, (float)((double)bounds.Right - logOffset), bounds.Bottom);
									}
									else
									{
										axis.GetMinorGridLines().DrawLine((float)((double)bounds.X + logOffset), bounds.Y, (float)((double)bounds.X + logOffset), bounds.Bottom);
									}
								}
								else if (axis.IsPlotOrderReversed)
								{
									axis.GetMinorGridLines().DrawLine(bounds.X, (float)((double)bounds.Y + logOffset), bounds.Right, (float)((double)bounds.Y + logOffset));
								}
								else
								{
									axis.GetMinorGridLines().DrawLine(bounds.X, (float)((double)bounds.Bottom - logOffset), bounds.Right, (float)((double)bounds.Bottom - logOffset));
								}
							}
						}
					}
				}
			}
			else
			{
				double minorUnit = axis.MinorUnit;
				if (axis.GetMinorGridLines().IsVisible() && minorUnit > 0.0)
				{
					// majorStep is the number of base units in one major step, counted from min;
					// it is set only on a time scale.
					int majorStep = 0;
					if (isTimeScale)
					{
						int firstMajor = AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)majorUnit, (int)min, axis.GetChartArea().GetDateBase());
						majorStep = GetUnitCount(axis.BaseUnitScale, firstMajor, (int)min, axis.GetChartArea().GetDateBase());
					}
					double minorValue = min;
					while (minorValue <= maxValue)
					{
						bool isOnMajor = false;
						double minorOffset;
						if (isTimeScale)
						{
							int units = GetUnitCount(axis.BaseUnitScale, (int)minorValue, (int)min, axis.GetChartArea().GetDateBase());
							minorOffset = scale * (double)units;
							// A minor date that falls on a multiple of majorStep units is marked
							// as lying on a major line, provided major lines are visible, so it is
							// not drawn twice.
							if (units % majorStep == 0 && axis.GetMajorGridLines().IsVisible())
							{
								isOnMajor = true;
							}
						}
						else
						{
							minorOffset = scale * (minorValue - min);
							// Example: min 0, majorUnit 20, minorUnit 5 marks 0, 20 and 40 as on a
							// major line, so minor lines are drawn only at 5, 10, 15, 25 and so
							// on.
							if (MathHelper.Subtract(minorValue, min) % majorUnit == 0.0 && axis.GetMajorGridLines().IsVisible())
							{
								isOnMajor = true;
							}
						}
						// Minor lines at min and maxValue are skipped only when the plot-area
						// border is visible, and lines marked as on a major line are always
						// skipped.
						if ((!axis.GetChartArea().GetPlotArea().GetBorder().IsVisible() || (minorValue != min && minorValue != maxValue)) && !isOnMajor)
						{
							if (isHorizontalChart)
							{
								if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
								{
									if (axis.IsPlotOrderReversed)
									{
										axis.GetMinorGridLines().DrawLine(bounds.X, (float)((double)bounds.Y + minorOffset), bounds.Right, (float)((double)bounds.Y + minorOffset));
									}
									else
									{
										axis.GetMinorGridLines().DrawLine(bounds.X, (float)((double)bounds.Bottom - minorOffset), bounds.Right, (float)((double)bounds.Bottom - minorOffset));
									}
								}
								else if (axis.IsPlotOrderReversed)
								{
									axis.GetMinorGridLines().DrawLine((float)((double)bounds.Right - minorOffset), bounds.Y, (float)((double)bounds.Right - minorOffset), bounds.Bottom);
								}
								else
								{
									axis.GetMinorGridLines().DrawLine((float)((double)bounds.X + minorOffset), bounds.Y, (float)((double)bounds.X + minorOffset), bounds.Bottom);
								}
							}
							else if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
							{
								if (axis.IsPlotOrderReversed)
								{
									axis.GetMinorGridLines().DrawLine((float)((double)bounds.Right - minorOffset), bounds.Y, (float)((double)bounds.Right - minorOffset), bounds.Bottom);
								}
								else
								{
									axis.GetMinorGridLines().DrawLine((float)((double)bounds.X + minorOffset), bounds.Y, (float)((double)bounds.X + minorOffset), bounds.Bottom);
								}
							}
							else if (axis.IsPlotOrderReversed)
							{
								axis.GetMinorGridLines().DrawLine(bounds.X, (float)((double)bounds.Y + minorOffset), bounds.Right, (float)((double)bounds.Y + minorOffset));
							}
							else
							{
								axis.GetMinorGridLines().DrawLine(bounds.X, (float)((double)bounds.Bottom - minorOffset), bounds.Right, (float)((double)bounds.Bottom - minorOffset));
							}
						}
						// Minor values step the same three ways as the major pass, using
						// MinorUnitScale for dates.
						if (isTimeScale)
						{
							minorValue = AddUnits(axis.BaseUnitScale, axis.MinorUnitScale, (int)minorUnit, (int)minorValue, axis.GetChartArea().GetDateBase());
						}
						else if (!series.IsScatterChart() && (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right))
						{
							minorValue += minorUnit * (double)axis.TickMarkSpacing;
						}
						else
						{
							minorValue = MathHelper.Add(minorValue, minorUnit);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws concentric polygon rings, one per major and per minor unit, with sides vertices,
		/// centred in bounds. The radar value axis uses the Radar* range and units, converted with
		/// ToLogValue on log axes; any other axis uses its scale maximum, minimum and units. Both
		/// sets of rings start one unit above the minimum, so no ring is drawn at the centre, and
		/// the last ring is at most the maximum.
		/// </summary>
		internal static void DrawRadialGridLines(RenderContext context, Axis2 axis, Rectangle bounds, int sides)
		{
			if (!FeatureFlags.IsEnabled(10416))
			{
				return;
			}
			if (!MathHelper.IsEmpty(bounds))
			{
				// Angle between neighbouring vertices; sides 6 gives π/3.
				double angleStep = Math.PI * 2.0 / (double)sides;
				double centerX = (double)bounds.X + (double)bounds.Width / 2.0;
				double centerY = (double)bounds.Y + (double)bounds.Height / 2.0;
				// Integer division: a width of 201 gives a radius of 100. The rings are sized from
				// the width only.
				double radius = bounds.Width / 2;
				// Only the value axis of a radar chart takes this branch and returns from it.
				if (axis.GetChartArea().IsRadarChart && (object)axis == axis.GetChartArea().GetValueAxis())
				{
					double distance = 0.0;
					double maxValue = axis.IsLogarithmic ? axis.ToLogValue(axis.RadarMaxValue) : axis.RadarMaxValue;
					double minValue = axis.IsLogarithmic ? axis.ToLogValue(axis.RadarMinValue) : axis.RadarMinValue;
					double majorUnit = axis.IsLogarithmic ? axis.ToLogValue(axis.RadarMajorUnit) : axis.RadarMajorUnit;
					double minorUnit = axis.IsLogarithmic ? axis.ToLogValue(axis.RadarMinorUnit) : axis.RadarMinorUnit;
					if (majorUnit > 0.0)
					{
						// A majorUnit of 0 or less skips the major rings, since the loop could not
						// advance.
						for (double value = minValue + majorUnit; value <= maxValue; value = MathHelper.Add(value, majorUnit))
						{
							distance = Math.Abs(value - minValue);
							// Ring radius grows linearly with the value. Example: radius 100,
							// range 0 to 50, value 10 gives 20.
							double ringRadius = radius * distance / (maxValue - minValue);
							// The first vertex sits straight up (π/2). Subtracting angleStep per
							// side moves clockwise on screen, because y is subtracted from the
							// centre.
							double angle = 1.5707963267948966;
							PointF previous = PointF.Empty;
							for (int side = 0; side < sides; side++)
							{
								if (axis.GetMajorGridLines().IsVisible())
								{
									double pointX = centerX + ringRadius * Math.Cos(angle);
									double pointY = centerY - ringRadius * Math.Sin(angle);
									PointF point = new PointF((float)pointX, (float)pointY);
									// For the first vertex, previous is set to the vertex one step
									// the other way, which is the last vertex of the ring, so the
									// first segment drawn closes the polygon.
									if (side == 0)
									{
										double startX = centerX + ringRadius * Math.Cos(angle + angleStep);
										double startY = centerY - ringRadius * Math.Sin(angle + angleStep);
										previous = new PointF((float)startX, (float)startY);
									}
									// Segments no longer than 1 pixel in both x and y are not
									// drawn, and previous stays put, so the next segment starts
									// from the last drawn point.
									if ((double)Math.Abs(point.X - previous.X) > 1.0 || (double)Math.Abs(point.Y - previous.Y) > 1.0)
									{
										axis.GetMajorGridLines().DrawLine(point, previous);
										previous = point;
									}
								}
								angle -= angleStep;
							}
						}
					}
					// Minor rings are drawn only for a positive minor unit; the method returns
					// here otherwise.
					if (!(minorUnit > 0.0))
					{
						return;
					}
					double minorValue = minValue + minorUnit;
					while (minorValue <= maxValue)
					{
						distance = Math.Abs(minorValue - minValue);
						double minorRadius = radius * distance / (maxValue - minValue);
						double minorAngle = 1.5707963267948966;
						PointF minorPrevious = PointF.Empty;
						for (int side = 0; side < sides; side++)
						{
							if (axis.GetMinorGridLines().IsVisible())
							{
								double pointX = centerX + minorRadius * Math.Cos(minorAngle);
								double pointY = centerY - minorRadius * Math.Sin(minorAngle);
								PointF point = new PointF((float)pointX, (float)pointY);
								if (side == 0)
								{
									double startX = centerX + minorRadius * Math.Cos(minorAngle + angleStep);
									double startY = centerY - minorRadius * Math.Sin(minorAngle + angleStep);
									minorPrevious = new PointF((float)startX, (float)startY);
								}
								if ((double)Math.Abs(point.X - minorPrevious.X) > 1.0 || (double)Math.Abs(point.Y - minorPrevious.Y) > 1.0)
								{
									axis.GetMinorGridLines().DrawLine(point, minorPrevious);
									minorPrevious = point;
								}
							}
							minorAngle -= angleStep;
						}
						minorValue = MathHelper.Add(minorValue, minorUnit);
					}
					return;
				}
				// Non-radar axes use the same ring construction with the axis's scale values
				// instead of the radar range.
				double scaleDistance = 0.0;
				double scaleMax = axis.GetScaleMaximum();
				double scaleMin = axis.GetScaleMinimum();
				double scaleMajorUnit = axis.GetScaleMajorUnit();
				double scaleMinorUnit = axis.GetScaleMinorUnit();
				if (scaleMajorUnit > 0.0)
				{
					double majorRingValue = scaleMin + scaleMajorUnit;
					while (majorRingValue <= scaleMax)
					{
						scaleDistance = Math.Abs(majorRingValue - scaleMin);
						double majorRadius = radius * scaleDistance / (scaleMax - scaleMin);
						double majorAngle = 1.5707963267948966;
						PointF majorPrevious = PointF.Empty;
						for (int side = 0; side < sides; side++)
						{
							if (axis.GetMajorGridLines().IsVisible())
							{
								double pointX = centerX + majorRadius * Math.Cos(majorAngle);
								double pointY = centerY - majorRadius * Math.Sin(majorAngle);
								PointF point = new PointF((float)pointX, (float)pointY);
								if (side == 0)
								{
									double startX = centerX + majorRadius * Math.Cos(majorAngle + angleStep);
									double startY = centerY - majorRadius * Math.Sin(majorAngle + angleStep);
									majorPrevious = new PointF((float)startX, (float)startY);
								}
								if ((double)Math.Abs(point.X - majorPrevious.X) > 1.0 || (double)Math.Abs(point.Y - majorPrevious.Y) > 1.0)
								{
									axis.GetMajorGridLines().DrawLine(point, majorPrevious);
									majorPrevious = point;
								}
							}
							majorAngle -= angleStep;
						}
						majorRingValue = MathHelper.Add(majorRingValue, scaleMajorUnit);
					}
				}
				if (!(scaleMinorUnit > 0.0))
				{
					return;
				}
				double minorRingValue = scaleMin + scaleMinorUnit;
				while (minorRingValue <= scaleMax)
				{
					scaleDistance = Math.Abs(minorRingValue - scaleMin);
					double ringRadius = radius * scaleDistance / (scaleMax - scaleMin);
					double ringAngle = 1.5707963267948966;
					PointF ringPrevious = PointF.Empty;
					for (int side = 0; side < sides; side++)
					{
						if (axis.GetMinorGridLines().IsVisible())
						{
							double pointX = centerX + ringRadius * Math.Cos(ringAngle);
							double pointY = centerY - ringRadius * Math.Sin(ringAngle);
							PointF point = new PointF((float)pointX, (float)pointY);
							if (side == 0)
							{
								double startX = centerX + ringRadius * Math.Cos(ringAngle + angleStep);
								double startY = centerY - ringRadius * Math.Sin(ringAngle + angleStep);
								ringPrevious = new PointF((float)startX, (float)startY);
							}
							if ((double)Math.Abs(point.X - ringPrevious.X) > 1.0 || (double)Math.Abs(point.Y - ringPrevious.Y) > 1.0)
							{
								axis.GetMinorGridLines().DrawLine(point, ringPrevious);
								ringPrevious = point;
							}
						}
						ringAngle -= angleStep;
					}
					minorRingValue = MathHelper.Add(minorRingValue, scaleMinorUnit);
				}
			}
		}

		/// <summary>
		/// Draws a vertical axis line at axisX, then a label and a major tick for each value in
		/// TickValues, then minor ticks and the display-unit label. A tick value is mapped to y
		/// linearly between bounds.Y (maximum) and bounds.Bottom (minimum); with reversed plot
		/// order the mapping is flipped. LabelPosition 0 draws ticks but no label text.
		/// </summary>
		internal static void DrawAxisLabels(RenderContext context, Axis2 axis, bool isRightSide, float axisX, Rectangle bounds, Series2 series)
		{
			if (!FeatureFlags.IsEnabled(10420))
			{
				return;
			}
			if (!MathHelper.IsEmpty(bounds))
			{
				ChartArea chartArea = axis.GetChartArea();
				ChartType2 chartType = series.GetChartType();
				LabelStyle labelStyle = axis.GetLabelStyle();
				DataPoint firstPoint = series.GetPoints().GetPoint(0);
				// The number format and source link of the series' first point are used only when
				// the label style is linked to the source.
				string numberFormat = firstPoint != null ? firstPoint.GetNumberFormat() : null;
				bool isSourceLinked = firstPoint != null && firstPoint.IsSourceLinked();
				bool useSourceFormat = false;
				// Source formatting needs a first point; with an empty series the axis's own
				// formatting is used.
				if (labelStyle.LinkedSource && firstPoint != null)
				{
					useSourceFormat = true;
				}
				axis.GetAxisLine().DrawLine(axisX, bounds.Y, axisX, bounds.Bottom);
				LabelHandle displayUnitLabel = axis.GetDisplayUnitLabel();
				TextAlignment alignment = TextAlignment.Right;
				float labelX = 0f;
				// Padding is twice the major tick length, which keeps labels clear of the ticks.
				float labelPadding = 2f * axis.GetMajorTickLength();
				float halfHeight = axis.LabelHeight / 2f;
				// Position 1 puts labels to the left of bounds, 2 to the right of bounds after the
				// padding, and 3 beside the axis line on the side given by isRightSide.
				// Right-aligned labels end at the axis side, left-aligned ones start after it. The
				// display-unit label sits just outside the labels: left of labelX by its own
				// width, or at labelX plus LabelWidth.
				if (axis.LabelPosition == 1)
				{
					labelX = bounds.X - axis.LabelWidth;
					displayUnitLabel.GetLabel().Bounds.X = (int)labelX - displayUnitLabel.GetLabel().Bounds.Width;
				}
				else if (axis.LabelPosition == 2)
				{
					alignment = TextAlignment.Left;
					labelX = bounds.Right;
					labelX += labelPadding;
					displayUnitLabel.GetLabel().Bounds.X = (int)(labelX + axis.LabelWidth);
				}
				else if (axis.LabelPosition == 3)
				{
					if (isRightSide)
					{
						alignment = TextAlignment.Left;
						labelX = axisX;
						labelX += labelPadding;
						displayUnitLabel.GetLabel().Bounds.X = (int)(labelX + axis.LabelWidth);
					}
					else
					{
						labelX = axisX - axis.LabelWidth;
						displayUnitLabel.GetLabel().Bounds.X = (int)labelX - displayUnitLabel.GetLabel().Bounds.Width;
					}
				}
				// The display-unit label is aligned with the top of bounds.
				displayUnitLabel.GetLabel().Bounds.Y = bounds.Y;
				double maxValue = axis.IsLogarithmic ? axis.ToLogValue(axis.MaxValue) : axis.MaxValue;
				double minValue = axis.IsLogarithmic ? axis.ToLogValue(axis.MinValue) : axis.MinValue;
				double majorUnit = axis.IsLogarithmic ? axis.ToLogValue(axis.MajorUnit) : axis.MajorUnit;
				// Relative tolerance used when comparing the spacing between ticks with majorUnit.
				double tolerance = 1E-10;
				// Ticks are visited from the last index down when order is not reversed, and from
				// index 0 up when it is.
				if (!axis.IsPlotOrderReversed)
				{
					for (int index = axis.TickValues.Count - 1; index >= 0; index--)
					{
						double value = Convert.ToDouble(axis.TickValues[index]);
						double labelValue = axis.IsLogarithmic ? axis.FromLogValue(value) : value;
						// A tick is labelled only when its spacing to a neighbour equals majorUnit
						// within the relative tolerance. From index 2 upward the previous tick is
						// compared; at index 0 or 1 the next tick is compared, and a tick with no
						// next neighbour is labelled. Example: ticks 0, 20, 40, 50 with majorUnit
						// 20 skip 50, since its gap to 40 is 10.
						if ((index - 1 > 0) ? !(Math.Abs(MathHelper.Subtract(majorUnit, Math.Abs(MathHelper.Subtract(value, Convert.ToDouble(axis.TickValues[index - 1]))))) / majorUnit > tolerance) : (index + 1 >= axis.TickValues.Count || !(Math.Abs(MathHelper.Subtract(majorUnit, Math.Abs(MathHelper.Subtract(value, Convert.ToDouble(axis.TickValues[index + 1]))))) / majorUnit > tolerance)))
						{
							// Example: min 0, max 100, bounds.Y 10, height 200; the value 25 gives
							// y = 10 + 0.75 × 200 = 160.
							float y = (float)((double)bounds.Y + (maxValue - value) / (maxValue - minValue) * (double)bounds.Height);
							if (axis.LabelPosition != 0)
							{
								// For date-based chart types the value is divided by 100 and the
								// number format is replaced by a flag-provided string;
								// numberFormat keeps that replacement for the remaining ticks.
								if (AxisLayoutHelper.IsDateBasedChartType(chartType))
								{
									labelValue /= 100.0;
									numberFormat = FeatureFlags.GetString(254392);
								}
								string s = "";
								// Linear values are multiplied by 10 to the display unit's
								// exponent, truncated to an int; log values are labelled as
								// converted back by FromLogValue.
								labelValue = (axis.IsLogarithmic ? labelValue : (labelValue * Math.Pow(10.0, (int)axis.GetDisplayUnitLabel().GetUnitExponent())));
								Color color = labelStyle.FontColor;
								// The text and its colour come from the same format: the first
								// point's format when linked to the source, otherwise the axis's
								// formatting and the label style's number format.
								if (useSourceFormat)
								{
									s = LabelFormatter.Format(chartArea.GetFormatProvider(), labelValue, numberFormat, isSourceLinked);
									color = LabelFormatter.GetColor(labelValue, numberFormat, color);
								}
								else
								{
									s = FormatValue(axis, labelValue);
									color = LabelFormatter.GetColor(labelValue, labelStyle.GetNumberFormat(), color);
								}
								// The label box is LabelHeight tall and centred vertically on y;
								// its width leaves out the padding.
								RectangleF rc = new RectangleF(labelX, y - halfHeight, axis.LabelWidth - labelPadding, axis.LabelHeight);
								DrawText(context, Rectangle.Round(rc), s, labelStyle.Rotation, labelStyle.Font, color, alignment, TextAlignment.Center);
							}
							// Ticks are drawn even when LabelPosition is 0.
							DrawMajorTicks(context, axis, isRightSide, axisX, y);
						}
					}
				}
				else
				{
					for (int index = 0; index < axis.TickValues.Count; index++)
					{
						double value = Convert.ToDouble(axis.TickValues[index]);
						double labelValue = axis.IsLogarithmic ? axis.FromLogValue(value) : value;
						if ((index - 1 > 0) ? !(Math.Abs(MathHelper.Subtract(majorUnit, Math.Abs(MathHelper.Subtract(value, Convert.ToDouble(axis.TickValues[index - 1]))))) / majorUnit > tolerance) : (index + 1 >= axis.TickValues.Count || !(Math.Abs(MathHelper.Subtract(majorUnit, Math.Abs(MathHelper.Subtract(value, Convert.ToDouble(axis.TickValues[index + 1]))))) / majorUnit > tolerance)))
						{
							// With reversed order, y maps minValue to the top, using the same
							// log-converted range as the ticks.
							float y = (float)((double)bounds.Y + (value - minValue) / (maxValue - minValue) * (double)bounds.Height);
							if (axis.LabelPosition != 0)
							{
								if (AxisLayoutHelper.IsDateBasedChartType(chartType))
								{
									labelValue /= 100.0;
									numberFormat = FeatureFlags.GetString(254400);
								}
								string s2 = "";
								labelValue = (axis.IsLogarithmic ? labelValue : (labelValue * Math.Pow(10.0, (int)axis.GetDisplayUnitLabel().GetUnitExponent())));
								Color color2 = labelStyle.FontColor;
								if (useSourceFormat)
								{
									s2 = LabelFormatter.Format(chartArea.GetFormatProvider(), labelValue, numberFormat, isSourceLinked);
									color2 = LabelFormatter.GetColor(labelValue, numberFormat, color2);
								}
								else
								{
									s2 = FormatValue(axis, labelValue);
									color2 = LabelFormatter.GetColor(labelValue, labelStyle.GetNumberFormat(), color2);
								}
								RectangleF rc2 = new RectangleF(labelX, y - halfHeight, axis.LabelWidth - labelPadding, axis.LabelHeight);
								DrawText(context, Rectangle.Round(rc2), s2, labelStyle.Rotation, labelStyle.Font, color2, alignment, TextAlignment.Center);
							}
							DrawMajorTicks(context, axis, isRightSide, axisX, y);
						}
					}
				}
				// Minor ticks cover the whole span of bounds and are drawn after all major ticks.
				DrawMinorTicks(context, axis, isRightSide, axisX, bounds.Y, bounds.Bottom);
				// The display-unit label is drawn last, at the position set above.
				displayUnitLabel.Draw();
			}
		}

		/// <summary>
		/// Draws one major tick at height y on the axis line, pointing right, left or both ways.
		/// The body runs only while the flag is off. Cross draws both ways. Inside points right, or
		/// left on the right-hand side. Outside is the mirror image of Inside. When the crossing
		/// axis crosses at its maximum, Inside and Outside are swapped. Any other kind draws
		/// nothing.
		/// </summary>
		private static void DrawMajorTicks(RenderContext context, Axis2 axis, bool isRightSide, float axisX, float y)
		{
			if (!FeatureFlags.IsEnabled(10424))
			{
				// Only CrossesAtMaximum of the crossing axis is read, and only for Inside and
				// Outside ticks.
				Axis2 crossingAxis = GetCrossingAxis(axis);
				bool drawRight = false;
				bool drawLeft = false;
				switch (axis.MajorTickMark)
				{
				case TickMarkKind.Cross:
					drawRight = true;
					drawLeft = true;
					break;
				case TickMarkKind.Inside:
					drawRight = true;
					if (isRightSide)
					{
						drawRight = false;
						drawLeft = true;
					}
					if (crossingAxis.CrossesAtMaximum)
					{
						if (isRightSide)
						{
							drawRight = true;
							drawLeft = false;
						}
						else
						{
							drawRight = false;
							drawLeft = true;
						}
					}
					break;
				case TickMarkKind.Outside:
					drawLeft = true;
					if (isRightSide)
					{
						drawLeft = false;
						drawRight = true;
					}
					if (crossingAxis.CrossesAtMaximum)
					{
						if (!isRightSide)
						{
							drawRight = true;
							drawLeft = false;
						}
						else
						{
							drawRight = false;
							drawLeft = true;
						}
					}
					break;
				}
				// Ticks use the axis-line pen and reach GetMajorTickLength pixels from axisX.
				if (drawRight)
				{
					axis.GetAxisLine().DrawLine(axisX, y, axisX + axis.GetMajorTickLength(), y);
				}
				if (drawLeft)
				{
					axis.GetAxisLine().DrawLine(axisX - axis.GetMajorTickLength(), y, axisX, y);
				}
			}
		}

		/// <summary>
		/// Draws evenly spaced minor ticks from one end of the top-to-bottom span toward the other,
		/// using the same side rules as DrawMajorTicks but the minor tick kind and length. The
		/// method returns at once when the flag is on or the minor tick kind is None.
		/// </summary>
		private static void DrawMinorTicks(RenderContext context, Axis2 axis, bool isRightSide, float axisX, float top, float bottom)
		{
			if (FeatureFlags.IsEnabled(10428) || axis.MinorTickMark == TickMarkKind.None)
			{
				return;
			}
			Axis2 crossingAxis = GetCrossingAxis(axis);
			bool drawRight = false;
			bool drawLeft = false;
			switch (axis.MinorTickMark)
			{
			case TickMarkKind.Cross:
				drawRight = true;
				drawLeft = true;
				break;
			case TickMarkKind.Inside:
				drawRight = true;
				if (isRightSide)
				{
					drawRight = false;
					drawLeft = true;
				}
				if (crossingAxis.CrossesAtMaximum)
				{
					if (isRightSide)
					{
						drawRight = true;
						drawLeft = false;
					}
					else
					{
						drawRight = false;
						drawLeft = true;
					}
				}
				break;
			case TickMarkKind.Outside:
				drawLeft = true;
				if (isRightSide)
				{
					drawLeft = false;
					drawRight = true;
				}
				if (crossingAxis.CrossesAtMaximum)
				{
					if (!isRightSide)
					{
						drawRight = true;
						drawLeft = false;
					}
					else
					{
						drawRight = false;
						drawLeft = true;
					}
				}
				break;
			}
			// Pixel spacing from MinorUnit over the raw MaxValue − MinValue range. Example:
			// MinorUnit 5, range 0 to 100, span 200 gives a step of 10 pixels.
			float step = (float)(axis.MinorUnit / (axis.MaxValue - axis.MinValue) * (double)(bottom - top));
			float start;
			// Without reversed order, ticks start at bottom and move up, so the step is negated;
			// with reversed order they start at top and move down.
			if (!axis.IsPlotOrderReversed)
			{
				start = bottom;
				step = 0f - step;
			}
			else
			{
				start = top;
			}
			float position = start;
			while (true)
			{
				if (drawRight)
				{
					axis.GetAxisLine().DrawLine(axisX, position, axisX + axis.GetMinorTickLength(), position);
				}
				if (drawLeft)
				{
					axis.GetAxisLine().DrawLine(axisX - axis.GetMinorTickLength(), position, axisX, position);
				}
				position += step;
				// The loop ends as soon as the position leaves the range from top to bottom, or
				// at once on a step of 0. The tick at the start position is always drawn.
				if (step == 0f || !(top <= position))
				{
					break;
				}
				// A position still within bottom keeps the loop going; one past bottom ends it.
				if (position <= bottom)
				{
					continue;
				}
				break;
			}
		}
	}
}
