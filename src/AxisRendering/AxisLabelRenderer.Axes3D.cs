/*
 * Lays out and draws axis tick labels and tick marks for a chart's axes. GetTickLabelsBounds and
 * DrawAxis place category labels with the same geometry: edge corners raised to the value axis's
 * crossing line, one step per slot, and a label side picked from the edge's slope.
 * GetTickLabelsBounds only unions the label rectangles, while DrawAxis draws the axis lines,
 * labels, tick marks and multi-level labels. DrawTickLabels draws a vertical value axis at the
 * chart's anchor point, with labels at major values, a major tick per label, and then one pass of
 * minor ticks. GetTickLabelsBounds can change the axis it measures, because it turns off auto
 * min/max and sets label spacing to 1 for time-scale axes on the wall-corner path.
 */
using System;
using System.Collections;
using System.Drawing;

using AxisKind;
using ChartAxes;
using ChartEnums;
using ChartExtents;
using ChartLayout;
using ChartMath;
using ChartModels;
using ChartSeriesData;
using Charting.Pens;
using RenderTargets;
using TextAlignments;
using Enums;
using LabelFormatting;
using LabelStyles;
using Resources2;
using TextMeasurement;
using TickMarkStyle;
using TimeUnits;
using ChartGeometry;
using ChartAxisModel;
using DateAxisUnits;
using K4Ld4pbvwoO4Bpf2Sna;
using AxisLabelStyles;
using ChartRenderModels;
using AxisLayoutMath;
using ChartLabelFormatting;


namespace AxisRendering {
	internal partial struct AxisLabelRenderer {
		/// <summary>
		/// Returns the smallest integer rectangle that holds every category label rectangle. It
		/// sizes labels with LabelWidth and LabelHeight, where DrawAxis uses TickLabelWidth and
		/// TickLabelHeight. Returns Rectangle.Empty when no label ends up with a positive width and
		/// height.
		/// </summary>
		internal static Rectangle GetTickLabelsBounds(RenderContext context, Axis2 axis, int countPoints, bool reverseX) {
			// The loop takes its count from this shallow copy of axis.Values.
			ArrayList arrValues = (ArrayList)axis.Values.Clone();

			ChartModel coords = axis.GetChart();
			coords.GetPlotArea();
			PointF[] points;
			bool bIs3D = true;
			// Axis type 0 uses the wall corners and keeps bIs3D true. Any other type uses the axis
			// edge points, and its slot count becomes the number of values.
			if (axis.GetAxisType() == 0) {
				points = ChartLayoutEngine.GetWallCorners(coords);
			} else {
				points = ChartLayoutEngine.GetAxisEdgePoints(coords);
				bIs3D = false;
			}
			bool isCategoryAxis = false;
			// These two settings are written to the axis itself and stay in effect after the call,
			// so later drawing sees them.
			if (bIs3D && axis.CategoryType == AxisCategoryType.TimeScale) {
				isCategoryAxis = true;
				axis.SetAutoMinMax(false);
				axis.TickLabelSpacing = 1;
			}

			Axis2 ptA = coords.GetValueAxis();
			double max = ptA.GetUpperLimit();
			double min = ptA.GetLowerLimit();
			double crossTo = ptA.GetCrossValue();

			bool onZeroLine = false;
			// onZeroLine is true when the value axis's minimum equals its crossing value. Only the
			// negative-elevation branch reads it.
			if (ptA.MinValue == ptA.CrossAt) {
				onZeroLine = true;
			}

			// Converts crossTo to a distance from the visual bottom of the value range. Example:
			// min 0, max 100, cross 25, plot height 200 gives 25/100*200 = 50 pixels. With a
			// reversed value axis it gives (100-25)/100*200 = 150.
			if (ptA.IsPlotOrderReversed) {
				crossTo = max - crossTo;
			} else {
				crossTo -= min;
			}
			int iElevation = (int) (crossTo / (max - min) * coords.GetPlotArea().GetHeight());
			// With the Low position, both corners are raised by the crossing offset, so the labels
			// follow the crossing line and not the wall edge.
			if (axis.TickLabelPosition == TickLabelPosition.Low) {
				points[0].Y -= iElevation;
				points[1].Y -= iElevation;
			}
			coords.GetData();
			axis.GetLabelStyle();
			coords.GetData().GetPoints();
			coords.GetData().GetPointGroups();

			float posY = axis.GetLabelStyle().GetOffset();
			bool bCategoryAxis = false;
			// When true, each label is centred in its slot. Otherwise it is later shifted back
			// half a step so it sits on the slot boundary.
			if (axis.AxisBetweenCategories || coords.IsDataTableShown) {
				bCategoryAxis = true;
			}

			int iMaxLabelCount = 0;
			// iMaxLabelCount is the number of slots the edge is divided into. Example: 5 points
			// between categories gives 5 slots, and 5 points on boundaries gives 4 intervals. One
			// point on boundaries gives 0, which is raised to 1 so the step division below has a
			// non-zero divisor.
			if (bIs3D) {
				if (isCategoryAxis) {
					int iMaxLimit = (int) coords.GetCategoryAxis().MaxValue;
					int iMinLimit = (int) coords.GetCategoryAxis().MinValue;
					DateAxisUnit baseUnit = axis.BaseUnitScale;
					if (bCategoryAxis) {
						// Time-scale slots come from the category axis limits counted in the
						// axis's base unit, with one more slot when labels sit between categories.
						iMaxLabelCount = GetNumCategoryLabels(baseUnit, iMaxLimit, iMinLimit, axis.GetChart().GetDateSystem()) + 1;
					} else {
						iMaxLabelCount = GetNumCategoryLabels(baseUnit, iMaxLimit, iMinLimit, axis.GetChart().GetDateSystem());
						if (iMaxLabelCount == 0) {
							iMaxLabelCount = 1;
						}
					}
				} else {
					if (bCategoryAxis) {
						iMaxLabelCount = countPoints;
					} else {
						iMaxLabelCount = countPoints-1;
						if (iMaxLabelCount == 0) {
							iMaxLabelCount = 1;
						}
					}
				}
			} else {
				iMaxLabelCount = arrValues.Count;
			}


			// Step per slot along the edge. Example: corners (100,300) and (500,300) with 4 slots
			// give deltaX 100 and deltaY 0.
			float deltaX = (points[1].X - points[0].X) / iMaxLabelCount;
			float deltaY = (points[1].Y - points[0].Y) / iMaxLabelCount;

			if (bIs3D) {
				// With reverseX on this path, the steps run only vertically, over the plot height.
				if (reverseX) {
					deltaX = 0f;
					deltaY = (float) (coords.GetPlotArea().GetHeight() / iMaxLabelCount);
				}
			}

			double angle;
			// Angle of the edge from horizontal, in [0, π/2]. A vertical edge is set to π/2
			// directly so the slope is never divided by a zero X difference.
			if (points[1].X == points[0].X) {
				angle = Math.PI/2;
			} else {
				angle = Math.Atan(Math.Abs((points[0].Y - points[1].Y)/(points[1].X - points[0].X)));
			}
			int iAngleGrad = AxisMath.Round(angle*180/Math.PI);
			bool cosAzero = false;
			// Edges whose rounded angle is within AxisMath.AngleTolerance degrees count as
			// horizontal. Their labels are then centred under the slot point and not set beside
			// the edge.
			if (iAngleGrad <= AxisMath.AngleTolerance) {
				cosAzero = true;
			}

			ArrayList arrRectsResult = new ArrayList();
			// categoryPosition sets where a label goes, and position is the mirrored index used
			// for the spacing test. Example: 10 values, reversed, categoryPosition 0 gives
			// position 9, which passes a spacing of 3.
			for (int categoryPosition = 0; categoryPosition < arrValues.Count; ++categoryPosition)
			{
				int position = categoryPosition;
				if (axis.IsPlotOrderReversed)
				{
					position = (arrValues.Count - 1) - categoryPosition;
				}

				if (axis.TickLabelPosition == TickLabelPosition.None) {
					continue;
				}

				//Show only labels on your "own" spacings
				if ((position % (axis.TickLabelSpacing)) != 0) {
					continue;
				}

				RectangleF rectLabel = RectangleF.Empty;

				// A non-negative elevation puts labels below or beside the edge, with Y growing
				// downward.
				if (coords.Elevation >= 0) {
					if (points[0].Y == points[1].Y) {
						// The label is centred under the slot midpoint and pushed down by the
						// style offset posY.
						rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - (axis.LabelWidth / 2f);
						rectLabel.Y = (points[0].Y + (posY));
						if (bCategoryAxis == false) {
							rectLabel.X -= deltaX / 2f;
						}
						rectLabel.Width = axis.LabelWidth;
						rectLabel.Height = axis.LabelHeight;
					} else {
						if (cosAzero) {
							rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - (axis.LabelWidth / 2f);
							rectLabel.Y = (points[0].Y + (categoryPosition * deltaY) + (deltaY / 2f));
							rectLabel.Y += posY;
							rectLabel.Width = axis.LabelWidth;
							rectLabel.Height = axis.LabelHeight;
						} else {
							// Horizontal gap that keeps a vertically centred label clear of the
							// slanted edge, plus posY turned into a horizontal distance. Example:
							// 45°, label height 20, posY 4 gives 10/1 + 4/0.707 ≈ 15.66.
							float labelDistance = (float) ((axis.LabelHeight/2f)/Math.Tan(angle)  + posY / Math.Sin((angle)));
							// The signs of the steps show which way the edge runs, and the label
							// goes to the left (minus gap and width) or right of the slot point. A
							// zero deltaX, as in the reverseX case, falls into the last branch and
							// places the label on the right.
							if (deltaX > 0f && deltaY > 0f) {
								rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - labelDistance - axis.LabelWidth;
							} else if (deltaX < 0f && deltaY > 0f) {
								rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) + labelDistance;
							} else if (deltaX < 0f && deltaY < 0f) {
								rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - labelDistance - axis.LabelWidth;
							} else {
								rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) + labelDistance;
							}
							rectLabel.Y = (points[0].Y + (categoryPosition * deltaY) + (deltaY / 2f)) - axis.LabelHeight/2f;
							rectLabel.Width = axis.LabelWidth;
							rectLabel.Height = axis.LabelHeight;
						}

						// Labels on boundaries move back half a step in both X and Y, from the
						// slot midpoint to the slot start.
						if (bCategoryAxis == false) {
							rectLabel.X -= deltaX / 2f;
							rectLabel.Y -= deltaY / 2f;
						}
					}
				} else {
					// With negative elevation, a label gets a rectangle only when the value
					// minimum is not the crossing value and the position is Low. In every other
					// case rectLabel stays empty and is dropped below.
					if (coords.Elevation < 0 && onZeroLine == false && axis.TickLabelPosition == TickLabelPosition.Low) {
						if (points[0].Y == points[1].Y) {
							rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - (axis.LabelWidth / 2f);
							// Here the label sits above the edge: its height plus posY above it.
							rectLabel.Y = (points[0].Y - axis.LabelHeight - (posY));
							if (bCategoryAxis == false) {
								rectLabel.X -= deltaX / 2f;
							}
							rectLabel.Width = axis.LabelWidth;
							rectLabel.Height = axis.LabelHeight;
						} else {
							if (cosAzero) {
								rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - (axis.LabelWidth / 2f);
								rectLabel.Y = (points[0].Y + (categoryPosition * deltaY) + (deltaY / 2f));
								rectLabel.Y -= posY;
								rectLabel.Y -= axis.LabelHeight;
								rectLabel.Width = axis.LabelWidth;
								rectLabel.Height = axis.LabelHeight;
							} else {
								float labelDistance = (float) ((axis.LabelHeight/2f)/Math.Tan(angle)  + posY / Math.Sin((angle)));
								// The sign tests mirror the positive-elevation branch with
								// deltaY's sign swapped, because the label now sits on the other
								// side of the edge.
								if (deltaX > 0f && deltaY < 0f) {
									rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - labelDistance - axis.LabelWidth;
								} else if (deltaX < 0f && deltaY < 0f) {
									rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) + labelDistance;
								} else if (deltaX < 0f && deltaY > 0f) {
									rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - labelDistance - axis.LabelWidth;
								} else {
									rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) + labelDistance;
								}
								rectLabel.Y = (points[0].Y + (categoryPosition * deltaY) + (deltaY / 2f)) - axis.LabelHeight/2f;
								rectLabel.Width = axis.LabelWidth;
								rectLabel.Height = axis.LabelHeight;
							}

							if (bCategoryAxis == false) {
								rectLabel.X -= deltaX / 2f;
								rectLabel.Y -= deltaY / 2f;
							}
						}
					}
				}

				// Empty rectangles, and rectangles without a positive size, add nothing to the
				// bounds.
				if ((rectLabel.IsEmpty == false && rectLabel.Width > 0f && rectLabel.Height > 0f)) {
					arrRectsResult.Add(rectLabel);
				}
			}

			// The first kept rectangle, truncated to ints, seeds the union, and each later one
			// grows its left or top edge and then its right or bottom edge. Example: seed
			// (10,20,30,10) joined with (5,25,30,10) gives (5,20,35,15).
			Rectangle rectResult = Rectangle.Empty;
			for (int j = 0; j < arrRectsResult.Count; ++j) {
				RectangleF rect = (RectangleF) arrRectsResult[j];
				if (rectResult.IsEmpty) {
					rectResult = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
				} else {
					if (rect.X < rectResult.X) {
						rectResult.Width += (int) (rectResult.X - rect.X);
						rectResult.X = (int) rect.X;
					}
					if (rect.Y < rectResult.Y) {
						rectResult.Height += (int) (rectResult.Y - rect.Y);
						rectResult.Y = (int) rect.Y;
					}
					if (rect.Right > rectResult.Right) {
						rectResult.Width += (int) (rect.Right - rectResult.Right);
					}
					if (rect.Bottom > rectResult.Bottom) {
						rectResult.Height += (int) (rect.Bottom - rectResult.Bottom);
					}
				}
			}
			return rectResult;
		}

		/// <summary>
		/// Draws a vertical value axis at the anchor point and labels only the values that sit one
		/// major unit from a neighbour. A major tick follows each of those values, and minor ticks
		/// come once at the end. Returns without drawing when the chart has no series.
		/// </summary>
		internal static void DrawTickLabels(RenderContext context, Axis2 axis) {
			if (axis.GetChart().GetSeriesList().IsEmpty()) {
				return;
			}
			ChartModel chart = axis.GetChart();
			ChartType2 chartType = chart.Type;
			AxisExtent plotArea = chart.GetPlotArea();
			PointF anchor = ChartLayoutEngine.GetAnchorPoint(chart);
			PenRenderer.DrawLine(context, anchor.X, anchor.Y, anchor.X, anchor.Y - plotArea.GetHeight(), axis.GetLineFormat());
			LabelStyle labelStyle = axis.GetLabelStyle();
			// The number format is taken from the first point of the first series; a series
			// without points leaves it null and the labels unlinked.
			ChartSeries series = chart.GetData().GetSeries(0);
			ChartDataPoints.DataPoint firstPoint = series.GetPoints().GetAt(0);
			string numberFormat = firstPoint != null ? firstPoint.GetNumberFormat() : null;
			bool sourceLinked = firstPoint != null && firstPoint.IsSourceLinked();
			bool useLinkedFormat = false;
			if (labelStyle.LinkedSource && firstPoint != null) {
				useLinkedFormat = true;
			}
			float labelX = 0f;
			TextAlignment alignment = TextAlignment.Right;
			// An anchor right of the plot's middle puts left-aligned labels on the right, one
			// major tick length past the line. Otherwise right-aligned labels end one major tick
			// length before it.
			if (anchor.X > chart.GetPlotArea().GetMidX()) {
				alignment = TextAlignment.Left;
				labelX = anchor.X;
				labelX += axis.GetMajorTickLength();
			} else {
				labelX = anchor.X - axis.LabelWidth;
				labelX -= axis.GetMajorTickLength();
			}
			ArrayList values = axis.Values;
			// On a logarithmic axis the limits and major unit are taken as log10, and the stored
			// values are treated as exponents. Example: a value of 2 is labelled 100, and a major
			// unit of 10 becomes 1.
			double max = axis.IsLogarithmic ? AxisMath.Log10(axis.MaxValue) : axis.MaxValue;
			double min = axis.IsLogarithmic ? AxisMath.Log10(axis.MinValue) : axis.MinValue;
			double majorUnit = axis.IsLogarithmic ? AxisMath.Log10(axis.MajorUnit) : axis.MajorUnit;
			for (int index = 0; index < axis.Values.Count; index++) {
				double value = (double) axis.Values[index];
				double labelValue = axis.IsLogarithmic ? AxisMath.Pow10(value) : value;

				bool isMajorValue;
				// From index 2 onward, the value is compared with the one before it. Indexes 0 and
				// 1 are compared with the next value instead, and a value with no next value
				// counts as major.
				if (index - 1 > 0) {
					isMajorValue = Math.Abs(AxisMath.Subtract(value, Convert.ToDouble(values[index - 1]))) == majorUnit;
				} else {
					isMajorValue = index + 1 >= values.Count || Math.Abs(AxisMath.Subtract(value, Convert.ToDouble(values[index + 1]))) == majorUnit;
				}
				if (!isMajorValue) {
					continue;
				}

				// Fraction of the range times plot height, measured up from the anchor, or down
				// from the top when reversed. Example: range 0..100, height 200, value 25, anchor
				// Y 300 gives 250, or 150 when reversed.
				float labelY = (float) ((value - min) / (max - min) * chart.GetPlotArea().GetHeight());
				if (!axis.IsPlotOrderReversed) {
					labelY = anchor.Y - labelY;
				} else {
					labelY = anchor.Y - plotArea.GetHeight() + labelY;
				}
				if (axis.TickLabelPosition != TickLabelPosition.None) {
					// Date-axis chart types divide the value by 100 and replace numberFormat with
					// this resource string. The replacement also carries into later iterations.
					if (AxisLayout.IsDateAxisType(chartType)) {
						labelValue /= 100d;
						numberFormat = FeatureFlags.GetString(250064);
					}
					string text = "";
					// Values that are not logarithmic are multiplied by 10 to the display-unit
					// power, truncated to an int. A power of 3 multiplies by 1000.
					labelValue = axis.IsLogarithmic ? labelValue : labelValue * Math.Pow(10d, (int) axis.GetDisplayUnits().GetPower());
					Color fontColor = labelStyle.FontColor;
					// A linked style uses the first point's format. Otherwise the axis's own label
					// formatting is used, and the colour comes from the label style's number
					// format.
					if (useLinkedFormat) {
						text = LabelFormatter.FormatValue(axis.GetChart().GetCulture(), labelValue, numberFormat, sourceLinked);
						fontColor = LabelFormatter.GetFormatColor(labelValue, numberFormat, fontColor);
					} else {
						text = FormatLabel(axis, labelValue);
						fontColor = LabelFormatter.GetFormatColor(labelValue, labelStyle.GetNumberFormat(), fontColor);
					}
					// The label box is vertically centred on labelY.
					RectangleF labelRect = new RectangleF(labelX, labelY - axis.LabelHeight / 2f, axis.LabelWidth, axis.LabelHeight);
					DrawLabel(context, Rectangle.Round(labelRect), text, labelStyle.Rotation, labelStyle.Font, fontColor, alignment, TextAlignment.Center);
				}
				// The major tick is drawn for every major value, even when labels are hidden.
				DrawMajorTickMarks(context, axis, anchor.X, labelY);
			}
			DrawMinorTickMarks(context, axis, anchor.X, anchor.Y - plotArea.GetHeight(), anchor.Y);
		}

		/// <summary>
		/// Draws nothing for None or an invisible axis line. Cross draws both sides. Inside points
		/// right when the axis is on the left half of the plot and left otherwise, and Outside does
		/// the opposite. Any other tick kind leaves both flags false.
		/// </summary>
		private static void DrawMajorTickMarks(RenderContext context, Axis2 axis, float x, float y) {
			if (axis.MajorTickMark == TickMarkKind.None || !axis.GetLineFormat().IsVisible()) {
				return;
			}
			ChartModel chart = axis.GetChart();
			chart.GetPlotArea();
			bool drawRight = false;
			bool drawLeft = false;
			switch (axis.MajorTickMark) {
				case TickMarkKind.Cross:
					drawRight = true;
					drawLeft = true;
					break;
				case TickMarkKind.Inside:
					drawRight = true;
					if (x > chart.GetPlotArea().GetMidX()) {
						drawRight = false;
						drawLeft = true;
					}
					break;
				case TickMarkKind.Outside:
					drawLeft = true;
					if (x > chart.GetPlotArea().GetMidX()) {
						drawLeft = false;
						drawRight = true;
					}
					break;
			}
			if (drawRight) {
				PenRenderer.DrawLine(context, x, y, x + axis.GetMajorTickLength(), y, axis.GetLineFormat());
			}
			if (drawLeft) {
				PenRenderer.DrawLine(context, x - axis.GetMajorTickLength(), y, x, y, axis.GetLineFormat());
			}
		}

		/// <summary>
		/// Minor ticks use the same side rules as major ticks and step over the whole axis height
		/// from the raw MinValue, MaxValue and MinorUnit.
		/// </summary>
		private static void DrawMinorTickMarks(RenderContext context, Axis2 axis, float x, float top, float bottom) {
			if (axis.MinorTickMark == TickMarkKind.None || !axis.GetLineFormat().IsVisible()) {
				return;
			}
			ChartModel chart = axis.GetChart();
			chart.GetPlotArea();
			bool drawRight = false;
			bool drawLeft = false;
			switch (axis.MinorTickMark) {
				case TickMarkKind.Cross:
					drawRight = true;
					drawLeft = true;
					break;
				case TickMarkKind.Inside:
					drawRight = true;
					if (x > chart.GetPlotArea().GetMidX()) {
						drawRight = false;
						drawLeft = true;
					}
					break;
				case TickMarkKind.Outside:
					drawLeft = true;
					if (x > chart.GetPlotArea().GetMidX()) {
						drawLeft = false;
						drawRight = true;
					}
					break;
			}
			// Pixels per minor unit. Example: minor unit 5, range 0..100, height 200 gives 10 px,
			// stepping up from the bottom unless the order is reversed.
			float step = (float) (axis.MinorUnit / (axis.MaxValue - axis.MinValue) * (bottom - top));
			float start;
			if (!axis.IsPlotOrderReversed) {
				start = bottom;
				step = -step;
			} else {
				start = top;
			}
			float y = start;
			// The tick at the start is drawn before the bounds test. The loop stops once y leaves
			// [top, bottom]. A step of zero draws only the tick at the start.
			do {
				if (drawRight) {
					PenRenderer.DrawLine(context, x, y, x + axis.GetMinorTickLength(), y, axis.GetLineFormat());
				}
				if (drawLeft) {
					PenRenderer.DrawLine(context, x - axis.GetMinorTickLength(), y, x, y, axis.GetLineFormat());
				}
				y += step;
			} while (step != 0f && top <= y && y <= bottom);
		}

		/// <summary>
		/// Draws the category axis: it returns for empty bounds and hands time-scale axes to
		/// DrawAxisLabels2. Otherwise it draws the axis lines, then labels placed as in
		/// GetTickLabelsBounds with per-branch alignment, then tick marks, then multi-level labels
		/// when the edge is horizontal.
		/// </summary>
		internal static void DrawAxis(RenderContext context, Axis2 axis, int countPoints, Rectangle bounds, bool reset) {
			if (AxisMath.IsEmpty(bounds)) {
				return;
			}
			if (axis.CategoryType == AxisCategoryType.TimeScale) {
				DrawAxisLabels2(context, axis);
				return;
			}
			ChartModel coords = axis.GetChart();
			coords.GetPlotArea();
			PointF[] points = ChartLayoutEngine.GetWallCorners(coords);
			Axis2 ptA = coords.GetValueAxis();
			double max = ptA.GetUpperLimit();
			double min = ptA.GetLowerLimit();
			double crossTo = ptA.GetCrossValue();

			bool onZeroLine = false;
			if (ptA.MinValue == ptA.CrossAt) {
				onZeroLine = true;
			}

			if (ptA.IsPlotOrderReversed) {
				crossTo = max - crossTo;
			} else {
				crossTo -= min;
			}
			int iElevation = (int) (crossTo / (max - min) * coords.GetPlotArea().GetHeight());
			// One line is drawn at the crossing height when it differs from the wall edge, and one
			// on the wall edge when elevation is non-negative, so both can appear.
			if (iElevation != 0) {
				PenRenderer.DrawLine(context, points[0].X, points[0].Y - iElevation, points[1].X, points[1].Y - iElevation, axis.GetLineFormat());
			}
			if (coords.Elevation >= 0) {
				PenRenderer.DrawLine(context, points[0].X, points[0].Y, points[1].X, points[1].Y, axis.GetLineFormat());
			}
			// The corners are shifted only after the lines are drawn, so the base line stays on
			// the wall edge while the labels follow the crossing line.
			if (axis.TickLabelPosition == TickLabelPosition.Low) {
				points[0].Y -= iElevation;
				points[1].Y -= iElevation;
			}
			coords.GetData();
			LabelStyle labelStyle = axis.GetLabelStyle();
			ArrayList dataPoints = coords.GetData().GetPoints();
			ArrayList[] pointGroups = coords.GetData().GetPointGroups();
			float posY = axis.GetLabelStyle().GetOffset();
			bool bCategoryAxis = axis.AxisBetweenCategories || coords.IsDataTableShown;

			// No time-scale slot count is needed here, because time-scale axes returned above.
			int iMaxLabelCount;
			if (bCategoryAxis) {
				iMaxLabelCount = countPoints;
			} else {
				iMaxLabelCount = countPoints-1;
				if (iMaxLabelCount == 0) {
					iMaxLabelCount = 1;
				}
			}

			double angle;
			if (points[1].X == points[0].X) {
				angle = Math.PI/2;
			} else {
				angle = Math.Atan(Math.Abs((points[0].Y - points[1].Y)/(points[1].X - points[0].X)));
			}
			int iAngleGrad = AxisMath.Round(angle*180/Math.PI);
			bool cosAzero = false;
			if (iAngleGrad <= AxisMath.AngleTolerance) {
				cosAzero = true;
			}

			float deltaX = (points[1].X - points[0].X) / iMaxLabelCount;
			float deltaY = (points[1].Y - points[0].Y) / iMaxLabelCount;
			TextAlignment horizontalAlignment = TextAlignment.Center;
			TextAlignment verticalAlignment = TextAlignment.Center;

			// The loop runs over countPoints, not the value count. Slots past the last value keep
			// empty text and the default colour.
			for (int categoryPosition = 0; categoryPosition < countPoints; categoryPosition++) {
				int position = categoryPosition;
				if (axis.IsPlotOrderReversed) {
					position = countPoints - 1 - categoryPosition;
				}
				string text = "";
				Color fontColor = labelStyle.FontColor;
				if (position < axis.Values.Count) {
					text = FormatLabel(axis, axis.Values[position]);
					fontColor = LabelFormatter.GetFormatColor(axis.Values[position], labelStyle.GetNumberFormat(), fontColor);
					// A linked style overrides the text and colour with each point's own format.
					// Positions past the data points use an empty format that is not
					// source-linked.
					if (labelStyle.LinkedSource && dataPoints.Count > 0) {
						string numberFormat = position < dataPoints.Count ? ((Trees.DataPoint) dataPoints[position]).GetNumberFormat() : "";
						bool sourceLinked = position < dataPoints.Count ? ((Trees.DataPoint) dataPoints[position]).IsSourceLinked() : false;
						text = LabelFormatter.FormatValue(axis.GetChart().GetCulture(), axis.Values[position], numberFormat, sourceLinked);
						fontColor = LabelFormatter.GetFormatColor(axis.Values[position], numberFormat, fontColor);
					}
				}

				if (axis.TickLabelPosition == TickLabelPosition.None || position % axis.TickLabelSpacing != 0) {
					continue;
				}

				RectangleF rectLabel = RectangleF.Empty;
				// The alignments are reset for each label because each branch sets only one of
				// them.
				horizontalAlignment = TextAlignment.Center;
				verticalAlignment = TextAlignment.Center;

				if (coords.Elevation >= 0) {
					if (points[0].Y == points[1].Y) {
						rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - (axis.TickLabelWidth / 2f);
						rectLabel.Y = (points[0].Y + (posY));
						verticalAlignment = TextAlignment.Top;
						if (bCategoryAxis == false) {
							rectLabel.X -= deltaX / 2f;
						}
						rectLabel.Width = axis.TickLabelWidth;
						rectLabel.Height = axis.TickLabelHeight;
					} else {
						if (cosAzero) {
							rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - (axis.TickLabelWidth / 2f);
							rectLabel.Y = (points[0].Y + (categoryPosition * deltaY) + (deltaY / 2f));
							rectLabel.Y += posY;
							verticalAlignment = TextAlignment.Top;
							rectLabel.Width = axis.TickLabelWidth;
							rectLabel.Height = axis.TickLabelHeight;
						} else {
							float labelDistance = (float) ((axis.TickLabelHeight/2f)/Math.Tan(angle)  + posY / Math.Sin((angle)));
							if (deltaX > 0f && deltaY > 0f) {
								rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - labelDistance - axis.TickLabelWidth;
								horizontalAlignment = TextAlignment.Right;
							} else if (deltaX < 0f && deltaY > 0f) {
								rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) + labelDistance;
								horizontalAlignment = TextAlignment.Left;
							} else if (deltaX < 0f && deltaY < 0f) {
								rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - labelDistance - axis.TickLabelWidth;
								horizontalAlignment = TextAlignment.Right;
							} else {
								rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) + labelDistance;
								horizontalAlignment = TextAlignment.Left;
							}
							rectLabel.Y = (points[0].Y + (categoryPosition * deltaY) + (deltaY / 2f)) - axis.TickLabelHeight/2f;
							rectLabel.Width = axis.TickLabelWidth;
							rectLabel.Height = axis.TickLabelHeight;
						}

						if (bCategoryAxis == false) {
							rectLabel.X -= deltaX / 2f;
							rectLabel.Y -= deltaY / 2f;
						}
					}
				} else {
					if (coords.Elevation < 0 && onZeroLine == false && axis.TickLabelPosition == TickLabelPosition.Low) {
						if (points[0].Y == points[1].Y) {
							rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - (axis.TickLabelWidth / 2f);
							rectLabel.Y = (points[0].Y - axis.TickLabelHeight - (posY));
							if (bCategoryAxis == false) {
								rectLabel.X -= deltaX / 2f;
							}
							rectLabel.Width = axis.TickLabelWidth;
							rectLabel.Height = axis.TickLabelHeight;
						} else {
							if (cosAzero) {
								rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - (axis.TickLabelWidth / 2f);
								rectLabel.Y = (points[0].Y + (categoryPosition * deltaY) + (deltaY / 2f));
								rectLabel.Y -= posY;
								rectLabel.Y -= axis.TickLabelHeight;
								verticalAlignment = TextAlignment.Bottom;
								rectLabel.Width = axis.TickLabelWidth;
								rectLabel.Height = axis.TickLabelHeight;
							} else {
								float labelDistance = (float) ((axis.TickLabelHeight/2f)/Math.Tan(angle)  + posY / Math.Sin((angle)));
								if (deltaX > 0f && deltaY < 0f) {
									rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - labelDistance - axis.TickLabelWidth;
									horizontalAlignment = TextAlignment.Right;
								} else if (deltaX < 0f && deltaY < 0f) {
									rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) + labelDistance;
									horizontalAlignment = TextAlignment.Left;
								} else if (deltaX < 0f && deltaY > 0f) {
									rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) - labelDistance - axis.TickLabelWidth;
									horizontalAlignment = TextAlignment.Right;
								} else {
									rectLabel.X = (points[0].X + (categoryPosition * deltaX) + (deltaX / 2f)) + labelDistance;
									horizontalAlignment = TextAlignment.Left;
								}
								rectLabel.Y = (points[0].Y + (categoryPosition * deltaY) + (deltaY / 2f)) - axis.TickLabelHeight/2f;
								rectLabel.Width = axis.TickLabelWidth;
								rectLabel.Height = axis.TickLabelHeight;
							}

							if (bCategoryAxis == false) {
								rectLabel.X -= deltaX / 2f;
								rectLabel.Y -= deltaY / 2f;
							}
						}
					}
				}

				if ((rectLabel.IsEmpty == false && rectLabel.Width > 0f && rectLabel.Height > 0f)) {
					DrawLabel(context, Rectangle.Round(rectLabel), text, labelStyle.Rotation, labelStyle.Font, fontColor, horizontalAlignment, verticalAlignment);
				}
			}

			DrawTickMarks(context, axis, iElevation, countPoints);

			// axisY is the corner after any Low shift, so multi-level labels hang from the
			// crossing line.
			float axisY = points[0].Y;
			verticalAlignment = TextAlignment.Top;
			// Multi-level labels need point groups, data points and a label position other than
			// None.
			if (pointGroups != null && pointGroups.Length > 0 && dataPoints.Count > 0 && axis.TickLabelPosition != TickLabelPosition.None) {
				IList firstGroup = pointGroups[0];
				Trees.DataPoint firstPoint = (Trees.DataPoint) firstGroup[0];
				string firstText = LabelFormatter.FormatValue(axis.GetChart().GetCulture(), firstPoint.GetValue(), firstPoint.GetNumberFormat(), firstPoint.IsSourceLinked());
				TextMeasurer.MeasureRotatedText(axis.GetChart().GetRenderContext(), firstText, 0, labelStyle.Font, new SizeF(bounds.Width, bounds.Height), TextAlignment.Center, TextAlignment.Center);
				float startX;
				// The multi-level labels start from the far corner when the plot order is
				// reversed.
				if (!axis.IsPlotOrderReversed) {
					startX = points[0].X;
				} else {
					startX = points[1].X;
				}
				// Below the axis by posY per group level plus one, then one label height. Example:
				// axisY 300, posY 4, 2 groups, label height 15 gives 327.
				float startY = axisY + posY * (pointGroups.Length + 1) + axis.LabelHeight;
				float lineY = axisY;
				bool horizontal = false;
				// Multi-level labels are drawn only when the edge is exactly horizontal.
				if (points[0].Y == points[1].Y) {
					DrawMultiLevelLabels(context, pointGroups, startX, startY, posY, horizontal, axis, deltaX, labelStyle, verticalAlignment, lineY, bounds, reset);
				}
			}
		}
	}
}
