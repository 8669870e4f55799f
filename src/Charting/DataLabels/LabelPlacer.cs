/*
 * Measures, positions and draws chart legend blocks with GDI+ through a RenderContext, either one
 * entry per legend item or one entry per data point of a single series. The Measure* helpers
 * return the largest or summed sizes of keys and texts. ComputeLabelAreaSize and ComputeLabelSize
 * turn those sizes into a box: a vertical stack for side, corner and vertical custom placement,
 * otherwise a single row or a grid. PositionLegendArea and PositionLabelArea store that box in
 * host.method_0().m0byxV08j and shrink the plot rectangle passed by ref. The Draw*Labels passes
 * lay entries out inside host.method_0().vFeUCb7BW under a clip, drawing a key through the
 * Draw*Key methods and DrawMarker before each text.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Charting.DataLabels
{
	/// <summary>
	/// Has no instance fields and every member is static, so the struct only groups code, and
	/// LabelPadding and MarkerScale are shared by every caller.
	/// </summary>
	internal struct LabelPlacer
	{
		/// <summary>
		/// Returns the largest width and the largest height among all series names in the model's
		/// series list, measured with the element font and taken independently, so the result may
		/// pair one name's width with another name's height. An empty list leaves (0, 0), which
		/// MeasureLabelArea treats as having no text.
		/// </summary>
		private static SizeF MeasureSeriesNameSize(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host)
		{
			ChartSeriesLists.ChartSeriesList seriesList = host.method_0().K5OqEEE5K().method_7();
			SizeF result = new SizeF(0f, 0f);
			for (int i = 0; i < seriesList.Count; i++)
			{
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = seriesList.GetSeries(i);
				SizeF nameSize = context.MeasureString(series.Name, host.method_0().Font);
				if (result.Width < nameSize.Width)
				{
					result.Width = nameSize.Width;
				}
				if (result.Height < nameSize.Height)
				{
					result.Height = nameSize.Height;
				}
			}
			return result;
		}

		/// <summary>
		/// Answers true at once when the list itself reports line series. Otherwise it is true when
		/// any series has method_6().BNfuvV6Za() true, a type that UsesBoxKey rejects, and
		/// method_37() false. The scan does not stop at the first match, but the result is the
		/// same.
		/// </summary>
		private static bool HasLineSeries(ChartSeriesLists.ChartSeriesList seriesList)
		{
			if (seriesList.HasLineSeries())
			{
				return true;
			}
			bool result = false;
			for (int i = 0; i < seriesList.Count; i++)
			{
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = seriesList.GetSeries(i);
				if (series.method_6().BNfuvV6Za() && !LabelPlacer.UsesBoxKey(series.Type) && !series.method_37())
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Gives the size of one legend key, derived from the tallest series name and from whether
		/// any line-style series exists.
		/// </summary>
		internal static SizeF MeasureLabelArea(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host)
		{
			SizeF nameSize = LabelPlacer.MeasureSeriesNameSize(context, host);
			bool hasLines = LabelPlacer.HasLineSeries(host.method_0().K5OqEEE5K().method_7());
			// A zero name width, for example from an empty series list, falls back to host sizes:
			// LineKeyWidth wide when line series exist, otherwise host.method_10() wide, and
			// host.method_7() tall in both cases.
			if (nameSize.Width == 0f)
			{
				if (hasLines)
				{
					return new SizeF(LineKeyWidth, (float)host.method_7());
				}
				return new SizeF((float)((double)host.method_10()), (float)((double)host.method_7()));
			}
			// Width scales from the name height, not the name width. Example: a 15 px name height
			// gives a key 15 * 0.4 = 6 wide, or 3 * 15 / 2 = 22.5 wide when line series are
			// present.
			float width = nameSize.Height * LabelPlacer.MarkerScale;
			float height = nameSize.Height;
			if (hasLines)
			{
				width = 3f * height / 2f;
			}
			return new SizeF(width, height);
		}

		/// <summary>
		/// Centers the element's m0byxV08j rectangle inside bounds along one axis: vertically for
		/// Left and Right, horizontally for Top and Bottom. It moves the rectangle only when bounds
		/// is strictly larger on that axis. Example: bounds Y 10 and height 100 with an element 40
		/// tall gives Y = 10 + (100 - 40) / 2 = 40. Any other position leaves the rectangle
		/// untouched.
		/// </summary>
		internal static void CenterElementInRect(ChartEntryHolders.LegendEntryHost host, Rectangle bounds)
		{
			Size size = host.method_0().m0byxV08j.Size;
			int height = bounds.Height;
			int width = bounds.Width;
			switch (host.Position)
			{
			case ChartLabelAlignment.LabelAlignment.Left:
				if (height > size.Height)
				{
					host.method_0().m0byxV08j.Y = bounds.Y + (height - size.Height) / 2;
					return;
				}
				return;
			case ChartLabelAlignment.LabelAlignment.Bottom:
				if (width > size.Width)
				{
					host.method_0().m0byxV08j.X = bounds.X + (width - size.Width) / 2;
					return;
				}
				return;
			case ChartLabelAlignment.LabelAlignment.Right:
				if (height > size.Height)
				{
					host.method_0().m0byxV08j.Y = bounds.Y + (height - size.Height) / 2;
					return;
				}
				return;
			case ChartLabelAlignment.LabelAlignment.Top:
				if (width > size.Width)
				{
					host.method_0().m0byxV08j.X = bounds.X + (width - size.Width) / 2;
					return;
				}
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Returns false for the line, scatter, non-filled radar and 2-D bubble types, which get a
		/// line and/or marker key. Every other type gets a filled box key, including Line3D,
		/// RadarFilled and Bubble3D. HasLineSeries and the key drawers all branch on this, so
		/// changing the list changes both legend sizing and drawing.
		/// </summary>
		private static bool UsesBoxKey(ChartEnums.ChartType2 type)
		{
			switch (type)
			{
			case ChartEnums.ChartType2.Line:
			case ChartEnums.ChartType2.LineWithDataMarkers:
			case ChartEnums.ChartType2.LineStackedWithDataMarkers:
			case ChartEnums.ChartType2.Line100PercentStackedWithDataMarkers:
			case ChartEnums.ChartType2.LineStacked:
			case ChartEnums.ChartType2.Line100PercentStacked:
			case ChartEnums.ChartType2.Scatter:
			case ChartEnums.ChartType2.ScatterLinesWithMarkers:
			case ChartEnums.ChartType2.ScatterLines:
			case ChartEnums.ChartType2.ScatterCurvesWithMarkers:
			case ChartEnums.ChartType2.ScatterCurves:
			case ChartEnums.ChartType2.Radar:
			case ChartEnums.ChartType2.RadarWithDataMarkers:
			case ChartEnums.ChartType2.Bubble:
				return false;
			}
			return true;
		}

		/// <summary>
		/// Lists the types whose key shows a marker: the line and radar variants with data markers,
		/// Scatter and the scatter variants with markers, and 2-D Bubble. Each of these also
		/// returns false from UsesBoxKey, so a marker never lands on a box key.
		/// </summary>
		internal static bool HasMarkerType(ChartEnums.ChartType2 type)
		{
			switch (type)
			{
			case ChartEnums.ChartType2.LineWithDataMarkers:
			case ChartEnums.ChartType2.LineStackedWithDataMarkers:
			case ChartEnums.ChartType2.Line100PercentStackedWithDataMarkers:
			case ChartEnums.ChartType2.Scatter:
			case ChartEnums.ChartType2.ScatterLinesWithMarkers:
			case ChartEnums.ChartType2.ScatterCurvesWithMarkers:
			case ChartEnums.ChartType2.RadarWithDataMarkers:
			case ChartEnums.ChartType2.Bubble:
				return true;
			}
			return false;
		}

		/// <summary>
		/// Draws a key for the whole series. Box-key types get a square whose side is bounds.Width,
		/// centered on the vertical middle of bounds, filled from series.GetArea() and outlined
		/// with series.method_6(), and the method returns there. Other types get a line through the
		/// middle when method_6().BNfuvV6Za() holds, then a centered marker if the type has one.
		/// </summary>
		internal static void DrawLegendKey(RenderTargets.RenderContext context, RectangleF bounds, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			ChartEnums.ChartType2 type = series.Type;
			if (LabelPlacer.UsesBoxKey(type))
			{
				float width = bounds.Width;
				RectangleF box = new RectangleF(bounds.X, bounds.Y + bounds.Height / 2f - width / 2f, width, width);
				Brushes.BrushFactory.FillBackground(context, box, series.GetArea());
				Charting.Pens.PenRenderer.DrawRectangleF(context, box, series.method_6());
				return;
			}
			if (series.method_6().BNfuvV6Za())
			{
				Charting.Pens.PenRenderer.DrawLine(context, bounds.X, bounds.Y + bounds.Height / 2f, bounds.X + bounds.Width, bounds.Y + bounds.Height / 2f, series.method_6());
			}
			if (LabelPlacer.HasMarkerType(type))
			{
				float centerX = bounds.X + bounds.Width / 2f;
				float centerY = bounds.Y + bounds.Height / 2f;
				float markerSize;
				// A MarkerSize of zero takes the default size of MarkerScale times the key height,
				// for example 0.4 * 20 = 8.
				if (series.method_8().MarkerSize == 0)
				{
					markerSize = bounds.Height * LabelPlacer.MarkerScale;
				}
				else
				{
					// Converts the marker size from pixels to points at 72 per inch using the
					// horizontal DPI, truncates it and compares it with the default size. Example:
					// size 10 at 96 DPI gives 7.5, truncated to 7. Against a 20 px key the default
					// is 8, and 7 <= 8, so the size 10 from method_8() is used unchanged.
					int sizeInPoints = (int)((float)series.Marker.MarkerSize * 72f / context.GetDpiX());
					if ((double)sizeInPoints <= (double)bounds.Height * LabelPlacer.MarkerScale)
					{
						markerSize = (float)series.method_8().MarkerSize;
					}
					else
					{
						// A larger marker grows the default by up to 100%. The ratio is the point
						// size over the Height from series.d459woTNm().method_3(), capped at 1,
						// and the result goes back to pixels rounded half up. Example: a 15 px key
						// and a capped ratio of 1 give 6 * 2 = 12, then 12 * 96 / 72 + 0.5 = 16.5,
						// truncated to 16.
						float ratio = (float)sizeInPoints / series.d459woTNm().method_3().Height;
						if (ratio > 1f)
						{
							ratio = 1f;
						}
						markerSize = bounds.Height * LabelPlacer.MarkerScale * (1f + ratio);
						markerSize = (float)((int)(markerSize * context.GetDpiX() / 72f + 0.5));
					}
				}
				// The computed size is only passed to DrawMarker and is not stored on the series.
				LabelPlacer.DrawMarker(context, centerX, centerY, series.method_8(), (float)((int)markerSize), true);
			}
		}

		/// <summary>
		/// Picks a marker style from an index: -1 gives Square and a Bubble series gives Circle.
		/// Other indexes cycle through nine styles by index % 9 + 2, so 0 gives Diamond, 8 gives
		/// Dash, and 11 wraps to 11 % 9 + 2 = 4, which is Triangle. C# % keeps the sign, so a
		/// negative index other than -1, such as -2, yields 0 and falls to None.
		/// </summary>
		internal static ChartMarkerStyles.MarkerStyle GetAutoMarkerStyle(K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, int index)
		{
			if (index == -1)
			{
				return ChartMarkerStyles.MarkerStyle.Square;
			}
			if (series.Type == ChartEnums.ChartType2.Bubble)
			{
				return ChartMarkerStyles.MarkerStyle.Circle;
			}
			index %= 9;
			index += 2;
			switch (index)
			{
			default:
				return ChartMarkerStyles.MarkerStyle.None;
			case 2:
				return ChartMarkerStyles.MarkerStyle.Diamond;
			case 3:
				return ChartMarkerStyles.MarkerStyle.Square;
			case 4:
				return ChartMarkerStyles.MarkerStyle.Triangle;
			case 5:
				return ChartMarkerStyles.MarkerStyle.X;
			case 6:
				return ChartMarkerStyles.MarkerStyle.Star;
			case 7:
				return ChartMarkerStyles.MarkerStyle.Circle;
			case 8:
				return ChartMarkerStyles.MarkerStyle.Plus;
			case 9:
				return ChartMarkerStyles.MarkerStyle.ShortDash;
			case 10:
				return ChartMarkerStyles.MarkerStyle.Dash;
			}
		}

		/// <summary>
		/// Draws one marker centered on (x, y), with size as its full extent. The face is filled
		/// with method_0().ForegroundColor and outlined in method_1().Color. None returns before
		/// any GDI+ object is created. The using blocks dispose the brush, pen and line brush on
		/// every path, including the default return. Most shapes subtract 1 or 2 from size before
		/// placing their corners.
		/// </summary>
		internal static void DrawMarker(RenderTargets.RenderContext context, float x, float y, DataPointMarkers.DataPointMarker marker, float size, bool forLegend)
		{
			if (marker.MarkerStyle == ChartMarkerStyles.MarkerStyle.None)
			{
				return;
			}
			using (Brush brush = new SolidBrush(marker.method_0().ForegroundColor))
			{
				using (Pen pen = new Pen(marker.method_1().Color))
				{
					using (Brush lineBrush = new SolidBrush(marker.method_1().Color))
					{
						switch (marker.MarkerStyle)
						{
						case ChartMarkerStyles.MarkerStyle.Diamond:
						{
							// After the 1 px reduction, the diamond's four vertices lie half a
							// size to the left of, above, to the right of and below the center; a
							// size of 9 puts them 4 px from (x, y).
							size -= 1f;
							PointF[] points = new PointF[]
							{
								new PointF(x - size / 2f, y),
								new PointF(x, y - size / 2f),
								new PointF(x + size / 2f, y),
								new PointF(x, y + size / 2f)
							};
							context.FillPolygon(brush, points);
							context.DrawPolygon(pen, points);
							break;
						}
						case ChartMarkerStyles.MarkerStyle.Square:
						{
							// Square, Star and Plus all lose 2 px and shift x and y to the
							// top-left corner so the box is centered; a size of 10 gives an 8 x 8
							// box from (x - 4, y - 4).
							size -= 2f;
							float width = size;
							float height = size;
							x -= width / 2f;
							y -= height / 2f;
							context.FillRectangle(brush, x, y, width, height);
							context.DrawRectangle(pen, x, y, width, height);
							break;
						}
						case ChartMarkerStyles.MarkerStyle.Triangle:
						{
							// The base lies half a size below the center and the apex half a size
							// above, so the triangle spans size - 1 in both directions.
							size -= 1f;
							PointF[] points = new PointF[]
							{
								new PointF(x - size / 2f, y + size / 2f),
								new PointF(x, y - size / 2f),
								new PointF(x + size / 2f, y + size / 2f)
							};
							context.FillPolygon(brush, points);
							context.DrawPolygon(pen, points);
							break;
						}
						case ChartMarkerStyles.MarkerStyle.X:
						{
							// The X style keeps the full size for its filled square and insets
							// both diagonals 2 px from the corners.
							float width = size;
							float height = size;
							x -= width / 2f;
							y -= height / 2f;
							context.FillRectangle(brush, x, y, width, height);
							context.DrawLine(pen, x + 2f, y + 2f, x + size - 2f, y + size - 2f);
							context.DrawLine(pen, x + 2f, y + size - 2f, x + size - 2f, y + 2f);
							break;
						}
						case ChartMarkerStyles.MarkerStyle.Star:
						{
							size -= 2f;
							float width = size;
							float height = size;
							x -= width / 2f;
							y -= height / 2f;
							context.FillRectangle(brush, x, y, width, height);
							// The star is both diagonals plus a vertical center line over the
							// filled square.
							context.DrawLine(pen, x, y, x + width, y + height);
							context.DrawLine(pen, x, y + height, x + width, y);
							context.DrawLine(pen, x + width / 2f, y, x + width / 2f, y + height);
							break;
						}
						case ChartMarkerStyles.MarkerStyle.Circle:
							// Legend circles lose 1 px at a size of 4 or less and 2 px above that;
							// chart circles always lose 1 px. Example: legend size 4 draws a 3 px
							// circle and legend size 10 draws an 8 px circle.
							if (forLegend)
							{
								if (size <= 4f)
								{
									size -= 1f;
								}
								else
								{
									size -= 2f;
								}
							}
							else
							{
								size -= 1f;
							}
							{
								float width = size;
								float height = size;
								x -= width / 2f;
								y -= height / 2f;
								context.FillEllipse(brush, x, y, width, height);
								context.DrawEllipse(pen, x, y, width, height);
							}
							break;
						case ChartMarkerStyles.MarkerStyle.Plus:
						{
							size -= 2f;
							float width = size;
							float height = size;
							x -= width / 2f;
							y -= height / 2f;
							context.FillRectangle(brush, x, y, width, height);
							// The plus is one horizontal and one vertical line through the center
							// of the filled square.
							context.DrawLine(pen, x, y + height / 2f, x + width, y + height / 2f);
							context.DrawLine(pen, x + width / 2f, y, x + width / 2f, y + height);
							break;
						}
						case ChartMarkerStyles.MarkerStyle.ShortDash:
						{
							// ShortDash is filled in the outline color only. Width is half the
							// size rounded up, plus one, then truncated. Height is size / 5
							// truncated and rounded down to an even number, with a minimum of 2.
							// Size 12 gives width 7 and height 2. Size 7 gives height 0, which is
							// raised to 2. Only y is shifted, so the dash starts at x and extends
							// to the right.
							float width = (int)(Math.Ceiling((double)size) / 2.0 + 1.0);
							float height = (float)((int)(size / 5f) / 2 * 2);
							height = ((height < 2f) ? 2f : height);
							y -= height / 2f;
							context.FillRectangle(lineBrush, x, y, width, height);
							break;
						}
						case ChartMarkerStyles.MarkerStyle.Dash:
						{
							// Dash doubles the ShortDash width and is also centered horizontally;
							// size 12 gives a 14 x 2 bar starting at x - 7.
							float width = (int)(Math.Ceiling((double)size) / 2.0 + 1.0);
							width *= 2f;
							float height = (float)((int)(size / 5f) / 2 * 2);
							height = ((height < 2f) ? 2f : height);
							x -= width / 2f;
							y -= height / 2f;
							context.FillRectangle(lineBrush, x, y, width, height);
							break;
						}
						default:
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Decides whether the per-point label block applies. The chart must have exactly one
		/// series, its type must be in the list below, and its points must differ in appearance:
		/// either IsColorVaried is set or at least two points differ in fill, line or marker
		/// formatting.
		/// </summary>
		internal static bool ShouldShowSeriesLabels(ChartRenderModels.ChartModel model)
		{
			if (model.method_7().Count != 1)
			{
				return false;
			}
			K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = model.method_7().GetSeries(0);
			ChartEnums.ChartType2[] supportedTypes = new ChartEnums.ChartType2[]
			{
				ChartEnums.ChartType2.Column,
				ChartEnums.ChartType2.Column100PercentStacked,
				ChartEnums.ChartType2.Column3DClustered,
				ChartEnums.ChartType2.Column3D,
				ChartEnums.ChartType2.Column3DStacked,
				ChartEnums.ChartType2.Column3D100PercentStacked,
				ChartEnums.ChartType2.ColumnStacked,
				ChartEnums.ChartType2.Bar,
				ChartEnums.ChartType2.Bar100PercentStacked,
				ChartEnums.ChartType2.Bar3D100PercentStacked,
				ChartEnums.ChartType2.Bar3DClustered,
				ChartEnums.ChartType2.BarStacked,
				ChartEnums.ChartType2.Line,
				ChartEnums.ChartType2.Line100PercentStacked,
				ChartEnums.ChartType2.Line100PercentStackedWithDataMarkers,
				ChartEnums.ChartType2.Line3D,
				ChartEnums.ChartType2.LineStacked,
				ChartEnums.ChartType2.LineStackedWithDataMarkers,
				ChartEnums.ChartType2.LineWithDataMarkers,
				ChartEnums.ChartType2.Scatter,
				ChartEnums.ChartType2.ScatterCurvesWithMarkers,
				ChartEnums.ChartType2.ScatterCurves,
				ChartEnums.ChartType2.ScatterLinesWithMarkers,
				ChartEnums.ChartType2.ScatterLines,
				ChartEnums.ChartType2.Radar,
				ChartEnums.ChartType2.RadarFilled,
				ChartEnums.ChartType2.RadarWithDataMarkers,
				ChartEnums.ChartType2.Bubble,
				ChartEnums.ChartType2.Bubble3D,
				ChartEnums.ChartType2.Cylinder,
				ChartEnums.ChartType2.Cylinder100PercentStacked,
				ChartEnums.ChartType2.CylindricalBar,
				ChartEnums.ChartType2.CylindricalBar100PercentStacked,
				ChartEnums.ChartType2.CylindricalBarStacked,
				ChartEnums.ChartType2.CylindricalColumn3D,
				ChartEnums.ChartType2.CylinderStacked,
				ChartEnums.ChartType2.Cone,
				ChartEnums.ChartType2.Cone100PercentStacked,
				ChartEnums.ChartType2.ConeStacked,
				ChartEnums.ChartType2.ConicalBar,
				ChartEnums.ChartType2.ConicalBar100PercentStacked,
				ChartEnums.ChartType2.ConicalBarStacked,
				ChartEnums.ChartType2.ConicalColumn3D,
				ChartEnums.ChartType2.Pyramid,
				ChartEnums.ChartType2.Pyramid100PercentStacked,
				ChartEnums.ChartType2.PyramidBar,
				ChartEnums.ChartType2.PyramidBar100PercentStacked,
				ChartEnums.ChartType2.PyramidBarStacked,
				ChartEnums.ChartType2.PyramidColumn3D,
				ChartEnums.ChartType2.PyramidStacked
			};
			int j;
			// A linear search: after the loop, j equals the array length only when no entry
			// matched, and that rejects the type.
			for (j = 0; j < supportedTypes.Length; j++)
			{
				ChartEnums.ChartType2 supportedType = supportedTypes[j];
				if (series.Type == supportedType)
				{
					break;
				}
			}
			if (j == supportedTypes.Length)
			{
				return false;
			}
			SeriesDataPoints.DataPointCollection points = series.method_10();
			if (series.IsColorVaried)
			{
				return true;
			}
			// With no points and no varied colors the result is false. AllPointsFormattedAlike
			// returns true for an empty collection, so the Count check only makes that outcome
			// explicit.
			if (points.Count > 0 && !LabelPlacer.AllPointsFormattedAlike(points))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Compares every point with point 0 using the comparisons on method_3(), method_4() and
		/// method_5(), and returns false at the first point that fails any of them. Zero or one
		/// point returns true because the loop starts at index 1.
		/// </summary>
		private static bool AllPointsFormattedAlike(SeriesDataPoints.DataPointCollection points)
		{
			for (int i = 1; i < points.Count; i++)
			{
				if (!points.crj(0).method_3().fh9ZDJdd9(points.crj(i).method_3()) || !points.crj(0).method_4().lrNZ70LIH(points.crj(i).method_4()) || !points.crj(0).method_5().crn(points.crj(i).method_5()))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Draws one key and one label per point that host.lrNZ70LIH does not skip, as a single row
		/// or as a grid of equal cells inside host.method_0().vFeUCb7BW. A non-auto-layout element
		/// is handed to DrawHorizontalLabels instead. Sizes come from MeasureLabelArea,
		/// MeasureLabelBlock and MeasureHorizontalLabels, the same helpers ComputeLabelAreaSize
		/// uses to size the block.
		/// </summary>
		internal static void DrawColumnLabels(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			if (!host.method_0().IsAutoLayout())
			{
				LabelPlacer.DrawHorizontalLabels(context, host, series);
				return;
			}
			host.method_0().FDNLu3M7d();
			int count = host.ZksNttDJC(series);
			ChartRenderModels.ChartModel model = host.method_0().K5OqEEE5K();
			SeriesDataPoints.DataPointCollection points = series.method_10();
			ChartAreaRendering.AreaRenderer.Mo2NBLa3m(context, host.method_0());
			// Wrapped label text is limited to a third of the model height and to the element
			// width less LabelPadding and the key width.
			float maxHeight = (float)model.Height / 3f;
			SizeF keySize = LabelPlacer.MeasureLabelArea(context, host);
			int textWidth = host.method_0().vFeUCb7BW.Width - LabelPlacer.LabelPadding - (int)keySize.Width;
			SizeF textLimit = new SizeF((float)textWidth, maxHeight);
			SizeF labelSize = LabelPlacer.MeasureLabelBlock(context, host, series, textLimit);
			int cellWidth = (int)(keySize.Width + labelSize.Width);
			int width = host.method_0().vFeUCb7BW.Width;
			int height = host.method_0().vFeUCb7BW.Height;
			// A cell is one key plus the widest label, and the grid always has at least one
			// column.
			int columns = AxisLayoutMath.AxisMath.cpx((float)(width - LabelPlacer.LabelPadding) / (float)cellWidth);
			if (columns < 1)
			{
				columns = 1;
			}
			int rows = AxisLayoutMath.AxisMath.bU66OPhsW((float)count / (float)columns);
			// Integer division keeps the spacing in whole pixels. Example: width 300, cell 90 and
			// 3 columns give (300 - 4 - 270) / 3 = 26 / 3 = 8 px. A negative leftover is clamped
			// to zero.
			float spacingX = (float)((width - LabelPlacer.LabelPadding - cellWidth * columns) / columns);
			if (spacingX < 0f)
			{
				spacingX = 0f;
			}
			// The height left after 2 * LabelPadding and one label height per row is shared
			// equally between rows, truncated to whole pixels and clamped at zero.
			float spacingY = (float)((int)(((float)(height - 2 * LabelPlacer.LabelPadding) - labelSize.Height * (float)rows) / (float)rows));
			if (spacingY < 0f)
			{
				spacingY = 0f;
			}
			// When every key and every label fit on one line within width - LabelPadding, the grid
			// is replaced by a single row. The leftover width is split per entry by integer
			// division, and spacingY becomes the height left by one label, so adding half of it
			// centers the row vertically.
			SizeF rowSize = LabelPlacer.MeasureHorizontalLabels(context, host, series);
			int rowWidth = (int)(keySize.Width * (float)count + rowSize.Width);
			if (rowWidth <= width - LabelPlacer.LabelPadding)
			{
				columns = 1;
				rows = 1;
				spacingX = (float)((width - LabelPlacer.LabelPadding - rowWidth) / count);
				spacingY = (float)((int)((float)height - labelSize.Height * 1f) / 1);
			}
			float x = (float)host.method_0().vFeUCb7BW.X + (float)LabelPlacer.LabelPadding;
			float y = (float)host.method_0().vFeUCb7BW.Y;
			x += spacingX / 2f;
			y += spacingY / 2f;
			// The loop only leaves by break, so RestoreState at the end always removes this clip.
			GraphicsState state = context.SaveState();
			context.GetClipBounds();
			context.SetClip(host.method_0().vFeUCb7BW);
			StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic);
			float textOffset = (float)LabelPlacer.LabelPadding;
			// The height of a fixed resource string in the element font, measured with the
			// typographic format, is used to center each label's first line on its key.
			SizeF lineSize = context.MeasureString(Resources2.FeatureFlags.IUuZohKNx(250908), host.method_0().Font, int.MaxValue, stringFormat);
			float lineHeight = lineSize.Height;
			ArrayList categories;
			// Labels come from the primary or the secondary category list, according to the
			// series' axis group.
			if (series.method_21() == SeriesAxisGroups.AxisGroup.Primary)
			{
				categories = model.method_7().GetPrimaryCategories();
			}
			else
			{
				categories = model.method_7().GetSecondaryCategories();
			}
			// i is 1-based so that it can serve as the default label text. A point skipped by
			// host.lrNZ70LIH advances neither x nor y.
			for (int i = 1; i <= points.Count; i++)
			{
				if (!host.lrNZ70LIH(i - 1))
				{
					// Stops once y plus (1 - MarkerScale) of the key height, 60% with the default
					// 0.4, would pass the element's bottom.
					if (y + keySize.Height * (1f - LabelPlacer.MarkerScale) > (float)(host.method_0().vFeUCb7BW.Y + host.method_0().vFeUCb7BW.Height))
					{
						break;
					}
					RectangleF keyBounds = new RectangleF(x, y, keySize.Width, keySize.Height);
					LabelPlacer.DrawPointLegendKey(context, keyBounds, series, i - 1);
					// The label falls back in three steps: the formatted category when this point
					// has one; a fixed resource string when categories exist but have run out; the
					// 1-based point number when there are no categories at all.
					string text = i.ToString();
					if (i - 1 < categories.Count)
					{
						text = LabelPlacer.FormatCategoryLabel(model, (Trees.DataPoint)categories[i - 1], model.IsDate1904());
					}
					else if (categories.Count != 0)
					{
						text = Resources2.FeatureFlags.IUuZohKNx(250922);
					}
					// A cell's text width is the element width less LabelPadding, divided by
					// columns in integers; in single-row mode columns is 1, so it spans the whole
					// width.
					float cellTextWidth = (float)((width - LabelPlacer.LabelPadding) / columns);
					float cellTextHeight = labelSize.Height;
					// When the key overruns the element's bottom, the text cell loses the same
					// overrun so that the two end on the same line.
					if (y + keySize.Height > (float)(host.method_0().vFeUCb7BW.Y + host.method_0().vFeUCb7BW.Height))
					{
						cellTextHeight -= y + keySize.Height - (float)(host.method_0().vFeUCb7BW.Y + host.method_0().vFeUCb7BW.Height);
					}
					RectangleF layoutRectangle = new RectangleF(x + keySize.Width, y, cellTextWidth, cellTextHeight);
					SizeF textSize = context.MeasureString(text, host.method_0().Font, new SizeF((float)textWidth, maxHeight));
					// textSize, measured against the full text width, sets the advance in
					// single-row mode. fittedSize, measured against the cell width less
					// LabelPadding on both sides, sets the drawn box. The box top puts the first
					// line's middle on the key's middle, shifted up half a pixel and given one
					// extra pixel of height.
					SizeF fittedSize = context.MeasureString(text, host.method_0().Font, new SizeF(cellTextWidth - textOffset * 2f, maxHeight), stringFormat);
					float centerY = layoutRectangle.Y + keySize.Height / 2f;
					RectangleF textBounds = new RectangleF(layoutRectangle.X + textOffset, centerY - lineHeight / 2f - 0.5f, fittedSize.Width, fittedSize.Height);
					textBounds.Height += 1f;
					context.DrawString(text, host.method_0().Font, new SolidBrush(host.method_0().FontColor), textBounds, stringFormat);
					// Single-row mode advances by the key, the measured text width and the even
					// spacing. Grid mode advances by the fixed cell width and wraps after each
					// columns-th point index, so skipped points still count toward a row.
					if (rowWidth <= width - LabelPlacer.LabelPadding)
					{
						x += keySize.Width + textSize.Width;
						x += spacingX;
					}
					else
					{
						x += (float)cellWidth;
						x += spacingX;
						if (i % columns == 0)
						{
							x = (float)(host.method_0().vFeUCb7BW.X + LabelPlacer.LabelPadding) + spacingX / 2f;
							y += labelSize.Height;
							y += spacingY;
						}
					}
				}
			}
			context.RestoreState(state);
		}

		/// <summary>
		/// Uses the same per-point layout as DrawColumnLabels, driven by host settings instead:
		/// padding from method_8(), the gap between key and text from method_9(), the key from
		/// GetCellSpan, and minimum row gaps from method_13() and method_14().
		/// </summary>
		internal static void DrawHorizontalLabels(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			host.method_0().FDNLu3M7d();
			int count = host.ZksNttDJC(series);
			ChartRenderModels.ChartModel model = host.method_0().K5OqEEE5K();
			SeriesDataPoints.DataPointCollection points = series.method_10();
			ChartAreaRendering.AreaRenderer.Mo2NBLa3m(context, host.method_0());
			float maxHeight = (float)model.Height / 3f;
			SizeF keySize = LabelPlacer.GetCellSpan(host);
			int padding = host.method_8();
			int spacing = host.method_9();
			float minRowGap = host.method_13();
			float minWrappedRowGap = host.method_14();
			int lineCount = 1;
			int width = host.method_0().vFeUCb7BW.Width;
			int height = host.method_0().vFeUCb7BW.Height;
			float spacingX = 0f;
			float spacingY = 0f;
			SizeF cellSize = SizeF.Empty;
			int cellWidth = 0;
			SizeF textLimit = SizeF.Empty;
			// MeasureCellRow already adds 2 * spacing per label, so rowWidth is the full
			// single-row width to compare against width - padding.
			SizeF rowSize = LabelPlacer.MeasureCellRow(context, host, series);
			int rowWidth = (int)(keySize.Width * (float)count + rowSize.Width);
			bool singleRow = false;
			int columns;
			if (rowWidth <= width - padding)
			{
				// For a single row there is one column per entry and the leftover width is shared
				// as a float. spacingY is the height beyond host.method_7(), so half of it moves
				// the row down toward the middle.
				columns = count;
				spacingX = (float)(width - padding - rowWidth) / (float)columns;
				spacingY = (float)(height - host.method_7());
				singleRow = true;
			}
			else
			{
				// In a grid, the available width excludes the padding and one spacing. Each cell
				// holds a key, the widest wrapped label from MeasureLabelCellSize, and spacing on
				// both sides of the text.
				int availableWidth = host.method_0().vFeUCb7BW.Width - padding - spacing;
				int textWidth = availableWidth - (int)keySize.Width;
				textLimit = new SizeF((float)textWidth, maxHeight);
				cellSize = LabelPlacer.MeasureLabelCellSize(context, host, series, textLimit);
				cellWidth = (int)(keySize.Width + cellSize.Width + (float)(2 * spacing));
				columns = AxisLayoutMath.AxisMath.cpx((float)availableWidth / (float)cellWidth);
				if (columns < 1)
				{
					columns = 1;
				}
				int rows = AxisLayoutMath.AxisMath.bU66OPhsW((float)count / (float)columns);
				spacingX = (float)(availableWidth - cellWidth * columns) / (float)columns;
				spacingY = ((float)height - cellSize.Height * (float)rows) / (float)rows;
				// lineCount comes from the cell height over host.method_0().QGRegBhs7(). Above 1,
				// the minimum row gap is method_14() instead of method_13().
				lineCount = AxisLayoutMath.AxisMath.bU66OPhsW(cellSize.Height / (float)host.method_0().QGRegBhs7());
			}
			if (spacingX < 0f)
			{
				spacingX = 0f;
			}
			if (lineCount > 1)
			{
				if (spacingY < minWrappedRowGap)
				{
					spacingY = minWrappedRowGap;
				}
			}
			else if (spacingY < minRowGap)
			{
				spacingY = minRowGap;
			}
			float x = (float)host.method_0().vFeUCb7BW.X;
			float y = (float)host.method_0().vFeUCb7BW.Y;
			x += (float)padding;
			x += spacingX / 2f;
			// Half the row gap is added as a top margin only when the gap is positive.
			if (spacingY > 0f)
			{
				y += spacingY / 2f;
			}
			GraphicsState state = context.SaveState();
			context.GetClipBounds();
			context.SetClip(host.method_0().vFeUCb7BW);
			StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic);
			ArrayList categories;
			if (series.method_21() == SeriesAxisGroups.AxisGroup.Primary)
			{
				categories = model.method_7().GetPrimaryCategories();
			}
			else
			{
				categories = model.method_7().GetSecondaryCategories();
			}
			for (int i = 1; i <= points.Count; i++)
			{
				if (!host.lrNZ70LIH(i - 1))
				{
					// An entry whose top would start below the element's bottom ends the loop, and
					// the clip hides any partial entry above that line.
					if (y > (float)host.method_0().vFeUCb7BW.Bottom)
					{
						break;
					}
					RectangleF keyBounds = new RectangleF(x, y, keySize.Width, keySize.Height);
					LabelPlacer.DrawPointLegendKey(context, keyBounds, series, i - 1);
					string text = i.ToString();
					if (i - 1 < categories.Count)
					{
						text = LabelPlacer.FormatCategoryLabel(model, (Trees.DataPoint)categories[i - 1], model.IsDate1904());
					}
					else if (categories.Count != 0)
					{
						text = Resources2.FeatureFlags.IUuZohKNx(250928);
					}
					// Text starts spacing pixels to the right of the key.
					PointF location = new PointF(x + keySize.Width + (float)spacing, y);
					if (singleRow)
					{
						// In single-row mode the text is drawn unwrapped at a point, and its width
						// is re-measured against the element size to get the advance. In grid mode
						// it is drawn into a box the size of the text limit, so it wraps within
						// the cell.
						context.DrawStringWithFormat(text, host.method_0().Font, new SolidBrush(host.method_0().FontColor), location.X, location.Y, stringFormat);
						SizeF textSize = TextMeasurement.TextMeasurer.MeasureWrappedFromSize(context, text, host.method_0().Font, host.method_0().vFeUCb7BW.Size);
						x += keySize.Width + textSize.Width + (float)(2 * spacing);
						x += spacingX;
					}
					else
					{
						float layoutWidth = AxisLayoutMath.AxisMath.bU66OPhsW(textLimit.Width);
						float layoutHeight = AxisLayoutMath.AxisMath.bU66OPhsW(textLimit.Height);
						RectangleF layoutRectangle = new RectangleF(location.X, location.Y, layoutWidth, layoutHeight);
						context.DrawString(text, host.method_0().Font, new SolidBrush(host.method_0().FontColor), layoutRectangle, stringFormat);
						x += (float)cellWidth;
						x += spacingX;
						// As in DrawColumnLabels, wrapping follows the 1-based point index, so
						// skipped points still fill grid slots.
						if (i % columns == 0)
						{
							x = (float)(host.method_0().vFeUCb7BW.X + padding) + spacingX / 2f;
							y += cellSize.Height;
							y += spacingY;
						}
					}
				}
			}
			context.RestoreState(state);
		}

		/// <summary>
		/// Draws one data point's key, taking fill, line and marker from that point so that
		/// differing point formats show in the legend. A null point from crj falls back to
		/// series.method_0(). The key is an ellipse when method_37() holds, a square for box-key
		/// types, and otherwise an optional line plus a marker.
		/// </summary>
		internal static void DrawPointLegendKey(RenderTargets.RenderContext context, RectangleF bounds, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, int pointIndex)
		{
			ChartEnums.ChartType2 type = series.Type;
			series.d459woTNm().lrNZ70LIH(series.UsesStyleColors()).ZksNttDJC(series.bcJYru7wp());
			ChartDataPoints.DataPoint point = series.method_10().crj(pointIndex);
			if (point == null)
			{
				point = series.method_0();
			}
			if (series.method_37())
			{
				// The ellipse diameter comes from series.d459woTNm().method_6().method_10(), not
				// from bounds. The ellipse is centered vertically with its left edge at bounds.X,
				// and its brush and pen are disposed here.
				float boxSize = (float)series.d459woTNm().method_6().method_10();
				RectangleF box = new RectangleF(bounds.X, bounds.Y + (bounds.Height - boxSize) / 2f, boxSize, boxSize);
				using (Brush brush = Brushes.BrushFactory.CreateFillBrush(point.method_3(), box))
				{
					context.FillEllipse(brush, box);
				}
				using (Pen pen = Charting.Pens.PenRenderer.CreatePen(point.method_4()))
				{
					context.DrawEllipse(pen, box);
				}
				return;
			}
			if (LabelPlacer.UsesBoxKey(type))
			{
				float width = bounds.Width;
				RectangleF box = new RectangleF(bounds.X, bounds.Y + bounds.Height / 2f - width / 2f, width, width);
				Brushes.BrushFactory.FillBackground(context, box, point.method_3());
				Charting.Pens.PenRenderer.DrawRectangleF(context, box, point.method_4());
				return;
			}
			// No line is drawn through a Bubble key, so it shows only its marker.
			if (series.method_6().BNfuvV6Za() && series.Type != ChartEnums.ChartType2.Bubble && series.Type != ChartEnums.ChartType2.Bubble3D)
			{
				Charting.Pens.PenRenderer.DrawLine(context, bounds.X, bounds.Y + bounds.Height / 2f, bounds.X + bounds.Width, bounds.Y + bounds.Height / 2f, point.method_4());
			}
			if (LabelPlacer.HasMarkerType(type))
			{
				float centerX = bounds.X + bounds.Width / 2f;
				float centerY = bounds.Y + bounds.Height / 2f;
				float markerSize;
				if (series.method_8().MarkerSize == 0)
				{
					markerSize = bounds.Height * LabelPlacer.MarkerScale;
				}
				else
				{
					int sizeInPoints = (int)((float)series.Marker.MarkerSize * 72f / context.GetDpiX());
					if ((double)sizeInPoints <= (double)bounds.Height * LabelPlacer.MarkerScale)
					{
						markerSize = (float)series.method_8().MarkerSize;
					}
					else
					{
						float ratio = (float)sizeInPoints / series.d459woTNm().method_3().Height;
						if (ratio > 1f)
						{
							ratio = 1f;
						}
						markerSize = bounds.Height * LabelPlacer.MarkerScale * (1f + ratio);
						markerSize = (float)((int)(markerSize * context.GetDpiX() / 72f + 0.5));
					}
				}
				// The size rule matches DrawLegendKey and reads the series marker, but the marker
				// drawn is the point's method_5(), and the size is passed without truncation to an
				// integer.
				LabelPlacer.DrawMarker(context, centerX, centerY, point.method_5(), markerSize, true);
			}
		}

		/// <summary>
		/// Returns the largest width and largest height among all per-point labels. Each label is
		/// measured at angle 0 within limit, centered both ways, and reduced to a size by
		/// PathBounds.IeaKUGa4a.
		/// </summary>
		internal static SizeF MeasureLabelBlock(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, SizeF limit)
		{
			SeriesDataPoints.DataPointCollection points = series.method_10();
			SizeF result = new SizeF(0f, 0f);
			ChartRenderModels.ChartModel model = host.method_0().K5OqEEE5K();
			ArrayList categories;
			if (series.method_21() == SeriesAxisGroups.AxisGroup.Primary)
			{
				categories = model.method_7().GetPrimaryCategories();
			}
			else
			{
				categories = model.method_7().GetSecondaryCategories();
			}
			if (categories.Count > 0)
			{
				for (int i = 0; i < points.Count; i++)
				{
					SizeF size;
					// The choice is made for the whole list. With fewer categories than points,
					// every point is measured as the fixed resource string, even the points that
					// do have a category; 3 categories and 5 points measure that string five
					// times. Otherwise i stays below points.Count, which is no more than
					// categories.Count, so the index is always in range.
					if (categories.Count >= points.Count)
					{
						Trees.DataPoint category = (Trees.DataPoint)categories[i];
						string text = LabelPlacer.FormatCategoryLabel(model, category, model.IsDate1904());
						size = PathBoundsHelpers.PathBounds.IeaKUGa4a(TextMeasurement.TextMeasurer.MeasureRotatedText(context, text, 0, host.method_0().Font, limit, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center));
					}
					else
					{
						size = context.MeasureString(Resources2.FeatureFlags.IUuZohKNx(250934), host.method_0().Font);
					}
					if (result.Width < size.Width)
					{
						result.Width = size.Width;
					}
					if (result.Height < size.Height)
					{
						result.Height = size.Height;
					}
				}
			}
			else
			{
				// Without categories the labels are the numbers 1 to n, matching the drawing
				// loops.
				for (int j = 1; j <= points.Count; j++)
				{
					SizeF size = PathBoundsHelpers.PathBounds.IeaKUGa4a(TextMeasurement.TextMeasurer.MeasureRotatedText(context, j.ToString(), 0, host.method_0().Font, limit, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center));
					if (result.Width < size.Width)
					{
						result.Width = size.Width;
					}
					if (result.Height < size.Height)
					{
						result.Height = size.Height;
					}
				}
			}
			// A zero width, for example with no points, returns width 0 and height
			// host.method_7(), so callers still get one row height.
			if (result.Width == 0f)
			{
				return new SizeF(0f, (float)host.method_7());
			}
			return result;
		}

		private static string FormatCategoryLabel(ChartRenderModels.ChartModel model, Trees.DataPoint category, bool dateMode)
		{
			string format = category.GetName();
			if (category.IsVisible())
			{
				double value = Convert.ToDouble(category.GetValue());
				DateTime date = AxisLayoutMath.AxisMath.WZKj0Af7I(value, dateMode);
				return Localization.ResourceLookup.LookupString(model.GetFormatSettings(), date, format);
			}
			return Localization.ResourceLookup.LookupString(model.GetFormatSettings(), category.GetValue(), format);
		}

		/// <summary>
		/// Totals the label widths for a single-row layout and keeps the tallest height. With
		/// categories it walks the category list rather than the points, using the fixed resource
		/// string for each one when categories are fewer than points. Without categories it sums
		/// the numbers 1 to n. Example: labels 20, 30 and 25 wide total 75.
		/// </summary>
		internal static SizeF MeasureHorizontalLabels(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			ChartRenderModels.ChartModel model = host.method_0().K5OqEEE5K();
			SeriesDataPoints.DataPointCollection points = series.method_10();
			SizeF result = new SizeF(0f, 0f);
			ArrayList categories;
			if (series.method_21() == SeriesAxisGroups.AxisGroup.Primary)
			{
				categories = model.method_7().GetPrimaryCategories();
			}
			else
			{
				categories = model.method_7().GetSecondaryCategories();
			}
			if (categories.Count > 0)
			{
				for (int i = 0; i < categories.Count; i++)
				{
					SizeF size;
					if (categories.Count >= points.Count)
					{
						Trees.DataPoint category = (Trees.DataPoint)categories[i];
						string text = LabelPlacer.FormatCategoryLabel(model, category, model.IsDate1904());
						size = context.MeasureString(text, host.method_0().Font);
					}
					else
					{
						size = context.MeasureString(Resources2.FeatureFlags.IUuZohKNx(250940), host.method_0().Font);
					}
					result.Width += size.Width;
					if (result.Height < size.Height)
					{
						result.Height = size.Height;
					}
				}
			}
			else
			{
				for (int j = 1; j <= points.Count; j++)
				{
					SizeF size = context.MeasureString(j.ToString(), host.method_0().Font);
					result.Width += size.Width;
					if (result.Height < size.Height)
					{
						result.Height = size.Height;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sizes the per-point block before it is positioned. A non-auto-layout element returns
		/// host.method_0().lrNZ70LIH() unchanged. Otherwise the entry count from
		/// host.ZksNttDJC(series) drives either a vertical stack or a row or grid.
		/// </summary>
		internal static Size ComputeLabelAreaSize(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			if (!host.method_0().IsAutoLayout())
			{
				return host.method_0().lrNZ70LIH();
			}
			series.method_10();
			int count = host.ZksNttDJC(series);
			// Side and corner legends, plus custom ones where IsVertical holds, are stacked
			// vertically and capped at a third of the chart width. Top, bottom and the remaining
			// custom legends use the row/grid sizing below.
			if (host.Position != ChartLabelAlignment.LabelAlignment.Top && host.Position != ChartLabelAlignment.LabelAlignment.Bottom && (host.Position != ChartLabelAlignment.LabelAlignment.Custom || host.IsVertical))
			{
				int maxHeight = host.iKA8JYyb5().ChartArea.Height - 2 * ChartLayout.AxisLayout.ChartMargin;
				int maxWidth = host.iKA8JYyb5().Width / 3;
				SizeF limit = new SizeF((float)maxWidth, (float)maxHeight);
				SizeF keySize = LabelPlacer.MeasureLabelArea(context, host);
				SizeF labelSize = LabelPlacer.MeasureLabelBlock(context, host, series, limit);
				// Vertical stack: the width is both paddings, the key and the widest label, plus
				// 1. The height is count label heights plus both paddings. Example: a 6 px key, 50
				// x 15 labels and 5 entries give width 8 + 56 + 1 = 65 and height 15 + 8 + 60 =
				// 83, then the caps apply.
				int width = (int)(2f * (float)LabelPlacer.LabelPadding + keySize.Width + labelSize.Width) + 1;
				int height = (int)(labelSize.Height + (float)(2 * LabelPlacer.LabelPadding) + (float)(count - 1) * labelSize.Height);
				if (width > maxWidth)
				{
					width = maxWidth;
				}
				if (height > maxHeight)
				{
					height = maxHeight;
				}
				return new Size(width, height);
			}
			// Labels may wrap within the model width less both margins and half the chart area
			// height less one margin. columns is how many whole cells fit in the chart area width
			// less margins and LabelPadding, with a minimum of 1.
			SizeF rowLimit = new SizeF((float)(host.iKA8JYyb5().Width - 2 * ChartLayout.AxisLayout.ChartMargin), (float)(host.iKA8JYyb5().ChartArea.Height / 2 - ChartLayout.AxisLayout.ChartMargin));
			SizeF entryKeySize = LabelPlacer.MeasureLabelArea(context, host);
			SizeF entryLabelSize = LabelPlacer.MeasureLabelBlock(context, host, series, rowLimit);
			int cellWidth = (int)(entryKeySize.Width + entryLabelSize.Width) + 1;
			int availableWidth = host.iKA8JYyb5().ChartArea.Width - 2 * ChartLayout.AxisLayout.ChartMargin - LabelPlacer.LabelPadding;
			int columns = availableWidth / cellWidth;
			if (columns == 0)
			{
				columns = 1;
			}
			SizeF rowSize = LabelPlacer.MeasureHorizontalLabels(context, host, series);
			int rowWidth = (int)(entryKeySize.Width * (float)count + rowSize.Width) + 1;
			int resultWidth;
			int resultHeight;
			// When all keys and labels fit on one line, the block is that line plus LabelPadding
			// wide and one label height plus both paddings tall. Otherwise it is columns cells
			// wide, with one label height per row.
			if (rowWidth <= availableWidth)
			{
				resultWidth = LabelPlacer.LabelPadding + rowWidth;
				resultHeight = (int)rowSize.Height + 2 * LabelPlacer.LabelPadding;
			}
			else
			{
				resultWidth = LabelPlacer.LabelPadding + columns * cellWidth;
				resultHeight = AxisLayoutMath.AxisMath.bU66OPhsW((float)count / (float)columns) * (int)rowSize.Height + 2 * LabelPlacer.LabelPadding;
				// A grid taller than half the chart area is trimmed by whole rows. The loop adds
				// columns entries per step and recomputes the height for the count before that
				// step. It stops once the height passes half or the entries run out. If entries
				// remain, an overshoot loses one row height and an exact match is kept; otherwise
				// the last computed height is used.
				int halfHeight = host.iKA8JYyb5().ChartArea.Height / 2 - ChartLayout.AxisLayout.ChartMargin;
				if (resultHeight > halfHeight)
				{
					int fittedHeight = 0;
					int shown = 0;
					while (fittedHeight <= halfHeight)
					{
						fittedHeight = AxisLayoutMath.AxisMath.bU66OPhsW((float)shown / (float)columns) * (int)rowSize.Height + 2 * LabelPlacer.LabelPadding;
						shown += columns;
						if (shown > count)
						{
							break;
						}
					}
					if (shown < count)
					{
						if (fittedHeight != halfHeight)
						{
							if (fittedHeight > halfHeight)
							{
								resultHeight = fittedHeight - (int)rowSize.Height;
							}
						}
						else
						{
							resultHeight = fittedHeight;
						}
					}
					else
					{
						resultHeight = fittedHeight;
					}
				}
			}
			// Whatever the layout, the height never exceeds the chart area height less two
			// margins.
			if (resultHeight > host.iKA8JYyb5().ChartArea.Height - 2 * ChartLayout.AxisLayout.ChartMargin)
			{
				resultHeight = host.iKA8JYyb5().ChartArea.Height - 2 * ChartLayout.AxisLayout.ChartMargin;
			}
			return new Size(resultWidth, resultHeight);
		}

		/// <summary>
		/// Places the per-point block for its alignment, stores its location and size in
		/// host.method_0().m0byxV08j, and takes the space it uses out of the caller's plotArea. The
		/// returned point is the stored, integer-truncated location.
		/// </summary>
		internal static Point PositionLegendArea(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, ref Rectangle plotArea)
		{
			float x = 0f;
			float y = 0f;
			Size size = LabelPlacer.ComputeLabelAreaSize(context, host, series);
			int height = host.iKA8JYyb5().Height;
			int width = host.iKA8JYyb5().Width;
			int margin = ChartLayout.AxisLayout.ChartMargin;
			int gap = ChartLayout.AxisLayout.TitleGap;
			host.method_0().m0byxV08j.Size = size;
			switch (host.Position)
			{
			// Top: centered horizontally, below the element reached through method_12().method_0()
			// plus the gap; the plot area moves down and shrinks by the block height plus the gap.
			// Example: width 600 and block width 200 give x = 200.
			case ChartLabelAlignment.LabelAlignment.Top:
				x = (float)((double)(width - size.Width) / 2.0);
				y = (float)(margin + host.iKA8JYyb5().method_12().method_0().m0byxV08j.Height + gap);
				plotArea.Y = plotArea.Y + (size.Height + gap);
				plotArea.Height = plotArea.Height - (size.Height + gap);
				break;
			// Left and Right sit one margin from their edge and are centered vertically. Both
			// narrow the plot by the block width plus the gap, and only Left also moves the plot's
			// X.
			case ChartLabelAlignment.LabelAlignment.Left:
				x = (float)margin;
				y = (float)((double)(height - size.Height) / 2.0);
				plotArea.X = plotArea.X + (size.Width + gap);
				plotArea.Width = plotArea.Width - (size.Width + gap);
				break;
			// Bottom sits one margin above the chart's bottom edge and only reduces the plot
			// height.
			case ChartLabelAlignment.LabelAlignment.Bottom:
				x = (float)((double)(width - size.Width) / 2.0);
				y = (float)(height - margin - size.Height);
				plotArea.Height = plotArea.Height - (size.Height + gap);
				break;
			// Corner hugs the right margin. It sits at the top margin, or below method_12()'s
			// element when ZksNttDJC() holds. The plot is narrowed, and it is shortened without
			// moving its Y only when twice the block height is less than the plot height.
			case ChartLabelAlignment.LabelAlignment.Corner:
				x = (float)(width - margin - size.Width);
				y = (float)(host.iKA8JYyb5().method_12().ZksNttDJC() ? (margin + host.iKA8JYyb5().method_12().method_0().m0byxV08j.Height + gap) : margin);
				plotArea.Width = plotArea.Width - (size.Width + gap);
				if (size.Height * 2 < plotArea.Height)
				{
					plotArea.Height = plotArea.Height - (size.Height + gap);
				}
				break;
			// Custom scales the element's X and Y by the model width and height over 4000 in
			// integer arithmetic, and leaves plotArea unchanged.
			case ChartLabelAlignment.LabelAlignment.Custom:
				x = (float)(host.method_0().X * host.iKA8JYyb5().Width / 4000);
				y = (float)(host.method_0().Y * host.iKA8JYyb5().Height / 4000);
				break;
			case ChartLabelAlignment.LabelAlignment.Right:
				x = (float)(width - margin - size.Width);
				y = (float)((double)(height - size.Height) / 2.0);
				plotArea.Width = plotArea.Width - (size.Width + gap);
				break;
			}
			host.method_0().m0byxV08j.X = (int)x;
			host.method_0().m0byxV08j.Y = (int)y;
			host.method_0().m0byxV08j.Size = size;
			return new Point(host.method_0().m0byxV08j.X, host.method_0().m0byxV08j.Y);
		}

		/// <summary>
		/// Makes the same category, placeholder or number choice as MeasureLabelBlock, but measures
		/// with MeasureWrappedText within limit and has no fallback height, so no points give (0,
		/// 0). DrawHorizontalLabels uses the result as its grid cell.
		/// </summary>
		internal static SizeF MeasureLabelCellSize(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, SizeF limit)
		{
			SeriesDataPoints.DataPointCollection points = series.method_10();
			SizeF result = new SizeF(0f, 0f);
			ChartRenderModels.ChartModel model = host.method_0().K5OqEEE5K();
			ArrayList categories;
			if (series.method_21() == SeriesAxisGroups.AxisGroup.Primary)
			{
				categories = model.method_7().GetPrimaryCategories();
			}
			else
			{
				categories = model.method_7().GetSecondaryCategories();
			}
			if (categories.Count > 0)
			{
				for (int i = 0; i < points.Count; i++)
				{
					string text = "";
					if (categories.Count >= points.Count)
					{
						Trees.DataPoint category = (Trees.DataPoint)categories[i];
						text = LabelPlacer.FormatCategoryLabel(model, category, model.IsDate1904());
					}
					else
					{
						text = Resources2.FeatureFlags.IUuZohKNx(250946);
					}
					SizeF size = TextMeasurement.TextMeasurer.MeasureWrappedText(context, text, host.method_0().Font, limit);
					if (size.Width > result.Width)
					{
						result.Width = size.Width;
					}
					if (size.Height > result.Height)
					{
						result.Height = size.Height;
					}
				}
			}
			else
			{
				for (int j = 1; j <= points.Count; j++)
				{
					string text = j.ToString();
					SizeF size = TextMeasurement.TextMeasurer.MeasureWrappedText(context, text, host.method_0().Font, limit);
					if (size.Width > result.Width)
					{
						result.Width = size.Width;
					}
					if (size.Height > result.Height)
					{
						result.Height = size.Height;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The single-row counterpart for DrawHorizontalLabels: each label is measured against the
		/// element's size, widened by spacing on both sides and summed, keeping the tallest height.
		/// Example: labels 30 and 40 wide with spacing 3 total 36 + 46 = 82.
		/// </summary>
		internal static SizeF MeasureCellRow(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			int spacing = host.method_9();
			ChartRenderModels.ChartModel model = host.method_0().K5OqEEE5K();
			SeriesDataPoints.DataPointCollection points = series.method_10();
			SizeF result = new SizeF(0f, 0f);
			ArrayList categories;
			if (series.method_21() == SeriesAxisGroups.AxisGroup.Primary)
			{
				categories = model.method_7().GetPrimaryCategories();
			}
			else
			{
				categories = model.method_7().GetSecondaryCategories();
			}
			if (categories.Count > 0)
			{
				for (int i = 0; i < categories.Count; i++)
				{
					string text = "";
					SizeF size;
					if (categories.Count >= points.Count)
					{
						Trees.DataPoint category = (Trees.DataPoint)categories[i];
						text = LabelPlacer.FormatCategoryLabel(model, category, model.IsDate1904());
						size = TextMeasurement.TextMeasurer.MeasureWrappedFromSize(context, text, host.method_0().Font, host.method_0().vFeUCb7BW.Size);
					}
					else
					{
						text = Resources2.FeatureFlags.IUuZohKNx(250952);
						size = TextMeasurement.TextMeasurer.MeasureWrappedFromSize(context, text, host.method_0().Font, host.method_0().vFeUCb7BW.Size);
					}
					size.Width += (float)(2 * spacing);
					result.Width += size.Width;
					if (result.Height < size.Height)
					{
						result.Height = size.Height;
					}
				}
			}
			else
			{
				for (int j = 1; j <= points.Count; j++)
				{
					string text = j.ToString();
					SizeF size = TextMeasurement.TextMeasurer.MeasureWrappedFromSize(context, text, host.method_0().Font, host.method_0().vFeUCb7BW.Size);
					size.Width += (float)(2 * spacing);
					result.Width += size.Width;
					if (result.Height < size.Height)
					{
						result.Height = size.Height;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The key size for the host-driven per-point layout: one pixel narrower than
		/// host.method_10(), and host.method_7() tall.
		/// </summary>
		internal static SizeF GetCellSpan(ChartEntryHolders.LegendEntryHost host)
		{
			return new SizeF((float)(host.method_10() - 1), (float)host.method_7());
		}

		/// <summary>
		/// The item-legend counterpart of PositionLegendArea, sized through ComputeLabelSize.
		/// Corner also moves the plot's Y down when the plot is more than twice the block height.
		/// Custom takes x and y directly from host.method_0().d459woTNm() and PkqACBruo().
		/// </summary>
		internal static Point PositionLabelArea(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, ref Rectangle plotArea)
		{
			float x = 0f;
			float y = 0f;
			Size size = LabelPlacer.ComputeLabelSize(context, host);
			int height = host.method_0().K5OqEEE5K().Height;
			int width = host.method_0().K5OqEEE5K().Width;
			int margin = ChartLayout.AxisLayout.ChartMargin;
			int gap = ChartLayout.AxisLayout.TitleGap;
			switch (host.Position)
			{
			case ChartLabelAlignment.LabelAlignment.Top:
				x = (float)((double)(width - size.Width) / 2.0);
				y = (float)(margin + host.method_0().K5OqEEE5K().method_12().method_0().m0byxV08j.Height + gap);
				plotArea.Y = plotArea.Y + (size.Height + gap);
				plotArea.Height = plotArea.Height - (size.Height + gap);
				break;
			case ChartLabelAlignment.LabelAlignment.Left:
				x = (float)margin;
				y = (float)((double)(height - size.Height) / 2.0);
				plotArea.X = plotArea.X + (size.Width + gap);
				plotArea.Width = plotArea.Width - (size.Width + gap);
				break;
			case ChartLabelAlignment.LabelAlignment.Bottom:
				x = (float)((double)(width - size.Width) / 2.0);
				y = (float)(height - margin - size.Height);
				plotArea.Height = plotArea.Height - (size.Height + gap);
				break;
			case ChartLabelAlignment.LabelAlignment.Corner:
				x = (float)(width - margin - size.Width);
				y = (float)(host.method_0().K5OqEEE5K().method_12().ZksNttDJC() ? (margin + host.method_0().K5OqEEE5K().method_12().method_0().m0byxV08j.Height + gap) : margin);
				plotArea.Width = plotArea.Width - (size.Width + gap);
				if (plotArea.Height > size.Height * 2)
				{
					plotArea.Y = plotArea.Y + (size.Height + gap);
					plotArea.Height = plotArea.Height - (size.Height + gap);
				}
				break;
			case ChartLabelAlignment.LabelAlignment.Custom:
				x = host.method_0().d459woTNm();
				y = host.method_0().PkqACBruo();
				break;
			case ChartLabelAlignment.LabelAlignment.Right:
				x = (float)(width - margin - size.Width);
				y = (float)((double)(height - size.Height) / 2.0);
				plotArea.Width = plotArea.Width - (size.Width + gap);
				break;
			}
			host.method_0().m0byxV08j.X = (int)x;
			host.method_0().m0byxV08j.Y = (int)y;
			host.method_0().m0byxV08j.Size = size;
			return new Point(host.method_0().m0byxV08j.X, host.method_0().m0byxV08j.Y);
		}

		/// <summary>
		/// Sizes the item legend and sets host.method_6. A non-auto-layout element keeps its fixed
		/// size and gets false when AxisMath.cpx of size.Width / cellWidth is at least 2, otherwise
		/// true. That division is in integers before cpx, so 250 / 100 gives 2.
		/// </summary>
		internal static Size ComputeLabelSize(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host)
		{
			SizeF keySize = LabelPlacer.GetPlotCellSize(context, host);
			if (!host.method_0().IsAutoLayout())
			{
				Size size = host.method_0().lrNZ70LIH();
				SizeF labelSize = LabelPlacer.MeasureRowLabels(context, host, new SizeF((float)host.method_0().K5OqEEE5K().Width, (float)host.method_0().K5OqEEE5K().Height));
				int cellWidth = AxisLayoutMath.AxisMath.bU66OPhsW(keySize.Width + labelSize.Width);
				if (AxisLayoutMath.AxisMath.cpx(size.Width / cellWidth) >= 2)
				{
					host.method_6(false);
				}
				else
				{
					host.method_6(true);
				}
				return size;
			}
			int padding = host.method_8();
			int spacing = host.method_9();
			host.method_0().K5OqEEE5K().method_7();
			// Entries are counted by host.method_1().method_1(), and each vertical row takes one
			// label height plus spacing.
			int itemCount = host.method_1().method_1();
			if (host.Position != ChartLabelAlignment.LabelAlignment.Top && host.Position != ChartLabelAlignment.LabelAlignment.Bottom && (host.Position != ChartLabelAlignment.LabelAlignment.Custom || host.IsVertical))
			{
				host.method_6(true);
				int maxHeight = host.method_0().K5OqEEE5K().ChartArea.Height - 2 * ChartLayout.AxisLayout.ChartMargin;
				int maxWidth = host.method_0().K5OqEEE5K().Width / 3;
				SizeF limit = new SizeF((float)maxWidth, (float)maxHeight);
				SizeF rowLabelSize = LabelPlacer.MeasureRowLabels(context, host, limit);
				// Vertical: sets method_6(true). The width is padding, key and the widest label,
				// which already includes 2 * spacing. The height is both paddings plus itemCount
				// rows. Both go through AxisMath.bU66OPhsW and are capped to a third of the model
				// width and the chart area height less two margins.
				int width = AxisLayoutMath.AxisMath.bU66OPhsW((float)padding + keySize.Width + rowLabelSize.Width);
				int height = AxisLayoutMath.AxisMath.bU66OPhsW((float)(2 * padding) + (float)itemCount * (rowLabelSize.Height + (float)spacing));
				if (width > maxWidth)
				{
					width = maxWidth;
				}
				if (height > maxHeight)
				{
					height = maxHeight;
				}
				return new Size(width, height);
			}
			SizeF rowLimit = new SizeF((float)(host.method_0().K5OqEEE5K().Width - 2 * ChartLayout.AxisLayout.ChartMargin), (float)(host.method_0().K5OqEEE5K().ChartArea.Height / 2 - ChartLayout.AxisLayout.ChartMargin));
			SizeF entrySize = LabelPlacer.MeasureRowLabels(context, host, rowLimit);
			int entryWidth = AxisLayoutMath.AxisMath.bU66OPhsW(keySize.Width + entrySize.Width);
			int availableWidth = AxisLayoutMath.AxisMath.cpy(rowLimit.Width) - padding;
			int columns = availableWidth / entryWidth;
			if (columns == 0)
			{
				columns = 1;
			}
			// MeasureLabelWidths sums every non-deleted label with its spacing, so rowWidth is the
			// full one-line width including all keys.
			SizeF rowSize = LabelPlacer.MeasureLabelWidths(context, host, rowLimit);
			int rowWidth = AxisLayoutMath.AxisMath.bU66OPhsW(keySize.Width * (float)itemCount + rowSize.Width);
			int resultWidth;
			int resultHeight;
			if (rowWidth <= availableWidth)
			{
				// The one-line layout sets method_6(false) and adds one spacing to the width. The
				// grid sets false only with more than one column, so a single-column grid keeps
				// the value method_6 already held.
				host.method_6(false);
				resultWidth = padding + rowWidth + spacing;
				resultHeight = AxisLayoutMath.AxisMath.bU66OPhsW(rowSize.Height + (float)(2 * padding));
			}
			else
			{
				if (columns > 1)
				{
					host.method_6(false);
				}
				resultWidth = padding + columns * entryWidth + spacing;
				// Grid rows are bU66OPhsW(entry height) plus spacing, and the trimming to half the
				// chart area height works as in ComputeLabelAreaSize with that row height.
				resultHeight = AxisLayoutMath.AxisMath.bU66OPhsW((float)itemCount / (float)columns) * (AxisLayoutMath.AxisMath.bU66OPhsW(entrySize.Height) + spacing) + 2 * padding;
				int halfHeight = host.method_0().K5OqEEE5K().ChartArea.Height / 2 - ChartLayout.AxisLayout.ChartMargin;
				if (resultHeight > halfHeight)
				{
					int fittedHeight = 0;
					int shown = 0;
					while (fittedHeight <= halfHeight)
					{
						fittedHeight = AxisLayoutMath.AxisMath.bU66OPhsW((float)shown / (float)columns) * (AxisLayoutMath.AxisMath.bU66OPhsW(entrySize.Height) + spacing) + 2 * padding;
						shown += columns;
						if (shown > itemCount)
						{
							break;
						}
					}
					if (shown < itemCount)
					{
						if (fittedHeight != halfHeight)
						{
							if (fittedHeight > halfHeight)
							{
								resultHeight = fittedHeight - (AxisLayoutMath.AxisMath.bU66OPhsW(entrySize.Height) + spacing);
							}
						}
						else
						{
							resultHeight = fittedHeight;
						}
					}
					else
					{
						resultHeight = fittedHeight;
					}
				}
			}
			if (resultHeight > host.method_0().K5OqEEE5K().ChartArea.Height - 2 * ChartLayout.AxisLayout.ChartMargin)
			{
				resultHeight = host.method_0().K5OqEEE5K().ChartArea.Height - 2 * ChartLayout.AxisLayout.ChartMargin;
			}
			return new Size(resultWidth, resultHeight);
		}

		/// <summary>
		/// Sums the widths of all items that are not deleted, each widened by spacing on both
		/// sides, and keeps the tallest height; deleted items add nothing.
		/// </summary>
		internal static SizeF MeasureLabelWidths(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, SizeF limit)
		{
			host.method_0().K5OqEEE5K();
			LegendEntryLists.ChartItemList items = host.method_1();
			SizeF result = new SizeF(0f, 0f);
			int spacing = host.method_9();
			for (int i = 0; i < items.Count; i++)
			{
				string text = items.wddLJiAJv(i).Mo2NBLa3m();
				if (!items.wddLJiAJv(i).IsDeleted)
				{
					SizeF size = TextMeasurement.TextMeasurer.MeasureWrappedText(context, text, host.method_0().Font, limit);
					size.Width += (float)(2 * spacing);
					result.Width += size.Width;
					if (result.Height < size.Height)
					{
						result.Height = size.Height;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Key cell size: host.method_12() when the item list's method_6() holds, otherwise
		/// host.method_10() wide by host.method_0().QGRegBhs7() tall.
		/// </summary>
		internal static SizeF GetPlotCellSize(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host)
		{
			if (host.method_1().method_6())
			{
				return host.method_12();
			}
			return new SizeF((float)host.method_10(), host.method_0().QGRegBhs7());
		}

		/// <summary>
		/// Returns the widest and tallest non-deleted label, with widths including 2 * spacing;
		/// ComputeLabelSize and DrawLegendLabels use it for both the vertical size and the grid
		/// cell.
		/// </summary>
		internal static SizeF MeasureRowLabels(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, SizeF limit)
		{
			LegendEntryLists.ChartItemList items = host.method_1();
			SizeF result = new SizeF(0f, 0f);
			int spacing = host.method_9();
			for (int i = 0; i < items.Count; i++)
			{
				LegendEntryItems.ChartLegendEntry item = items.wddLJiAJv(i);
				if (!item.IsDeleted)
				{
					SizeF size = TextMeasurement.TextMeasurer.MeasureWrappedText(context, item.Mo2NBLa3m(), host.method_0().Font, limit);
					size.Width += (float)(2 * spacing);
					if (result.Width < size.Width)
					{
						result.Width = size.Width;
					}
					if (result.Height < size.Height)
					{
						result.Height = size.Height;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Entries come from host.method_1().fh9ZDJdd9 with host.method_5() and the reverse flag,
		/// so their order and count follow that list. The layout matches DrawHorizontalLabels,
		/// except that cells carry no extra spacing, a zero cell width uses one column, and grid
		/// columns are rebalanced.
		/// </summary>
		internal static void DrawLegendLabels(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, bool reverse, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
		{
			host.method_0().FDNLu3M7d();
			ArrayList entries = host.method_1().fh9ZDJdd9(host.method_5(), reverse);
			int count = entries.Count;
			ChartRenderModels.ChartModel model = host.iKA8JYyb5();
			ChartAreaRendering.AreaRenderer.Mo2NBLa3m(context, host.method_0());
			float maxHeight = (float)model.Height / 3f;
			SizeF keySize = LabelPlacer.GetPlotCellSize(context, host);
			int padding = host.method_8();
			int spacing = host.method_9();
			float minRowGap = host.method_13();
			float minWrappedRowGap = host.method_14();
			int lineCount = 1;
			int width = host.method_0().vFeUCb7BW.Width;
			int height = host.method_0().vFeUCb7BW.Height;
			float spacingX = 0f;
			float spacingY = 0f;
			SizeF cellSize = SizeF.Empty;
			int cellWidth = 0;
			SizeF textLimit = SizeF.Empty;
			// The single-row test measures labels against the whole model size rather than the
			// element bounds.
			SizeF rowSize = LabelPlacer.MeasureLabelWidths(context, host, new SizeF((float)model.Width, (float)model.Height));
			int rowWidth = (int)(keySize.Width * (float)count + rowSize.Width);
			bool singleRow = false;
			int columns;
			if (rowWidth <= width - padding)
			{
				columns = count;
				spacingX = (float)(width - padding - rowWidth) / (float)columns;
				spacingY = (float)(height - host.method_7());
				singleRow = true;
			}
			else
			{
				int availableWidth = host.method_0().vFeUCb7BW.Width - padding;
				int textWidth = availableWidth - (int)keySize.Width;
				textLimit = new SizeF((float)textWidth, maxHeight);
				cellSize = LabelPlacer.MeasureRowLabels(context, host, textLimit);
				cellWidth = (int)(keySize.Width + cellSize.Width);
				// A zero cellWidth uses one column instead of dividing by it.
				columns = ((cellWidth == 0) ? 1 : AxisLayoutMath.AxisMath.cpx((float)availableWidth / (float)cellWidth));
				if (columns < 1)
				{
					columns = 1;
				}
				int rows = AxisLayoutMath.AxisMath.bU66OPhsW((float)count / (float)columns);
				// Rebalances a grid with a short last row: with several rows and more columns than
				// rows, columns shrinks to ceil(count / rows). Example: 7 entries with 6 columns
				// and 2 rows become 4 columns, giving rows of 4 and 3 instead of 6 and 1.
				if (rows > 1 && columns > rows)
				{
					int balancedColumns = (int)Math.Ceiling((double)((float)count / (float)rows));
					if (balancedColumns < columns)
					{
						columns = balancedColumns;
					}
				}
				spacingX = (float)(availableWidth - cellWidth * columns) / (float)columns;
				spacingY = ((float)height - cellSize.Height * (float)rows) / (float)rows;
				lineCount = AxisLayoutMath.AxisMath.bU66OPhsW(cellSize.Height / (float)host.method_0().QGRegBhs7());
			}
			if (spacingX < 0f)
			{
				spacingX = 0f;
			}
			if (lineCount > 1)
			{
				if (spacingY < minWrappedRowGap)
				{
					spacingY = minWrappedRowGap;
				}
			}
			else if (spacingY < minRowGap)
			{
				spacingY = minRowGap;
			}
			float x = (float)host.method_0().vFeUCb7BW.X;
			float y = (float)host.method_0().vFeUCb7BW.Y;
			x += (float)padding;
			x += spacingX / 2f;
			// The top margin uses the absolute row gap, so it always moves the first row down.
			y += (float)Math.Abs(spacingY) / 2f;
			GraphicsState state = context.SaveState();
			context.GetClipBounds();
			context.SetClip(host.method_0().vFeUCb7BW);
			StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic);
			for (int i = 0; i < entries.Count; i++)
			{
				LegendEntryItems.ChartLegendEntry entry = (LegendEntryItems.ChartLegendEntry)entries[i];
				if (y > (float)host.method_0().vFeUCb7BW.Bottom)
				{
					break;
				}
				RectangleF keyBounds = new RectangleF(x, y, keySize.Width, keySize.Height);
				LabelPlacer.DrawLegendItemKey(context, host, keyBounds, entry);
				string text = entry.Mo2NBLa3m();
				PointF location = new PointF(x + keySize.Width + (float)spacing, y);
				if (singleRow)
				{
					context.DrawStringWithFormat(text, host.method_0().Font, new SolidBrush(host.method_0().FontColor), location.X, location.Y, stringFormat);
					Size areaSize = host.method_0().vFeUCb7BW.Size;
					// When the element is shorter than host.method_0().QGRegBhs7(), the measuring
					// height is raised to AxisMath.cpy of that value plus 1.
					if ((float)areaSize.Height < host.method_0().QGRegBhs7())
					{
						areaSize.Height = AxisLayoutMath.AxisMath.cpy(host.method_0().QGRegBhs7() + 1f);
					}
					SizeF textSize = TextMeasurement.TextMeasurer.MeasureWrappedFromSize(context, text, host.method_0().Font, areaSize);
					x += keySize.Width + textSize.Width + (float)(2 * spacing);
					x += spacingX;
				}
				else
				{
					float layoutWidth = AxisLayoutMath.AxisMath.bU66OPhsW(textLimit.Width);
					float layoutHeight = AxisLayoutMath.AxisMath.bU66OPhsW(textLimit.Height);
					RectangleF layoutRectangle = new RectangleF(location.X, location.Y, layoutWidth, layoutHeight);
					context.DrawString(text, host.method_0().Font, new SolidBrush(host.method_0().FontColor), layoutRectangle, stringFormat);
					x += (float)cellWidth;
					x += spacingX;
					// Wrapping here counts entries drawn (i + 1), since every entry in the list is
					// drawn until the loop breaks.
					if ((i + 1) % columns == 0)
					{
						x = (float)(host.method_0().vFeUCb7BW.X + padding) + spacingX / 2f;
						y += cellSize.Height;
						y += spacingY;
					}
				}
			}
			context.RestoreState(state);
		}

		/// <summary>
		/// Draws one entry's key by its source. A trendline gets a line across the middle of
		/// bounds. A series gets an ellipse when method_37() holds, a line plus optional marker
		/// when method_27() holds, and a box otherwise. Any other source draws nothing.
		/// </summary>
		internal static void DrawLegendItemKey(RenderTargets.RenderContext context, ChartEntryHolders.LegendEntryHost host, RectangleF bounds, LegendEntryItems.ChartLegendEntry entry)
		{
			if (entry.bU66OPhsW() == LegendEntrySources.LegendEntrySource.Trendline)
			{
				PointF start = new PointF(bounds.X, bounds.Y + bounds.Height / 2f);
				PointF end = new PointF(bounds.Right, bounds.Y + bounds.Height / 2f);
				Charting.Pens.PenRenderer.DrawLineBetween(context, start, end, entry.method_2().method_0());
				return;
			}
			if (entry.bU66OPhsW() == LegendEntrySources.LegendEntrySource.Series)
			{
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = entry.method_0();
				if (series.method_37())
				{
					// The ellipse diameter is host.method_10(), independent of bounds.
					float boxSize = (float)host.method_10();
					RectangleF box = new RectangleF(bounds.X, bounds.Y + (bounds.Height - boxSize) / 2f, boxSize, boxSize);
					using (Brush brush = Brushes.BrushFactory.CreateFillBrush(series.GetArea(), box))
					{
						context.FillEllipse(brush, box);
					}
					using (Pen pen = Charting.Pens.PenRenderer.CreatePen(series.method_6()))
					{
						context.DrawEllipse(pen, box);
					}
					return;
				}
				if (series.method_27())
				{
					if (series.method_6().BNfuvV6Za())
					{
						Charting.Pens.PenRenderer.DrawLine(context, bounds.X, bounds.Y + bounds.Height / 2f, bounds.X + bounds.Width, bounds.Y + bounds.Height / 2f, series.method_6());
					}
					// A None marker style stops after the line. The size rule below matches
					// DrawLegendKey, but the size is not truncated before DrawMarker.
					if (series.method_8().MarkerStyle == ChartMarkerStyles.MarkerStyle.None)
					{
						return;
					}
					float centerX = bounds.X + bounds.Width / 2f;
					float centerY = bounds.Y + bounds.Height / 2f;
					float markerSize;
					if (series.method_8().MarkerSize == 0)
					{
						markerSize = bounds.Height * LabelPlacer.MarkerScale;
					}
					else
					{
						int sizeInPoints = (int)((float)series.Marker.MarkerSize * 72f / context.GetDpiX());
						if ((double)sizeInPoints <= (double)bounds.Height * LabelPlacer.MarkerScale)
						{
							markerSize = (float)series.method_8().MarkerSize;
						}
						else
						{
							float ratio = (float)sizeInPoints / series.d459woTNm().method_3().Height;
							if (ratio > 1f)
							{
								ratio = 1f;
							}
							markerSize = bounds.Height * LabelPlacer.MarkerScale * (1f + ratio);
							markerSize = (float)((int)(markerSize * context.GetDpiX() / 72f + 0.5));
						}
					}
					LabelPlacer.DrawMarker(context, centerX, centerY, series.method_8(), markerSize, true);
					return;
				}
				// This box spans the full bounds width and is host.method_10() tall, centered
				// vertically, unlike the square box of DrawLegendKey.
				float keyWidth = bounds.Width;
				float keyHeight = (float)host.method_10();
				RectangleF keyBox = new RectangleF(bounds.X, bounds.Y + bounds.Height / 2f - keyHeight / 2f, keyWidth, keyHeight);
				Brushes.BrushFactory.FillBackground(context, keyBox, series.GetArea());
				Charting.Pens.PenRenderer.DrawRectangleF(context, keyBox, series.method_6());
			}
		}

		/// <summary>
		/// Padding in pixels for the per-point measuring and drawing paths. It is static and
		/// writable, so a change affects every caller.
		/// </summary>
		internal static int LabelPadding = 4;

		/// <summary>
		/// The fraction of the key height used as the default marker size; it also sets the
		/// overflow test in DrawColumnLabels and the key width in MeasureLabelArea.
		/// </summary>
		internal static float MarkerScale = 0.4f;

		/// <summary>
		/// The width of the legend key of a line series (MeasureLabelArea's 28).
		/// </summary>
		internal const float LineKeyWidth = 28f;

		internal static float DefaultLineWidth = 5f;
	}
}
