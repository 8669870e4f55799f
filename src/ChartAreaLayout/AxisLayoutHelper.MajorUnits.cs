using System;
using System.Collections;
using System.Drawing;

namespace ChartAreaLayout
{
	internal partial struct AxisLayoutHelper
	{
		/// <summary>
		/// Fills values from the highest tick down to the lowest. Mode 1 walks down from maxValue
		/// and mode 2 walks up from minValue, then reverses. Any other mode walks out both ways
		/// from zero, so 0 is always a tick. Ticks past a fixed axis limit are clamped to that
		/// limit.
		/// </summary>
		private static void BuildTickValues(ChartAxisModel.Axis2 axis, int mode, double step, double minValue, double maxValue, ArrayList values, double dataMax, double dataMin, bool extendMax, bool extendMin, bool forceTrim)
		{
			ChartRenderModels.ChartModel chartArea = axis.GetChartArea();
			HasSpecialChartType(axis.GetChartArea());
			values.Clear();
			if (mode == 1)
			{
				double value = maxValue;
				int digits = Utilities.MathHelper.GetDecimalDigits(step);
				// The extra terms keep one more tick when rounding leaves minValue just short of a
				// whole step, so the lowest tick can fall at or below minValue.
				while (value >= minValue || Utilities.MathHelper.Subtract(minValue, value) < step || (minValue == step && value > 0.0) || minValue == value)
				{
					value = Utilities.MathHelper.Round(value, digits);
					if (!axis.IsMinValueAuto() && value < axis.MinValue)
					{
						values.Add(axis.MinValue);
					}
					else
					{
						values.Add(value);
					}
					value -= step;
				}
				if (extendMin)
				{
					double last = 2147483647.0;
					if (values.Count > 0)
					{
						last = (double)values[values.Count - 1];
					}
					if (Utilities.MathHelper.Subtract(dataMin, last) > step && last != 0.0)
					{
						last += step;
						// The end tick is dropped or an extra tick is added by comparing the
						// data's share of the span with a fixed ratio.
						if ((dataMin - maxValue) / (last - maxValue) <= 0.9523809523809523)
						{
							values.RemoveAt(values.Count - 1);
						}
					}
					else if ((dataMin - maxValue) / (last - maxValue) > 0.9523809523809523 && last != 0.0)
					{
						value = Utilities.MathHelper.Round(last - step, digits);
						values.Add(value);
					}
				}
			}
			else if (mode == 2)
			{
				double value = minValue;
				int digits = Utilities.MathHelper.GetDecimalDigits(step);
				while (value <= maxValue || value < maxValue + step || (value == step && maxValue > 0.0) || value == maxValue)
				{
					value = Utilities.MathHelper.Round(value, digits);
					if (!axis.IsMaxValueAuto() && value > axis.MaxValue)
					{
						values.Add(axis.MaxValue);
					}
					else
					{
						values.Add(value);
					}
					value += step;
				}
				if (extendMax)
				{
					double last = -2147483648.0;
					if (values.Count > 0)
					{
						last = (double)values[values.Count - 1];
					}
					if (Utilities.MathHelper.Subtract(last, dataMax) > step && last != 0.0)
					{
						last -= step;
						if ((dataMax - minValue) / (last - minValue) <= 0.9523809523809523)
						{
							values.RemoveAt(values.Count - 1);
						}
					}
					else if ((dataMax - minValue) / (last - minValue) > 0.9523809523809523 && last != 0.0)
					{
						value = Utilities.MathHelper.Round(last + step, digits);
						values.Add(value);
					}
				}
				values.Reverse();
			}
			else
			{
				double value = 0.0;
				int digits = Utilities.MathHelper.GetDecimalDigits(step);
				while (value <= maxValue || Utilities.MathHelper.Subtract(value, maxValue) < step || (value == step && maxValue > 0.0) || value == maxValue)
				{
					value = Utilities.MathHelper.Round(value, digits);
					if (!axis.IsMaxValueAuto() && value > axis.MaxValue)
					{
						values.Add(axis.MaxValue);
					}
					else
					{
						values.Add(value);
					}
					value += step;
				}
				if (extendMax)
				{
					double last = -2147483648.0;
					if (values.Count > 0)
					{
						last = (double)values[values.Count - 1];
					}
					if (last - dataMax > step)
					{
						last -= step;
						if ((dataMax - dataMin) / (last - dataMin) <= 0.9523809523809523)
						{
							values.RemoveAt(values.Count - 1);
						}
					}
					else if ((dataMax - dataMin) / (last - dataMin) > 0.9523809523809523)
					{
						value = Utilities.MathHelper.Round(last + step, digits);
						values.Add(value);
					}
				}
				values.Reverse();
				// The negative half starts one step below zero so zero is not added twice. It is
				// appended after the reverse, which keeps the whole list in descending order.
				value = 0.0 - step;
				while (value >= minValue || Utilities.MathHelper.Subtract(minValue, value) < step || (minValue == step && value > 0.0) || minValue == value)
				{
					value = Utilities.MathHelper.Round(value, digits);
					if (!axis.IsMinValueAuto() && value < axis.MinValue)
					{
						values.Add(axis.MinValue);
					}
					else
					{
						values.Add(value);
					}
					value -= step;
				}
				if (extendMin)
				{
					double last = 2147483647.0;
					if (values.Count > 0)
					{
						last = (double)values[values.Count - 1];
					}
					if (dataMin - last > step)
					{
						last += step;
						if ((dataMin - dataMax) / (last - dataMax) <= 0.9523809523809523)
						{
							values.RemoveAt(values.Count - 1);
						}
					}
					else if ((dataMin - dataMax) / (last - dataMax) > 0.9523809523809523)
					{
						value = Utilities.MathHelper.Round(last - step, digits);
						values.Add(value);
					}
				}
			}
			if (values.Count >= 2)
			{
				// Trims an outer tick lying a full step beyond the data, but only while at least
				// two ticks would remain.
				if (forceTrim || HasSpecialChartType(chartArea))
				{
					if ((double)values[0] >= dataMax + step && (double)values[0] != 0.0)
					{
						if (extendMax && values.Count >= 3)
						{
							values.RemoveAt(0);
						}
					}
				}
				if (forceTrim || HasSpecialChartType(chartArea))
				{
					if ((double)values[values.Count - 1] <= Utilities.MathHelper.Subtract(dataMin, step) && (double)values[values.Count - 1] != 0.0)
					{
						if (extendMin && values.Count >= 3)
						{
							values.RemoveAt(values.Count - 1);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the pixels the longest label needs across all gaps. Example: 5 ticks and a
		/// 40-pixel-wide label give 40 * 4 = 160 on a horizontal axis. It returns 0 when labels are
		/// hidden.
		/// </summary>
		internal static int MeasureLabelSpan(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, bool horizontal, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle bounds)
		{
			if (axis.TickLabelPosition == Enums.TickLabelPosition.None)
			{
				return 0;
			}
			ChartEnums.ChartType2 chartType = series.GetChartType();
			ChartRenderModels.ChartModel chartArea = axis.GetChartArea();
			AxisLabelStyles.LabelStyle labelStyle = axis.GetLabelStyle();
			// The first point supplies the number format. Linked formatting applies only when the
			// label style links to its source.
			ChartDataPoints.DataPoint point = series.GetPoints().GetPoint(0);
			string format = (point != null) ? point.GetNumberFormat() : null;
			bool formatFlag = (point != null) && point.GetFormatFlag();
			bool linked = false;
			if (labelStyle.LinkedSource && point != null)
			{
				linked = true;
			}
			string longest = "";
			for (int i = 0; i < axis.TickValues.Count; i++)
			{
				double value = (double)axis.TickValues[i];
				// Percent-stacked ticks are kept as 0 to 100, so they are divided by 100 before
				// the percent format is applied.
				if (chartType == ChartEnums.ChartType2.Bar100PercentStacked || chartType == ChartEnums.ChartType2.Column100PercentStacked)
				{
					value /= 100.0;
					format = Resources2.FeatureFlags.GetString(253794);
				}
				string text = "";
				// Scales by the display unit's power of ten so the label shows the value in the
				// chosen unit.
				value *= Math.Pow(10.0, (double)(int)axis.GetDisplayUnit().GetExponent());
				if (linked)
				{
					text = ChartLabelFormatting.LabelFormatter.Format(chartArea.GetFormatContext(), value, format, formatFlag);
				}
				else
				{
					text = Charting.Axes.AxisRenderer.FormatValue(axis, value);
				}
				if (text.Length > longest.Length)
				{
					longest = text;
				}
			}
			System.Drawing.Size maximumSize = new System.Drawing.Size(bounds.Width, bounds.Height);
			System.Drawing.Size size = default(System.Drawing.Size);
			if (labelStyle.Rotation == 0)
			{
				size = TextMeasurement.TextMeasurer.MeasureText(axis.GetChartArea().GetGraphics(), longest, labelStyle.Rotation, labelStyle.Font, maximumSize, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
			}
			else
			{
				size = TextMeasurement.TextMeasurer.MeasureText(axis.GetChartArea().GetGraphics(), longest, labelStyle.Rotation, labelStyle.Font, maximumSize, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
			}
			float span = 0f;
			int gapCount = axis.TickValues.Count - 1;
			if (horizontal)
			{
				span = (float)size.Width * (float)gapCount;
			}
			else
			{
				span = (float)size.Height * (float)gapCount;
			}
			return (int)(span + 0.5);
		}

		/// <summary>
		/// Works on the magnitude and restores the sign at the end. Values at or below 1 are first
		/// scaled up by their decimal digits so the digit logic sees an integer part. Zero returns
		/// step and bound 0.
		/// </summary>
		private static void GetNiceBounds(double value, out double step, out double bound)
		{
			bool positive = true;
			if (value < 0.0)
			{
				positive = false;
			}
			value = Math.Abs(value);
			step = 0.0;
			bound = 0.0;
			if (value > 1.0)
			{
				GetNiceStepPair(value, out step, out bound);
			}
			else if (value != 0.0)
			{
				int digits = Utilities.MathHelper.GetDecimalDigits(value);
				double scaled = value * Math.Pow(10.0, (double)digits);
				GetNiceStepPair(scaled, out step, out bound);
				step /= Math.Pow(10.0, (double)digits);
				bound /= Math.Pow(10.0, (double)digits);
			}
			if (!positive)
			{
				step = 0.0 - step;
				bound = 0.0 - bound;
			}
		}

		/// <summary>
		/// Picks a rounded step and bound from the first two significant digits, scaled by the
		/// integer-part length. Example: 37 gives step 5 and bound 40; 150 gives step 20 and bound
		/// 160; 7 gives step 1 and bound 8. A leading 1 steps by 2, a leading 2 to 4 steps by 5,
		/// and 5 to 9 steps by 10.
		/// </summary>
		private static void GetNiceStepPair(double value, out double step, out double bound)
		{
			char separator = System.Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			value = Math.Abs(value);
			step = 1.0;
			bound = 1.0;
			string text = value.ToString();
			string exponent = "";
			// Scientific-notation text is split so the mantissa alone sets the digits and the
			// exponent is put back at the end.
			if (text.IndexOf("E") > 0)
			{
				string[] array = text.Split('E');
				text = array[0];
				exponent = "E" + array[1];
			}
			// Reads digits from the culture-formatted text, so the separator is skipped when it
			// falls second. A value with no second digit gets secondDigit 0.
			char firstChar = text[0];
			int firstDigit = int.Parse(firstChar.ToString());
			int secondDigit = 0;
			if (text.Length > 1)
			{
				secondDigit = ((text[1] != separator) ? int.Parse(text[1].ToString()) : int.Parse(text[2].ToString()));
			}
			int half;
			if (firstDigit == 1)
			{
				// With a leading 1, the second digit rises to the next even number, so 15 becomes
				// 16 and 18 becomes 20.
				half = secondDigit / 2;
				half++;
				secondDigit = half * 2;
				step = 2.0;
			}
			else if (firstDigit < 5)
			{
				if (secondDigit % 5 > 0)
				{
					firstDigit++;
					secondDigit = 0;
				}
				else
				{
					secondDigit = 5;
				}
				step = 5.0;
			}
			else
			{
				firstDigit++;
				step = 10.0;
				secondDigit = 0;
			}
			int length = text.Length;
			int separatorIndex = text.IndexOf(separator, 0);
			if (separatorIndex > 0)
			{
				length = separatorIndex;
			}
			if (exponent == "")
			{
				step *= Math.Pow(10.0, (double)(length - 2));
				bound = (double)(firstDigit * 10 + secondDigit) * Math.Pow(10.0, (double)(length - 2));
			}
			else
			{
				step *= Math.Pow(10.0, (double)(length - 2));
				bound = (double)(firstDigit * 10 + secondDigit) * Math.Pow(10.0, (double)(length - 2));
				step = Convert.ToDouble(step.ToString() + exponent);
				bound = Convert.ToDouble(bound.ToString() + exponent);
			}
		}

		/// <summary>
		/// Moves a step up the 1, 2, 5 sequence. A leading 1 or 5 doubles it and anything else is
		/// multiplied by 2.5, so 1 becomes 2, 2 becomes 5 and 5 becomes 10. Zero stays zero and the
		/// sign is kept.
		/// </summary>
		private static void StepUpNiceValue(ref double value)
		{
			char separator = System.Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			bool positive = true;
			if (value < 0.0)
			{
				positive = false;
			}
			value = Math.Abs(value);
			int leadingDigit = 1;
			if (value > 1.0)
			{
				string text = value.ToString();
				leadingDigit = int.Parse(text[0].ToString());
			}
			else if (value == 0.0)
			{
				value = 0.0;
				return;
			}
			if (value < 1.0)
			{
				string text2 = value.ToString();
				int i;
				// For values below 1, skips leading zeros and the separator to find the first
				// significant digit.
				for (i = 0; i < text2.Length && (text2[i] == '0' || text2[i] == separator); i++)
				{
				}
				if (i < text2.Length)
				{
					leadingDigit = int.Parse(text2[i].ToString());
				}
			}
			if (leadingDigit != 1 && leadingDigit != 5)
			{
				value = value * 5.0 / 2.0;
			}
			else
			{
				value = 2.0 * value;
			}
			if (!positive)
			{
				value = 0.0 - value;
			}
		}

		/// <summary>
		/// Moves a step down the 1, 2, 5 sequence. A leading 1 or 2 halves it and anything else is
		/// multiplied by 0.4, so 5 becomes 2, 2 becomes 1 and 1 becomes 0.5. Zero stays zero and
		/// the sign is kept.
		/// </summary>
		private static void StepDownNiceValue(ref double value)
		{
			char separator = System.Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			bool positive = true;
			if (value < 0.0)
			{
				positive = false;
			}
			value = Math.Abs(value);
			int leadingDigit = 1;
			if (value > 1.0)
			{
				string text = value.ToString();
				leadingDigit = int.Parse(text[0].ToString());
			}
			else if (value == 0.0)
			{
				value = 0.0;
				return;
			}
			if (value < 1.0)
			{
				string text2 = value.ToString();
				int i;
				for (i = 0; i < text2.Length && (text2[i] == '0' || text2[i] == separator); i++)
				{
				}
				if (i < text2.Length)
				{
					leadingDigit = int.Parse(text2[i].ToString());
				}
			}
			if (leadingDigit != 1 && leadingDigit != 2)
			{
				value = value * 2.0 / 5.0;
			}
			else
			{
				value /= 2.0;
			}
			if (!positive)
			{
				value = 0.0 - value;
			}
		}

		/// <summary>
		/// Returns true only for the 100-percent stacked chart types listed here.
		/// </summary>
		internal static bool IsDateBasedChartType(ChartEnums.ChartType2 chartType)
		{
			switch (chartType)
			{
			case ChartEnums.ChartType2.Area100PercentStacked:
			case ChartEnums.ChartType2.Area3D100PercentStacked:
			case ChartEnums.ChartType2.Bar100PercentStacked:
			case ChartEnums.ChartType2.Bar3D100PercentStacked:
			case ChartEnums.ChartType2.Column100PercentStacked:
			case ChartEnums.ChartType2.Column3D100PercentStacked:
			case ChartEnums.ChartType2.Cone100PercentStacked:
			case ChartEnums.ChartType2.ConicalBar100PercentStacked:
			case ChartEnums.ChartType2.Cylinder100PercentStacked:
			case ChartEnums.ChartType2.CylindricalBar100PercentStacked:
			case ChartEnums.ChartType2.Line100PercentStacked:
			case ChartEnums.ChartType2.Line100PercentStackedWithDataMarkers:
			case ChartEnums.ChartType2.Pyramid100PercentStacked:
			case ChartEnums.ChartType2.PyramidBar100PercentStacked:
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true for the bubble and scatter types.
		/// </summary>
		internal static bool IsBlankChartType(ChartEnums.ChartType2 chartType)
		{
			switch (chartType)
			{
			case ChartEnums.ChartType2.Bubble:
			case ChartEnums.ChartType2.Bubble3D:
			case ChartEnums.ChartType2.Scatter:
			case ChartEnums.ChartType2.ScatterSmoothWithMarkers:
			case ChartEnums.ChartType2.ScatterSmooth:
			case ChartEnums.ChartType2.ScatterLinesWithMarkers:
			case ChartEnums.ChartType2.ScatterLines:
				return true;
			}
			return false;
		}

		private static bool IsCustomFormatType(ChartEnums.ChartType2 chartType)
		{
			if (chartType == ChartEnums.ChartType2.Bubble3D || chartType == ChartEnums.ChartType2.Bubble)
			{
				return true;
			}
			return false;
		}

		private static bool IsSingleSeriesType(ChartEnums.ChartType2 chartType)
		{
			if (chartType == ChartEnums.ChartType2.AreaStacked || chartType == ChartEnums.ChartType2.Area3DStacked)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Finds the outermost ticks the current step would reach, then adjusts the step. At or
		/// above the limit (10 for bubble areas, 11 otherwise) it steps up. Otherwise it steps
		/// down, but keeps the original step if the smaller one would need more than 10 steps.
		/// Example: a span of 120 with step 10 gives 12 steps, so the step becomes 20.
		/// </summary>
		internal static void AdjustAxisStep(ChartAxisModel.Axis2 axis, double minValue, double maxValue, ref double step, int mode, double dataMax, double dataMin, bool autoMax, bool autoMin)
		{
			double low = minValue;
			double high = maxValue;
			int digits = Utilities.MathHelper.GetDecimalDigits(step);
			if (mode == 1)
			{
				double value = maxValue;
				// A fixed limit is used as the end tick as is, and auto limits are found by
				// walking whole steps from the anchor.
				if (!axis.IsMinValueAuto())
				{
					low = axis.MinValue;
				}
				else
				{
					while (value >= minValue || minValue - value < step)
					{
						value = Utilities.MathHelper.Round(value, digits);
						low = value;
						value = Utilities.MathHelper.Subtract(value, step);
					}
					if ((!(Utilities.MathHelper.Subtract(dataMin, low) > step) || low == 0.0) && (dataMin - maxValue) / (low - maxValue) > 0.9523809523809523 && low != 0.0)
					{
						low = Utilities.MathHelper.Round(low - step, digits);
					}
				}
			}
			else if (mode == 2)
			{
				double value = minValue;
				if (!axis.IsMaxValueAuto())
				{
					high = axis.MaxValue;
				}
				else
				{
					while (value <= maxValue || value < maxValue + step)
					{
						value = Utilities.MathHelper.Round(value, digits);
						high = value;
						value = Utilities.MathHelper.Add(value, step);
					}
					if ((!(Utilities.MathHelper.Subtract(high, dataMax) > step) || high == 0.0) && (dataMax - minValue) / (high - minValue) > 0.9523809523809523 && high != 0.0)
					{
						high = Utilities.MathHelper.Round(high + step, digits);
					}
				}
			}
			else
			{
				double value = 0.0;
				if (axis.IsMinValueAuto())
				{
					while (value >= minValue || minValue - value < step)
					{
						value = Utilities.MathHelper.Round(value, digits);
						low = value;
						value = Utilities.MathHelper.Subtract(value, step);
					}
					if ((!(Utilities.MathHelper.Subtract(dataMin, low) > step) || low == 0.0) && (dataMin - maxValue) / (low - maxValue) > 0.9523809523809523 && low != 0.0)
					{
						low = Utilities.MathHelper.Round(low - step, digits);
					}
				}
				else
				{
					low = axis.MinValue;
				}
				value = 0.0;
				if (axis.IsMaxValueAuto())
				{
					while (value <= maxValue || value < maxValue + step)
					{
						value = Utilities.MathHelper.Round(value, digits);
						high = value;
						value = Utilities.MathHelper.Add(value, step);
					}
					if ((!(Utilities.MathHelper.Subtract(high, dataMax) > step) || high == 0.0) && (dataMax - minValue) / (high - minValue) > 0.9523809523809523 && high != 0.0)
					{
						high = Utilities.MathHelper.Round(high + step, digits);
					}
				}
				else
				{
					high = axis.MaxValue;
				}
			}
			double originalStep = step;
			double stepCount = (high - low) / step;
			int limit = IsCustomFormatType(axis.GetChartArea().Type) ? 10 : 11;
			if (stepCount >= (double)limit)
			{
				StepUpNiceValue(ref step);
			}
			else
			{
				StepDownNiceValue(ref step);
				if (high - low > 10.0 * step)
				{
					step = originalStep;
				}
			}
		}

		/// <summary>
		/// Returns early when labels are hidden or there are at most two ticks. Otherwise it can
		/// rebuild the ticks and then writes the axis maximum, minimum and major unit from the
		/// first and last tick.
		/// </summary>
		internal static void ApplyAutoScale(ChartAxisModel.Axis2 axis, double maxValue, double minValue, ChartEnums.ChartType2 chartType, float length, bool autoScale, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, bool autoMax, bool autoMin, bool refine)
		{
			ChartRenderModels.ChartModel chartArea = axis.GetChartArea();
			ArrayList tickValues = axis.TickValues;
			if (axis.TickLabelPosition == Enums.TickLabelPosition.None)
			{
				return;
			}
			if (tickValues.Count <= 2)
			{
				return;
			}
			double dataMax = maxValue;
			double dataMin = minValue;
			// An all-zero range is widened to 0 to 1 and the limits are treated as fixed, so there
			// is a span to divide.
			if (maxValue == minValue && maxValue == 0.0)
			{
				axis.MaxValue = 1.0;
				maxValue = 1.0;
				dataMax = 1.0;
				axis.MinValue = 0.0;
				autoMax = false;
				autoMin = false;
			}
			if (autoScale)
			{
				if (refine)
				{
					bool isPercent = false;
					switch (chartType)
					{
					case ChartEnums.ChartType2.Bar100PercentStacked:
					case ChartEnums.ChartType2.Column100PercentStacked:
						isPercent = true;
						break;
					default:
						if (chartArea.Type == ChartEnums.ChartType2.Column3D100PercentStacked || chartArea.Type == ChartEnums.ChartType2.Bar3D100PercentStacked)
						{
							isPercent = true;
						}
						break;
					}
					if (isPercent)
					{
						if (maxValue == 100.0 && autoMax)
						{
							axis.MaxValue = 100.0;
						}
						if (minValue == -100.0 && autoMin)
						{
							axis.MinValue = -100.0;
						}
					}
					int mode = 1;
					double lowestTick = (double)axis.TickValues[axis.TickValues.Count - 1];
					double highestTick = (double)axis.TickValues[0];
					// With both limits auto, ticks grow from zero in both directions unless one
					// end tick is zero. In that case they grow only away from it.
					if (autoMax && autoMin)
					{
						mode = 3;
						if (lowestTick == 0.0)
						{
							mode = 2;
						}
						if (highestTick == 0.0)
						{
							mode = 1;
						}
					}
					else if (autoMax || !autoMin)
					{
						mode = 2;
					}
					else
					{
						mode = 1;
					}
					double majorUnit = axis.MajorUnit;
					RefineMajorUnit(ref majorUnit, axis, series, length, mode, lowestTick, highestTick, dataMax, dataMin, autoMax, autoMin, isPercent);
					if (tickValues.Count >= 2)
					{
						axis.MaxValue = (double)tickValues[0];
						axis.MinValue = (double)tickValues[tickValues.Count - 1];
						axis.MajorUnit = majorUnit;
						if (axis.IsMinorUnitAuto())
						{
							// An auto minor unit is kept at a fifth of the major unit.
							axis.MinorUnit = axis.MajorUnit / 5.0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the room per gap in font heights. Above 9 it steps down a notch, only for special
		/// charts or fixed limits, and steps back up if that would need more than 11 steps. Below 3
		/// it steps up and recurses until labels fit. Example: 300 pixels over 6 ticks with a
		/// 10-pixel font gives 6, so nothing changes.
		/// </summary>
		private static void RefineMajorUnit(ref double step, ChartAxisModel.Axis2 axis, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, float length, int mode, double minTick, double maxTick, double dataMax, double dataMin, bool autoMax, bool autoMin, bool isPercent)
		{
			ChartRenderModels.ChartModel chartArea = axis.GetChartArea();
			ArrayList tickValues = axis.TickValues;
			if (axis.TickLabelPosition == Enums.TickLabelPosition.None)
			{
				return;
			}
			if (tickValues.Count <= 2)
			{
				return;
			}
			float fontHeight = 0f;
			fontHeight = axis.GetLabelStyle().GetFontHeight();
			float spacing = length / (float)(axis.TickValues.Count - 1);
			if (spacing / fontHeight > 9f)
			{
				if (HasSpecialChartType(chartArea) || !autoMax || !autoMin)
				{
					StepDownNiceValue(ref step);
					if ((double)tickValues[0] - (double)tickValues[tickValues.Count - 1] > 11.0 * step)
					{
						StepUpNiceValue(ref step);
						return;
					}
					double newStep = step;
					ComputeTickValues(axis, mode, newStep, minTick, maxTick, tickValues, dataMax, dataMin, autoMax, autoMin, isPercent);
				}
			}
			else if (spacing / fontHeight < 3f)
			{
				StepUpNiceValue(ref step);
				double newStep = step;
				ComputeTickValues(axis, mode, newStep, minTick, maxTick, tickValues, dataMax, dataMin, autoMax, autoMin, isPercent);
				// Each pass recomputes the tick list, so the spacing shrinks or grows until it
				// settles between 3 and 9.
				RefineMajorUnit(ref step, axis, series, length, mode, minTick, maxTick, dataMax, dataMin, autoMax, autoMin, isPercent);
			}
		}
	}
}
