/*
 * Lays out and draws a 3D chart inside the chart's width and height. LayoutChart starts from a
 * plot rectangle inside the outer margin and shrinks it in turn for the title, legend, frame, axis
 * titles, data table and tick labels. After most of these changes it calls
 * ChartRenderer.LayoutDataSeries again, so the series layout matches the current rectangle before
 * the next measurement. RenderChart runs LayoutChart first, then fills the plot area, gives each
 * data label the frame's inner size, draws the series for the chart type, and draws axis labels,
 * titles, data table and legend. GetWallCorners, GetAxisEdgePoints and GetAnchorPoint project the
 * same floor rectangle from Rotation and Elevation, and the layout steps use their points to
 * decide where labels and titles fit.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using AxisRendering;
using SeriesRendering;
using ChartLayout;
using PlotArea3D;
using AxisLayoutMath;
using ChartAreaRendering;
using Charting.DataLabels;
using Charting.Rendering;
using PieLabelLayouts;
using TextRendering;
using ChartRenderModels;
using K4Ld4pbvwoO4Bpf2Sna;
using ChartSeriesLists;
using ChartAxisModel;
using DataLabelSettings;
using FormattingMode = ChartFormattingModes.FormattingMode;

namespace ChartLayout
{
	/// <summary>
	/// Has no instance fields and every member is static, so the struct only groups the layout and
	/// drawing routines.
	/// </summary>
	internal struct ChartLayoutEngine
	{
		/// <summary>
		/// Gap kept between each chart edge and the first plot rectangle, read from
		/// AxisLayout.ChartMargin.
		/// </summary>
		private static int outerMargin;

		private static int titleSpacing;

		/// <summary>
		/// Two-pixel inset taken from each side of the plot rectangle before series layout, also
		/// used as the gap under titles and beside the data table.
		/// </summary>
		private static int innerPadding;

		/// <summary>
		/// Runs once before the first use of the type; the margins are copied into the int fields,
		/// so later changes to the AxisLayout values do not reach them.
		/// </summary>
		static ChartLayoutEngine()
		{
			outerMargin = AxisLayout.ChartMargin;
			titleSpacing = AxisLayout.TitleGap;
			innerPadding = 2;
		}

		/// <summary>
		/// Mutates the chart in place: names, axis scales, title and legend bounds, frame and plot
		/// rectangle, data table bounds and the series layout. The steps depend on their order,
		/// because each later measurement reads the rectangle or projection that the earlier steps
		/// left behind.
		/// </summary>
		internal static void LayoutChart(ChartModel chart)
		{
			// When the feature flag tested here is set, nothing is laid out.
			if (Resources2.FeatureFlags.IsSet(8540))
			{
				return;
			}
			RenderTargets.RenderContext context = chart.GetRenderContext();
			chart.GetRenderContext().GetTextRenderingHint();
			ChartSeriesList seriesCollection = chart.GetSeries();
			// Stops at once for a chart with no series or with no points in any data series, so
			// later code can read the first series by index without a count check.
			if (chart.GetSeries().Count == 0 || AxisLayout.GetMaxPointCount(chart.GetSeries().GetDataSeries()) == 0)
			{
				return;
			}
			if (chart.NSeries.GetPrimary().Count > 0)
			{
				chart.GetSeries().HasPrimary = true;
			}
			if (chart.NSeries.GetSecondary().Count > 0)
			{
				chart.GetSeries().HasSecondary = true;
			}
			// Category names and series names for both axis groups are built before BuildLabelText
			// runs.
			chart.GetSeries().SetPrimaryCategories(AxisLayout.BuildCategoryNames(chart.GetSeries().GetPrimarySeries()));
			chart.GetSeries().SetSecondaryCategories(AxisLayout.BuildCategoryNames(chart.GetSeries().GetSecondarySeries()));
			chart.GetSeries().SetPrimaryNames(AxisLayout.BuildSeriesNames(chart.GetSeries().GetPrimarySeries()));
			chart.GetSeries().SetSecondaryNames(AxisLayout.BuildSeriesNames(chart.GetSeries().GetSecondarySeries()));
			// BuildLabelText returns a message, and any non-empty message aborts the layout with
			// an ArgumentException carrying that text.
			string error = AxisLayout.BuildLabelText(chart);
			if (error != "")
			{
				throw new ArgumentException(error);
			}
			// Pie settings, axis font scaling and gap width are applied before the axis defaults
			// are worked out from the first series.
			ApplyPieSettings(chart);
			AxisLayout.ScaleAxisFonts(chart);
			ApplyBarGapWidth(chart);
			AxisMath.ApplyAxisDefaults(chart.GetCategoryAxis(), chart.GetValueAxis(), chart.GetSeries(), chart.GetSeries().GetAt(0));
			// For types accepted by IsHorizontalBarType, Elevation and Rotation are clamped to
			// 0..44. A rotation of 60 becomes 44, so Rotation / 45 is 0 for these charts.
			bool isAxisChart = AxisLayout.IsHorizontalBarType(chart.Type);
			bool hasSeriesAxis = ChartRenderer.IsCategoryBasedType(chart);
			if (isAxisChart)
			{
				if (chart.Elevation < 0)
				{
					chart.Elevation = 0;
				}
				if (chart.Elevation > 44)
				{
					chart.Elevation = 44;
				}
				if (chart.Rotation < 0)
				{
					chart.Rotation = 0;
				}
				if (chart.Rotation > 44)
				{
					chart.Rotation = 44;
				}
			}
			// Without a series axis, its title is cleared and the axis hidden, so the later
			// series-axis title and label branches skip it.
			if (!hasSeriesAxis)
			{
				chart.GetSeriesAxis().GetTitle().Text = "";
				chart.GetSeriesAxis().IsVisible = false;
			}
			int spacing = AxisLayout.TitleGap;
			// Starts the plot rectangle inside the outer margin. With a margin of 10 on a 400×300
			// chart it is (10, 10, 380, 280). A negative height is clamped to 0; the width is left
			// as computed.
			Rectangle plotRect = new Rectangle(outerMargin, outerMargin, chart.Width - outerMargin * 2, chart.Height - outerMargin * 2);
			if (plotRect.Height < 0)
			{
				plotRect.Height = 0;
			}
			if (chart.GetTitle().HasText())
			{
				// The title is measured inside a box 80% of the plot rectangle's size.
				SizeF maxSize = new SizeF
				{
					Width = plotRect.Width * 0.8f,
					Height = plotRect.Height * 0.8f
				};
				Size titleSize = LabelPainter.MeasureLabelText(context, chart.GetTitle(), maxSize);
				// Centres the title over the full chart width at the top margin. The plot is then
				// pushed down by the title height plus the gap: a 30 px title with a 5 px gap
				// moves Y down 35 and reduces the height by 35.
				chart.GetTitle().GetFrame().Bounds.X = (chart.Width - titleSize.Width) / 2;
				chart.GetTitle().GetFrame().Bounds.Y = outerMargin;
				chart.GetTitle().GetFrame().Bounds.Size = titleSize;
				plotRect.Y += titleSize.Height + spacing;
				plotRect.Height -= titleSize.Height + spacing;
			}
			// The choice is stored on the legend so RenderChart later takes the same legend branch
			// as this layout.
			bool showSeriesLabels = LabelPlacer.ShouldShowSeriesLabels(chart);
			chart.GetLegend().ShowSeriesLabels = showSeriesLabels;
			AxisLayout.ApplyPointColors(chart);
			if (chart.IsLegendShown)
			{
				// Except for 3D pies and series-label legends, the legend gets axis scale items
				// and is placed with PositionLabelArea; otherwise PositionLegendArea uses the
				// first series. Both take plotRect by ref and may shrink it.
				if (chart.Type != ChartEnums.ChartType2.ExplodedPie3D && chart.Type != ChartEnums.ChartType2.Pie3D && !showSeriesLabels)
				{
					AxisLayout.BuildAxisScaleItems(chart);
					LabelPlacer.PositionLabelArea(context, chart.GetLegend(), ref plotRect);
				}
				else
				{
					ChartSeries firstSeries = (ChartSeries)chart.GetSeries().GetSeriesList()[0];
					LabelPlacer.PositionLegendArea(context, chart.GetLegend(), firstSeries, ref plotRect);
				}
			}
			PieLabelLayout.PadLabelBounds(chart, ref plotRect);
			chart.GetFrame().Bounds = new Rectangle(plotRect.X, plotRect.Y, plotRect.Width, plotRect.Height);
			// With a manual frame, the outer bounds come from the plot area's outer rectangle and
			// the frame is clipped so its right and bottom stay within 4000. X = 3900 with Width =
			// 300 gives Width = 100.
			if (!chart.GetFrame().IsAutomatic())
			{
				chart.SetOuterBounds(chart.GetPlotArea().GetOuterRectangle());
				if (chart.GetFrame().Width + chart.GetFrame().X > 4000)
				{
					chart.GetFrame().Width = 4000 - chart.GetFrame().X;
				}
				if (chart.GetFrame().Height + chart.GetFrame().Y > 4000)
				{
					chart.GetFrame().Height = 4000 - chart.GetFrame().Y;
				}
				// The plot rectangle is then taken from the frame's inner rectangle and moved 5 px
				// right and down.
				plotRect.X = chart.GetFrame().GetInnerLeft();
				plotRect.Y = chart.GetFrame().GetInnerTop();
				plotRect.Width = chart.GetFrame().GetInnerWidth();
				plotRect.Height = chart.GetFrame().GetInnerHeight();
				plotRect.X += 5;
				plotRect.Y += 5;
				// Keeps a 5 px gap to the chart's right and bottom edges. On a 400 wide chart with
				// X = 50 and Width = 360, the right edge 410 plus 5 passes 400, so Width becomes
				// 345.
				if (plotRect.Right + 5 > chart.Width)
				{
					plotRect.Width = chart.Width - 5 - plotRect.X;
				}
				if (plotRect.Bottom + 5 > chart.Height)
				{
					plotRect.Height = chart.Height - 5 - plotRect.Y;
				}
				// 3D pies are refit to their elevation, and the outer bounds are then rebuilt with
				// the same formula the automatic branch uses.
				if (chart.Type == ChartEnums.ChartType2.Pie3D || chart.Type == ChartEnums.ChartType2.ExplodedPie3D)
				{
					PieLabelLayout.FitBoundsToElevation(ref plotRect, chart, 0);
					int inset = AxisLayout.PlotPadding;
					chart.SetOuterBounds(new Rectangle(plotRect.X - inset, plotRect.Y - inset, AxisMath.Round(plotRect.Width * (1f - 2f * inset / chart.Width)), AxisMath.Round(plotRect.Height * (1f - 2f * inset / chart.Height))));
				}
				chart.GetFrame().Bounds = new Rectangle(plotRect.X, plotRect.Y, plotRect.Width, plotRect.Height);
			}
			else
			{
				// The outer bounds start one inset left of and above the plot, and each size is
				// scaled by (1 - 2·inset / chart size) in float arithmetic. An inset of 10 on a
				// 400 wide chart turns a 380 plot width into round(380 × 0.95) = 361.
				int inset = AxisLayout.PlotPadding;
				chart.SetOuterBounds(new Rectangle(plotRect.X - inset, plotRect.Y - inset, AxisMath.Round(plotRect.Width * (1f - 2f * inset / chart.Width)), AxisMath.Round(plotRect.Height * (1f - 2f * inset / chart.Height))));
			}
			chart.SetPlotRectangle(new RectangleF((float)plotRect.X, (float)plotRect.Y, (float)plotRect.Width, (float)plotRect.Height));
			chart.GetFrame().Bounds = new Rectangle(plotRect.X, plotRect.Y, plotRect.Width, plotRect.Height);
			double rangeStart;
			double rangeEnd;
			// The value range is read once here; it is reused when the value axis is rescaled or
			// rebuilt later.
			bool hasRange = AxisLayout.GetValueRange(seriesCollection.GetDataSeries(), out rangeStart, out rangeEnd, chart.GetValueAxis());
			// The auto-scale flags are captured before LayoutAxis runs and restored from these
			// copies if the scale is rebuilt near the end.
			bool autoScale = chart.GetValueAxis().GetAutoScale();
			bool autoMajorUnit = chart.GetValueAxis().GetAutoMajorUnit();
			bool autoMinimum = chart.GetValueAxis().GetAutoMinimum();
			bool autoMaximum = chart.GetValueAxis().GetAutoMaximum();
			double savedEnd = rangeEnd;
			double savedStart = rangeStart;
			// LayoutAxis takes the range end before the range start.
			AxisLayout.LayoutAxis(context, chart.GetValueAxis(), rangeEnd, rangeStart, hasRange, chart.GetValueAxis().ScaleItems, chart.Type, plotRect, isAxisChart, seriesCollection.GetAt(0));
			AxisLayout.PopulateCategoryAxis(context, chart.GetCategoryAxis(), chart.GetCategoryAxis().ScaleItems, plotRect, chart.Type, seriesCollection, isAxisChart);
			if (hasSeriesAxis)
			{
				PopulateSeriesAxis(chart);
			}
			// Insets the plot on all four sides, so width and height each drop by 4 before the
			// first series layout.
			plotRect.X += innerPadding;
			plotRect.Y += innerPadding;
			plotRect.Width -= 2 * innerPadding;
			plotRect.Height -= 2 * innerPadding;
			ChartRenderer.LayoutDataSeries(chart, plotRect, isAxisChart);
			AxisLabelRenderer.PrepareAxisLabels(chart);
			// Snapshot of the plot before axis titles shrink it. LayoutAxisTitle measures
			// left-side room and some title positions against this rectangle.
			Rectangle initialRect = new Rectangle(plotRect.X, plotRect.Y, plotRect.Width, plotRect.Height);
			// Each title step runs only while the plot still has area, the title has text and the
			// axis is visible. The category title is handled before the value title.
			if (!AxisMath.IsEmptyArea(plotRect) && chart.GetCategoryAxis().GetTitle().HasText() && chart.GetCategoryAxis().IsVisible)
			{
				LayoutAxisTitle(context, chart.GetCategoryAxis(), initialRect, ref plotRect, isAxisChart);
			}
			if (!AxisMath.IsEmptyArea(plotRect) && chart.GetValueAxis().GetTitle().HasText() && chart.GetValueAxis().IsVisible)
			{
				LayoutAxisTitle(context, chart.GetValueAxis(), initialRect, ref plotRect, isAxisChart);
			}
			if (!AxisMath.IsEmptyArea(plotRect))
			{
				if (hasSeriesAxis && chart.GetSeriesAxis().GetTitle().HasText() && chart.GetSeriesAxis().IsVisible)
				{
					LayoutSeriesAxisTitle(context, chart.GetSeriesAxis(), ref plotRect);
				}
			}
			bool titleOnLeft = false;
			// Rotation / 45 picks the view quadrant, for example 100 → 2 and 360 → 8. The layout
			// treats quadrants 0, 3, 4, 7 and 8 as one group and 1, 2, 5 and 6 as the other.
			int quadrant = chart.Rotation / 45;
			// Data table layout: the measured table size plus one row height gives the table
			// height. A 60 px table with 15 px rows is 75 px tall.
			if (!AxisMath.IsEmptyArea(plotRect) && chart.IsDataTableShown)
			{
				AxisLayout.CreateLegendEntries(chart);
				Size tableSize = ChartPainter.MeasureDataTable(context, chart.GetDataTable(), plotRect);
				chart.GetDataTable().SetTableSize(tableSize);
				int rowHeight = ChartPainter.MeasureDataTableHeight(context, chart.GetDataTable(), plotRect);
				chart.GetDataTable().SetRowHeight(rowHeight);
				int tableHeight = tableSize.Height + rowHeight;
				chart.GetDataTable().Bounds.Height = tableHeight;
				GetWallCorners(chart);
				// For elevated charts not accepted by IsHorizontalBarType, quadrants 1, 2, 5 and 6
				// put the table below the plot, offset right by the measured table width.
				// Quadrants 0, 3, 4, 7 and 8 take the table's height plus padding off the plot,
				// narrow it by the table width, and switch off the category axis tick labels and
				// tick marks.
				if (chart.Elevation > 0 && !isAxisChart)
				{
					if (quadrant == 1 || quadrant == 2 || quadrant == 5 || quadrant == 6)
					{
						plotRect.Height -= tableHeight;
						chart.GetDataTable().Bounds.X = plotRect.X + tableSize.Width;
						chart.GetDataTable().Bounds.Y = plotRect.Bottom;
						chart.GetDataTable().Bounds.Width = plotRect.Width - tableSize.Width;
					}
					else if (quadrant == 0 || quadrant == 3 || quadrant == 4 || quadrant == 7 || quadrant == 8)
					{
						plotRect.Height -= tableHeight + innerPadding;
						plotRect.X += tableSize.Width;
						plotRect.Width -= tableSize.Width;
						chart.GetCategoryAxis().TickLabelPosition = Enums.TickLabelPosition.None;
						chart.GetCategoryAxis().MajorTickMark = TickMarkStyle.TickMarkKind.None;
						chart.GetCategoryAxis().MinorTickMark = TickMarkStyle.TickMarkKind.None;
					}
				}
				else
				{
					// At zero or negative elevation, or for IsHorizontalBarType charts, the table
					// always sits directly under the shrunken plot.
					plotRect.Height -= tableHeight;
					chart.GetDataTable().Bounds.X = plotRect.X + tableSize.Width;
					chart.GetDataTable().Bounds.Y = plotRect.Bottom;
					chart.GetDataTable().Bounds.Width = plotRect.Width - tableSize.Width;
				}
				ChartRenderer.LayoutDataSeries(chart, plotRect, isAxisChart);
			}
			// Reference rectangle for the tick-label overflow checks below; plotRect keeps
			// shrinking while this stays fixed.
			Rectangle axisRect = new Rectangle(plotRect.X, plotRect.Y, plotRect.Width, plotRect.Height);
			int categoryCount = chart.GetSeries().GetCategoryCount();
			// The tick length adds the tick label style's value to the major and minor tick
			// lengths, then adds 0.5 and truncates to round. 3.2 + 4 + 2 gives 9.
			Size seriesLabelSize = AxisLabelRenderer.MeasureAxisLabels(context, chart.GetSeriesAxis(), plotRect, seriesCollection.Count, false, seriesCollection.GetAt(0));
			int seriesTickLength = (int)(chart.GetSeriesAxis().GetTickLabelStyle().method_1() + chart.GetSeriesAxis().GetMajorTickLength() + chart.GetSeriesAxis().GetMinorTickLength() + 0.5);
			// Trims the plot so the series axis tick labels stay at least one gap inside axisRect
			// on every side. With axisRect.Right = 390, a gap of 5 and labels ending at 400, the
			// width drops by 15.
			if (!AxisMath.IsEmptyArea(plotRect) && chart.GetSeriesAxis().TickLabelPosition != Enums.TickLabelPosition.None && chart.GetSeriesAxis().IsVisible)
			{
				if (hasSeriesAxis)
				{
					Rectangle labelBounds = AxisLabelRenderer.GetTickLabelsBounds(context, chart.GetSeriesAxis(), categoryCount, isAxisChart);
					if (!labelBounds.IsEmpty && labelBounds.Width > 0 && labelBounds.Height > 0)
					{
						int margin = spacing;
						if (labelBounds.Right > axisRect.Right - margin)
						{
							plotRect.Width -= labelBounds.Right - (axisRect.Right - margin);
						}
						if (labelBounds.Bottom > axisRect.Bottom - margin)
						{
							plotRect.Height -= labelBounds.Bottom - (axisRect.Bottom - margin);
						}
						if (labelBounds.X < axisRect.X + margin)
						{
							int shift = axisRect.X + margin - labelBounds.X;
							plotRect.X += shift;
							plotRect.Width -= shift;
						}
						if (labelBounds.Y < axisRect.Y + margin)
						{
							int shift = axisRect.Y + margin - labelBounds.Y;
							plotRect.Y += shift;
							plotRect.Height -= shift;
						}
					}
					ChartRenderer.LayoutDataSeries(chart, plotRect, false);
				}
			}
			Size valueLabelSize = AxisLabelRenderer.MeasureValueAxisLabels(context, chart.GetValueAxis(), seriesCollection.GetAt(0), isAxisChart);
			if (!AxisMath.IsEmptyArea(plotRect))
			{
				if (chart.GetValueAxis().TickLabelPosition != Enums.TickLabelPosition.None && chart.GetValueAxis().IsVisible)
				{
					// When the anchor corner is left of the projection centre, the room between
					// the plot's left edge and the anchor, less the value title width, must fit
					// the labels. Otherwise the plot moves right by the full label width. Anchor
					// at 60, plot at 20 and a 15 px title leave 25, so 40 px labels shift the plot
					// 40.
					if (!isAxisChart)
					{
						PointF anchor = GetAnchorPoint(chart);
						if (anchor.X < chart.GetProjection().GetCenterX())
						{
							int space = (int)(anchor.X - plotRect.X);
							if (!titleOnLeft)
							{
								space -= chart.GetValueAxis().GetTitle().GetFrame().Bounds.Size.Width;
							}
							if (space < valueLabelSize.Width)
							{
								plotRect.X += valueLabelSize.Width;
								plotRect.Width -= valueLabelSize.Width;
							}
						}
						else
						{
							int space = (int)(plotRect.Right - anchor.X);
							if (space < valueLabelSize.Width)
							{
								plotRect.Width -= valueLabelSize.Width;
							}
						}
						// Vertically, half a label height is kept below the anchor at elevation ≥
						// 0. Below zero elevation, half a label height is kept above the
						// projection's top instead.
						if (chart.Elevation >= 0)
						{
							if (chart.GetClientBounds().Bottom - anchor.Y < valueLabelSize.Height / 2)
							{
								plotRect.Height -= valueLabelSize.Height / 2;
							}
						}
						else if (anchor.Y - chart.GetProjection().GetHeight() - chart.GetClientBounds().Y < valueLabelSize.Height / 2)
						{
							plotRect.Y += valueLabelSize.Height / 2;
							plotRect.Height -= valueLabelSize.Height / 2;
						}
					}
					else
					{
						// For IsHorizontalBarType charts, the value labels sit under the front
						// wall corner. A plot bottom of 300, a corner at 290 and 16 px labels
						// leave 10 px, so the height drops by 6.
						PointF[] corners = GetWallCorners(chart);
						int labelHeight = valueLabelSize.Height;
						if (plotRect.Bottom - (int)corners[0].Y < labelHeight)
						{
							plotRect.Height = plotRect.Height - labelHeight + (plotRect.Bottom - (int)corners[0].Y);
						}
					}
					ChartRenderer.LayoutDataSeries(chart, plotRect, isAxisChart);
				}
			}
			if (isAxisChart)
			{
				// With auto scale on, the value axis is rescaled to the now-final projected width
				// and its labels are measured again against that scale.
				if (autoScale)
				{
					AxisLayout.UpdateAxisScaling(chart.GetValueAxis(), savedEnd, savedStart, chart.Type, chart.GetProjection().GetWidth(), isAxisChart, seriesCollection.GetAt(0), autoMinimum, autoMaximum, autoScale);
					AxisLabelRenderer.MeasureValueAxisLabels(context, chart.GetValueAxis(), seriesCollection.GetAt(0), isAxisChart);
				}
			}
			Size categoryLabelSize = AxisLabelRenderer.MeasureAxisLabels(context, chart.GetCategoryAxis(), plotRect, categoryCount, isAxisChart, seriesCollection.GetAt(0));
			int categoryTickLength = (int)(chart.GetCategoryAxis().GetTickLabelStyle().method_1() + chart.GetCategoryAxis().GetMajorTickLength() + chart.GetCategoryAxis().GetMinorTickLength() + 0.5);
			// Multi-level categories scale the tick length by the level count plus one. 9 px with
			// 2 levels gives 27 px.
			if (chart.GetSeries().GetCategoryLevels() != null)
			{
				categoryTickLength += categoryTickLength * chart.GetSeries().GetCategoryLevels().Length;
			}
			if (!AxisMath.IsEmptyArea(plotRect) && chart.GetCategoryAxis().TickLabelPosition != Enums.TickLabelPosition.None && chart.GetCategoryAxis().IsVisible)
			{
				// The overflow check for charts not accepted by IsHorizontalBarType matches the
				// series-axis check, against the same fixed axisRect.
				if (!isAxisChart)
				{
					Rectangle labelBounds = AxisLabelRenderer.GetTickLabelsBounds(context, chart.GetCategoryAxis(), categoryCount, isAxisChart);
					if (!labelBounds.IsEmpty && labelBounds.Width > 0 && labelBounds.Height > 0)
					{
						int margin = spacing;
						if (labelBounds.Right > axisRect.Right - margin)
						{
							plotRect.Width -= labelBounds.Right - (axisRect.Right - margin);
						}
						if (labelBounds.Bottom > axisRect.Bottom - margin)
						{
							plotRect.Height -= labelBounds.Bottom - (axisRect.Bottom - margin);
						}
						if (labelBounds.X < axisRect.X + margin)
						{
							int shift = axisRect.X + margin - labelBounds.X;
							plotRect.X += shift;
							plotRect.Width -= shift;
						}
						if (labelBounds.Y < axisRect.Y + margin)
						{
							int shift = axisRect.Y + margin - labelBounds.Y;
							plotRect.Y += shift;
							plotRect.Height -= shift;
						}
					}
				}
				else
				{
					// For IsHorizontalBarType charts the category labels sit left of the anchor.
					// If the gap from axisRect's left edge is less than the label width plus tick
					// length, the plot moves right by that whole amount.
					PointF anchor = GetAnchorPoint(chart);
					int needed = categoryLabelSize.Width + categoryTickLength;
					int available = (int)(anchor.X - axisRect.X);
					if (available < needed)
					{
						plotRect.X += needed;
						plotRect.Width -= needed;
					}
				}
				ChartRenderer.LayoutDataSeries(chart, plotRect, isAxisChart);
			}
			// After the plot has narrowed, table rows may wrap taller. Only growth is handled: a
			// shorter row height leaves the table as it is.
			if (!AxisMath.IsEmptyArea(plotRect) && chart.IsDataTableShown)
			{
				int rowHeight = ChartPainter.MeasureDataTableHeight(context, chart.GetDataTable(), plotRect);
				if (rowHeight > chart.GetDataTable().GetRowHeight())
				{
					int growth = rowHeight - chart.GetDataTable().GetRowHeight();
					chart.GetDataTable().SetRowHeight(rowHeight);
					chart.GetDataTable().Bounds.Height += growth;
					GetWallCorners(chart);
					// Growth is taken off the plot and the table moves up by the same amount. In
					// quadrants 0, 3, 4, 7 and 8 of elevated charts the table is moved by the
					// final placement step instead, and the category tick labels stay off.
					if (chart.Elevation > 0 && !isAxisChart)
					{
						if (quadrant == 1 || quadrant == 2 || quadrant == 5 || quadrant == 6)
						{
							plotRect.Height -= growth;
							chart.GetDataTable().Bounds.Y -= growth;
						}
						else if (quadrant == 0 || quadrant == 3 || quadrant == 4 || quadrant == 7 || quadrant == 8)
						{
							plotRect.Height -= growth + innerPadding;
							chart.GetCategoryAxis().TickLabelPosition = Enums.TickLabelPosition.None;
							chart.GetCategoryAxis().MajorTickMark = TickMarkStyle.TickMarkKind.None;
							chart.GetCategoryAxis().MinorTickMark = TickMarkStyle.TickMarkKind.None;
						}
					}
					else
					{
						plotRect.Height -= growth;
						chart.GetDataTable().Bounds.Y -= growth;
					}
					ChartRenderer.LayoutDataSeries(chart, plotRect, isAxisChart);
				}
			}
			// If the value labels need more length than the projection gives the axis, the scale
			// is rebuilt. The projection's width is used for IsHorizontalBarType charts and its
			// height otherwise.
			if (!AxisMath.IsEmptyArea(plotRect) && chart.GetValueAxis().IsVisible)
			{
				int labelsLength = AxisLayout.MeasureLabelsLength(context, chart.GetValueAxis(), isAxisChart, chart.GetSeries().GetAt(0), plotRect);
				int available = 0;
				if (isAxisChart)
				{
					available = AxisMath.CeilToInt(chart.GetProjection().GetWidth());
				}
				else
				{
					available = AxisMath.CeilToInt(chart.GetProjection().GetHeight());
				}
				// A rebuild needs auto scale, more than three scale items, and a non-zero
				// available length. For example, 8 labels totalling 220 px on a 180 px axis
				// trigger one.
				if (autoScale && chart.GetValueAxis().ScaleItems.Count > 3 && labelsLength > available && available != 0)
				{
					// Clears the old items and restores the captured auto flags, then lays the
					// axis out again from the original range. It uses the current plot and the
					// first series' chart type.
					chart.GetValueAxis().ScaleItems.Clear();
					chart.GetValueAxis().SetAutoScale(autoScale);
					chart.GetValueAxis().SetAutoMajorUnit(autoMajorUnit);
					chart.GetValueAxis().SetAutoMinimum(autoMinimum);
					chart.GetValueAxis().SetAutoMaximum(autoMaximum);
					AxisLayout.LayoutAxis(context, chart.GetValueAxis(), rangeEnd, rangeStart, hasRange, chart.GetValueAxis().ScaleItems, chart.GetSeries().GetAt(0).GetChartType(), plotRect, isAxisChart, chart.GetSeries().GetAt(0));
				}
			}
			// From here titles only get their final positions; the plot rectangle no longer
			// changes.
			if (!AxisMath.IsEmptyArea(plotRect) && chart.GetCategoryAxis().GetTitle().HasText() && chart.GetCategoryAxis().IsVisible)
			{
				PositionAxisTitle(chart.GetCategoryAxis(), plotRect, isAxisChart, valueLabelSize, categoryLabelSize, categoryTickLength);
			}
			if (!AxisMath.IsEmptyArea(plotRect) && chart.GetValueAxis().GetTitle().HasText() && chart.GetValueAxis().IsVisible)
			{
				PositionAxisTitle(chart.GetValueAxis(), plotRect, isAxisChart, valueLabelSize, categoryLabelSize, categoryTickLength);
			}
			if (!AxisMath.IsEmptyArea(plotRect) && chart.GetSeriesAxis().GetTitle().HasText() && chart.GetSeriesAxis().IsVisible)
			{
				// The series labels' extent is widened by the tick length when tick labels are
				// shown, and that sum is projected to give the title's offset from the axis edge.
				Size labelSize = seriesLabelSize;
				if (chart.GetSeriesAxis().TickLabelPosition != Enums.TickLabelPosition.None)
				{
					labelSize.Width += seriesTickLength;
				}
				PointF[] edge = GetAxisEdgePoints(chart);
				// A horizontal edge centres the title on the edge's midpoint, at elevation ≥ 0
				// only. A slanted edge places it left of the midpoint in quadrants 3 and 7 and
				// right of it in 0, 4 and 8, with Y at the midpoint.
				if (edge[0].Y == edge[1].Y)
				{
					if (chart.Elevation >= 0)
					{
						chart.GetSeriesAxis().GetTitle().GetFrame().Bounds.X = (int)((edge[0].X + edge[1].X) / 2f - chart.GetSeriesAxis().GetTitle().GetFrame().Bounds.Width / 2);
					}
				}
				else
				{
					switch (quadrant)
					{
						case 3:
						case 7:
							chart.GetSeriesAxis().GetTitle().GetFrame().Bounds.X = (int)(Math.Abs(edge[0].X + edge[1].X) / 2f - chart.GetSeriesAxis().GetTitle().GetFrame().Bounds.Width - GetProjectedExtent(chart, labelSize));
							break;
						case 0:
						case 4:
						case 8:
							chart.GetSeriesAxis().GetTitle().GetFrame().Bounds.X = (int)(Math.Abs(edge[0].X + edge[1].X) / 2f + GetProjectedExtent(chart, labelSize));
							break;
					}
					chart.GetSeriesAxis().GetTitle().GetFrame().Bounds.Y = (int)(Math.Abs(edge[0].Y + edge[1].Y) / 2f);
				}
			}
			// Final placement of the data table for elevated charts in quadrants 0, 3, 4, 7 and 8.
			// The table starts at the leftmost of the two front corners and spans the distance
			// between them.
			if (!AxisMath.IsEmptyArea(plotRect) && chart.IsDataTableShown && !isAxisChart)
			{
				PointF[] corners = GetWallCorners(chart);
				if (chart.Elevation > 0 && (quadrant == 0 || quadrant == 3 || quadrant == 4 || quadrant == 7 || quadrant == 8))
				{
					int index = corners[0].X < corners[1].X ? 0 : 1;
					chart.GetDataTable().Bounds.X = (int)corners[index].X;
					chart.GetDataTable().Bounds.Y = (int)corners[index].Y;
					chart.GetDataTable().Bounds.Width = (int)Math.Abs(corners[1].X - corners[0].X);
				}
			}
		}

		/// <summary>
		/// Each call lays the chart out again through LayoutChart and then draws it. The
		/// empty-chart test is repeated after layout, so nothing is drawn when there are no series
		/// or points.
		/// </summary>
		internal static void RenderChart(ChartModel chart)
		{
			if (Resources2.FeatureFlags.IsSet(8544))
			{
				return;
			}
			LayoutChart(chart);
			RenderTargets.RenderContext context = chart.GetRenderContext();
			TextRenderingHint textRenderingHint = chart.GetRenderContext().GetTextRenderingHint();
			ChartSeriesList seriesCollection = chart.GetSeries();
			if (chart.GetSeries().Count == 0 || AxisLayout.GetMaxPointCount(chart.GetSeries().GetDataSeries()) == 0)
			{
				return;
			}
			bool isAxisChart = AxisLayout.IsHorizontalBarType(chart.Type);
			// The inner rectangle is computed here because InnerBounds is read below for the plot
			// bounds and the label container sizes.
			chart.GetFrame().CalculateInnerRectangle();
			int categoryCount = chart.GetSeries().GetCategoryCount();
			// Both value axis positions come from the projection: the horizontal one from its left
			// edge and width, the vertical one from CenterY minus Height and the height. The
			// category axis position is computed for the vertical span first, then the horizontal
			// span.
			float horizontalPosition = AxisLayout.ComputeValueAxisPosition(chart.GetValueAxis(), (int)chart.GetProjection().GetLeft(), (int)chart.GetProjection().GetWidth(), isAxisChart);
			double crossAt = chart.GetValueAxis().CrossAt;
			float verticalPosition = AxisLayout.ComputeValueAxisPosition(chart.GetValueAxis(), (int)(chart.GetProjection().GetCenterY() - chart.GetProjection().GetHeight()), (int)chart.GetProjection().GetHeight(), isAxisChart);
			AxisLayout.ComputeCategoryAxisPosition(chart.GetCategoryAxis(), (int)(chart.GetProjection().GetCenterY() - chart.GetProjection().GetHeight()), (int)chart.GetProjection().GetHeight(), isAxisChart, chart.GetSeries());
			AxisLayout.ComputeCategoryAxisPosition(chart.GetCategoryAxis(), (int)chart.GetProjection().GetLeft(), (int)chart.GetProjection().GetWidth(), isAxisChart, chart.GetSeries());
			ChartSeries firstSeries = (ChartSeries)chart.GetSeries().GetSeriesList()[0];
			// The plot area is drawn unless the first series has no fill, in which case its fill
			// is cleared instead.
			if (firstSeries.HasNoFill())
			{
				chart.GetPlotArea().ClearFill();
			}
			else
			{
				AreaRenderer.Render(context, chart.GetPlotArea());
			}
			Rectangle plotBounds = chart.GetFrame().InnerBounds;
			// Every series label and every point label gets the frame's inner width and height as
			// its container size before any series is drawn.
			for (int i = 0; i < seriesCollection.Count; i++)
			{
				DataLabel seriesLabel = seriesCollection.GetAt(i).GetDataLabels();
				seriesLabel.GetFormat().SetContainerWidth(chart.GetFrame().InnerBounds.Width);
				seriesLabel.GetFormat().SetContainerHeight(chart.GetFrame().InnerBounds.Height);
				for (int j = 0; j < seriesCollection[i].Points.Count; j++)
				{
					DataLabel pointLabel = seriesCollection.GetAt(i).GetPoints().GetPoint(j).GetDataLabel();
					pointLabel.GetFormat().SetContainerWidth(chart.GetFrame().InnerBounds.Width);
					pointLabel.GetFormat().SetContainerHeight(chart.GetFrame().InnerBounds.Height);
				}
			}
			// The generic 3D series pass always runs. The type-specific drawing below is skipped
			// when the frame is collapsed, and chart types not listed draw nothing extra here.
			ChartRenderer.DrawSeries3D(context, chart, isAxisChart);
			if (!chart.GetFrame().IsCollapsed())
			{
				switch (chart.Type)
				{
					case ChartEnums.ChartType2.Area3D:
						AreaSeriesDrawing.SeriesDrawing.Draw3DBarSeries(context, chart, verticalPosition, crossAt, categoryCount);
						break;
					case ChartEnums.ChartType2.StackedArea3D:
						AreaSeriesDrawing.SeriesDrawing.Draw3DStackedBars(context, chart, verticalPosition, crossAt, categoryCount, false);
						break;
					case ChartEnums.ChartType2.PercentArea3D:
						// The percent variant uses the same stacked routine as the stacked one,
						// with the final argument true.
						AreaSeriesDrawing.SeriesDrawing.Draw3DStackedBars(context, chart, verticalPosition, crossAt, categoryCount, true);
						break;
					case ChartEnums.ChartType2.Line3D:
						BarSeriesDrawing.DrawLinePoints(context, chart, verticalPosition, crossAt, categoryCount);
						break;
					case ChartEnums.ChartType2.Pie3D:
					case ChartEnums.ChartType2.ExplodedPie3D:
						PieLabelLayout.LayoutPieLabels(context, chart);
						break;
					case ChartEnums.ChartType2.ClusteredColumn3D:
					case ChartEnums.ChartType2.ClusteredCylinderColumn:
					case ChartEnums.ChartType2.ClusteredConeColumn:
					case ChartEnums.ChartType2.ClusteredPyramidColumn:
						BarSeriesDrawing.RenderClusteredBars(context, chart, verticalPosition, crossAt, categoryCount);
						break;
					case ChartEnums.ChartType2.StackedColumn3D:
					case ChartEnums.ChartType2.StackedCylinderColumn:
					case ChartEnums.ChartType2.StackedConeColumn:
					case ChartEnums.ChartType2.StackedPyramidColumn:
						BarSeriesDrawing.RenderStackedBars(context, chart, crossAt, categoryCount);
						break;
					case ChartEnums.ChartType2.PercentColumn3D:
					case ChartEnums.ChartType2.PercentCylinderColumn:
					case ChartEnums.ChartType2.PercentConeColumn:
					case ChartEnums.ChartType2.PercentPyramidColumn:
						BarSeriesDrawing.DrawClusteredColumns(context, chart, crossAt, categoryCount);
						break;
					case ChartEnums.ChartType2.ClusteredBar3D:
					case ChartEnums.ChartType2.ClusteredCylinderBar:
					case ChartEnums.ChartType2.ClusteredConeBar:
					case ChartEnums.ChartType2.ClusteredPyramidBar:
						ColumnShapeBuilder.DrawClusteredShapes(context, chart, horizontalPosition, crossAt, categoryCount);
						break;
					case ChartEnums.ChartType2.StackedBar3D:
					case ChartEnums.ChartType2.StackedCylinderBar:
					case ChartEnums.ChartType2.StackedConeBar:
					case ChartEnums.ChartType2.StackedPyramidBar:
						ColumnShapeBuilder.DrawStackedShapes(context, chart, crossAt, categoryCount);
						break;
					case ChartEnums.ChartType2.PercentBar3D:
					case ChartEnums.ChartType2.PercentCylinderBar:
					case ChartEnums.ChartType2.PercentConeBar:
					case ChartEnums.ChartType2.PercentPyramidBar:
						ColumnShapeBuilder.DrawPercentStackedShapes(context, chart, crossAt, categoryCount);
						break;
					case ChartEnums.ChartType2.Column3D:
					case ChartEnums.ChartType2.CylinderColumn:
					case ChartEnums.ChartType2.ConeColumn:
					case ChartEnums.ChartType2.PyramidColumn:
						BarSeriesDrawing.DrawDepthColumns(context, chart, verticalPosition, crossAt, categoryCount);
						break;
				}
			}
			// Anti-aliased text is switched on for the axis labels only when both the chart area
			// font and the frame font are anti-aliased. The saved hint is put back afterwards
			// under the same test.
			if (chart.GetChartArea().GetFont().IsAntiAliased() && chart.GetFrame().GetFont().IsAntiAliased())
			{
				chart.GetRenderContext().SetTextRenderingHint(TextRenderingHint.AntiAlias);
			}
			if (chart.GetValueAxis().IsVisible)
			{
				// IsHorizontalBarType charts use their own routines for value and category labels.
				if (isAxisChart)
				{
					AxisLabelRenderer.DrawValueAxisLabels(context, chart.GetValueAxis());
				}
				else
				{
					AxisLabelRenderer.DrawTickLabels(context, chart.GetValueAxis());
				}
			}
			if (chart.GetCategoryAxis().IsVisible)
			{
				if (isAxisChart)
				{
					AxisLabelRenderer.DrawCategoryLabels(context, chart.GetCategoryAxis(), categoryCount, plotBounds);
				}
				else
				{
					AxisLabelRenderer.DrawAxis(context, chart.GetCategoryAxis(), categoryCount, plotBounds, isAxisChart);
				}
			}
			if (chart.GetSeriesAxis().IsVisible)
			{
				AxisLabelRenderer.DrawAxisLabels(context, chart.GetSeriesAxis());
			}
			if (chart.GetChartArea().GetFont().IsAntiAliased() && chart.GetFrame().GetFont().IsAntiAliased())
			{
				chart.GetRenderContext().SetTextRenderingHint(textRenderingHint);
			}
			// Axis titles and the chart title are drawn with the original text hint, after the
			// axis labels.
			if (chart.GetValueAxis().GetTitle().HasText() && chart.GetValueAxis().IsVisible)
			{
				DrawAxisTitle(chart, context, chart.GetValueAxis());
			}
			if (chart.GetCategoryAxis().GetTitle().HasText() && chart.GetCategoryAxis().IsVisible)
			{
				DrawAxisTitle(chart, context, chart.GetCategoryAxis());
			}
			if (chart.GetSeriesAxis().GetTitle().HasText() && chart.GetSeriesAxis().IsVisible)
			{
				DrawAxisTitle(chart, context, chart.GetSeriesAxis());
			}
			if (chart.GetTitle().HasText())
			{
				LabelPainter.DrawLabel(chart, chart.GetTitle());
			}
			// The data table repeats the anti-alias switch around its own drawing.
			if (chart.IsDataTableShown)
			{
				if (chart.GetChartArea().GetFont().IsAntiAliased() && chart.GetFrame().GetFont().IsAntiAliased())
				{
					chart.GetRenderContext().SetTextRenderingHint(TextRenderingHint.AntiAlias);
				}
				ChartPainter.PaintDataTable(context, chart.GetDataTable(), isAxisChart);
				if (chart.GetChartArea().GetFont().IsAntiAliased() && chart.GetFrame().GetFont().IsAntiAliased())
				{
					chart.GetRenderContext().SetTextRenderingHint(textRenderingHint);
				}
			}
			// The legend's test uses the legend text font instead of the frame font. The
			// ShowSeriesLabels value stored during layout picks the same drawing branch that was
			// used to size the legend.
			if (chart.IsLegendShown)
			{
				if (chart.GetChartArea().GetFont().IsAntiAliased() && chart.GetLegend().GetTextFormat().GetFont().IsAntiAliased())
				{
					chart.GetRenderContext().SetTextRenderingHint(TextRenderingHint.AntiAlias);
				}
				if (chart.Type != ChartEnums.ChartType2.ExplodedPie3D && chart.Type != ChartEnums.ChartType2.Pie3D && !chart.GetLegend().ShowSeriesLabels)
				{
					LabelPlacer.DrawLegendLabels(context, chart.GetLegend(), isAxisChart, firstSeries);
				}
				else
				{
					LabelPlacer.DrawColumnLabels(context, chart.GetLegend(), firstSeries);
				}
				if (chart.GetChartArea().GetFont().IsAntiAliased() && chart.GetLegend().GetTextFormat().GetFont().IsAntiAliased())
				{
					chart.GetRenderContext().SetTextRenderingHint(textRenderingHint);
				}
			}
		}

		/// <summary>
		/// Runs only when the feature flag tested here is set and the chart is a 3D pie or exploded
		/// 3D pie.
		/// </summary>
		private static void ApplyPieSettings(ChartModel chart)
		{
			if (!Resources2.FeatureFlags.IsSet(8548))
			{
				return;
			}
			if (chart.Type != ChartEnums.ChartType2.Pie3D && chart.Type != ChartEnums.ChartType2.ExplodedPie3D)
			{
				return;
			}
			// Inside the loop over series, series that use varied colours get IsColorVaried set.
			// The data table and both axes are hidden, axis titles cleared and all four axis
			// number formats set to General.
			foreach (ChartSeries series in chart.GetSeries())
			{
				if (series.UsesVariedColors())
				{
					series.IsColorVaried = true;
				}
				chart.IsDataTableShown = false;
				chart.GetCategoryAxis().IsVisible = false;
				chart.GetCategoryAxis().GetTitle().Text = "";
				chart.GetValueAxis().IsVisible = false;
				chart.GetValueAxis().GetTitle().Text = "";
				chart.GetCategoryAxis().GetMajorFormat().Formatting = FormattingMode.General;
				chart.GetCategoryAxis().GetMinorFormat().Formatting = FormattingMode.General;
				chart.GetValueAxis().GetMajorFormat().Formatting = FormattingMode.General;
				chart.GetValueAxis().GetMinorFormat().Formatting = FormattingMode.General;
			}
			// Clamps pie elevation to 1..90, so 0 becomes 1 and 120 becomes 90.
			if (chart.Elevation < 1)
			{
				chart.Elevation = 1;
			}
			if (chart.Elevation > 90)
			{
				chart.Elevation = 90;
			}
		}

		/// <summary>
		/// Projects the floor rectangle of the 3D box around the projection centre and returns its
		/// four corners. Returns null when the feature flag tested here is set.
		/// </summary>
		internal static PointF[] GetWallCorners(ChartModel chart)
		{
			if (Resources2.FeatureFlags.IsSet(8552))
			{
				return null;
			}
			PointF origin = new PointF(chart.GetProjection().GetCenterX(), chart.GetProjection().GetCenterY());
			// Folds the rotation into 0..45. 70 gives 20 and 130 gives 40. This angle controls the
			// sideways skew of the depth edges.
			int angle = chart.Rotation % 90;
			if (angle >= 45)
			{
				angle = 90 - angle;
			}
			int quadrant = chart.Rotation / 45;
			float front;
			float side;
			// Quadrants 0, 3, 4, 7 and 8 show the width along the front and the depth to the side;
			// the other quadrants swap them.
			if (quadrant == 0 || quadrant == 3 || quadrant == 4 || quadrant == 7 || quadrant == 8)
			{
				front = chart.GetProjection().GetWidth();
				side = chart.GetProjection().GetDepth();
			}
			else
			{
				front = chart.GetProjection().GetDepth();
				side = chart.GetProjection().GetWidth();
			}
			// Converts degrees to radians. With a 100 px side, a 30° fold gives skew 50, and 30°
			// elevation gives rise 50.
			float skew = side * (float)Math.Sin(angle * 3.141592653589793 / 180.0);
			float rise = side * (float)Math.Sin(chart.Elevation * 3.141592653589793 / 180.0);
			PointF[] points = new PointF[4];
			PointF[] corners = new PointF[4];
			// Each case spreads the corners so the horizontal extent front + skew is centred on
			// origin X and the vertical extent rise is centred on origin Y.
			switch (quadrant)
			{
				case 0:
				case 8:
					points[0].X = origin.X - (front + skew) / 2f;
					points[1].X = points[0].X + front;
					points[2].X = points[1].X + skew;
					points[3].X = points[0].X + skew;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y - rise;
					points[3].Y = points[2].Y;
					// corners[0] and corners[1] are the front edge, the one at origin.Y + rise/2,
					// the lower one on screen at positive elevation since GDI+ Y grows downward.
					// In quadrants 0, 3, 4, 7 and 8 both share a Y, so the edge is horizontal; in
					// 1, 2, 5 and 6 they differ and the edge slants. Callers test this with
					// corners[0].Y == corners[1].Y.
					corners[0] = points[0];
					corners[1] = points[1];
					corners[2] = points[3];
					corners[3] = points[2];
					break;
				case 1:
					points[0].X = origin.X - (front + skew) / 2f;
					points[1].X = points[0].X + skew;
					points[2].X = points[1].X + front;
					points[3].X = points[0].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y + rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					corners[0] = points[0];
					corners[1] = points[1];
					corners[2] = points[3];
					corners[3] = points[2];
					break;
				case 2:
					points[1].X = origin.X - (front + skew) / 2f;
					points[0].X = points[1].X + skew;
					points[2].X = points[1].X + front;
					points[3].X = points[0].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y + rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					corners[0] = points[3];
					corners[1] = points[2];
					corners[2] = points[0];
					corners[3] = points[1];
					break;
				case 3:
					points[1].X = origin.X - (front + skew) / 2f;
					points[0].X = points[1].X + front;
					points[2].X = points[1].X + skew;
					points[3].X = points[2].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y + rise;
					points[3].Y = points[2].Y;
					corners[0] = points[3];
					corners[1] = points[2];
					corners[2] = points[0];
					corners[3] = points[1];
					break;
				case 4:
					points[0].X = origin.X + (front + skew) / 2f;
					points[1].X = points[0].X - front;
					points[2].X = points[1].X - skew;
					points[3].X = points[2].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y + rise;
					points[3].Y = points[2].Y;
					corners[0] = points[3];
					corners[1] = points[2];
					corners[2] = points[0];
					corners[3] = points[1];
					break;
				case 5:
					points[0].X = origin.X + (front + skew) / 2f;
					points[1].X = points[0].X - skew;
					points[2].X = points[1].X - front;
					points[3].X = points[0].X - front;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y - rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					corners[0] = points[3];
					corners[1] = points[2];
					corners[2] = points[0];
					corners[3] = points[1];
					break;
				case 6:
					points[1].X = origin.X + (front + skew) / 2f;
					points[0].X = points[1].X - skew;
					points[2].X = points[1].X - front;
					points[3].X = points[0].X - front;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y - rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					corners[0] = points[0];
					corners[1] = points[1];
					corners[2] = points[3];
					corners[3] = points[2];
					break;
				case 7:
					points[1].X = origin.X + (front + skew) / 2f;
					points[0].X = points[1].X - front;
					points[2].X = points[1].X - skew;
					points[3].X = points[2].X - front;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y - rise;
					points[3].Y = points[2].Y;
					corners[0] = points[0];
					corners[1] = points[1];
					corners[2] = points[3];
					corners[3] = points[2];
					break;
			}
			// A quadrant outside 0..8 matches no case, and the corners stay at (0, 0).
			return corners;
		}

		/// <summary>
		/// Uses the same projection as GetWallCorners but returns the two ends of one side edge.
		/// Quadrants 0 to 3 and 8 use points 1 and 2, quadrants 4 to 7 use points 0 and 3. The edge
		/// is horizontal in quadrants 1, 2, 5 and 6 and slanted otherwise, the reverse of the
		/// wall-corner edge. Returns null when the feature flag tested here is set.
		/// </summary>
		internal static PointF[] GetAxisEdgePoints(ChartModel chart)
		{
			if (Resources2.FeatureFlags.IsSet(8556))
			{
				return null;
			}
			PointF origin = new PointF(chart.GetProjection().GetCenterX(), chart.GetProjection().GetCenterY());
			int angle = chart.Rotation % 90;
			if (angle >= 45)
			{
				angle = 90 - angle;
			}
			int quadrant = chart.Rotation / 45;
			float front;
			float side;
			if (quadrant == 0 || quadrant == 3 || quadrant == 4 || quadrant == 7 || quadrant == 8)
			{
				front = chart.GetProjection().GetWidth();
				side = chart.GetProjection().GetDepth();
			}
			else
			{
				front = chart.GetProjection().GetDepth();
				side = chart.GetProjection().GetWidth();
			}
			float skew = side * (float)Math.Sin(angle * 3.141592653589793 / 180.0);
			float rise = side * (float)Math.Sin(chart.Elevation * 3.141592653589793 / 180.0);
			PointF[] points = new PointF[4];
			PointF[] edge = new PointF[2];
			switch (quadrant)
			{
				case 0:
				case 8:
					points[0].X = origin.X - (front + skew) / 2f;
					points[1].X = points[0].X + front;
					points[2].X = points[1].X + skew;
					points[3].X = points[0].X + skew;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y - rise;
					points[3].Y = points[2].Y;
					edge[0] = points[1];
					edge[1] = points[2];
					break;
				case 1:
					points[0].X = origin.X - (front + skew) / 2f;
					points[1].X = points[0].X + skew;
					points[2].X = points[1].X + front;
					points[3].X = points[0].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y + rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					edge[0] = points[1];
					edge[1] = points[2];
					break;
				case 2:
					points[1].X = origin.X - (front + skew) / 2f;
					points[0].X = points[1].X + skew;
					points[2].X = points[1].X + front;
					points[3].X = points[0].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y + rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					edge[0] = points[1];
					edge[1] = points[2];
					break;
				case 3:
					points[1].X = origin.X - (front + skew) / 2f;
					points[0].X = points[1].X + front;
					points[2].X = points[1].X + skew;
					points[3].X = points[2].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y + rise;
					points[3].Y = points[2].Y;
					edge[0] = points[1];
					edge[1] = points[2];
					break;
				case 4:
					points[0].X = origin.X + (front + skew) / 2f;
					points[1].X = points[0].X - front;
					points[2].X = points[1].X - skew;
					points[3].X = points[2].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y + rise;
					points[3].Y = points[2].Y;
					edge[0] = points[0];
					edge[1] = points[3];
					break;
				case 5:
					points[0].X = origin.X + (front + skew) / 2f;
					points[1].X = points[0].X - skew;
					points[2].X = points[1].X - front;
					points[3].X = points[0].X - front;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y - rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					edge[0] = points[0];
					edge[1] = points[3];
					break;
				case 6:
					points[1].X = origin.X + (front + skew) / 2f;
					points[0].X = points[1].X - skew;
					points[2].X = points[1].X - front;
					points[3].X = points[0].X - front;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y - rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					edge[0] = points[0];
					edge[1] = points[3];
					break;
				case 7:
					points[1].X = origin.X + (front + skew) / 2f;
					points[0].X = points[1].X - front;
					points[2].X = points[1].X - skew;
					points[3].X = points[2].X - front;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y - rise;
					points[3].Y = points[2].Y;
					edge[0] = points[0];
					edge[1] = points[3];
					break;
			}
			return edge;
		}

		/// <summary>
		/// Returns one front corner of the same projected floor. Its Y is origin.Y + rise/2 in
		/// every matched case. Even quadrants give the leftmost X and odd ones the rightmost, so
		/// callers compare X with the projection centre to see which side the axis is on. Returns
		/// an empty point when the feature flag tested here is set, or when no case matches.
		/// </summary>
		internal static PointF GetAnchorPoint(ChartModel chart)
		{
			if (Resources2.FeatureFlags.IsSet(8560))
			{
				return default(PointF);
			}
			PointF origin = new PointF(chart.GetProjection().GetCenterX(), chart.GetProjection().GetCenterY());
			int angle = chart.Rotation % 90;
			if (angle >= 45)
			{
				angle = 90 - angle;
			}
			int quadrant = chart.Rotation / 45;
			float front;
			float side;
			if (quadrant == 0 || quadrant == 3 || quadrant == 4 || quadrant == 7 || quadrant == 8)
			{
				front = chart.GetProjection().GetWidth();
				side = chart.GetProjection().GetDepth();
			}
			else
			{
				front = chart.GetProjection().GetDepth();
				side = chart.GetProjection().GetWidth();
			}
			float skew = side * (float)Math.Sin(angle * 3.141592653589793 / 180.0);
			float rise = side * (float)Math.Sin(chart.Elevation * 3.141592653589793 / 180.0);
			PointF[] points = new PointF[4];
			PointF anchor = PointF.Empty;
			switch (quadrant)
			{
				case 0:
				case 8:
					points[0].X = origin.X - (front + skew) / 2f;
					points[1].X = points[0].X + front;
					points[2].X = points[1].X + skew;
					points[3].X = points[0].X + skew;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y - rise;
					points[3].Y = points[2].Y;
					anchor = points[0];
					break;
				case 1:
					points[0].X = origin.X - (front + skew) / 2f;
					points[1].X = points[0].X + skew;
					points[2].X = points[1].X + front;
					points[3].X = points[0].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y + rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					anchor = points[2];
					break;
				case 2:
					points[1].X = origin.X - (front + skew) / 2f;
					points[0].X = points[1].X + skew;
					points[2].X = points[1].X + front;
					points[3].X = points[0].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y + rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					anchor = points[1];
					break;
				case 3:
					points[1].X = origin.X - (front + skew) / 2f;
					points[0].X = points[1].X + front;
					points[2].X = points[1].X + skew;
					points[3].X = points[2].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y + rise;
					points[3].Y = points[2].Y;
					anchor = points[3];
					break;
				case 4:
					points[0].X = origin.X + (front + skew) / 2f;
					points[1].X = points[0].X - front;
					points[2].X = points[1].X - skew;
					points[3].X = points[2].X + front;
					points[0].Y = origin.Y - rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y + rise;
					points[3].Y = points[2].Y;
					anchor = points[2];
					break;
				case 5:
					points[0].X = origin.X + (front + skew) / 2f;
					points[1].X = points[0].X - skew;
					points[2].X = points[1].X - front;
					points[3].X = points[0].X - front;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y - rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					anchor = points[0];
					break;
				case 6:
					points[1].X = origin.X + (front + skew) / 2f;
					points[0].X = points[1].X - skew;
					points[2].X = points[1].X - front;
					points[3].X = points[0].X - front;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y - rise;
					points[2].Y = points[1].Y;
					points[3].Y = points[0].Y;
					anchor = points[3];
					break;
				case 7:
					points[1].X = origin.X + (front + skew) / 2f;
					points[0].X = points[1].X - front;
					points[2].X = points[1].X - skew;
					points[3].X = points[2].X - front;
					points[0].Y = origin.Y + rise / 2f;
					points[1].Y = points[0].Y;
					points[2].Y = points[1].Y - rise;
					points[3].Y = points[2].Y;
					anchor = points[1];
					break;
			}
			return anchor;
		}

		/// <summary>
		/// Nothing is drawn when the frame of the axis's own chart is collapsed; that frame is read
		/// through the axis, not the chart argument.
		/// </summary>
		private static void DrawAxisTitle(ChartModel chart, RenderTargets.RenderContext context, Axis2 axis)
		{
			if (axis.GetChart().GetFrame().IsCollapsed())
			{
				return;
			}
			LabelPainter.DrawLabel(chart, axis.GetTitle());
		}

		/// <summary>
		/// Integer counterpart of the projection applied to a label box: the front size plus the
		/// side size skewed by the folded angle. A 40×12 box at rotation 30 is in quadrant 0, so 40
		/// + (int)(12 × sin 30°) = 46.
		/// </summary>
		private static int GetProjectedExtent(ChartModel chart, Size size)
		{
			int angle = chart.Rotation % 90;
			if (angle >= 45)
			{
				angle = 90 - angle;
			}
			int quadrant = chart.Rotation / 45;
			int front = 0;
			int side = 0;
			if (quadrant == 0 || quadrant == 3 || quadrant == 4 || quadrant == 7 || quadrant == 8)
			{
				front = size.Width;
				side = size.Height;
			}
			else
			{
				front = size.Height;
				side = size.Width;
			}
			int skew = (int)(side * Math.Sin(angle * 3.141592653589793 / 180.0));
			return front + skew;
		}

		/// <summary>
		/// Measures an axis title and shrinks plotRect by ref to make room. Flipping the flag for
		/// vertical axes makes true mean the title sits beside the projection and false mean it
		/// sits below. Returns without changes when the feature flag tested here is set.
		/// </summary>
		private static void LayoutAxisTitle(RenderTargets.RenderContext context, Axis2 axis, Rectangle initialRect, ref Rectangle plotRect, bool isAxisChart)
		{
			if (Resources2.FeatureFlags.IsSet(8564))
			{
				return;
			}
			bool originalAxisChart = isAxisChart;
			Size titleSize = Size.Empty;
			ChartModel chart = axis.GetChart();
			if (axis.GetDirection() == AxisDirection.AxisDirection.Vertical)
			{
				isAxisChart = !isAxisChart;
			}
			// Beside the projection, the title is measured within 80% of the plot. On the left
			// side, room is counted from the initial rectangle's left edge; if it is short, the
			// plot moves right by the title width. On the right side, a short gap pins the title
			// to the plot's right edge, vertically centred, and narrows the plot.
			if (isAxisChart)
			{
				SizeF maxSize = new SizeF
				{
					Width = plotRect.Width * 0.8f,
					Height = plotRect.Height * 0.8f
				};
				titleSize = LabelPainter.MeasureLabelText(chart.GetRenderContext(), axis.GetTitle(), maxSize);
				axis.GetTitle().GetFrame().Bounds.Size = titleSize;
				PointF anchor = GetAnchorPoint(chart);
				if (anchor.X < chart.GetProjection().GetCenterX())
				{
					int space = (int)(anchor.X - initialRect.X);
					if (space < titleSize.Width)
					{
						plotRect.X += titleSize.Width;
						plotRect.Width -= titleSize.Width;
					}
				}
				else
				{
					int space = (int)(plotRect.Right - anchor.X);
					if (space < titleSize.Width)
					{
						axis.GetTitle().GetFrame().Bounds.X = plotRect.Right - titleSize.Width;
						axis.GetTitle().GetFrame().Bounds.Y = plotRect.Y + (plotRect.Height - titleSize.Height) / 2;
						plotRect.Width -= titleSize.Width;
					}
				}
				ChartRenderer.LayoutDataSeries(chart, plotRect, isAxisChart);
				return;
			}
			// Below the projection, the room under the front wall edge must hold the title plus
			// padding. A plot bottom of 300, a corner at 290, a 20 px title and 2 px padding give
			// 10 < 22, so the height drops by 12.
			PointF[] corners = GetWallCorners(chart);
			// At zero elevation the title is measured within 80%×70% of the plot, and the method
			// returns without running the series layout again.
			if (chart.Elevation == 0)
			{
				SizeF maxSize = new SizeF
				{
					Width = plotRect.Width * 0.8f,
					Height = plotRect.Height * 0.7f
				};
				titleSize = LabelPainter.MeasureLabelText(context, axis.GetTitle(), maxSize);
				axis.GetTitle().GetFrame().Bounds.Size = titleSize;
				axis.GetTitle().GetFrame().Bounds.Y = plotRect.Bottom - titleSize.Height - innerPadding;
				int space = plotRect.Bottom - (int)corners[0].Y;
				if (space < titleSize.Height + innerPadding)
				{
					plotRect.Height -= titleSize.Height + innerPadding - space;
				}
				return;
			}
			if (chart.Elevation > 0)
			{
				if (corners[0].Y == corners[1].Y)
				{
					SizeF maxSize = new SizeF
					{
						Width = plotRect.Width * 0.8f,
						Height = plotRect.Height * 0.7f
					};
					titleSize = LabelPainter.MeasureLabelText(context, axis.GetTitle(), maxSize);
					axis.GetTitle().GetFrame().Bounds.Size = titleSize;
					int space = 0;
					// With a horizontal front edge, titles on IsHorizontalBarType charts sit at
					// the current plot bottom. Other charts place the title from the initial
					// rectangle's bottom, raised by four paddings.
					if (originalAxisChart)
					{
						axis.GetTitle().GetFrame().Bounds.Y = plotRect.Bottom - titleSize.Height - innerPadding;
					}
					else
					{
						axis.GetTitle().GetFrame().Bounds.Y = initialRect.Bottom - titleSize.Height - innerPadding * 4;
					}
					space = plotRect.Bottom - (int)corners[0].Y;
					if (space < titleSize.Height + innerPadding)
					{
						plotRect.Height -= titleSize.Height + innerPadding - space;
					}
				}
				else
				{
					// With a slanted edge the title box is limited to 30% of the plot. Quadrants 1
					// and 5 need room left of the edge midpoint, quadrants 2 and 6 need it to the
					// right, and any shortfall is taken from the plot's X or width.
					SizeF maxSize = new SizeF
					{
						Width = plotRect.Width * 0.3f,
						Height = plotRect.Height * 0.3f
					};
					titleSize = LabelPainter.MeasureLabelText(context, axis.GetTitle(), maxSize);
					axis.GetTitle().GetFrame().Bounds.Size = titleSize;
					int quadrant = chart.Rotation / 45;
					if (quadrant == 1 || quadrant == 5)
					{
						int middleX = (int)Math.Abs(corners[0].X + corners[1].X) / 2;
						if (middleX - plotRect.X < titleSize.Width)
						{
							int shift = titleSize.Width - (middleX - plotRect.X);
							plotRect.X += shift;
							plotRect.Width -= shift;
						}
					}
					else if (quadrant == 2 || quadrant == 6)
					{
						if (plotRect.Right - (int)Math.Abs(corners[0].X + corners[1].X) / 2 < titleSize.Width)
						{
							int shift = titleSize.Width - (plotRect.Right - (int)Math.Abs(corners[0].X + corners[1].X) / 2);
							plotRect.Width -= shift;
						}
					}
					// The bottom shortfall is measured from the edge's mid Y, and the cut adds
					// padding on top of it.
					if (plotRect.Bottom - (int)Math.Abs(corners[0].Y + corners[1].Y) / 2 < titleSize.Height)
					{
						plotRect.Height -= titleSize.Height + innerPadding - (plotRect.Bottom - (int)Math.Abs(corners[0].Y + corners[1].Y) / 2);
					}
				}
				ChartRenderer.LayoutDataSeries(chart, plotRect, isAxisChart);
				return;
			}
			// At negative elevation the title text is cleared, so later title steps and drawing
			// skip it.
			axis.GetTitle().Text = "";
		}

		/// <summary>
		/// Same steps as the below-the-projection case of LayoutAxisTitle, but measured against the
		/// axis side edge. Quadrants 3 and 7 need room left of its midpoint, quadrants 0, 4 and 8
		/// need it to the right. It runs only when the feature flag tested here is set.
		/// </summary>
		private static void LayoutSeriesAxisTitle(RenderTargets.RenderContext context, Axis2 axis, ref Rectangle plotRect)
		{
			if (!Resources2.FeatureFlags.IsSet(8568))
			{
				return;
			}
			Size titleSize = Size.Empty;
			ChartModel chart = axis.GetChart();
			PointF[] edge = GetAxisEdgePoints(chart);
			if (chart.Elevation == 0)
			{
				SizeF maxSize = new SizeF
				{
					Width = plotRect.Width * 0.8f,
					Height = plotRect.Height * 0.7f
				};
				titleSize = LabelPainter.MeasureLabelText(context, axis.GetTitle(), maxSize);
				axis.GetTitle().GetFrame().Bounds.Size = titleSize;
				axis.GetTitle().GetFrame().Bounds.Y = plotRect.Bottom - titleSize.Height - innerPadding;
				int space = plotRect.Bottom - (int)edge[0].Y;
				if (space < titleSize.Height + innerPadding)
				{
					plotRect.Height -= titleSize.Height + innerPadding - space;
				}
			}
			else if (chart.Elevation > 0)
			{
				if (edge[0].Y == edge[1].Y)
				{
					SizeF maxSize = new SizeF
					{
						Width = plotRect.Width * 0.8f,
						Height = plotRect.Height * 0.7f
					};
					titleSize = LabelPainter.MeasureLabelText(context, axis.GetTitle(), maxSize);
					axis.GetTitle().GetFrame().Bounds.Size = titleSize;
					int space = 0;
					axis.GetTitle().GetFrame().Bounds.Y = plotRect.Bottom - titleSize.Height - innerPadding;
					space = plotRect.Bottom - (int)edge[0].Y;
					if (space < titleSize.Height + innerPadding)
					{
						plotRect.Height -= titleSize.Height + innerPadding - space;
					}
				}
				else
				{
					SizeF maxSize = new SizeF
					{
						Width = plotRect.Width * 0.3f,
						Height = plotRect.Height * 0.3f
					};
					titleSize = LabelPainter.MeasureLabelText(context, axis.GetTitle(), maxSize);
					axis.GetTitle().GetFrame().Bounds.Size = titleSize;
					int quadrant = chart.Rotation / 45;
					if (quadrant == 3 || quadrant == 7)
					{
						int middleX = (int)Math.Abs(edge[0].X + edge[1].X) / 2;
						if (middleX - plotRect.X < titleSize.Width)
						{
							int shift = titleSize.Width - (middleX - plotRect.X);
							plotRect.X += shift;
							plotRect.Width -= shift;
						}
					}
					else if (quadrant == 0 || quadrant == 4 || quadrant == 8)
					{
						if (plotRect.Right - (int)Math.Abs(edge[0].X + edge[1].X) / 2 < titleSize.Width)
						{
							int shift = titleSize.Width - (plotRect.Right - (int)Math.Abs(edge[0].X + edge[1].X) / 2);
							plotRect.Width -= shift;
						}
					}
					if (plotRect.Bottom - (int)Math.Abs(edge[0].Y + edge[1].Y) / 2 < titleSize.Height)
					{
						plotRect.Height -= titleSize.Height + innerPadding - (plotRect.Bottom - (int)Math.Abs(edge[0].Y + edge[1].Y) / 2);
					}
				}
				ChartRenderer.LayoutDataSeries(chart, plotRect, false);
			}
			else
			{
				axis.GetTitle().Text = "";
			}
		}

		/// <summary>
		/// Sets the title's final X and Y from the settled plot and projection without shrinking
		/// the plot. Vertical axes use the value label size and flip the placement flag. Horizontal
		/// axes use the category label size, plus the tick length when tick labels are shown.
		/// Returns without changes when the feature flag tested here is set.
		/// </summary>
		private static void PositionAxisTitle(Axis2 axis, Rectangle plotRect, bool isAxisChart, Size valueLabelSize, Size categoryLabelSize, int tickLength)
		{
			if (Resources2.FeatureFlags.IsSet(8572))
			{
				return;
			}
			bool besideAxis = isAxisChart;
			Size labelSize = Size.Empty;
			ChartModel chart = axis.GetChart();
			if (axis.GetDirection() == AxisDirection.AxisDirection.Vertical)
			{
				labelSize = valueLabelSize;
				besideAxis = !isAxisChart;
			}
			else
			{
				labelSize = categoryLabelSize;
				if (axis.TickLabelPosition != Enums.TickLabelPosition.None)
				{
					labelSize.Width += tickLength;
				}
			}
			if (besideAxis)
			{
				Size titleSize = axis.GetTitle().GetFrame().Bounds.Size;
				PointF anchor = GetAnchorPoint(chart);
				// Left of the anchor, the title goes left of the labels, or straight next to the
				// anchor when tick labels are off. Its Y is centred on a point half the projection
				// height above the anchor.
				if (anchor.X < chart.GetProjection().GetCenterX())
				{
					if (axis.TickLabelPosition == Enums.TickLabelPosition.None)
					{
						axis.GetTitle().GetFrame().Bounds.X = (int)(anchor.X - titleSize.Width);
					}
					else
					{
						axis.GetTitle().GetFrame().Bounds.X = (int)(anchor.X - labelSize.Width - titleSize.Width);
					}
					axis.GetTitle().GetFrame().Bounds.Y = (int)(anchor.Y - chart.GetProjection().GetHeight() / 2f - titleSize.Height / 2);
					return;
				}
				// On the right side, when the title does not fit between the anchor and the plot's
				// right edge, the position set by LayoutAxisTitle is kept.
				int space = (int)(plotRect.Right - anchor.X);
				if (space < titleSize.Width)
				{
					return;
				}
				if (axis.TickLabelPosition == Enums.TickLabelPosition.None)
				{
					axis.GetTitle().GetFrame().Bounds.X = (int)anchor.X;
				}
				else
				{
					axis.GetTitle().GetFrame().Bounds.X = (int)(anchor.X + labelSize.Width);
				}
				axis.GetTitle().GetFrame().Bounds.Y = (int)(anchor.Y - chart.GetProjection().GetHeight() / 2f - titleSize.Height / 2);
				return;
			}
			PointF[] corners = GetWallCorners(chart);
			// A horizontal front edge only recentres X on its midpoint, at elevation ≥ 0, and
			// keeps the earlier Y.
			if (corners[0].Y == corners[1].Y)
			{
				if (chart.Elevation >= 0)
				{
					axis.GetTitle().GetFrame().Bounds.X = (int)((corners[0].X + corners[1].X) / 2f - axis.GetTitle().GetFrame().Bounds.Width / 2);
				}
				return;
			}
			// Rotations 45–89 and 225–269, quadrants 1 and 5, put the title left of the slanted
			// edge's midpoint by its width plus the projected label extent. Other rotations put it
			// right of the midpoint by that extent.
			if ((chart.Rotation >= 45 && chart.Rotation < 90) || (chart.Rotation >= 225 && chart.Rotation < 270))
			{
				axis.GetTitle().GetFrame().Bounds.X = (int)(Math.Abs(corners[0].X + corners[1].X) / 2f - axis.GetTitle().GetFrame().Bounds.Width - GetProjectedExtent(chart, labelSize));
			}
			else
			{
				axis.GetTitle().GetFrame().Bounds.X = (int)(Math.Abs(corners[0].X + corners[1].X) / 2f + GetProjectedExtent(chart, labelSize));
			}
			axis.GetTitle().GetFrame().Bounds.Y = (int)(Math.Abs(corners[0].Y + corners[1].Y) / 2f);
		}

		/// <summary>
		/// Appends each series name to the series axis scale items and sets a range of 0 to the
		/// series count. Three series with a tick spacing of 1 give 0..3, major unit 1 and minor
		/// unit 0.5. Returns without changes when the feature flag tested here is set.
		/// </summary>
		private static void PopulateSeriesAxis(ChartModel chart)
		{
			if (Resources2.FeatureFlags.IsSet(8576))
			{
				return;
			}
			Axis2 seriesAxis = chart.GetSeriesAxis();
			ArrayList scaleItems = chart.GetSeriesAxis().ScaleItems;
			IList seriesList = chart.GetSeries().GetSeriesList();
			for (int i = 0; i < seriesList.Count; i++)
			{
				ChartSeries series = (ChartSeries)seriesList[i];
				scaleItems.Add(series.GetName());
			}
			seriesAxis.MinValue = 0.0;
			seriesAxis.MaxValue = seriesList.Count;
			seriesAxis.MajorUnit = seriesAxis.TickMarkSpacing;
			seriesAxis.MinorUnit = seriesAxis.MajorUnit / 2.0;
		}

		/// <summary>
		/// Only stacked and percent 3D area charts get a gap width of 20; other types keep their
		/// own value.
		/// </summary>
		private static void ApplyBarGapWidth(ChartModel chart)
		{
			if (chart.Type == ChartEnums.ChartType2.StackedArea3D || chart.Type == ChartEnums.ChartType2.PercentArea3D)
			{
				chart.GapWidth = 20;
			}
		}
	}
}
