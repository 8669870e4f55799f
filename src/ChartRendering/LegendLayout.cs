/*
 * Sizes, positions and draws two kinds of keyed lists next to a chart's plot: a legend built from
 * legend entries, and a strip of category labels for a single series. Each item is a small symbol
 * followed by text. The size methods measure text through the Measure* helpers.
 * PositionLabelBeside calls CalculateLegendSize, and PositionLabelArea calls
 * CalculateLabelAreaSize; each writes the resulting rectangle into element.method_0().cxb and
 * takes space away from the plot rectangle passed by ref. DrawLegendItems and DrawAxisLabels
 * repeat the same fits-in-one-row test to choose between a single row and a wrapped grid, and hand
 * each symbol to DrawLegendItemMarker or DrawPointGraphic.
 */
using TextMeasurement;
#pragma warning disable 1591

namespace ChartRendering
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using ChartMarkerStyles;
	using bw;
	using ChartEnums;
	using ChartAreaLayout;
	using Data2;
	using RenderTargets;
	using ftUjv9m4R75Hbv4GAqX;
	using LegendEntrySources;
	using kf;
	using Labels2;
	using Localization;
	using ncojnGSwBSNMH9w7iH2;
	using neBUpGSd66QRQGSVISd;
	using Nx71aGSltEd1B4rlT69;
	using Pk1eCES2DBCphQ8irdQ;
	using QPnO57SgJ41YUuLso4j;
	using ruhKUAvXuIhl8SdWKAH;
	using SeriesModel;
	using Text2;
	using Utilities;
	using ChartLabelAlignment;
	using WWyKAdv0BOsMX9lKlVU;
	using SeriesAxisGroups;
	using CategoryItem = Trees.DataPoint;
	using ChartArea = ChartRenderModels.ChartModel;
	using ChartDefaults = Charting.DataLabels.LabelPlacer;
	using ChartElement = ChartEntryHolders.LegendEntryHost;
	using ChartSeriesLists;
	using SeriesDataPoints;
	using HighLowLineSet = ChartLineFormats.ChartLineFormat;
	using LegendEntry2 = LegendEntryItems.ChartLegendEntry;
	using LegendEntryCollection2 = LegendEntryLists.ChartItemList;
	using Options;
	using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
	using UpDownBarFormat = ChartFrameFormatting.BarFill;
	using ChartDataPoints;

	/// <summary>
	/// Has no instance fields, so every member is static and the layout state lives only in the two
	/// static fields.
	/// </summary>
	internal struct LegendLayout
	{
		/// <summary>
		/// Sets the shared layout constants before any static member runs.
		/// </summary>
		static LegendLayout()
		{
			EdgeMargin = 4;
			LabelHeightRatio = 0.4f;
		}

		/// <summary>
		/// Inset in drawing units around the label strip. It is subtracted from the usable width,
		/// added to x before the first item, and counted twice in strip heights. The field is
		/// mutable, so a change affects every later layout.
		/// </summary>
		internal static int EdgeMargin;
		/// <summary>
		/// Fraction of the symbol height used as the default marker size, and (as 1 - ratio = 0.6)
		/// as the most that rows of category labels may overlap.
		/// </summary>
		internal static float LabelHeightRatio;


		/// <summary>
		/// Returns the key-symbol box for a category label strip. Its height is the tallest series
		/// name, and its width is that height times ChartDefaults.MarkerScale, or LineKeyWidth when
		/// any series passes HasMarkedLineSeries.
		/// </summary>
		internal static SizeF GetLabelSize(RenderContext context,  ChartElement element)
		{
			SizeF nameSize = MeasureSeriesNames(context, element);
			bool hasMarkedLine = HasMarkedLineSeries(element.method_0().cxf().method_7());
			// A zero width means there are no series, or every name measured empty, so both
			// dimensions fall back to element values instead of text metrics.
			if(nameSize.Width == 0)
			{
				if(hasMarkedLine)
					return new SizeF(ChartDefaults.LineKeyWidth, element.method_0().method_15());
				
				return new SizeF(element.method_10(), element.method_0().method_15());
			}
			else
			{
				// Example: names 14 high with MarkerScale 2 give a 28 by 14 box. The width
				// switches to LineKeyWidth when a line-with-marker series is present.
				float width = nameSize.Height * ChartDefaults.MarkerScale;
				float height = nameSize.Height;
				if(hasMarkedLine)
					width = ChartDefaults.LineKeyWidth;

				return new SizeF(width, height);
			}
		}

		/// <summary>
		/// Takes the widest and the tallest name separately, so the result can combine the width of
		/// one series with the height of another. With no series it stays 0 by 0.
		/// </summary>
		private static SizeF MeasureSeriesNames(RenderContext context,  ChartElement element)
		{
			ChartSeriesList seriesList = element.method_0().cxf().method_7();
			SizeF size = new SizeF(0, 0);
			for(int index = 0; index < seriesList.Count; index++)
			{
				Series2 series = seriesList.GetSeries(index);
				SizeF size2 = context.MeasureString(series.Name, element.method_0().Font);
				if(size.Width < size2.Width)
					size.Width = size2.Width;
				
				if(size.Height < size2.Height)
					size.Height = size2.Height;
			}

			return size;
		}

		/// <summary>
		/// Stops at the first series where both the line getter's ZHq0kgJmR() and method_26() are
		/// true. An empty list returns false.
		/// </summary>
		private static bool HasMarkedLineSeries(ChartSeriesList seriesList)
		{
			bool found  = false;
			for(int index = 0; index < seriesList.Count; index++)
			{
				Series2 series = seriesList.GetSeries(index);
				if(series.method_5().ZHq0kgJmR() && series.method_26())
				{
					found  = true;
					break;
				}
			}

			return found;
		}

		/// <summary>
		/// Centres the item on one axis inside bounds and leaves the other coordinate alone. Top
		/// and Bottom centre horizontally, Left and Right centre vertically, and Corner and
		/// NotDocked are left untouched.
		/// </summary>
		internal static void AlignItemToBounds(ChartElement element, Rectangle bounds)
		{
			Size itemSize = element.method_0().cxb.Size;
			int height = bounds.Height;
			int width = bounds.Width;
			switch(element.Position)
			{
				case LabelAlignment.Bottom:
					// Integer centring. Example: bounds.X 10, width 200 and item width 50 give X =
					// 10 + 150 / 2 = 85.
					element.method_0().cxb.X = bounds.X + (width - itemSize.Width) / 2;
					break;
					
				case LabelAlignment.Left:
				case LabelAlignment.Right:
					element.method_0().cxb.Y = bounds.Y + (height - itemSize.Height) / 2;
					break;

				case LabelAlignment.Top:
					element.method_0().cxb.X = bounds.X + (width - itemSize.Width) / 2;
					break;

				case LabelAlignment.Corner:
				case LabelAlignment.NotDocked:
					break;
			}
		}

		/// <summary>
		/// Draws a single symbol for a series in one of three styles. An ellipse is drawn when
		/// method_35() is true, a square when method_26() is false, and otherwise a horizontal line
		/// with an optional marker.
		/// </summary>
		internal static void DrawSeriesSymbol(RenderContext context, RectangleF bounds, Series2 series)
		{
			HighLowLineSet line = (HighLowLineSet)series.method_5().Clone();
			int lineWidth = line.Bu1BrvLAh();
			// The width cap of 2 is applied to the object returned by Clone() rather than to
			// series.method_5() itself.
			if(lineWidth > 2)
				lineWidth = 2;
				
			line.method_0().Width = lineWidth;
			if(series.method_35())
			{
				float size = bounds.Width;
				// Both shapes use bounds.Width as their side and are centred vertically. Example:
				// bounds 10 wide and 20 high at Y 0 give a 10 by 10 shape at Y 5.
				RectangleF ellipseBounds = new RectangleF(bounds.X, bounds.Y + (bounds.Height - size)/2, size, size);
				GraphicsPath path = new GraphicsPath();
				path.AddEllipse(ellipseBounds);
				series.GetArea().AddPath(path);
				line.xL6MwJ0e0(path);
			}
			else if( ! series.method_26())
			{
				float size = bounds.Width;
				RectangleF boxBounds = new RectangleF(bounds.X, bounds.Y + (bounds.Height - size)/2, size, size);
				series.GetArea().AddRectangleF(boxBounds);
				line.fVuKor3XA(boxBounds);
			}
			else
			{
				// The line runs across the vertical middle of bounds, from the left edge to the
				// right edge.
				if(series.method_5().ZHq0kgJmR())
					line.G9n8NNPJQ(new PointF(bounds.X, bounds.Y + bounds.Height/2), new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height/2));
				
				if(series.method_7().dag())
				{
					float centerX = bounds.X + bounds.Width/2;
					float centerY = bounds.Y + bounds.Height/2;
					// The marker is limited to bounds.Height * MarkerScale, so a large series
					// marker cannot overflow the key.
					float maxSize = bounds.Height * ChartDefaults.MarkerScale;
					float markerSize = series.method_7().MarkerSize;
					if(markerSize > maxSize)
						markerSize = maxSize;

					series.method_7().EkUTeF2tJ(centerX, centerY, markerSize);
				}
			}
		}

		/// <summary>
		/// Maps an index to a marker style. -1 gives Diamond, bubble series always give Circle, and
		/// other indexes cycle through nine styles.
		/// </summary>
		internal static MarkerStyle GetMarkerStyle(Series2 series, int index)
		{
			if(index == -1)
				return MarkerStyle.Diamond;
			if(series.Type == ChartType2.Bubble)
				return MarkerStyle.Circle;
				
			// Example: index 0 maps to 2 (Square), 7 maps to 9 (Dash), and 9 wraps to 0 and then 2
			// (Square). A negative index other than -1 keeps a negative remainder in C#. For
			// instance, -3 becomes -1 and falls to None.
			index %= 9;
			index += 2;
			switch (index)
			{
				case 2:
					return MarkerStyle.Square;
				case 3:
					return MarkerStyle.Diamond;
				case 4:
					return MarkerStyle.Triangle;
				case 5:
					return MarkerStyle.X;
				case 6:
					return MarkerStyle.Star;
				case 7:
					return MarkerStyle.Circle;
				case 8:
					return MarkerStyle.Plus;
				case 9:
					return MarkerStyle.Dash;
				case 10:
					return MarkerStyle.Dot;
				default:
					return MarkerStyle.None;
			}
		}

		/// <summary>
		/// True only when the area holds exactly one series, its type is in the list below, and
		/// either IsColorVaried is set or its points are not all formatted the same way.
		/// </summary>
		internal static bool IsVariableColorSeries(ChartArea area)
		{
			// Having zero series or several series rules out varied colouring straight away.
			if(area.method_7().Count != 1)
				return false;
			Series2 series = area.method_7().GetSeries(0);
			ChartType2[] supportedTypes = { 
												   ChartType2.Column
												  ,ChartType2.Column100PercentStacked
												  ,ChartType2.Column3D
												  ,ChartType2.Column3D100PercentStacked
												  ,ChartType2.Column3DClustered
												  ,ChartType2.Column3DStacked
												  ,ChartType2.ColumnStacked
												  ,ChartType2.Bar
												  ,ChartType2.Bar100PercentStacked
												  ,ChartType2.Bar3D100PercentStacked
												  ,ChartType2.Bar3DClustered
												  ,ChartType2.BarStacked
												  ,ChartType2.Line
												  ,ChartType2.Line100PercentStacked
												  ,ChartType2.Line100PercentStackedWithDataMarkers
												  ,ChartType2.Line3D
												  ,ChartType2.LineStacked
												  ,ChartType2.LineStackedWithDataMarkers
												  ,ChartType2.LineWithDataMarkers
												  ,ChartType2.Scatter
												  ,ChartType2.ScatterConnectedByCurvesWithDataMarker
												  ,ChartType2.ScatterConnectedByCurvesWithoutDataMarker
												  ,ChartType2.ScatterConnectedByLinesWithDataMarker
												  ,ChartType2.ScatterConnectedByLinesWithoutDataMarker
												  ,ChartType2.Radar
												  ,ChartType2.RadarFilled
												  ,ChartType2.RadarWithDataMarkers
												  ,ChartType2.Bubble
												  ,ChartType2.Bubble3D
												  ,ChartType2.Cylinder
												  ,ChartType2.Cylinder100PercentStacked
												  ,ChartType2.CylindricalBar
												  ,ChartType2.CylindricalBar100PercentStacked
												  ,ChartType2.CylindricalBarStacked
												  ,ChartType2.CylindricalColumn3D
												  ,ChartType2.CylinderStacked
												  ,ChartType2.Cone
												  ,ChartType2.Cone100PercentStacked
												  ,ChartType2.ConeStacked
												  ,ChartType2.ConicalBar
												  ,ChartType2.ConicalBar100PercentStacked
												  ,ChartType2.ConicalBarStacked
												  ,ChartType2.ConicalColumn3D
												  ,ChartType2.Pyramid
												  ,ChartType2.Pyramid100PercentStacked
												  ,ChartType2.PyramidBar
												  ,ChartType2.PyramidBar100PercentStacked
												  ,ChartType2.PyramidBarStacked
												  ,ChartType2.PyramidColumn3D
												  ,ChartType2.PyramidStacked
												  };
			int index = 0;
			for(; index < supportedTypes.Length; index++)
			{
				if(series.Type == supportedTypes[index])
					break;
			}

			// The loop ran off the end of the list, so the type is unsupported.
			if(index == supportedTypes.Length)
				return false;

			DataPointCollection points = series.method_9();
			if(series.IsColorVaried)
				return true;

			// The Count > 0 guard lets an empty point list fall through to false.
			if(points.Count > 0 && ! AllPointsFormattedAlike(points))
				return true;

			return false;
		}

		/// <summary>
		/// Compares every point from index 1 on against point 0, using the three getters method_3,
		/// method_4 and method_5. Zero or one point returns true.
		/// </summary>
		private static bool AllPointsFormattedAlike(DataPointCollection points)
		{
			for(int i = 1; i < points.Count; i++)
			{
				if( ! points.dSJN7OMu2(0).method_3().dSJN7OMu2(points.dSJN7OMu2(i).method_3())
				    || ! points.dSJN7OMu2(0).method_4().dSJN7OMu2(points.dSJN7OMu2(i).method_4())
				    || ! points.dSJN7OMu2(0).method_5().dah(points.dSJN7OMu2(i).method_5())
				   )
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Draws the category label strip for one series. Each point gets a symbol from
		/// DrawPointGraphic and a text label, laid out either in one row or in a grid inside
		/// element.method_0().cxa.
		/// </summary>
		internal static void DrawAxisLabels(RenderContext context,  ChartElement element, Series2 series)
		{
			element.method_0().fVuKor3XA();
			ChartArea area = element.method_0().cxf();
			DataPointCollection points = series.method_9();
			element.method_0().NcLUQ2fDH();
			SizeF symbolSize = GetLabelSize(context, element);
			SizeF textSize = MeasureCategoryLabels(context, element, series);
			int itemWidth = (int)(symbolSize.Width + textSize.Width);
			int areaWidth = element.method_0().cxa.Width;
			int areaHeight = element.method_0().cxa.Height;
			int columns = 0;
			// A zero item width would divide by zero, so one column is forced.
			if(itemWidth == 0)
				columns = 1;
			else
				columns = (areaWidth - EdgeMargin) / itemWidth;
				
			if(columns <= 0)
				columns = 1;
				
			int rows = MathHelper.T9psCURnb((float) points.Count/ (float)columns);
			// The numerator and columns are both int, so the division drops the remainder.
			// Example: width 404, item 50 and 8 columns give (404 - 400) / 8 = 0.
			float gapX = (areaWidth - itemWidth * columns) / columns;
			if(gapX < 0)
				gapX = 0;
				
			// Splits the leftover height between rows. The result can be negative when rows do not
			// fit, and the next check then allows rows to overlap by at most 60% of the symbol
			// height.
			float gapY = (int) ((areaHeight - 2 * EdgeMargin - textSize.Height * rows) / rows);
			//对于列太多的情况需要重新计算行间距
			if(gapY < 0 && -gapY > symbolSize.Height * (1 - LabelHeightRatio))
				gapY = -symbolSize.Height * (1 - LabelHeightRatio);
				
			// The one-row test sums every label width plus one symbol per point, unlike the grid
			// test, which uses the widest label.
			SizeF totalSize = MeasureHorizontalLabels(context, element, series);
			int totalWidth = (int) (symbolSize.Width * points.Count + totalSize.Width);
			// When every label fits side by side in one line, switch to a single row and share the
			// spare width evenly as gaps. Points.Count can be zero here, so the gap is only
			// shared when there are points; with no points the loop never runs.
			if(totalWidth <= areaWidth - EdgeMargin)
			{
				columns = 1;
				rows = 1;
				if(points.Count > 0)
					gapX = ((areaWidth - EdgeMargin - totalWidth)) / (points.Count);
				gapY = (int)((areaHeight  - textSize.Height * 1) / 1);
			}

			// The first item is inset by EdgeMargin plus half a gap, so the gaps sit evenly around
			// the items.
			float x = element.method_0().cxa.X + EdgeMargin;
			float y = element.method_0().cxa.Y;
			x += (float)gapX/2;
			y += (float)gapY/2;

			ArrayList categories;
			// Labels come from the primary or secondary category list, depending on the series'
			// axis group.
			if(series.method_20() == AxisGroup.Primary)
				categories = area.method_7().GetPrimaryCategories();
			else
				categories = area.method_7().GetSecondaryCategories();
				
			// number is 1-based because it doubles as the default label text when there are no
			// categories.
			for(int number = 1; number <= points.Count; number++)
			{
				// Stops drawing once 60% of the next symbol would pass the bottom of the strip.
				// The remaining points are skipped.
				if(y + symbolSize.Height * (1 - LabelHeightRatio) > element.method_0().cxa.Y + element.method_0().cxa.Height)
					//超出范围则不绘制了
					return;
					
				RectangleF symbolBounds = new RectangleF(x, y, symbolSize.Width, symbolSize.Height);
				DrawPointGraphic(context, symbolBounds, series, number - 1);
				//添加文字
				string text = "" + number;
				//有效则使用
				if(number - 1 < categories.Count)
					text = FormatCategoryPath(area, (CategoryItem) categories[number - 1], area.IsDate1904());
				else if(categories.Count != 0)
					text = "#VALUE!";

				// Each text cell is as wide as one grid column, even in one-row mode.
				float cellWidth = (areaWidth - EdgeMargin) / columns;
				float cellHeight = textSize.Height;
				// Trims the text cell by however much the symbol overhangs the strip's bottom
				// edge.
				if(y + symbolSize.Height > element.method_0().cxa.Y + element.method_0().cxa.Height)
					cellHeight -= y + symbolSize.Height - (element.method_0().cxa.Y + element.method_0().cxa.Height);
					
				RectangleF textBounds = new RectangleF(x + symbolSize.Width, y, cellWidth, cellHeight);
				SizeF measured = context.MeasureString(text, element.method_0().Font);
				context.DrawString(text, element.method_0().Font, new SolidBrush(element.method_0().FontColor), textBounds);
				// In one-row mode x advances by the actually measured text. In the grid it
				// advances by the fixed itemWidth and wraps to a new row after every columns
				// items.
				if(totalWidth <= areaWidth - EdgeMargin)
				{
					x += symbolSize.Width + measured.Width;
					x += gapX;
				}
				else
				{
					x += itemWidth;
					x += gapX;
					if(number % columns == 0)
					{
						x  = element.method_0().cxa.X + EdgeMargin + (float)gapX/2;
						y += textSize.Height;
						y += gapY;
					}
				}
			}
		}

		/// <summary>
		/// Draws the symbol for one data point. When the point lookup returns null,
		/// series.method_0() is used instead, so drawing always has something to format.
		/// </summary>
		internal static void DrawPointGraphic(RenderContext context, RectangleF bounds, Series2 series, int pointIndex)
		{
			DataPoint point = series.method_9().dSJN7OMu2(pointIndex);
			// A null point means no specific point exists at pointIndex.
			if(point == null)
				point = series.method_0();
				
			if(series.method_35())
			{
				float size = series.G9n8NNPJQ().method_6().method_7();
				RectangleF ellipseBounds = new RectangleF(bounds.X, bounds.Y + (bounds.Height - size)/2, size, size);
				GraphicsPath path = new GraphicsPath();
				path.AddEllipse(ellipseBounds);
				point.method_3().AddPath(path);
				point.method_4().xL6MwJ0e0(path);
			}
			else if( ! series.method_26())
			{
				float width = bounds.Width;
				// The width is used for both sides, so the box is square and centred on the middle
				// of bounds.
				float height = bounds.Width;
				RectangleF boxBounds = new RectangleF(bounds.X, bounds.Y + bounds.Height/2 - height/2, width, height);
				point.method_3().AddRectangleF(boxBounds);
				point.method_4().fVuKor3XA(boxBounds);
			}
			else
			{
				if(series.method_5().ZHq0kgJmR())
					point.method_4().T9psCURnb(bounds.X, bounds.Y + bounds.Height/2, bounds.X + bounds.Width, bounds.Y + bounds.Height/2);
				
				if(point.method_5().dag())
				{
					float centerX = bounds.X + bounds.Width/2;
					float centerY = bounds.Y + bounds.Height/2;
					float markerSize;
					// The marker size follows a rule. Zero uses 40% of the height. A size up to
					// that limit is kept. A larger size grows the limit by a scale capped at 1, so
					// the marker never exceeds 80% of the height.
					if(series.method_7().MarkerSize == 0)
						markerSize = bounds.Height * LabelHeightRatio;
					else if(series.method_7().MarkerSize <= bounds.Height * LabelHeightRatio)
						markerSize = series.method_7().MarkerSize;
					else
					{
						// Example: bounds height 20 gives a limit of 8. MarkerSize 12 against a
						// reference height of 24 gives scale 0.5, so the size is 8 * 1.5 = 12.
						float scale = series.method_7().MarkerSize / series.G9n8NNPJQ().method_3().Height;
						if(scale > 1)
							scale = 1;
						markerSize = bounds.Height * LabelHeightRatio * (1 + scale);
					}

					point.method_5().EkUTeF2tJ(centerX, centerY, markerSize);
				}
			}
		}

		/// <summary>
		/// Returns the widest and tallest single label in the strip, as used by the grid layout.
		/// </summary>
		internal static SizeF MeasureCategoryLabels(RenderContext context,  ChartElement element, Series2 series)
		{
			DataPointCollection points = series.method_9();
			SizeF size = new SizeF(0, 0);
			ChartArea area = element.method_0().cxf();
			ArrayList categories;
			if(series.method_20() == AxisGroup.Primary)
				categories = area.method_7().GetPrimaryCategories();
			else
				categories = area.method_7().GetSecondaryCategories();
				
			if(categories.Count > 0)
			{
				for(int index = 0; index < points.Count; index++)
				{
					SizeF size2;
					// When there are fewer categories than points, every label is measured as
					// "#VALUE!". Otherwise each point's category path is measured.
					if(categories.Count >= points.Count)
						size2 = context.MeasureString(FormatCategoryPath(area, (CategoryItem)categories[index], area.IsDate1904()), element.method_0().Font);
					else
						size2 = context.MeasureString("#VALUE!", element.method_0().Font);

					if(size.Width < size2.Width)
						size.Width = size2.Width;

					if(size.Height < size2.Height)
						size.Height = size2.Height;
				}
			}
			else
			{
				// With no categories the labels are the numbers 1 to n, matching the default text
				// in DrawAxisLabels.
				for(int index = 1; index <= points.Count; index++)
				{
					SizeF size2 = context.MeasureString("" + index, element.method_0().Font);
					if(size.Width < size2.Width)
						size.Width = size2.Width;
						
					if(size.Height < size2.Height)
						size.Height = size2.Height;
				}
			}

			// No measurable text (for example zero points) still reserves a line height through
			// method_15().
			if(size.Width == 0)
				return new SizeF(0, element.method_0().method_15());

			return size;
		}

		/// <summary>
		/// Builds a comma-joined label from the root category down to the leaf by walking
		/// GetParent(). Example: leaf B under parent A gives "A,B".
		/// </summary>
		private static string FormatCategoryPath(ChartArea area, IAxisValue value, bool date1904)
		{
			string text = FormatCategoryValue(area, value, date1904);
			// Each ancestor is prepended, so the outermost parent comes first.
			while(value.GetParent() != null)
			{
				value = value.GetParent();
				text = FormatCategoryValue(area, value, date1904) + "," + text;
			}
			return text;
		}

		private static string FormatCategoryValue(ChartArea area, IAxisValue value, bool date1904)
		{
			string format = value.GetName();
			if(value.IsVisible())
			{
				double number = Convert.ToDouble(value.GetValue());
				DateTime date = MathHelper.rGUjtJYYI( number, date1904);
				return ResourceLookup.LookupString(area.GetFormatSettings(), date, format);
			}
			else
			{
				return ResourceLookup.LookupString(area.GetFormatSettings(), value.GetValue(), format);
			}
		}

		/// <summary>
		/// Measures the labels laid out in one line. Widths are summed and the tallest height is
		/// kept.
		/// </summary>
		internal static SizeF MeasureHorizontalLabels(RenderContext context,  ChartElement element, Series2 series)
		{
			ChartArea area = element.method_0().cxf();
			DataPointCollection points = series.method_9();
			SizeF totalSize = new SizeF(0, 0);
			ArrayList categories;
			if(series.method_20() == AxisGroup.Primary)
				categories = area.method_7().GetPrimaryCategories();
			else
				categories = area.method_7().GetSecondaryCategories();
				
			if(categories.Count > 0)
			{
				for(int index = 0; index < categories.Count; index++)
				{
					SizeF size2;
					if(categories.Count >= points.Count)
						size2 = context.MeasureString(FormatCategoryPath(area, (CategoryItem)categories[index], area.IsDate1904()), element.method_0().Font);
					else
						size2 = context.MeasureString("#VALUE!", element.method_0().Font);
					
					// Summing the widths lets the callers compare the total against the available
					// width for the one-row test.
					totalSize.Width += size2.Width;
					if(totalSize.Height < size2.Height)
						totalSize.Height = size2.Height;
				}
			}
			else
			{
				for(int index = 1; index <= points.Count; index++)
				{
					SizeF size2 = context.MeasureString("" + index, element.method_0().Font);
					totalSize.Width += size2.Width;
					if(totalSize.Height < size2.Height)
						totalSize.Height = size2.Height;
				}
			}
			return totalSize;
		}

		/// <summary>
		/// Computes the size of the category label strip. A stored size is returned when auto
		/// layout is off. Otherwise the size is built from the measured symbol and label sizes and
		/// clamped to the chart.
		/// </summary>
		internal static Size CalculateLabelAreaSize(RenderContext context,  ChartElement element, Series2 series)
		{
			// A manual size is returned as-is, without measuring any text.
			if( ! element.method_0().IsAutoLayout())
				return element.method_0().LonZKh2CN();
				
			//计算内容大小
			int width = 0, height = 0;
			DataPointCollection points = series.method_9();
			// Side positions stack one label per row. Height = textH * count + 2 * EdgeMargin.
			// Example: textH 14, 5 points and margin 4 give 78. Zero points leave just the 2 *
			// margin.
			if(element.Position != LabelAlignment.Top && element.Position != LabelAlignment.Bottom)
			{
				SizeF symbolSize = GetLabelSize(context, element);
				SizeF textSize = MeasureCategoryLabels(context, element, series);
				//预期宽度
				width = (int) (EdgeMargin + symbolSize.Width + textSize.Width)  + 1;
				//预期高度
				height = (int) (textSize.Height + 2 * EdgeMargin + (points.Count - 1) * textSize.Height);
				//保证不超过总宽度
				if(width > element.method_0().cxf().Width)
					width = element.method_0().cxf().Width;
				//保证不超过总高度
				if(height > element.method_0().cxf().method_3().Height - 2 * AxisLayoutHelper.FirstValue)
					height = element.method_0().cxf().method_3().Height - 2 * AxisLayoutHelper.FirstValue;
			}
			else
			{
				SizeF symbolSize = GetLabelSize(context, element);
				SizeF textSize = MeasureCategoryLabels(context, element, series);
				//预期一个项目的区域宽度
				int itemWidth = (int)(symbolSize.Width + textSize.Width) + 1;
				//可用的区域宽度
				int availableWidth = element.method_0().cxf().method_3().Width - 2 * AxisLayoutHelper.FirstValue - EdgeMargin;
				//每排存在多少项
				int columns = availableWidth / itemWidth;
				//如果没有排数,那么强制占一排
				if(columns == 0)
					columns = 1;

				//按单排重新计算文字大小
				textSize = MeasureHorizontalLabels(context, element, series);
				// The same one-row test as in DrawAxisLabels, with +1 rounding slack. When it
				// passes, the strip is as wide as its content.
				int totalWidth = (int)(symbolSize.Width * series.method_9().Count + textSize.Width) + 1;
				if(totalWidth <= availableWidth)
				{
					//说明内容少,不足以拉成多排的
					width = EdgeMargin  + totalWidth;
					height = (int)textSize.Height + 2 * EdgeMargin;
				}
				else
				{
					// Otherwise the row count and items per row are derived from count / columns
					// and count / rows through MathHelper.T9psCURnb, so the strip width covers the
					// widest row actually used.
					int rows = MathHelper.T9psCURnb((double) series.method_9().Count / (double)columns);
					int perRow = MathHelper.T9psCURnb((double) series.method_9().Count / (double)rows);
					width = EdgeMargin  + perRow * itemWidth;
					height = rows * (int)textSize.Height +  2 * EdgeMargin;
				}

				// Both branches cap the height at the plot height less 2 * FirstValue.
				if(height > element.method_0().cxf().method_3().Height - 2 * AxisLayoutHelper.FirstValue)
					height = element.method_0().cxf().method_3().Height - 2 * AxisLayoutHelper.FirstValue;
			}

			return new Size(width, height);
		}

		/// <summary>
		/// Places the category label strip using CalculateLabelAreaSize, stores its rectangle in
		/// cxb, and reduces plotBounds by the strip size plus DataTableOffset on the docked side.
		/// </summary>
		internal static Point PositionLabelArea(RenderContext context,  ChartElement element, Series2 series, ref Rectangle plotBounds)
		{
			ChartArea area = element.method_0().cxf();
			float x = 0;
			float y = 0;
			Size contentSize = CalculateLabelAreaSize(context, element, series);
			int margin = AxisLayoutHelper.FirstValue;//水平方向上的留白
			int spacing = AxisLayoutHelper.DataTableOffset;
			// The size is written first so that every branch, including the early NotDocked
			// return, leaves cxb sized.
			element.method_0().cxb.Size = contentSize;

			switch (element.Position)
			{
				// NotDocked scales the stored X and Y against the cwj() rectangle and returns
				// without changing plotBounds. Example: X 2000 with width 600 gives 2000 * 600 /
				// 4000 = 300.
				case LabelAlignment.NotDocked:
					//自定义位置
					x = element.method_0().X * area.cwj().Width/4000;
					y = element.method_0().Y * area.cwj().Height/4000;
					element.method_0().cxb.X = (int)x;
					element.method_0().cxb.Y = (int)y;
					element.method_0().cxb.Size = contentSize;
					return new Point(element.method_0().cxb.X,element.method_0().cxb.Y);

				case LabelAlignment.Right:
					//靠右
					x = area.cwj().Right - margin - contentSize.Width;
					y = (area.Height - contentSize.Height)/2;
					// Right docking only narrows the plot. The X of plotBounds stays put because
					// the strip sits past its right edge.
					plotBounds.Width -= contentSize.Width + spacing;
					break;

				case LabelAlignment.Top:
					//靠上
					x = (area.Width - contentSize.Width)/2;
					y = area.cwj().Y + margin + element.method_0().cxf().method_12().method_0().cxb.Height + spacing;
					// Top docking moves the plot down and shortens it by the same amount, so its
					// bottom edge does not move.
					plotBounds.Y += contentSize.Height + spacing;
					plotBounds.Height -= contentSize.Height + spacing;
					break;

				case LabelAlignment.Bottom:
					//靠下
					x = (area.Width - contentSize.Width)/2;
					y = area.cwj().Bottom - margin - contentSize.Height;
					plotBounds.Height -= contentSize.Height + spacing;
					break;

				case LabelAlignment.Corner:
					//右上角
					x = area.cwj().Right - margin - contentSize.Width;
					// In the corner, the strip drops below the element from method_12() when
					// WpWulqm0v() is true. Otherwise it sits at the top margin.
					if(element.method_0().cxf().method_12().WpWulqm0v())
						y = area.cwj().Y + margin + element.method_0().cxf().method_12().method_0().cxb.Height + spacing;
					else
						y = area.cwj().Y + margin;
					plotBounds.Width -= contentSize.Width + spacing;
					break;

				case LabelAlignment.Left:
					//靠左
					x = area.cwj().X + margin;
					y = (area.Height - contentSize.Height)/2;
					// Left docking shifts the plot right and narrows it by the same amount.
					plotBounds.X += contentSize.Width + spacing;
					plotBounds.Width -= contentSize.Width + spacing;
					break;
			}

			//设置坐标
			element.method_0().cxb.X = (int)x;
			element.method_0().cxb.Y = (int)y;
			element.method_0().cxb.Size = contentSize;
			return new Point(element.method_0().cxb.X, element.method_0().cxb.Y);
		}

		/// <summary>
		/// Places the legend using CalculateLegendSize. It follows the same pattern as
		/// PositionLabelArea, but coordinates are measured from the chart's own origin rather than
		/// from cwj().
		/// </summary>
		internal static Point PositionLabelBeside(RenderContext context,  ChartElement element, ref Rectangle plotBounds)
		{
			//计算标签的相对位置
			float x = 0;
			float y = 0;
			Size contentSize = CalculateLegendSize(context, element);
			int areaHeight = element.method_0().cxf().Height;
			int areaWidth = element.method_0().cxf().Width;
			int margin = AxisLayoutHelper.FirstValue;//水平方向上的留白
			int spacing = AxisLayoutHelper.DataTableOffset;//垂直方向上的留白

			switch (element.Position)
			{
				//靠左
				case LabelAlignment.Left:
					// x is just the margin because positions are relative to the chart's top-left
					// corner.
					x = margin;
					y = (areaHeight - contentSize.Height)/2;
					plotBounds.X += contentSize.Width + spacing;
					plotBounds.Width -= contentSize.Width + spacing;
					break;
				//自定义位置
				case LabelAlignment.NotDocked:
					// A NotDocked legend takes its coordinates as given and returns without
					// shrinking the plot.
					x = element.method_0().G9n8NNPJQ();
					y = element.method_0().DuNYBLqfi();
					element.method_0().cxb.X = (int)x;
					element.method_0().cxb.Y = (int)y;
					element.method_0().cxb.Size = contentSize;
					return new Point(element.method_0().cxb.X,element.method_0().cxb.Y);
				//靠右
				case LabelAlignment.Right:
					x = areaWidth - margin - contentSize.Width;
					y = (areaHeight - contentSize.Height)/2;
					plotBounds.Width -= contentSize.Width + spacing;
					break;
				//靠上
				case LabelAlignment.Top:
					x = (areaWidth - contentSize.Width)/2;
					y = margin + element.method_0().cxf().method_12().method_0().cxb.Height + spacing;
					plotBounds.Y += contentSize.Height + spacing;
					plotBounds.Height -= contentSize.Height + spacing;
					break;
				//靠下
				case LabelAlignment.Bottom:
					x = (areaWidth - contentSize.Width)/2;
					y = areaHeight - margin - contentSize.Height;
					plotBounds.Height -= contentSize.Height + spacing;
					break;
				//右上角
				case LabelAlignment.Corner:
					x = areaWidth - margin - contentSize.Width;
					if(element.method_0().cxf().method_12().WpWulqm0v())
						y = margin + element.method_0().cxf().method_12().method_0().cxb.Height + spacing;
					else
						y = margin;
					plotBounds.Width -= contentSize.Width + spacing;
					// The corner legend also pushes the plot down, but only when the plot is more
					// than three legend heights tall. Example: legend 50 and plot 200 means 200 >
					// 150, so the plot shifts down.
					if(plotBounds.Height > contentSize.Height * 3)
					{
						plotBounds.Y += contentSize.Height + spacing;
						plotBounds.Height -= contentSize.Height + spacing;
					}
					break;
			}

			element.method_0().cxb.X = (int)x;
			element.method_0().cxb.Y = (int)y;
			element.method_0().cxb.Size = contentSize;
			return new Point(element.method_0().cxb.X, element.method_0().cxb.Y);
		}

		/// <summary>
		/// Computes the legend size. It also calls element.method_4 with a flag that depends on
		/// position and fit, so it must run before anything that reads that flag.
		/// </summary>
		internal static Size CalculateLegendSize(RenderContext context, ChartElement element)
		{
			SizeF symbolSize = GetDefaultItemSize(context, element);
			ChartArea area = element.method_0().cxf();
			UpDownBarFormat format = element.method_0();
			// Manual size: returns the stored size and sets method_4 to true for Corner, Left and
			// Right, false for Top and Bottom, and the element's own IsVertical for NotDocked.
			if( ! format.IsAutoLayout())
			{
				//非自动大小,直接返回预计大小
				Size contentSize = new Size();
				contentSize = format.LonZKh2CN();
				SizeF textSize = MeasureLegendColumn(context, element, new SizeF(area.Width, area.Height));
				MathHelper.T9psCURnb(symbolSize.Width + textSize.Width);
				switch (element.Position)
				{
					case LabelAlignment.NotDocked:
						element.method_4(element.IsVertical);
						break;
					case LabelAlignment.Corner:
					case LabelAlignment.Left:
					case LabelAlignment.Right:
						element.method_4(true);
						break;
					case LabelAlignment.Bottom:
					case LabelAlignment.Top:
						element.method_4(false);
						break;
				}
				return contentSize;
			}
			int padding =  element.method_8();
			int spacing = element.method_6();
			format.cxf().method_7();
			int entryCount = element.method_1().method_0();
			int width;
			int height;
			SizeF available;
			// Left, Right, Corner and vertical NotDocked legends are stacked vertically. Top,
			// Bottom and horizontal NotDocked legends use the row and grid sizing further down.
			if(element.Position != LabelAlignment.Top && element.Position != LabelAlignment.Bottom)
			{
				if(element.Position == LabelAlignment.NotDocked && ! element.IsVertical)
				{
					// A horizontal NotDocked legend gets the full chart width less the margins and
					// about half the plot height, then falls through to the row logic.
					available = new SizeF(format.cxf().Width - AxisLayoutHelper.FirstValue * 2, format.cxf().method_3().Height / 2 - AxisLayoutHelper.FirstValue);
				}
				else
				{
					element.method_4(true);
					//标签区域
					int maxHeight = area.method_3().Height - AxisLayoutHelper.FirstValue * 2;
					int maxWidth = area.Width/3;//宽度不能超过画布的1/3
					available = new SizeF(maxWidth, maxHeight);
					SizeF textSize = MeasureLegendColumn(context, element, available);
					width = MathHelper.T9psCURnb(padding + symbolSize.Width + textSize.Width);
					// Example: padding 5, 4 entries, text height 14 and spacing 3 give height 2 *
					// 5 + 4 * 17 = 78. The width is then capped at a third of the chart.
					height = MathHelper.T9psCURnb(2 * padding + entryCount * (textSize.Height + spacing));
					if(width > maxWidth)
						//水平方向上不能超出范围
						width = maxWidth;
					//垂直方向上也不能超出范围
					if(height > maxHeight)
						height = maxHeight;
					return new Size(width, height);
				}
			}
			else
				available = new SizeF(format.cxf().Width - AxisLayoutHelper.FirstValue * 2, format.cxf().method_3().Height / 2 - AxisLayoutHelper.FirstValue);

			//预期一个项目的区域的宽度
			SizeF itemTextSize = MeasureLegendColumn(context, element, available);
			// Grid cell width is the widest wrapped entry plus the symbol. columns is how many
			// cells fit in the row width, with at least one.
			int itemWidth = MathHelper.T9psCURnb(symbolSize.Width + itemTextSize.Width);
			//预期一个排列的宽度
			int rowWidth = MathHelper.DuNYBLqfi(available.Width) - padding;
			//每排存在多少项
			int columns = rowWidth / itemWidth;
			//如果没有排数,那么强制占一排
			if(columns == 0)
				columns = 1;

			// The one-row test sums the entry widths, each including 2 * spacing, plus one symbol
			// per entry.
			SizeF rowSize = MeasureLegendRow(context, element, available);
			int totalWidth = MathHelper.T9psCURnb(symbolSize.Width * entryCount + rowSize.Width);
			// Both outcomes set method_4 to false, marking the legend as horizontal.
			if(totalWidth <= rowWidth)
			{
				element.method_4(false);
				//说明内容少,不足以拉成多排的
				width = padding  + totalWidth + spacing;
				height = MathHelper.T9psCURnb(rowSize.Height + 2 * padding);
			}
			else
			{
				element.method_4(false);
				//每排
				width = padding + columns * itemWidth + spacing;
				//推算需要排多少排
				height = MathHelper.T9psCURnb((float) entryCount/(float)columns) * (MathHelper.T9psCURnb(itemTextSize.Height) + spacing) + 2 * padding;

				// Caps a wrapped legend at half the plot height less FirstValue.
				int maxHeight = area.method_3().Height/2 - AxisLayoutHelper.FirstValue;
				if(height > maxHeight)
				{
					//计算行数对应的纵向位置
					int rowBottom = 0;
					int shownCount = 0;
					// Each step computes rowBottom from the current shownCount and then advances
					// shownCount by one row's worth. The loop ends when rowBottom passes maxHeight
					// or shownCount passes entryCount.
					for(; rowBottom <= maxHeight; rowBottom = MathHelper.T9psCURnb((float)shownCount/(float)columns) * (MathHelper.T9psCURnb(itemTextSize.Height) + spacing) + 2 * padding, shownCount += columns)
					{
						if(shownCount > entryCount)
							break;
					}

					// If some entries still do not fit, an overshooting rowBottom is reduced by
					// one row height, so only whole rows are kept.
					if(shownCount < entryCount)
					{
						if(rowBottom == maxHeight)
							//正好是允许的高度
							height = rowBottom;
						else if(rowBottom > maxHeight)
							//超出高度,需要向下调整
							height = rowBottom - (MathHelper.T9psCURnb(itemTextSize.Height) + spacing);
					}
					else
						height = rowBottom;
				}
			}

			//最大区域不要超过允许的范围
			if(height > area.method_3().Height - 2 * AxisLayoutHelper.FirstValue)
				height = area.method_3().Height - 2 * AxisLayoutHelper.FirstValue;
			// Every path is finally capped at the plot height less 2 * FirstValue.
			return new Size(width, height);
		}

		/// <summary>
		/// Width of all non-deleted entries in one line. Each entry is wrapped within available and
		/// padded by 2 * spacing. The height is the tallest entry.
		/// </summary>
		internal static SizeF MeasureLegendRow(RenderContext context, ChartElement element, SizeF available)
		{
			element.method_0().cxf();
			LegendEntryCollection2 entries = element.method_1();
			SizeF size = new SizeF(0, 0);
			int spacing = element.method_6();
			for(int index = 0; index < entries.Count; index++)
			{
				string text = entries.fVuKor3XA(index).dSJN7OMu2();
				if(entries.fVuKor3XA(index).IsDeleted)
					continue;
				SizeF textSize = TextMeasurer.MeasureWrappedText(context, text, element.method_0().Font, available);
				// The 2 * spacing padding matches the x advance in the one-row drawing pass of
				// DrawLegendItems.
				textSize.Width += 2 * spacing;
				size.Width += textSize.Width;
				if(size.Height < textSize.Height)
					size.Height = textSize.Height;
			}
			return size;
		}

		/// <summary>
		/// Symbol box for legend entries. When element.method_1().method_5() is true it is
		/// element.method_12(); otherwise it is element.method_10() wide by method_15() high.
		/// </summary>
		internal static SizeF GetDefaultItemSize(RenderContext context, ChartElement element)
		{
			if(element.method_1().method_5())
				return element.method_12();
				
			return new SizeF(element.method_10(), element.method_0().method_15());
		}

		/// <summary>
		/// Largest single wrapped entry among the non-deleted ones. Width and height are maximised
		/// separately, and each width includes 2 * spacing.
		/// </summary>
		internal static SizeF MeasureLegendColumn(RenderContext context, ChartElement element, SizeF available)
		{
			available = new SizeF(available.Width, available.Height);
			LegendEntryCollection2 entries = element.method_1();
			SizeF size = new SizeF(0, 0);
			int spacing = element.method_6();
			for(int index = 0; index < entries.Count; index++)
			{
				LegendEntry2 entry = entries.fVuKor3XA(index);
				if(entry.IsDeleted)
					continue;
				SizeF textSize = TextMeasurer.MeasureWrappedText(context, entry.dSJN7OMu2(), element.method_0().Font, available);
				textSize.Width += 2 * spacing;
				if(size.Width < textSize.Width)
					size.Width = textSize.Width;
					
				if(size.Height < textSize.Height)
					size.Height = textSize.Height;
			}
			return size;
		}

		/// <summary>
		/// Draws the legend inside element.method_0().cxa. It is clipped to that rectangle, uses
		/// either a single row or a balanced grid, and enforces minimum row gaps from element
		/// settings.
		/// </summary>
		internal static void DrawLegendItems(RenderContext context,  ChartElement element, bool flag, Series2 series)
		{
			element.method_0().fVuKor3XA();
			// The entries come from VdRu2fX6h, so entryCount can differ from the full collection
			// used when measuring.
			ArrayList entries = element.method_1().VdRu2fX6h(element.method_3(), flag);
			int entryCount = entries.Count;
			ChartArea area = element.method_0().cxf();
			element.method_0().NcLUQ2fDH();
				
			// In the grid, wrapped entry text may be at most a third of the chart height.
			float maxTextHeight = area.Height/3f;
			//标签图片
			SizeF symbolSize = GetDefaultItemSize(context, element);
			int padding =  element.method_8();
			int spacing = element.method_6();
			float singleLineGap = element.method_13();
			float multiLineGap = element.method_11();
			//每排存在多少项
			int columns = 1;
			//文字的行数
			int textLines = 1;
			int areaWidth = element.method_0().cxa.Width;
			int areaHeight = element.method_0().cxa.Height;

			//水平与垂直间距
			float gapX = 0;
			float gapY = 0;
			SizeF cellSize = SizeF.Empty;
			int itemWidth = 0;
			SizeF textLimit = SizeF.Empty;
			//计算单排排列的总大小
			SizeF rowSize = MeasureLegendRow(context, element, new SizeF(area.Width, area.Height));
			// One-row test: one symbol per entry plus the summed padded widths, against the area
			// width less padding.
			int totalWidth = (int)(symbolSize.Width * entries.Count + rowSize.Width);
			bool singleRow = false;
			if(totalWidth <= areaWidth - padding)
			{
				//内容不超出区域,直接绘制不用分割计算
				columns = entryCount;
				//右间距
				gapX = (float)(areaWidth - padding - totalWidth) / (float)(columns);
				//下间距
				gapY = (float)(areaHeight - element.method_0().method_15() * 1) / 1;

				// With zero entries, the float gap division gives a non-finite value without
				// throwing, and the loop below draws nothing.
				singleRow = true;
			}
			else
			{
				//说明需要进行分割
				//计算每行可用的宽度
				int availableWidth = element.method_0().cxa.Width - padding;
				//减去标签图片后可用的文字宽度
				int textWidth = availableWidth - (int)symbolSize.Width;
				//限制文字区域的宽高
				textLimit = new SizeF(textWidth, maxTextHeight);
				//最大区域
				cellSize = MeasureLegendColumn(context, element, textLimit);
				//内容+最大区域宽度
				itemWidth = (int) (symbolSize.Width + cellSize.Width);
				//计算可用的列数
				columns = MathHelper.G9n8NNPJQ((float) availableWidth / (float) (itemWidth));
				//至少要有一列
				if(columns < 1)
					columns = 1;
					
				//计算需要的行数
				int rows = MathHelper.T9psCURnb((float) entryCount/(float)columns);
				//按行数平均分配列数
				if(rows > 1 && columns > rows)
				{
					// Evens out the rows. Example: 10 entries with 8 columns and rows 2 gives
					// Ceiling(10 / 2) = 5, so the layout is two rows of 5 rather than 8 and 2.
					int balancedColumns = (int)Math.Ceiling((double)((float)entryCount/(float)rows));
					if(balancedColumns < columns)
						columns = balancedColumns;
				}

				//计算最终右间距
				gapX = (float)(availableWidth - itemWidth * columns)/(float)columns;
				//计算最终下间距
				gapY = (float)(areaHeight - cellSize.Height * rows)/rows;
				//文字的行数
				textLines = MathHelper.T9psCURnb(cellSize.Height/element.method_0().method_15());
			}

			// A negative horizontal gap is clamped to 0, so overflowing cells touch but are not
			// pulled together.
			if(gapX < 0)
				gapX = 0;
				
			//根据文字行数确定最小行间距
			if(textLines > 1)
			{
				// Wrapped multi-line text requires the larger minimum row gap. Single-line text
				// uses the smaller one.
				if(gapY < multiLineGap)
					gapY = multiLineGap;
			}
			else if(gapY < singleLineGap)
				gapY = singleLineGap;
				
			//计算整个标签的绘制坐标
			float x = element.method_0().cxa.X;
			float y = element.method_0().cxa.Y;
			x += padding;
			x += (float)gapX/2;
			y += (float)gapY/2;
			// The graphics state is saved before clipping to the legend area, and restored after
			// the loop.
			GraphicsState state =  context.SaveState();
			context.GetClipBounds();
			context.SetClip(element.method_0().cxa);
			StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic);
			// Drawing stops at the first entry whose top is already below the legend area.
			for(int index = 0; index < entries.Count; index++)
			{
				LegendEntry2 entry = (LegendEntry2)entries[index];
				//超出绘制区则不再绘制
				if(y > element.method_0().cxa.Bottom)
					break;

				RectangleF symbolBounds = new RectangleF(x, y, symbolSize.Width, symbolSize.Height);
				DrawLegendItemMarker(context, element, symbolBounds, entry);
				string text = entry.dSJN7OMu2();
				//这里进行文字绘制
				//调整到绘制标签的右侧进行绘制
				PointF textOrigin = new PointF(x + symbolSize.Width + spacing, y);
				// One-row entries are drawn unbounded at a point. The text is then re-measured
				// against the area size (at least one line tall) to work out how far x must move.
				if(singleRow)
				{
					context.DrawStringWithFormat(text, entry.Font, new SolidBrush(entry.FontColor), textOrigin.X, textOrigin.Y, stringFormat);
					//设置绘制区域
					Size drawSize = element.method_0().cxa.Size;
					//保证至少能容纳一行文字
					if(drawSize.Height < element.method_0().method_15())
						drawSize.Height = MathHelper.DuNYBLqfi(element.method_0().method_15() + 1);
					SizeF textSize = TextMeasurer.MeasureWrappedFromSize(context, text, entry.Font, drawSize);
					//增加间距
					x += symbolSize.Width + textSize.Width + 2 * spacing;
					x += (float)gapX;
				}
				else
				{
					// Grid text is drawn inside the textLimit box, so long names wrap there. x
					// moves by the fixed cell width, and every columns entries the layout wraps to
					// the next row.
					float limitWidth = MathHelper.T9psCURnb(textLimit.Width);
					float limitHeight = MathHelper.T9psCURnb(textLimit.Height);
					RectangleF textBounds = new RectangleF(textOrigin.X, textOrigin.Y, limitWidth, limitHeight);
					context.DrawString(text, entry.Font, new SolidBrush(entry.FontColor), textBounds, stringFormat);
					x += itemWidth;
					x += (float)gapX;
					//一排满了则换行
					if((index + 1) % columns == 0)
					{
						//回到行首
						x  = element.method_0().cxa.X + padding + (float)gapX/2;
						//下移高度
						y += cellSize.Height;
						y += gapY;
					}
				}
			}

			//恢复绘图状态
			context.RestoreState(state);
		}

		/// <summary>
		/// Draws the key for one legend entry. Trendline entries get a plain line. Series entries
		/// get an ellipse, a line with a marker, or a box, depending on series flags. Other sources
		/// draw nothing.
		/// </summary>
		internal static void DrawLegendItemMarker(RenderContext context,  ChartElement element, RectangleF bounds, LegendEntry2 entry)
		{
			int maxLineWidth = GetMarkerLineWidth(element);
			// The line width is capped by GetMarkerLineWidth. The cap is applied to the object
			// returned by Clone().
			if(entry.T9psCURnb() == LegendEntrySource.Trendline)
			{
				//使用线段绘制
				PointF start = new PointF(bounds.X, bounds.Y + bounds.Height/2);
				PointF end = new PointF(bounds.Right, bounds.Y + bounds.Height/2);
				HighLowLineSet line = (HighLowLineSet)entry.method_2().GetLine().Clone();
				if(line.Bu1BrvLAh() > maxLineWidth)
					line.method_0().Width = maxLineWidth;
				line.G9n8NNPJQ(start, end);
			}
			else if(entry.T9psCURnb() == LegendEntrySource.Series)
			{
				//使用标记直线/图形
				Series2 series = entry.method_0();
				HighLowLineSet line = (HighLowLineSet)series.method_5().Clone();
				if(line.Bu1BrvLAh() > maxLineWidth)
					line.method_0().Width = maxLineWidth;
					
				// The ellipse diameter comes from element.method_10() rather than from bounds, and
				// the ellipse is centred vertically in bounds.
				if(series.method_35())
				{
					float size = element.method_10();
					RectangleF ellipseBounds = new RectangleF(bounds.X, bounds.Y + (bounds.Height - size)/2, size, size);
					GraphicsPath path = new GraphicsPath();
					path.AddEllipse(ellipseBounds);
					series.GetArea().AddPath(path);
					line.xL6MwJ0e0(path);
				}
				else if(series.method_26())
				{
					if(line.ZHq0kgJmR())
						line.T9psCURnb(bounds.X, bounds.Y + bounds.Height/2, bounds.X + bounds.Width, bounds.Y + bounds.Height/2);
					// MarkerStyle.None returns after the line, so no marker is drawn.
					if(series.method_7().MarkerStyle == MarkerStyle.None)
						return;
					float centerX = bounds.X + bounds.Width/2;
					float centerY = bounds.Y + bounds.Height/2;
					float markerSize;
					// A zero or oversized marker is replaced by bounds.Height * MarkerScale. Any
					// other size is kept.
					if(series.method_7().MarkerSize == 0)
						markerSize = bounds.Height * ChartDefaults.MarkerScale;
					else if(series.method_7().MarkerSize <= bounds.Height * ChartDefaults.MarkerScale)
						markerSize = series.method_7().MarkerSize;
					else
						markerSize = bounds.Height * ChartDefaults.MarkerScale;

					series.method_7().EkUTeF2tJ(centerX, centerY, markerSize);
				}
				else
				{
					//直方图
					float width = bounds.Width;
					// The box spans the full key width, but its height is element.method_10(),
					// centred on the middle of bounds.
					float height = element.method_10();
					RectangleF boxBounds = new RectangleF(bounds.X, bounds.Y + bounds.Height/2 - height/2, width, height);
					series.GetArea().AddRectangleF(boxBounds);
					line.fVuKor3XA(boxBounds);
				}
			}
		}

		/// <summary>
		/// Width cap for key lines. It is 1 while method_15() is at most 8. Otherwise it grows with
		/// how far the font size exceeds 8.
		/// </summary>
		private static int GetMarkerLineWidth(ChartElement element)
		{
			if(element.method_0().method_15() <= 8)
				return 1;
			int fontExtra = MathHelper.DuNYBLqfi(element.method_0().Font.Size) - 8;
			int width = MathHelper.T9psCURnb(fontExtra/5d) * 2;
			// Remainders 1 and 2 of fontExtra / 5 keep the even width. Any other remainder,
			// including a negative one, adds 1.
			switch (fontExtra%5)
			{
				case 1:
				case 2:
					return width;
				default:
					return width + 1;
			}
		}
	}
}
