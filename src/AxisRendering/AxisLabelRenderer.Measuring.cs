/*
 * Measures the tick labels of a chart axis and returns the band size they need. It also writes the
 * label width, height, tick spacing, label offset and end overhangs back onto the axis, and may
 * change the style's rotation. It works on a copy of the axis label values and formats each value
 * with the axis format, a category point's format or the first series format. It then takes one of
 * three paths: an auto-rotation loop, a single pass for fixed angles other than 0 and ±90, or a
 * loop for 0 and ±90 degrees. Both loops keep re-measuring while they adjust TickLabelSpacing, the
 * area ratio and, in auto mode, the rotation. Multi-level category sizes are then added, and
 * HasCenteredOverhang or HasEdgeOverhang decides how StartOverhang and EndOverhang are filled.
 */
using System;
using System.Collections;
using System.Drawing;
using AxisLayoutMath;

namespace AxisRendering
{
	internal partial struct AxisLabelRenderer
	{
		/// <summary>
		/// Returns an empty size when the guard below fails. Otherwise it returns the final
		/// maxWidth and maxHeight, which are also stored as LabelWidth and LabelHeight. isVertical
		/// selects which bounds dimension runs along the axis: Height when true, Width when false.
		/// categoryCount feeds slotCount for non-time-scale axes.
		/// </summary>
		internal static System.Drawing.Size MeasureLabels(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, System.Drawing.Rectangle bounds, int categoryCount, bool isVertical, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			// The axis must be visible, must have a tick label position other than None, and
			// RE3eQZVhk must reject the bounds. Otherwise nothing is measured and (0,0) is
			// returned.
			if (axis.IsVisible && axis.TickLabelPosition != Enums.TickLabelPosition.None && !AxisLayoutMath.AxisMath.RE3eQZVhk(bounds))
			{
				bool isTimeScale = false;
				// On a time-scale axis, spacing is reset to 1 and the calculated-labels flag is
				// cleared before measuring. slotCount is later taken from the number of values
				// rather than from categoryCount.
				if (axis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
				{
					isTimeScale = true;
					axis.SetLabelsCalculated(false);
					axis.TickLabelSpacing = 1;
				}
				// The clone lets the logarithmic step replace entries without touching
				// axis.Labels. ArrayList.Clone is shallow, but the elements are replaced here, not
				// mutated.
				System.Collections.ArrayList values = (System.Collections.ArrayList)axis.Labels.Clone();
				if (axis.IsLogarithmic)
				{
					for (int index = 0; index < values.Count; index++)
					{
						// Each value is converted to double and replaced by the tLp1UarWy result.
						// All later formatting and time-scale matching use these replaced values.
						values[index] = AxisLayoutMath.AxisMath.tLp1UarWy(System.Convert.ToDouble(values[index]));
					}
				}
				ChartRenderModels.ChartModel model = axis.GetChart();
				bool sourceLinked = false;
				System.Collections.ArrayList points;
				System.Collections.ArrayList[] levels;
				// Position 0 reads the primary category data from model.method_7(). Any other
				// position reads the secondary data. sourceLinked records whether that side has
				// data.
				if ((int)axis.GetPosition() == 0)
				{
					points = model.method_7().GetPrimaryCategories();
					levels = model.method_7().GetPrimaryCategoryLevels();
					sourceLinked = model.method_7().HasPrimary;
				}
				else
				{
					points = model.method_7().GetSecondaryCategories();
					levels = model.method_7().GetSecondaryCategoryLevels();
					sourceLinked = model.method_7().HasSecondary;
				}
				bool hasMultiLevel = false;
				// Multi-level handling inside the auto-rotation loop needs levels, at least one
				// point and a non-zero LabelSide. The level summing near the end of the method
				// does not check LabelSide.
				if (levels != null && levels.Length > 0 && points.Count > 0 && axis.LabelSide != 0)
				{
					hasMultiLevel = true;
				}
				AxisLabelStyles.LabelStyle style = axis.GetLabelStyle();
				// scale is the divisor used when the label offset is derived from a sample text
				// width.
				float scale = AxisLayoutMath.AxisMath.DEnTkJNmw(model, isVertical);
				// Format and link flag from the first entry of method_10(). They are used only
				// where values are scaled by the title's unit exponent.
				string seriesFormat = series.method_10()[0].GetNumberFormat();
				bool seriesFormatLinked = series.method_10()[0].IsFormatLinked();
				string numberFormat = "";
				bool formatLinked = false;
				bool useSourceFormat = false;
				// For non-scatter, non-bubble series, the source format applies when the style is
				// linked or when category levels exist, and in both cases only when points is
				// non-empty. For scatter and bubble series, only the style's linked flag counts.
				if (series.method_22() != ChartEnums.ChartType2.Scatter && series.method_22() != ChartEnums.ChartType2.Bubble)
				{
					if (style.LinkedSource && points.Count > 0)
					{
						useSourceFormat = true;
					}
					if (levels != null && levels.Length > 0 && points.Count > 0)
					{
						useSourceFormat = true;
					}
				}
				else if (style.LinkedSource)
				{
					useSourceFormat = true;
				}
				System.Drawing.SizeF labelArea = new System.Drawing.SizeF(0f, 0f);
				int slotCount = 0;
				// Worked example: with categoryCount 5 and labels on ticks (not between
				// categories, no data table), there are 4 slots. A single category gives 0 slots,
				// which is raised to 1 so the per-slot divisions stay finite. Between categories,
				// or with a data table, 5 categories give 5 slots.
				if (!isTimeScale)
				{
					if (!axis.AxisBetweenCategories && !model.IsDataTableShown)
					{
						slotCount = categoryCount - 1;
						if (slotCount == 0)
						{
							slotCount = 1;
						}
					}
					else
					{
						slotCount = categoryCount;
					}
				}
				else
				{
					slotCount = values.Count;
				}
				// minSpacing only widens the horizontal label area in the two loops. The vertical
				// branches ignore it.
				int minSpacing = GetLeastLabelSpacing(axis);
				int spacingStep = 1;
				// Dense axes get a coarser spacing step so the loops take fewer passes. Example:
				// Height 50 with 200 slots gives 0.25 per slot, which is below 1, so the step
				// becomes 10. The scaled value 2.5 is not below 1, so it stays 10. With 2000 slots
				// the per-slot value is 0.025, the scaled value is 0.25, and the step becomes 100.
				if (!series.method_38())
				{
					if (isVertical)
					{
						if ((float)bounds.Height / (float)slotCount < 1f)
						{
							float scaledSlot = (float)bounds.Height / (float)slotCount * 10f;
							spacingStep *= 10;
							if (scaledSlot < 1f)
							{
								spacingStep *= 10;
							}
						}
					}
					else if ((float)bounds.Width / (float)slotCount < 1f)
					{
						float scaledSlot = (float)bounds.Width / (float)slotCount * 10f;
						spacingStep *= 10;
						if (scaledSlot < 1f)
						{
							spacingStep *= 10;
						}
					}
				}
				// These hold the results of whichever branch runs. The overflows measure how far
				// the first and last labels reach past the ends of the axis.
				int maxWidth = 0;
				int maxHeight = 0;
				int startOverflow = 0;
				int endOverflow = 0;
				if (style.IsAutoRotation())
				{
					// areaRatio is the share of the cross-axis bounds that a label may occupy. It
					// starts at 0.55 and is reduced by a factor of 4/5 whenever labels use less
					// than half their area.
					float areaRatio = 0.55f;
					// lastWidth, lastHeight and lastExtent hold the measurement that last
					// triggered a spacing increase. An unchanged measurement therefore cannot
					// raise the spacing again.
					int lastWidth = 0;
					int lastHeight = 0;
					float lastExtent = 0f;
					// spacingLocked is set after spacing steps back once. This ends the spacing
					// search, so the next pass is the final one unless rotation or the area ratio
					// changes.
					bool spacingLocked = false;
					System.Drawing.Size sampleSize = TextMeasurement.TextMeasurer.MeasureSingleLine(context, Resources2.FeatureFlags.IUuZohKNx(249900), style.Font);
					// pass 0 fills textCache, textMetrics and sizeCache. Later passes read them
					// back instead of formatting and measuring again.
					int pass = 0;
					float[,] textMetrics = new float[values.Count, 2];
					System.Drawing.Size[] sizeCache = new System.Drawing.Size[values.Count];
					string[] textCache = new string[values.Count];
					// Every continue restarts measurement after changing spacing, rotation or
					// areaRatio. The loop ends only at the break after the overflow swap.
					while (true)
					{
						maxWidth = 0;
						maxHeight = 0;
						startOverflow = 0;
						endOverflow = 0;
						float available = 0f;
						if (!series.method_38())
						{
							if (isVertical)
							{
								// Label area along the axis is the slot size times the spacing.
								// Example: Height 300, slotCount 10 and spacing 2 give 60.
								labelArea.Height = (float)bounds.Height / (float)slotCount * axis.TickLabelSpacing;
								labelArea.Width = bounds.Width * areaRatio;
								if (axis.IsAutoTickLabelSpacing())
								{
									// Before measuring, auto spacing grows while one slot group is
									// shorter than the sample text. At 0 degrees the sample height
									// is compared, at ±90 the sample width. Growth stops once
									// spacing reaches slotCount.
									if (System.Math.Abs(style.Rotation) == 0 && axis.TickLabelSpacing < slotCount)
									{
										if (labelArea.Height < sampleSize.Height)
										{
											axis.TickLabelSpacing += spacingStep;
											continue;
										}
									}
									else if (System.Math.Abs(style.Rotation) == 90 && labelArea.Height < sampleSize.Width && axis.TickLabelSpacing < slotCount)
									{
										axis.TickLabelSpacing += spacingStep;
										continue;
									}
								}
								available = labelArea.Height;
							}
							else
							{
								// The area uses the larger of minSpacing and the current spacing.
								// Example: Width 600, slotCount 12, minSpacing 3 and spacing 1
								// give 150.
								if (minSpacing > axis.TickLabelSpacing)
								{
									labelArea.Width = (float)bounds.Width / (float)slotCount * minSpacing;
								}
								else
								{
									labelArea.Width = (float)bounds.Width / (float)slotCount * axis.TickLabelSpacing;
								}
								labelArea.Height = bounds.Height * areaRatio;
								if (axis.IsAutoTickLabelSpacing())
								{
									if (System.Math.Abs(style.Rotation) == 0)
									{
										if (labelArea.Width < sampleSize.Width)
										{
											axis.TickLabelSpacing += spacingStep;
											continue;
										}
									}
									else if (System.Math.Abs(style.Rotation) == 90 && labelArea.Width < sampleSize.Height)
									{
										axis.TickLabelSpacing += spacingStep;
										continue;
									}
								}
								available = labelArea.Width;
							}
						}
						else
						{
							// In the method_38 case, spacing is ignored. Each value gets an equal
							// share of the bounds plus the bU66OPhsW result of the measured
							// overhang.
							System.Drawing.SizeF overhang = TextMeasurement.TextMeasurer.MeasureOverhang(context, Resources2.FeatureFlags.IUuZohKNx(249906), style.Font);
							if (isVertical)
							{
								labelArea.Height = (float)bounds.Height / (float)values.Count;
								labelArea.Width = bounds.Width * areaRatio;
								labelArea.Height += AxisLayoutMath.AxisMath.bU66OPhsW(overhang.Height);
								available = labelArea.Height;
							}
							else
							{
								labelArea.Width = (float)bounds.Width / (float)values.Count;
								labelArea.Height = bounds.Height * areaRatio;
								labelArea.Width += AxisLayoutMath.AxisMath.bU66OPhsW(overhang.Width);
								available = labelArea.Width;
							}
						}
						float slotSize = 0f;
						// slotSize is only needed at 45 degrees. It comes from integer division:
						// Width 400 with 6 slots gives 66.
						if (style.Rotation == 45)
						{
							if (series.method_38())
							{
								if (isVertical)
								{
									slotSize = bounds.Height / values.Count;
								}
								else
								{
									slotSize = bounds.Width / values.Count;
								}
							}
							else if (isVertical)
							{
								slotSize = bounds.Height / slotCount;
							}
							else
							{
								slotSize = bounds.Width / slotCount;
							}
						}
						float longestLine = 0f;
						float widestText = 0f;
						bool stoppedEarly = false;
						for (int labelIndex = 0; labelIndex < values.Count; labelIndex++)
						{
							if (style.Rotation == 45)
							{
								// At 45 degrees, each label may extend from its tick to the far
								// end of the bounds. The sign of the rotation and the plot order
								// decide whether the index or its mirror counts from the start.
								// Example: Width 400, slot 66 and index 2 give 400 - 132 - 33 =
								// 235. The result is then clamped up to bounds times areaRatio.
								int mirroredIndex = values.Count - 1 - labelIndex;
								if (isVertical)
								{
									if (axis.IsPlotOrderReversed)
									{
										if (style.Rotation > 0)
										{
											labelArea.Width = bounds.Width * areaRatio;
											labelArea.Height = bounds.Height - labelIndex * slotSize - slotSize / 2f;
										}
										else
										{
											labelArea.Width = bounds.Width * areaRatio;
											labelArea.Height = bounds.Height - mirroredIndex * slotSize - slotSize / 2f;
										}
									}
									else if (style.Rotation > 0)
									{
										labelArea.Width = bounds.Width * areaRatio;
										labelArea.Height = bounds.Height - mirroredIndex * slotSize - slotSize / 2f;
									}
									else
									{
										labelArea.Width = bounds.Width * areaRatio;
										labelArea.Height = bounds.Height - labelIndex * slotSize - slotSize / 2f;
									}
								}
								else if (axis.IsPlotOrderReversed)
								{
									if (style.Rotation > 0)
									{
										labelArea.Width = bounds.Width - labelIndex * slotSize - slotSize / 2f;
										labelArea.Height = bounds.Height * areaRatio;
									}
									else
									{
										labelArea.Width = bounds.Width - mirroredIndex * slotSize - slotSize / 2f;
										labelArea.Height = bounds.Height * areaRatio;
									}
								}
								else if (style.Rotation > 0)
								{
									labelArea.Width = bounds.Width - mirroredIndex * slotSize - slotSize / 2f;
									labelArea.Height = bounds.Height * areaRatio;
								}
								else
								{
									labelArea.Width = bounds.Width - labelIndex * slotSize - slotSize / 2f;
									labelArea.Height = bounds.Height * areaRatio;
								}
								if (labelArea.Width < bounds.Width * areaRatio)
								{
									labelArea.Width = bounds.Width * areaRatio;
								}
								if (labelArea.Height < bounds.Height * areaRatio)
								{
									labelArea.Height = bounds.Height * areaRatio;
								}
							}
							// On the first pass only, the first label sets the label style's
							// method_2 value. That value is the sample width times Offset divided
							// by scale, passed through bU66OPhsW.
							if (labelIndex == 0 && pass <= 0)
							{
								axis.GetLabelStyle().method_2(AxisLayoutMath.AxisMath.bU66OPhsW(sampleSize.Width * axis.GetLabelStyle().Offset / scale));
							}
							string text;
							if (pass <= 0)
							{
								text = "";
								if (isTimeScale)
								{
									// The default axis format is the fallback. The first point
									// whose ToAxisIndex equals the value as an int supplies its
									// name as the number format and IsEnabled as the link flag.
									if (useSourceFormat && sourceLinked)
									{
										text = FormatAxisValue(axis, values[labelIndex]);
										foreach (Trees.DataPoint point in points)
										{
											if (ChartLayout.AxisLayout.ToAxisIndex(point.GetValue(), model.IsDate1904()) == System.Convert.ToInt32(values[labelIndex]))
											{
												numberFormat = point.GetName();
												formatLinked = point.IsEnabled();
												text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), values[labelIndex], numberFormat, formatLinked);
												break;
											}
										}
									}
									else
									{
										text = FormatAxisValue(axis, values[labelIndex]);
									}
								}
								else if (useSourceFormat)
								{
									// When an index is past the end of points, the format is empty
									// and the link flag is false.
									numberFormat = ((labelIndex < points.Count) ? ((Trees.DataPoint)points[labelIndex]).GetName() : "");
									formatLinked = ((labelIndex < points.Count) ? ((Trees.DataPoint)points[labelIndex]).IsEnabled() : false);
									if (series.method_22() == ChartEnums.ChartType2.Scatter || series.method_22() == ChartEnums.ChartType2.Bubble)
									{
										// For scatter and bubble series, the value is multiplied
										// by 10 to the title's UnitExponent and formatted with the
										// series format. Example: 2.5 with exponent 3 becomes
										// 2500.
										text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), System.Convert.ToDouble(values[labelIndex]) * System.Math.Pow(10.0, (double)((int)axis.GetTitle().UnitExponent)), seriesFormat, seriesFormatLinked);
									}
									else
									{
										text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), values[labelIndex], numberFormat, formatLinked);
									}
								}
								else
								{
									text = FormatAxisValue(axis, values[labelIndex]);
								}
								textCache[labelIndex] = text;
							}
							else
							{
								text = textCache[labelIndex];
							}
							float lineWidth;
							float textWidth;
							// Longest-line width and unwrapped width are measured once per label
							// and cached in textMetrics. Both feed the rotation decisions after
							// the loop.
							if (pass <= 0)
							{
								lineWidth = TextMeasurement.TextMeasurer.MeasureLongestLine(context, text, style.Font);
								System.Drawing.SizeF unwrapped = TextMeasurement.TextMeasurer.MeasureUnwrappedText(context, text, style.Font);
								textWidth = unwrapped.Width;
								textMetrics[labelIndex, 0] = lineWidth;
								textMetrics[labelIndex, 1] = textWidth;
							}
							else
							{
								lineWidth = textMetrics[labelIndex, 0];
								textWidth = textMetrics[labelIndex, 1];
							}
							if (lineWidth > longestLine)
							{
								longestLine = lineWidth;
							}
							if (textWidth > widestText)
							{
								widestText = textWidth;
							}
							// Widening by 1 happens at most once per pass, because this case stops
							// after the first label below.
							if (hasMultiLevel && style.Rotation == 0 && !isVertical)
							{
								labelArea.Width += 1f;
							}
							System.Drawing.Size textSize = new System.Drawing.Size(0, 0);
							// Source-linked labels are measured wrapped and rotated inside
							// labelArea on every pass, since the area changes between passes.
							// Other labels use a cached single-line size.
							if (sourceLinked)
							{
								textSize = TextMeasurement.TextMeasurer.MeasureRotatedText(context, text, style.Rotation, style.Font, labelArea, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
							}
							else if (pass <= 0)
							{
								textSize = TextMeasurement.TextMeasurer.MeasureSingleLine(context, text, style.Font);
								sizeCache[labelIndex] = textSize;
							}
							else
							{
								textSize = sizeCache[labelIndex];
							}
							if (textSize.Width > maxWidth)
							{
								maxWidth = textSize.Width;
							}
							if (textSize.Height > maxHeight)
							{
								maxHeight = textSize.Height;
							}
							// The first and last labels each contribute half their along-axis size
							// as overflow past that end.
							if (labelIndex == 0)
							{
								if (isVertical)
								{
									startOverflow = textSize.Height / 2;
								}
								else
								{
									startOverflow = textSize.Width / 2;
								}
							}
							if (labelIndex == values.Count - 1)
							{
								if (isVertical)
								{
									endOverflow = textSize.Height / 2;
								}
								else
								{
									endOverflow = textSize.Width / 2;
								}
							}
							// The early stop measures only the first label. pass is then not
							// advanced, so the next iteration formats and measures that label
							// again.
							if (hasMultiLevel && labelIndex == 0 && style.Rotation == 0 && !isVertical)
							{
								stoppedEarly = true;
								break;
							}
						}
						if (!stoppedEarly)
						{
							pass++;
						}
						axis.LabelHeight = maxHeight;
						axis.LabelWidth = maxWidth;
						// When source-linked text does not fit its available length, rotation
						// escalates. It moves from 0 to 45 if wrapping made labels taller than 1.5
						// sample heights, and from 45 to 90 under the tests below. Example at 45
						// degrees: widest 120 and sample height 14 give extent 120×0.707 +
						// 14×0.707, about 94.7.
						if (sourceLinked && available < longestLine)
						{
							if (isVertical)
							{
								if (style.Rotation == 0 && maxHeight > sampleSize.Height * 1.5f)
								{
									style.Rotation = 45;
									continue;
								}
								if (style.Rotation == 45)
								{
									double angle = System.Math.Abs(style.Rotation) / 180.0 * System.Math.PI;
									double extent = widestText * System.Math.Cos(angle) + sampleSize.Height * System.Math.Sin(angle);
									if (extent > maxWidth)
									{
										style.Rotation = 90;
										continue;
									}
								}
							}
							else
							{
								if (style.Rotation == 0 && maxHeight > sampleSize.Height * 1.5f)
								{
									style.Rotation = 45;
									continue;
								}
								if (style.Rotation == 45)
								{
									double angle = System.Math.Abs(style.Rotation) / 180.0 * System.Math.PI;
									double extent = widestText * System.Math.Cos(angle) + sampleSize.Height * System.Math.Sin(angle);
									if (hasMultiLevel)
									{
										if (extent > maxWidth)
										{
											style.Rotation = 90;
											continue;
										}
									}
									else
									{
										// Without multi-level categories, two tests move the
										// rotation to 90. The first is an extent over 30% of the
										// bounds height while the label has room for more than 2.5
										// sample heights. The second is a minimum of 2×h×cos45 + 3
										// exceeding the available room; for h 14 that minimum is
										// about 22.8.
										if (extent > bounds.Height * 0.3f && available > 2.5 * sampleSize.Height)
										{
											style.Rotation = 90;
											continue;
										}
										double minimum = sampleSize.Height * System.Math.Cos(angle) * 2.0 + 3.0;
										if (minimum > available)
										{
											style.Rotation = 90;
											continue;
										}
									}
								}
							}
						}
						else if (isVertical)
						{
							// When labels use under half their area, the area ratio shrinks. The
							// vertical case stops at a ratio of 0.2 and needs 80% of the width to
							// still hold the longest line. The horizontal case stops at 0.3.
							// Example: 0.55 becomes 0.44, then 0.352, then 0.2816, after which
							// horizontal shrinking stops.
							if (labelArea.Height / maxHeight > 2f && areaRatio > 0.2 && labelArea.Width * 4f / 5f > longestLine)
							{
								areaRatio = areaRatio * 4f / 5f;
								continue;
							}
						}
						else if (labelArea.Width / maxWidth > 2f && areaRatio > 0.3)
						{
							areaRatio = areaRatio * 4f / 5f;
							continue;
						}
						// The spacing search widens while the largest label comes within 5 units
						// of its area, spacing is below slotCount, and the measurement differs
						// from the one that caused the last increase. When it stops widening, it
						// steps back by one spacingStep (not below 1), locks, and measures once
						// more.
						if (axis.IsAutoTickLabelSpacing() && !spacingLocked)
						{
							if (isVertical)
							{
								if (maxWidth != lastWidth || maxHeight != lastHeight || lastExtent != labelArea.Height)
								{
									if (maxHeight > labelArea.Height - 5f && axis.TickLabelSpacing < slotCount)
									{
										lastWidth = maxWidth;
										lastHeight = maxHeight;
										lastExtent = labelArea.Height;
										axis.TickLabelSpacing += spacingStep;
										continue;
									}
								}
								if (axis.TickLabelSpacing > 1)
								{
									axis.TickLabelSpacing -= spacingStep;
									if (axis.TickLabelSpacing < 1)
									{
										axis.TickLabelSpacing = 1;
									}
									spacingLocked = true;
									continue;
								}
							}
							else
							{
								if (maxWidth != lastWidth || maxHeight != lastHeight || lastExtent != labelArea.Width)
								{
									if (maxWidth > labelArea.Width - 5f && axis.TickLabelSpacing < slotCount)
									{
										lastWidth = maxWidth;
										lastHeight = maxHeight;
										lastExtent = labelArea.Width;
										axis.TickLabelSpacing += spacingStep;
										continue;
									}
								}
								if (axis.TickLabelSpacing > 1)
								{
									axis.TickLabelSpacing -= spacingStep;
									if (axis.TickLabelSpacing < 1)
									{
										axis.TickLabelSpacing = 1;
									}
									spacingLocked = true;
									continue;
								}
							}
						}
						// With reversed plot order, the first label sits at the far end, so the
						// two overflows trade places.
						if (axis.IsPlotOrderReversed)
						{
							int swap = startOverflow;
							startOverflow = endOverflow;
							endOverflow = swap;
						}
						break;
					}
				}
				else if (style.Rotation != 0 && style.Rotation != 90 && style.Rotation != -90)
				{
					// For rotation 255, the label with the most characters at the current spacing
					// decides the size. Width is one sample character wide and height is that
					// character count times the character height, capped at half the bounds
					// height. Example: 8 characters at height 12 give 96, capped to 75 for a
					// bounds height of 150.
					if (style.Rotation == 255)
					{
						System.Drawing.Size charSize = TextMeasurement.TextMeasurer.MeasureSingleLine(context, Resources2.FeatureFlags.IUuZohKNx(249912), style.Font);
						string longestText = "";
						for (int labelIndex = 0; labelIndex < values.Count; labelIndex += axis.TickLabelSpacing)
						{
							if (labelIndex == 0)
							{
								// Here the offset is set through cpy instead of bU66OPhsW.
								axis.GetLabelStyle().method_2(AxisLayoutMath.AxisMath.cpy(charSize.Width * axis.GetLabelStyle().Offset / scale));
							}
							string text = "";
							if (isTimeScale)
							{
								if (useSourceFormat && sourceLinked)
								{
									text = FormatAxisValue(axis, values[labelIndex]);
									foreach (Trees.DataPoint point in points)
									{
										if (ChartLayout.AxisLayout.ToAxisIndex(point.GetValue(), model.IsDate1904()) == System.Convert.ToInt32(values[labelIndex]))
										{
											numberFormat = point.GetName();
											formatLinked = point.IsEnabled();
											text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), values[labelIndex], numberFormat, formatLinked);
											break;
										}
									}
								}
								else
								{
									text = FormatAxisValue(axis, values[labelIndex]);
								}
							}
							else if (useSourceFormat)
							{
								numberFormat = ((labelIndex < points.Count) ? ((Trees.DataPoint)points[labelIndex]).GetName() : "");
								formatLinked = ((labelIndex < points.Count) ? ((Trees.DataPoint)points[labelIndex]).IsEnabled() : false);
								// In this branch, the scaled series format is chosen by method_38
								// rather than by the scatter and bubble type check.
								if (series.method_38())
								{
									text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), System.Convert.ToDouble(values[labelIndex]) * System.Math.Pow(10.0, (double)((int)axis.GetTitle().UnitExponent)), seriesFormat, seriesFormatLinked);
								}
								else
								{
									text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), values[labelIndex], numberFormat, formatLinked);
								}
							}
							else
							{
								text = FormatAxisValue(axis, values[labelIndex]);
							}
							if (text.Length > longestText.Length)
							{
								longestText = text;
							}
						}
						maxWidth = charSize.Width;
						maxHeight = longestText.Length * charSize.Height;
						if (maxHeight > bounds.Height / 2)
						{
							maxHeight = bounds.Height / 2;
						}
						axis.LabelHeight = maxHeight;
						axis.LabelWidth = maxWidth;
					}
					else
					{
						// For other fixed angles, the labels are measured in one pass with no
						// loop. Each label gets the area from its tick to the far end, as at 45
						// degrees in the auto branch, with the spacing included in slotSize.
						float areaRatio = 0.5f;
						float slotSize = 0f;
						if (series.method_38())
						{
							System.Drawing.SizeF overhang = TextMeasurement.TextMeasurer.MeasureOverhang(context, Resources2.FeatureFlags.IUuZohKNx(249918), style.Font);
							if (isVertical)
							{
								// In the method_38 case, slotSize is the integer share per value
								// plus the measured overhang, unchanged by spacing.
								slotSize = bounds.Height / values.Count;
								slotSize += overhang.Height;
							}
							else
							{
								slotSize = bounds.Width / values.Count;
								slotSize += overhang.Width;
							}
						}
						else if (isVertical)
						{
							slotSize = bounds.Height / slotCount * axis.TickLabelSpacing;
						}
						else
						{
							slotSize = bounds.Width / slotCount * axis.TickLabelSpacing;
						}
						System.Drawing.Size sampleSize = new System.Drawing.Size(0, 0);
						for (int labelIndex = 0; labelIndex < values.Count; labelIndex++)
						{
							int mirroredIndex = values.Count - 1 - labelIndex;
							if (isVertical)
							{
								if (axis.IsPlotOrderReversed)
								{
									if (style.Rotation > 0)
									{
										labelArea.Width = bounds.Width * areaRatio;
										labelArea.Height = bounds.Height - labelIndex * slotSize - slotSize / 2f;
									}
									else
									{
										labelArea.Width = bounds.Width * areaRatio;
										labelArea.Height = bounds.Height - mirroredIndex * slotSize - slotSize / 2f;
									}
								}
								else if (style.Rotation > 0)
								{
									labelArea.Width = bounds.Width * areaRatio;
									labelArea.Height = bounds.Height - mirroredIndex * slotSize - slotSize / 2f;
								}
								else
								{
									labelArea.Width = bounds.Width * areaRatio;
									labelArea.Height = bounds.Height - labelIndex * slotSize - slotSize / 2f;
								}
							}
							else if (axis.IsPlotOrderReversed)
							{
								if (style.Rotation > 0)
								{
									labelArea.Width = bounds.Width - labelIndex * slotSize - slotSize / 2f;
									labelArea.Height = bounds.Height * areaRatio;
								}
								else
								{
									labelArea.Width = bounds.Width - mirroredIndex * slotSize - slotSize / 2f;
									labelArea.Height = bounds.Height * areaRatio;
								}
							}
							else if (style.Rotation > 0)
							{
								labelArea.Width = bounds.Width - mirroredIndex * slotSize - slotSize / 2f;
								labelArea.Height = bounds.Height * areaRatio;
							}
							else
							{
								labelArea.Width = bounds.Width - labelIndex * slotSize - slotSize / 2f;
								labelArea.Height = bounds.Height * areaRatio;
							}
							if (labelArea.Width < bounds.Width * areaRatio)
							{
								labelArea.Width = bounds.Width * areaRatio;
							}
							if (labelArea.Height < bounds.Height * areaRatio)
							{
								labelArea.Height = bounds.Height * areaRatio;
							}
							if (labelIndex == 0)
							{
								sampleSize = TextMeasurement.TextMeasurer.MeasureSingleLine(context, Resources2.FeatureFlags.IUuZohKNx(249924), style.Font);
								axis.GetLabelStyle().method_2(AxisLayoutMath.AxisMath.bU66OPhsW(sampleSize.Width * axis.GetLabelStyle().Offset / scale));
							}
							string text = "";
							if (isTimeScale)
							{
								if (useSourceFormat && sourceLinked)
								{
									text = FormatAxisValue(axis, values[labelIndex]);
									foreach (Trees.DataPoint point in points)
									{
										if (ChartLayout.AxisLayout.ToAxisIndex(point.GetValue(), model.IsDate1904()) == System.Convert.ToInt32(values[labelIndex]))
										{
											numberFormat = point.GetName();
											formatLinked = point.IsEnabled();
											text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), values[labelIndex], numberFormat, formatLinked);
											break;
										}
									}
								}
								else
								{
									text = FormatAxisValue(axis, values[labelIndex]);
								}
							}
							else if (useSourceFormat)
							{
								numberFormat = ((labelIndex < points.Count) ? ((Trees.DataPoint)points[labelIndex]).GetName() : "");
								formatLinked = ((labelIndex < points.Count) ? ((Trees.DataPoint)points[labelIndex]).IsEnabled() : false);
								if (series.method_22() == ChartEnums.ChartType2.Scatter || series.method_22() == ChartEnums.ChartType2.Bubble)
								{
									text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), System.Convert.ToDouble(values[labelIndex]) * System.Math.Pow(10.0, (double)((int)axis.GetTitle().UnitExponent)), seriesFormat, seriesFormatLinked);
								}
								else
								{
									text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), values[labelIndex], numberFormat, formatLinked);
								}
							}
							else
							{
								text = FormatAxisValue(axis, values[labelIndex]);
							}
							System.Drawing.Size textSize = TextMeasurement.TextMeasurer.MeasureRotatedText(context, text, style.Rotation, style.Font, labelArea, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
							if (textSize.Width > maxWidth)
							{
								maxWidth = textSize.Width;
							}
							if (textSize.Height > maxHeight)
							{
								maxHeight = textSize.Height;
							}
							// extent is the running maximum along the axis over the labels so far,
							// not this label's own size.
							int extent = maxWidth;
							if (isVertical)
							{
								extent = maxHeight;
							}
							// Alignment and rotation sign decide which end a slanted label hangs
							// toward. Overflow is extent minus the distance from the tick to that
							// end. Example: slotSize 50 and index 0 put the tick 25 from the end,
							// so an extent of 80 gives 55, kept if it is larger.
							switch (axis.GetLabelAlignment())
							{
							case global::ChartLabelAlignment.LabelAlignment.Center:
							case global::ChartLabelAlignment.LabelAlignment.Left:
								if (axis.IsPlotOrderReversed)
								{
									if (style.Rotation > 0)
									{
										float position = mirroredIndex * slotSize + slotSize / 2f;
										if (extent > position)
										{
											float overflow = extent - position;
											if (overflow > startOverflow)
											{
												startOverflow = (int)overflow;
											}
										}
									}
									else
									{
										float position = labelIndex * slotSize + slotSize / 2f;
										if (extent > position)
										{
											float overflow = extent - position;
											if (overflow > endOverflow)
											{
												endOverflow = (int)overflow;
											}
										}
									}
								}
								else if (style.Rotation > 0)
								{
									float position = labelIndex * slotSize + slotSize / 2f;
									if (extent > position)
									{
										float overflow = extent - position;
										if (overflow > startOverflow)
										{
											startOverflow = (int)overflow;
										}
									}
								}
								else
								{
									float position = mirroredIndex * slotSize + slotSize / 2f;
									if (extent > position)
									{
										float overflow = extent - position;
										if (overflow > endOverflow)
										{
											endOverflow = (int)overflow;
										}
									}
								}
								break;
							case global::ChartLabelAlignment.LabelAlignment.Right:
							case global::ChartLabelAlignment.LabelAlignment.Justify:
								if (axis.IsPlotOrderReversed)
								{
									if (style.Rotation < 0)
									{
										float position = mirroredIndex * slotSize + slotSize / 2f;
										if (extent > position)
										{
											float overflow = extent - position;
											if (overflow > startOverflow)
											{
												startOverflow = (int)overflow;
											}
										}
									}
									else
									{
										float position = labelIndex * slotSize + slotSize / 2f;
										if (extent > position)
										{
											float overflow = extent - position;
											if (overflow > endOverflow)
											{
												endOverflow = (int)overflow;
											}
										}
									}
								}
								else if (style.Rotation < 0)
								{
									float position = labelIndex * slotSize + slotSize / 2f;
									if (extent > position)
									{
										float overflow = extent - position;
										if (overflow > startOverflow)
										{
											startOverflow = (int)overflow;
										}
									}
								}
								else
								{
									float position = mirroredIndex * slotSize + slotSize / 2f;
									if (extent > position)
									{
										float overflow = extent - position;
										if (overflow > endOverflow)
										{
											endOverflow = (int)overflow;
										}
									}
								}
								break;
							}
						}
						// The fixed-angle result is stored here and overwritten again with the
						// same values after the branches.
						axis.LabelWidth = maxWidth;
						axis.LabelHeight = maxHeight;
					}
				}
				else
				{
					// The 0 and ±90 degree path is the same loop as the auto path, minus rotation
					// changes. Text is measured only at indexes the current spacing reaches.
					float areaRatio = 0.5f;
					int lastWidth = 0;
					int lastHeight = 0;
					bool spacingLocked = false;
					System.Drawing.Size sampleSize = TextMeasurement.TextMeasurer.MeasureSingleLine(context, Resources2.FeatureFlags.IUuZohKNx(249930), style.Font);
					int pass = 0;
					string[] textCache = new string[values.Count];
					float longestLine = 0f;
					// This pre-pass finds the longest unwrapped line among the labels at the
					// starting spacing. The loop uses it to widen horizontal areas once spacing is
					// settled.
					for (int labelIndex = 0; labelIndex < values.Count; labelIndex += axis.TickLabelSpacing)
					{
						string text = "";
						if (isTimeScale)
						{
							if (useSourceFormat && sourceLinked)
							{
								text = FormatAxisValue(axis, values[labelIndex]);
								foreach (Trees.DataPoint point in points)
								{
									if (ChartLayout.AxisLayout.ToAxisIndex(point.GetValue(), model.IsDate1904()) == System.Convert.ToInt32(values[labelIndex]))
									{
										numberFormat = point.GetName();
										formatLinked = point.IsEnabled();
										text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), values[labelIndex], numberFormat, formatLinked);
										break;
									}
								}
							}
							else
							{
								text = FormatAxisValue(axis, values[labelIndex]);
							}
						}
						else if (useSourceFormat)
						{
							numberFormat = ((labelIndex < points.Count) ? ((Trees.DataPoint)points[labelIndex]).GetName() : "");
							formatLinked = ((labelIndex < points.Count) ? ((Trees.DataPoint)points[labelIndex]).IsEnabled() : false);
							if (series.method_38())
							{
								text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), System.Convert.ToDouble(values[labelIndex]) * System.Math.Pow(10.0, (double)((int)axis.GetTitle().UnitExponent)), seriesFormat, seriesFormatLinked);
							}
							else
							{
								text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), values[labelIndex], numberFormat, formatLinked);
							}
						}
						else
						{
							text = FormatAxisValue(axis, values[labelIndex]);
						}
						float lineWidth = TextMeasurement.TextMeasurer.MeasureLongestLine(context, text, style.Font);
						if (lineWidth > longestLine)
						{
							longestLine = lineWidth;
						}
					}
					// pass advances on every iteration here. The first pass fills textCache, and
					// later passes reuse entries already formatted.
					while (true)
					{
						maxWidth = 0;
						maxHeight = 0;
						startOverflow = 0;
						endOverflow = 0;
						if (!series.method_38())
						{
							if (isVertical)
							{
								labelArea.Height = (float)bounds.Height / (float)slotCount * axis.TickLabelSpacing;
								labelArea.Width = bounds.Width * areaRatio;
								if (axis.IsAutoTickLabelSpacing())
								{
									if (System.Math.Abs(style.Rotation) == 0 && axis.TickLabelSpacing < slotCount)
									{
										if (labelArea.Height < sampleSize.Height)
										{
											axis.TickLabelSpacing += spacingStep;
											continue;
										}
									}
									else if (System.Math.Abs(style.Rotation) == 90 && labelArea.Height < sampleSize.Width && axis.TickLabelSpacing < slotCount)
									{
										axis.TickLabelSpacing += spacingStep;
										continue;
									}
								}
							}
							else
							{
								if (minSpacing > axis.TickLabelSpacing)
								{
									labelArea.Width = (float)bounds.Width / (float)slotCount * minSpacing;
								}
								else
								{
									labelArea.Width = (float)bounds.Width / (float)slotCount * axis.TickLabelSpacing;
								}
								labelArea.Height = bounds.Height * areaRatio;
								if (axis.IsAutoTickLabelSpacing())
								{
									if (System.Math.Abs(style.Rotation) == 0)
									{
										if (labelArea.Width < sampleSize.Width)
										{
											// At 0 degrees horizontally, this check raises spacing
											// by 1 instead of spacingStep.
											axis.TickLabelSpacing += 1;
											continue;
										}
									}
									else if (System.Math.Abs(style.Rotation) == 90 && labelArea.Width < sampleSize.Height)
									{
										axis.TickLabelSpacing += spacingStep;
										continue;
									}
								}
								// At 0 degrees, when spacing is fixed or already locked, the area
								// is widened to the longest line so measurement does not wrap
								// labels that the spacing cannot separate further.
								if (System.Math.Abs(style.Rotation) == 0 && (!axis.IsAutoTickLabelSpacing() || (axis.IsAutoTickLabelSpacing() && spacingLocked)) && labelArea.Width < longestLine)
								{
									labelArea.Width = longestLine;
								}
							}
						}
						else
						{
							System.Drawing.SizeF overhang = TextMeasurement.TextMeasurer.MeasureOverhang(context, Resources2.FeatureFlags.IUuZohKNx(249936), style.Font);
							if (isVertical)
							{
								labelArea.Height = (float)bounds.Height / (float)values.Count;
								labelArea.Width = bounds.Width * areaRatio;
								labelArea.Height += AxisLayoutMath.AxisMath.bU66OPhsW(overhang.Height);
							}
							else
							{
								labelArea.Width = (float)bounds.Width / (float)values.Count;
								labelArea.Height = bounds.Height * areaRatio;
								labelArea.Width += AxisLayoutMath.AxisMath.bU66OPhsW(overhang.Width);
							}
						}
						// Only labels at the current spacing are measured. textCache is filled at
						// each index the first time it is visited, so the later passes read them back.
						for (int labelIndex = 0; labelIndex < values.Count; labelIndex += axis.TickLabelSpacing)
						{
							// The offset for this path is set through cpy on the first label of
							// the first pass.
							if (labelIndex == 0 && pass <= 0)
							{
								axis.GetLabelStyle().method_2(AxisLayoutMath.AxisMath.cpy(sampleSize.Width * axis.GetLabelStyle().Offset / scale));
							}
							string text;
							if (pass <= 0 || textCache[labelIndex] == null)
							{
								text = "";
								if (isTimeScale)
								{
									if (useSourceFormat && sourceLinked)
									{
										text = FormatAxisValue(axis, values[labelIndex]);
										foreach (Trees.DataPoint point in points)
										{
											if (ChartLayout.AxisLayout.ToAxisIndex(point.GetValue(), model.IsDate1904()) == System.Convert.ToInt32(values[labelIndex]))
											{
												numberFormat = point.GetName();
												formatLinked = point.IsEnabled();
												text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), values[labelIndex], numberFormat, formatLinked);
												break;
											}
										}
									}
									else
									{
										text = FormatAxisValue(axis, values[labelIndex]);
									}
								}
								else if (useSourceFormat)
								{
									numberFormat = ((labelIndex < points.Count) ? ((Trees.DataPoint)points[labelIndex]).GetName() : "");
									formatLinked = ((labelIndex < points.Count) ? ((Trees.DataPoint)points[labelIndex]).IsEnabled() : false);
									if (series.method_38())
									{
										text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), System.Convert.ToDouble(values[labelIndex]) * System.Math.Pow(10.0, (double)((int)axis.GetTitle().UnitExponent)), seriesFormat, seriesFormatLinked);
									}
									else
									{
										text = ChartLabelFormatting.LabelFormatter.ctr(axis.GetChart().GetFormatSettings(), values[labelIndex], numberFormat, formatLinked);
									}
								}
								else
								{
									text = FormatAxisValue(axis, values[labelIndex]);
								}
								textCache[labelIndex] = text;
							}
							else
							{
								text = textCache[labelIndex];
							}
							// Each visited label is measured rotated and wrapped within labelArea.
							// Both maxima and the overflows come from these sizes.
							System.Drawing.Size textSize = TextMeasurement.TextMeasurer.MeasureRotatedText(context, text, style.Rotation, style.Font, labelArea, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
							if (textSize.Width > maxWidth)
							{
								maxWidth = textSize.Width;
							}
							if (textSize.Height > maxHeight)
							{
								maxHeight = textSize.Height;
							}
							if (labelIndex == 0)
							{
								if (isVertical)
								{
									startOverflow = textSize.Height / 2;
								}
								else
								{
									startOverflow = textSize.Width / 2;
								}
							}
							// The last label counts only when the spacing lands on it. With 10
							// values, spacing 3 visits 0, 3, 6 and 9, but spacing 4 visits 0, 4
							// and 8, which leaves endOverflow at 0.
							if (labelIndex == values.Count - 1)
							{
								if (isVertical)
								{
									endOverflow = textSize.Height / 2;
								}
								else
								{
									endOverflow = textSize.Width / 2;
								}
							}
						}
						pass++;
						axis.LabelHeight = maxHeight;
						axis.LabelWidth = maxWidth;
						// Area shrinking has a 0.3 floor in both directions here, with no
						// longest-line test.
						if (isVertical)
						{
							if (labelArea.Height / maxHeight > 2f && areaRatio > 0.3)
							{
								areaRatio = areaRatio * 4f / 5f;
								continue;
							}
						}
						else if (labelArea.Width / maxWidth > 2f && areaRatio > 0.3)
						{
							areaRatio = areaRatio * 4f / 5f;
							continue;
						}
						// This search matches the auto path, but it compares only the measured
						// sizes, not the area extent.
						if (axis.IsAutoTickLabelSpacing() && !spacingLocked)
						{
							if (isVertical)
							{
								if (maxWidth != lastWidth || maxHeight != lastHeight)
								{
									if (maxHeight > labelArea.Height - 5f && axis.TickLabelSpacing < slotCount)
									{
										lastWidth = maxWidth;
										lastHeight = maxHeight;
										axis.TickLabelSpacing += spacingStep;
										continue;
									}
								}
								if (axis.TickLabelSpacing > 1)
								{
									axis.TickLabelSpacing -= spacingStep;
									if (axis.TickLabelSpacing < 1)
									{
										axis.TickLabelSpacing = 1;
									}
									spacingLocked = true;
									continue;
								}
							}
							else
							{
								if (maxWidth != lastWidth || maxHeight != lastHeight)
								{
									if (maxWidth > labelArea.Width - 5f && axis.TickLabelSpacing < slotCount)
									{
										lastWidth = maxWidth;
										lastHeight = maxHeight;
										axis.TickLabelSpacing += spacingStep;
										continue;
									}
								}
								if (axis.TickLabelSpacing > 1)
								{
									axis.TickLabelSpacing -= spacingStep;
									if (axis.TickLabelSpacing < 1)
									{
										axis.TickLabelSpacing = 1;
									}
									spacingLocked = true;
									continue;
								}
							}
						}
						if (axis.IsPlotOrderReversed)
						{
							int swap = startOverflow;
							startOverflow = endOverflow;
							endOverflow = swap;
						}
						break;
					}
				}
				// With category levels, spacing is reset to 1 and each level is measured in turn.
				// Vertical levels use 90 degrees, horizontal levels use 0, and each item's share
				// of the bounds comes from integer division. Each level adds its size across the
				// axis. Example: horizontal maxHeight 20 plus levels of 18 and 16 gives 54.
				if (levels != null && levels.Length > 0 && points.Count > 0)
				{
					axis.TickLabelSpacing = 1;
					int levelAngle = 0;
					if (isVertical)
					{
						levelAngle = 90;
					}
					for (int levelIndex = 0; levelIndex < levels.Length; levelIndex++)
					{
						IList level = levels[levelIndex];
						if (isVertical)
						{
							labelArea.Height = (float)(bounds.Height / level.Count);
							labelArea.Width = bounds.Width * 0.5f;
						}
						else
						{
							labelArea.Width = (float)(bounds.Width / level.Count);
							labelArea.Height = bounds.Height * 0.5f;
						}
						System.Drawing.Size levelSize = MeasureLevelLabels(context, level, levelAngle, style, labelArea);
						if (isVertical)
						{
							maxWidth += levelSize.Width;
						}
						else
						{
							maxHeight += levelSize.Height;
						}
					}
				}
				axis.LabelWidth = maxWidth;
				axis.LabelHeight = maxHeight;
				// Centered overhang sets both ends to half the largest label size. Edge overhang
				// uses the measured overflows. If neither check passes, the overhangs are left
				// unchanged.
				if (HasCenteredOverhang(axis, series))
				{
					if (isVertical)
					{
						axis.StartOverhang = maxHeight / 2f;
					}
					else
					{
						axis.StartOverhang = maxWidth / 2f;
					}
					axis.EndOverhang = axis.StartOverhang;
				}
				else if (HasEdgeOverhang(axis, series))
				{
					axis.StartOverhang = startOverflow;
					axis.EndOverhang = endOverflow;
				}
				// maxWidth and maxHeight match the LabelWidth and LabelHeight just stored.
				return new System.Drawing.Size(maxWidth, maxHeight);
			}
			// Reached only when the guard fails. In that case the axis fields are not modified.
			return new System.Drawing.Size(0, 0);
		}
	}
}
