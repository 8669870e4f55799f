using System;
using System.Drawing;
using AxisEnums;
using ChartAxes;
using ChartEnums;
using ChartRendering;
using BubbleLayout;
using Charting.Axes;
using Charting.DataTables;
using ChartAxisModel;
using Data2;
using RenderTargets;
using Enums;
using Resources2;
using SeriesCollections;
using SeriesModel;
using TickMarkStyle;
using Utilities;
using ChartArea = ChartRenderModels.ChartModel;
using ChartSeriesLists;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using SeriesAxisGroups;
using AxisCrossTypes;

namespace ChartAreaLayout
{
	internal partial struct AxisLayoutHelper
	{
		/// <summary>
		/// Lays out the plot area in a fixed order: scales the axes, sizes and places the title,
		/// legend, axis titles and data table, shrinks the plot rectangle, and then sets each
		/// axis's start and end points. Later steps read the rectangle and the axis state left by
		/// earlier ones, so reordering the steps changes the layout.
		/// </summary>
		internal static void LayoutPlotArea(ChartArea chart)
		{
			// While feature 10020 is disabled, the method returns before touching the chart, so no
			// layout state is changed and IsCalculated is not set.
			if (FeatureFlags.IsDisabled(10020))
			{
				return;
			}
			RenderContext context = chart.GetRenderContext();
			ChartSeriesList seriesCollection = chart.GetSeries();
			// A chart with no series, or whose series all have zero points, gets no layout. Every
			// later step assumes there is at least one point to scale.
			if (chart.GetSeries().Count == 0 || GetMaxPointCount(chart.GetSeries().GetPointLists()) == 0)
			{
				return;
			}
			// An empty string means the series-to-axis assignment is valid. Any other text is
			// thrown as the ArgumentException message.
			string errorMessage = ValidateSeriesAxes(chart);
			if (errorMessage != "")
			{
				throw new ArgumentException(errorMessage);
			}
			ChartSeriesList primarySeries = new ChartSeriesList(chart);
			ChartSeriesList secondarySeries = new ChartSeriesList(chart);
			// Each series goes into exactly one group. Any axis group other than Primary is
			// treated as secondary.
			foreach (Series2 item in seriesCollection)
			{
				if (item.GetAxisGroup() == AxisGroup.Primary)
				{
					primarySeries.Add(item);
				}
				else
				{
					secondarySeries.Add(item);
				}
			}
			// When only the secondary axis group is in use and the secondary category axis is
			// hidden, both category axes are flagged to take labels from every series rather than
			// only their own group.
			if (!chart.GetSecondaryCategoryAxisOptions().IsVisible && IsSecondAxisOnly(chart))
			{
				chart.GetSecondaryCategoryAxis().UsesAllSeries = true;
				chart.GetCategoryAxis().UsesAllSeries = true;
			}
			ApplyAxisPlacement(chart, primarySeries, secondarySeries);
			ScaleAxisTextSizes(chart);
			// These flags must be set before the maxima and minima below are computed from the
			// same collections.
			if (chart.NSeries.GetPrimarySeries().Count > 0)
			{
				chart.GetSeries().HasCategoryValues = true;
			}
			if (chart.NSeries.GetDataValues().Count > 0)
			{
				chart.GetSeries().HasDataValues = true;
			}
			chart.GetSeries().SetCategoryMaximum(ComputeDataMaximum(chart.GetSeries().GetPrimarySeries()));
			chart.GetSeries().SetDataMaximum(ComputeDataMaximum(chart.GetSeries().GetDataValues()));
			chart.GetSeries().SetCategoryMinimum(ComputeDataMinimum(chart.GetSeries().GetPrimarySeries()));
			chart.GetSeries().SetDataMinimum(ComputeDataMinimum(chart.GetSeries().GetDataValues()));
			// This is the same condition as above, checked again after placement and text scaling.
			// The hidden secondary category axis takes the primary category axis settings so that
			// both groups share one category scale.
			if (!chart.GetSecondaryCategoryAxisOptions().IsVisible && IsSecondAxisOnly(chart))
			{
				CopyAxisSettings(chart.GetSecondaryCategoryAxisOptions(), chart.CategoryAxis);
				SyncSecondaryAxes(chart);
			}
			AxisLayoutMath.AxisMath.fh9ZDJdd9(chart.GetCategoryAxis(), chart.GetSeries().GetPrimaryCategoryData(), primarySeries);
			AxisLayoutMath.AxisMath.fh9ZDJdd9(chart.GetSecondaryCategoryAxis(), chart.GetSeries().GetSecondaryCategoryData(), secondarySeries);
			// The secondary group falls back to a default Column series when it is empty. Later
			// code can then read the chart type and scale flags of secondSeries without null
			// checks.
			Series2 firstSeries = primarySeries.GetItem(0);
			Series2 secondSeries = new Series2(chart, null, ChartType2.Column);
			if (secondarySeries.Count > 0)
			{
				secondSeries = (Series2)secondarySeries[0];
			}
			AxisLayoutMath.AxisMath.wddLJiAJv(chart.GetCategoryAxis(), chart.GetValueAxis(), primarySeries, firstSeries);
			AxisLayoutMath.AxisMath.wddLJiAJv(chart.GetSecondaryCategoryAxis(), chart.GetSecondaryValueAxis(), secondarySeries, secondSeries);
			// The rotated flags decide, for each group, whether the category axis runs vertically.
			// Every later choice of width versus height and X versus Y depends on them.
			bool isPrimaryRotated = IsHorizontalBarType(firstSeries.GetChartType());
			bool isSecondaryRotated = IsHorizontalBarType(secondSeries.GetChartType());
			SetAxisOrientation(chart, isPrimaryRotated, isSecondaryRotated);
			bool varyColors = LegendLayout.IsVariableColorSeries(chart);
			chart.GetLegend().VaryColors = varyColors;
			ColorSeries(chart);
			// The working rectangle starts as the whole chart inset by FirstValue on every side. For
			// example, a 400x300 area with FirstValue 5 becomes 390x290, offset by 5 and 5.
			Rectangle rect = new Rectangle(FirstValue + chart.GetClientBounds().X, FirstValue + chart.GetClientBounds().Y, chart.GetClientBounds().Width - FirstValue * 2, chart.GetClientBounds().Height - FirstValue * 2);
			if (chart.GetTitle().IsVisible())
			{
				// The title may use up to 80% of the width and half of the height of the working
				// rectangle.
				SizeF preferredSize = new SizeF((float)rect.Width * 8E-1f, (float)rect.Height * 0.5f);
				Size size = chart.GetTitle().GetPreferredSize(preferredSize);
				// The title is centred across the full chart width, not across the working
				// rectangle.
				chart.GetTitle().GetFrame().Bounds.X = (chart.Width - size.Width) / 2;
				chart.GetTitle().GetFrame().Bounds.Y = chart.GetClientBounds().Y + FirstValue;
				chart.GetTitle().GetFrame().Bounds.Size = size;
				// The space under the title, plus the DataTableOffset gap, is removed from the top
				// of the rectangle.
				rect.Y += size.Height + DataTableOffset;
				rect.Height -= size.Height + DataTableOffset;
			}
			if (chart.IsLegendShown)
			{
				// A single-group pie, pie-of-pie, or vary-colours chart puts one legend entry per
				// point, taken from one series. Every other chart rebuilds one legend entry per
				// series and places it beside the plot.
				if (secondarySeries.Count == 0 && (firstSeries.GetChartType() == ChartType2.Pie || firstSeries.GetChartType() == ChartType2.PieOfPie || varyColors))
				{
					Series2 legendSeries = firstSeries;
					// For split-pie types, the legend uses whichever series has the most points,
					// so that every slice gets an entry.
					if (firstSeries.Type == ChartType2.PieOfPie || firstSeries.Type == ChartType2.BarOfPie)
					{
						for (int i = 1; i < chart.GetSeries().Count; i++)
						{
							if (chart.GetSeries()[i].Points != null && legendSeries.GetPoints() != null && chart.GetSeries()[i].Points.Count > legendSeries.GetPoints().Count)
							{
								legendSeries = chart.GetSeries().GetItem(i);
							}
						}
					}
					LegendLayout.PositionLabelArea(context, chart.GetLegend(), legendSeries, ref rect);
				}
				else
				{
					RebuildLegendEntries(chart);
					LegendLayout.PositionLabelBeside(context, chart.GetLegend(), ref rect);
				}
			}
			if (chart.GetCategoryAxis().GetTitle().IsVisible())
			{
				SetTitlePosition(chart.GetCategoryAxis(), isPrimaryRotated);
				SizeF preferredSize2 = default(SizeF);
				if (isPrimaryRotated)
				{
					preferredSize2 = new SizeF((float)chart.Width * 9E-1f, (float)chart.Height * 9E-1f);
				}
				else
				{
					preferredSize2 = new SizeF((float)chart.Width * 9E-1f, (float)chart.Height * 9E-1f);
				}
				Size size2 = chart.GetCategoryAxis().GetTitle().GetPreferredSize(preferredSize2);
				// The primary category axis is set not inverted when the value axis crosses at its
				// minimum with normal order, or crosses elsewhere with reversed order. In other
				// cases the current flag is kept.
				if (chart.GetValueAxis().CrossType == AxisCrossType.Minimum && !chart.GetValueAxis().IsPlotOrderReversed)
				{
					chart.GetCategoryAxis().IsInverted = false;
				}
				else if (chart.GetValueAxis().CrossType != AxisCrossType.Minimum && chart.GetValueAxis().IsPlotOrderReversed)
				{
					chart.GetCategoryAxis().IsInverted = false;
				}
				// Each visible axis title takes its space out of the working rectangle. The order
				// here (category, value, secondary category, secondary value) decides which title
				// is placed outermost.
				PlaceAxisAndShrinkBounds(chart.GetCategoryAxis(), ref rect, isPrimaryRotated, size2);
			}
			if (chart.GetValueAxis().GetTitle().IsVisible())
			{
				SetTitlePosition(chart.GetValueAxis(), isPrimaryRotated);
				SizeF preferredSize3 = default(SizeF);
				if (isPrimaryRotated)
				{
					preferredSize3 = new SizeF((float)chart.Width * 9E-1f, (float)chart.Height * 9E-1f);
				}
				else
				{
					preferredSize3 = new SizeF((float)chart.Width * 9E-1f, (float)chart.Height * 9E-1f);
				}
				Size size3 = chart.GetValueAxis().GetTitle().GetPreferredSize(preferredSize3);
				// This applies the same rule as for the category axis, with the roles of the two
				// axes swapped.
				if (chart.GetCategoryAxis().CrossType == AxisCrossType.Minimum && !chart.GetCategoryAxis().IsPlotOrderReversed)
				{
					chart.GetValueAxis().IsInverted = false;
				}
				else if (chart.GetCategoryAxis().CrossType != AxisCrossType.Minimum && chart.GetCategoryAxis().IsPlotOrderReversed)
				{
					chart.GetValueAxis().IsInverted = false;
				}
				PlaceAxisAndShrinkBounds(chart.GetValueAxis(), ref rect, isPrimaryRotated, size3);
			}
			if (chart.GetSecondaryCategoryAxis().GetTitle().IsVisible() && secondarySeries.Count > 0)
			{
				SetTitlePosition(chart.GetSecondaryCategoryAxis(), isSecondaryRotated);
				SizeF preferredSize4 = default(SizeF);
				if (isPrimaryRotated)
				{
					preferredSize4 = new SizeF((float)chart.Width * 9E-1f, (float)chart.Height * 9E-1f);
				}
				else
				{
					preferredSize4 = new SizeF((float)chart.Width * 9E-1f, (float)chart.Height * 9E-1f);
				}
				Size size4 = chart.GetSecondaryCategoryAxis().GetTitle().GetPreferredSize(preferredSize4);
				// A secondary axis is inverted opposite to the primary axis that runs in the same
				// direction. Which primary axis that is depends on whether both groups share the
				// same rotation.
				if (isPrimaryRotated == isSecondaryRotated)
				{
					chart.GetSecondaryCategoryAxis().IsInverted = !chart.GetCategoryAxis().IsInverted;
				}
				else
				{
					chart.GetSecondaryCategoryAxis().IsInverted = !chart.GetValueAxis().IsInverted;
				}
				PlaceAxisAndShrinkBounds(chart.GetSecondaryCategoryAxis(), ref rect, isSecondaryRotated, size4);
			}
			if (chart.GetSecondaryValueAxis().GetTitle().IsVisible() && secondarySeries.Count > 0)
			{
				SetTitlePosition(chart.GetSecondaryValueAxis(), isSecondaryRotated);
				SizeF preferredSize5 = default(SizeF);
				if (isPrimaryRotated)
				{
					preferredSize5 = new SizeF((float)chart.Width * 9E-1f, (float)chart.Height * 9E-1f);
				}
				else
				{
					preferredSize5 = new SizeF((float)chart.Width * 9E-1f, (float)chart.Height * 9E-1f);
				}
				Size size5 = chart.GetSecondaryValueAxis().GetTitle().GetPreferredSize(preferredSize5);
				if (isPrimaryRotated == isSecondaryRotated)
				{
					chart.GetSecondaryValueAxis().IsInverted = !chart.GetValueAxis().IsInverted;
				}
				else
				{
					chart.GetSecondaryValueAxis().IsInverted = !chart.GetCategoryAxis().IsInverted;
				}
				PlaceAxisAndShrinkBounds(chart.GetSecondaryValueAxis(), ref rect, isSecondaryRotated, size5);
			}
			// The legend is aligned to the rectangle only after all axis titles have shrunk it.
			LegendLayout.AlignItemToBounds(chart.GetLegend(), rect);
			Rectangle chartRect = new Rectangle(0, 0, chart.Width, chart.Height);
			// A manually laid-out frame overrides the computed rectangle. It is first clamped to
			// start at 0 or later and to end at 4000 or earlier. For example, X = -20 with Width =
			// 500 becomes X = 0 with Width = 480.
			if (!chart.GetFrame().IsAutoLayout())
			{
				if (chart.GetFrame().GetLocation().Y < 0)
				{
					chart.GetFrame().Height += chart.GetFrame().GetLocation().Y;
					chart.GetFrame().Y = 0;
				}
				if (chart.GetFrame().GetLocation().X < 0)
				{
					chart.GetFrame().Width += chart.GetFrame().GetLocation().X;
					chart.GetFrame().X = 0;
				}
				if (chart.GetFrame().Width + chart.GetFrame().X > 4000)
				{
					chart.GetFrame().Width = 4000 - chart.GetFrame().X;
				}
				if (chart.GetFrame().Height + chart.GetFrame().Y > 4000)
				{
					chart.GetFrame().Height = 4000 - chart.GetFrame().Y;
				}
				rect.X = chart.GetFrame().GetInnerLeft();
				rect.Y = chart.GetFrame().GetInnerTop();
				rect.Width = chart.GetFrame().GetInnerWidth();
				rect.Height = chart.GetFrame().GetInnerHeight();
				// The inner rectangle of a manual frame is then clipped again to the chart's own
				// size.
				if (rect.Right > chart.Width)
				{
					rect.Width = chart.Width - rect.X;
				}
				if (rect.Bottom > chart.Height)
				{
					rect.Height = chart.Height - rect.Y;
				}
			}
			chart.SetInnerLayout(rect.X, rect.Y, rect.Width, rect.Height);
			chart.GetFrame().Bounds = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
			// rectangle2 keeps the rectangle as it was before tick labels and the data table were
			// subtracted. The overhang checks below measure against it.
			Rectangle rectangle2 = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
			bool labelsHidden = false;
			bool isCategoryStyle = CanUseCategoryAxis(chart.GetCategoryAxis()) || IsDateChartType(chart.Type);
			int dataTableHeight = 0;
			if (!MathHelper.IsInvalid(rect) && chart.IsDataTableShown)
			{
				BuildLegendEntries(chart);
				// On an unrotated, non-category chart with a data table, the category tick labels
				// and tick marks are switched off, because the table shows the categories instead.
				// labelsHidden then skips the category label measuring further on.
				if (!isPrimaryRotated && !isSecondaryRotated && !isCategoryStyle)
				{
					chart.GetCategoryAxis().TickLabelSide = 0;
					chart.CategoryAxis.MajorTickMark = TickMarkKind.None;
					chart.CategoryAxis.MinorTickMark = TickMarkKind.None;
					chart.GetSecondaryCategoryAxis().TickLabelSide = 0;
					chart.GetSecondaryCategoryAxisOptions().MajorTickMark = TickMarkKind.None;
					chart.GetSecondaryCategoryAxisOptions().MinorTickMark = TickMarkKind.None;
					labelsHidden = true;
				}
				Size tableSize = DataTableRenderer.MeasureSeriesHeaderSize(context, chart.GetDataTable());
				chart.GetDataTable().SetTableSize(tableSize);
				int boundHeight = DataTableRenderer.MeasureDataTableHeight(context, chart.GetDataTable(), rect);
				chart.GetDataTable().SetBoundHeight(boundHeight);
				// The data table takes its measured table height plus its bound height from the
				// bottom of the plot. Its width is taken from the left side.
				dataTableHeight = tableSize.Height + boundHeight;
				if (chart.GetFrame().IsAutoLayout())
				{
					rect.X += tableSize.Width;
					rect.Width -= tableSize.Width;
					rect.Height -= dataTableHeight;
					if (isCategoryStyle)
					{
						chart.GetDataTable().Bounds.X = rect.X;
						chart.GetDataTable().Bounds.Y = rect.Bottom;
						chart.GetDataTable().Bounds.Width = rect.Width;
						rect.Height -= ThirdValue;
					}
				}
				else if (chart.IsInnerMode)
				{
					chart.OuterLeft -= tableSize.Width;
					chart.OuterWidth += tableSize.Width;
					chart.OuterHeight += dataTableHeight;
					if (isCategoryStyle)
					{
						chart.GetDataTable().Bounds.Y = rect.Bottom + ThirdValue;
					}
				}
				else
				{
					rect.X += tableSize.Width;
					rect.Width -= tableSize.Width;
					rect.Height -= dataTableHeight;
					if (isCategoryStyle)
					{
						chart.GetDataTable().Bounds.X = rect.X;
						chart.GetDataTable().Bounds.Y = rect.Bottom;
						chart.GetDataTable().Bounds.Width = rect.Width;
						rect.Height -= ThirdValue;
					}
				}
			}
			int maxItemNum = GetMaxPointCount(primarySeries.GetPointLists());
			int maxItemNum2 = GetMaxPointCount(secondarySeries.GetPointLists());
			bool autoScale = false;
			double firstBound;
			double secondBound;
			// When the two groups are compatible, both are scaled from one combined range on a
			// single chosen axis, and that range is stored on the chart. Otherwise only the
			// primary range is computed here, and the secondary range is computed later.
			if (AreSeriesCompatible(chart, primarySeries.GetPointLists(), secondarySeries.GetPointLists()))
			{
				Axis2 scaleAxis = SelectPrimaryAxis(chart);
				autoScale = GetCombinedRange(primarySeries.GetPointLists(), secondarySeries.GetPointLists(), out firstBound, out secondBound, scaleAxis);
				chart.CombinedMaximum = firstBound;
				chart.CombinedMinimum = secondBound;
				chart.UsesCombinedScale = true;
				chart.CombinedScaleAxis = scaleAxis;
			}
			else
			{
				autoScale = CalculateAxisRange(primarySeries.GetPointLists(), out firstBound, out secondBound, chart.GetValueAxis());
			}
			// The bounds and the auto flags are saved before scaling, because ApplyAxisScale may
			// change them. The rescale passes below restore them.
			double savedSecondBound = secondBound;
			double savedFirstBound = firstBound;
			bool valueMaxAuto = chart.GetValueAxis().IsMaxAuto();
			bool valueMinAuto = chart.GetValueAxis().IsMinAuto();
			bool valueMajorAuto = chart.GetValueAxis().IsMajorUnitAuto();
			bool valueMinorAuto = chart.GetValueAxis().IsMinorUnitAuto();
			if (chart.UsesCombinedScale)
			{
				if (object.ReferenceEquals(chart.CombinedScaleAxis, chart.GetValueAxis()))
				{
					ApplyAxisScale(context, chart.GetValueAxis(), secondBound, firstBound, autoScale, chart.GetValueAxis().Labels, firstSeries.GetChartType(), rect, isPrimaryRotated, primarySeries.GetItem(0));
				}
				else
				{
					ApplyAxisScale(context, chart.GetSecondaryValueAxis(), secondBound, firstBound, autoScale, chart.GetSecondaryValueAxis().Labels, secondSeries.GetChartType(), rect, isSecondaryRotated, secondarySeries.GetItem(0));
				}
				// When both lead series ask for their own scale, the combined scale is replaced by
				// separate scales for each group, and each is then saved.
				if (firstSeries.HasOwnScale() && secondSeries.HasOwnScale())
				{
					double ownFirstBound;
					double ownSecondBound;
					bool ownAutoScale = CalculateAxisRange(primarySeries.GetPointLists(), out ownFirstBound, out ownSecondBound, chart.GetValueAxis());
					ApplyAxisScale(context, chart.GetValueAxis(), ownSecondBound, ownFirstBound, ownAutoScale, chart.GetValueAxis().Labels, firstSeries.GetChartType(), rect, isPrimaryRotated, primarySeries.GetItem(0));
					autoScale = CalculateAxisRange(secondarySeries.GetPointLists(), out ownFirstBound, out ownSecondBound, chart.GetSecondaryValueAxis());
					ApplyAxisScale(context, chart.GetSecondaryValueAxis(), ownSecondBound, ownFirstBound, ownAutoScale, chart.GetSecondaryValueAxis().Labels, secondSeries.GetChartType(), rect, isSecondaryRotated, secondarySeries.GetItem(0));
					SaveAxisScale(chart.GetValueAxis());
					SaveAxisScale(chart.GetSecondaryValueAxis());
				}
				Axis2 secondaryScaleAxis = SelectSecondaryAxis(chart);
				// The other value axis copies the combined axis scale, so both groups plot against
				// the same numbers.
				CopyAxisScale(secondaryScaleAxis, chart.CombinedScaleAxis);
			}
			else
			{
				ApplyAxisScale(context, chart.GetValueAxis(), secondBound, firstBound, autoScale, chart.GetValueAxis().Labels, firstSeries.GetChartType(), rect, isPrimaryRotated, primarySeries.GetItem(0));
			}
			bool categoryMaxAuto = chart.GetCategoryAxis().IsMaxAuto();
			bool categoryMinAuto = chart.GetCategoryAxis().IsMinAuto();
			bool categoryMajorAuto = chart.GetCategoryAxis().IsMajorUnitAuto();
			bool categoryMinorAuto = chart.GetCategoryAxis().IsMinorUnitAuto();
			new ChartSeriesList(chart);
			if (chart.GetCategoryAxis().UsesAllSeries)
			{
				// When UsesAllSeries is set, category labels come from every series; otherwise
				// they come only from the primary group.
				PopulateAxisLabels(context, chart.GetCategoryAxis(), chart.GetCategoryAxis().Labels, rect, firstSeries.GetChartType(), seriesCollection, isPrimaryRotated);
			}
			else
			{
				PopulateAxisLabels(context, chart.GetCategoryAxis(), chart.GetCategoryAxis().Labels, rect, firstSeries.GetChartType(), primarySeries, isPrimaryRotated);
			}
			// Doughnut charts reserve no space for tick labels on the value axis.
			if (!MathHelper.IsInvalid(rect) && firstSeries.GetChartType() != ChartType2.Doughnut && firstSeries.GetChartType() != ChartType2.DoughnutExploded)
			{
				ApplyTickLabelPosition(chart.GetValueAxis(), chart.GetCategoryAxis(), primarySeries, chart);
				Size tickLabelSize = AxisRenderer.MeasureTickLabels(context, chart.GetValueAxis(), firstSeries, isPrimaryRotated);
				ApplyConditionalLabelRotation(chart.GetValueAxis(), isPrimaryRotated);
				SizeF size7 = default(SizeF);
				if (!isPrimaryRotated)
				{
					size7 = new SizeF((float)rectangle2.Width, (float)rectangle2.Height);
				}
				else
				{
					size7 = new SizeF((float)rectangle2.Width, (float)rectangle2.Height);
				}
				Size unitLabelSize = chart.GetValueAxis().GetUnitLabel().GetPreferredSize(size7);
				ReserveAxisSpace(chart, context, chart.GetValueAxis(), tickLabelSize, unitLabelSize, ref rect, isPrimaryRotated);
			}
			if (!MathHelper.IsInvalid(rect) && !labelsHidden && chart.GetCategoryAxis().IsVisible && firstSeries.GetChartType() != ChartType2.Doughnut && firstSeries.GetChartType() != ChartType2.DoughnutExploded)
			{
				ApplyTickLabelPosition(chart.GetCategoryAxis(), chart.GetValueAxis(), primarySeries, chart);
				Size axisLabelSize = AxisRenderer.MeasureAxisLabels(context, chart.GetCategoryAxis(), rect, chartRect, maxItemNum, isPrimaryRotated, firstSeries);
				// The category label band is the label length plus the major and minor tick
				// lengths, rounded to the nearest pixel. Each extra category level adds one more
				// band of the same size. For example, a band of 20 with 2 levels gives 60.
				int num3 = (int)(chart.GetCategoryAxis().GetLabelStyle().GetDistance() + chart.GetCategoryAxis().GetMajorTickLength() + chart.GetCategoryAxis().GetMinorTickLength() + 0.5);
				if (chart.GetSeries().GetCategoryLevels() != null)
				{
					num3 += num3 * chart.GetSeries().GetCategoryLevels().Length;
				}
				if (firstSeries.GetChartType() == ChartType2.Scatter || firstSeries.GetChartType() == ChartType2.Bubble)
				{
					ApplyConditionalLabelRotation(chart.GetCategoryAxis(), isPrimaryRotated);
					SizeF preferredSize = default(SizeF);
					if (isPrimaryRotated)
					{
						preferredSize = new SizeF((float)rectangle2.Width, (float)rectangle2.Height);
					}
					else
					{
						preferredSize = new SizeF((float)rectangle2.Width, (float)rectangle2.Height);
					}
					Size unitSize = chart.GetCategoryAxis().GetUnitLabel().GetPreferredSize(preferredSize);
					num3 += unitSize.Height;
				}
				ReserveAxisSpaceWithGap(chart, context, chart.GetCategoryAxis(), axisLabelSize, num3, ref rect, isPrimaryRotated, isCategoryStyle);
				if (chart.GetFrame().IsAutoLayout() && chart.GetValueAxis().IsVisible && firstSeries.GetChartType() != ChartType2.Doughnut && firstSeries.GetChartType() != ChartType2.DoughnutExploded)
				{
					int labelSpan = MeasureLabelSpan(context, chart.GetValueAxis(), isPrimaryRotated, firstSeries, rect);
					int available = 0;
					if (isPrimaryRotated)
					{
						available = rect.Width;
					}
					else
					{
						available = rect.Height;
					}
					// If auto-scaled value labels (more than three) need more length than the axis
					// has, the axis is rescaled with its original auto flags for the smaller
					// rectangle. Tick labels are measured again only if the new maximum grew.
					if (valueMaxAuto && chart.GetValueAxis().Labels.Count > 3 && labelSpan > available && available != 0)
					{
						double previousMax = chart.GetValueAxis().MaxValue;
						chart.GetValueAxis().Labels.Clear();
						chart.GetValueAxis().SetMaxAuto(valueMaxAuto);
						chart.GetValueAxis().SetMinAuto(valueMinAuto);
						chart.GetValueAxis().SetMajorUnitAuto(valueMajorAuto);
						chart.GetValueAxis().SetMinorUnitAuto(valueMinorAuto);
						ApplyAxisScale(context, chart.GetValueAxis(), secondBound, firstBound, autoScale, chart.GetValueAxis().Labels, firstSeries.GetChartType(), rect, isPrimaryRotated, primarySeries.GetItem(0));
						if (chart.GetValueAxis().MaxValue > previousMax)
						{
							AxisRenderer.MeasureTickLabels(context, chart.GetValueAxis(), firstSeries, isPrimaryRotated);
						}
					}
				}
			}
			if (secondarySeries.Count > 0)
			{
				if (!chart.UsesCombinedScale)
				{
					double secondaryFirstBound;
					double secondarySecondBound;
					bool secondaryAutoScale = CalculateAxisRange(secondarySeries.GetPointLists(), out secondaryFirstBound, out secondarySecondBound, chart.GetSecondaryValueAxis());
					ApplyAxisScale(context, chart.GetSecondaryValueAxis(), secondarySecondBound, secondaryFirstBound, secondaryAutoScale, chart.GetSecondaryValueAxis().Labels, secondSeries.GetChartType(), rect, isSecondaryRotated, secondarySeries.GetItem(0));
				}
				ExtendAxisScale(chart.GetSecondaryValueAxis(), secondarySeries);
				if (chart.GetCategoryAxis().UsesAllSeries)
				{
					chart.GetSecondaryCategoryAxis().Labels = chart.GetCategoryAxis().Labels;
					chart.GetSecondaryCategoryAxis().MaxValue = chart.GetCategoryAxis().MaxValue;
					chart.GetSecondaryCategoryAxis().MinValue = chart.GetCategoryAxis().MinValue;
					chart.GetSecondaryCategoryAxis().MajorUnit = chart.GetCategoryAxis().MajorUnit;
					chart.GetSecondaryCategoryAxis().MinorUnit = chart.GetCategoryAxis().MinorUnit;
				}
				else
				{
					PopulateAxisLabels(context, chart.GetSecondaryCategoryAxis(), chart.GetSecondaryCategoryAxis().Labels, rect, secondSeries.GetChartType(), secondarySeries, isSecondaryRotated);
				}
				ExtendAxisScale(chart.GetSecondaryCategoryAxis(), secondarySeries);
				if (!MathHelper.IsInvalid(rect) && chart.GetSecondaryValueAxis().IsVisible && secondSeries.GetChartType() != ChartType2.Doughnut && secondSeries.GetChartType() != ChartType2.DoughnutExploded)
				{
					ApplyTickLabelPosition(chart.GetSecondaryValueAxis(), chart.GetSecondaryCategoryAxis(), secondarySeries, chart);
					Size tickLabelSize2 = AxisRenderer.MeasureTickLabels(context, chart.GetSecondaryValueAxis(), secondSeries, isSecondaryRotated);
					ApplyConditionalLabelRotation(chart.GetSecondaryValueAxis(), isSecondaryRotated);
					SizeF size8 = default(SizeF);
					if (!isSecondaryRotated)
					{
						size8 = new SizeF((float)rectangle2.Width, (float)rectangle2.Height);
					}
					else
					{
						size8 = new SizeF((float)rectangle2.Width, (float)rectangle2.Height);
					}
					Size unitLabelSize2 = chart.GetSecondaryValueAxis().GetUnitLabel().GetPreferredSize(size8);
					if (isPrimaryRotated == isSecondaryRotated)
					{
						// When a secondary axis would put its tick labels on the same side as the
						// primary axis parallel to it, its label side is reset to 0. Side 3 is
						// excluded from this reset.
						if (chart.GetSecondaryValueAxis().TickLabelSide != 3 && chart.GetSecondaryValueAxis().TickLabelSide == chart.GetValueAxis().TickLabelSide)
						{
							chart.GetSecondaryValueAxis().TickLabelSide = 0;
						}
					}
					else if (chart.GetSecondaryValueAxis().TickLabelSide != 3 && chart.GetSecondaryValueAxis().TickLabelSide == chart.GetCategoryAxis().TickLabelSide)
					{
						chart.GetSecondaryValueAxis().TickLabelSide = 0;
					}
					ReserveAxisSpace(chart, context, chart.GetSecondaryValueAxis(), tickLabelSize2, unitLabelSize2, ref rect, isSecondaryRotated);
				}
				if (!MathHelper.IsInvalid(rect) && !labelsHidden && chart.GetSecondaryCategoryAxis().IsVisible && secondSeries.GetChartType() != ChartType2.Doughnut && secondSeries.GetChartType() != ChartType2.DoughnutExploded)
				{
					ApplyTickLabelPosition(chart.GetSecondaryCategoryAxis(), chart.GetSecondaryValueAxis(), secondarySeries, chart);
					Size axisLabelSize2 = AxisRenderer.MeasureAxisLabels(context, chart.GetSecondaryCategoryAxis(), rect, chartRect, maxItemNum2, isSecondaryRotated, secondSeries);
					int num4 = (int)(chart.GetSecondaryCategoryAxis().GetLabelStyle().GetDistance() + chart.GetSecondaryCategoryAxis().GetMajorTickLength() + chart.GetSecondaryCategoryAxis().GetMinorTickLength() + 0.5);
					if (secondSeries.GetChartType() == ChartType2.Scatter || secondSeries.GetChartType() == ChartType2.Bubble)
					{
						ApplyConditionalLabelRotation(chart.GetSecondaryCategoryAxis(), isSecondaryRotated);
						SizeF preferredSize6 = default(SizeF);
						if (isSecondaryRotated)
						{
							preferredSize6 = new SizeF((float)rectangle2.Width, (float)rectangle2.Height);
						}
						else
						{
							preferredSize6 = new SizeF((float)rectangle2.Width, (float)rectangle2.Height);
						}
						Size unitSize2 = chart.GetSecondaryCategoryAxis().GetUnitLabel().GetPreferredSize(preferredSize6);
						num4 += unitSize2.Height;
					}
					if (isPrimaryRotated == isSecondaryRotated)
					{
						if (chart.GetSecondaryCategoryAxis().TickLabelSide != 3 && chart.GetSecondaryCategoryAxis().TickLabelSide == chart.GetCategoryAxis().TickLabelSide)
						{
							chart.GetSecondaryCategoryAxis().TickLabelSide = 0;
						}
					}
					else if (chart.GetSecondaryCategoryAxis().TickLabelSide != 3 && chart.GetSecondaryCategoryAxis().TickLabelSide == chart.GetValueAxis().TickLabelSide)
					{
						chart.GetSecondaryCategoryAxis().TickLabelSide = 0;
					}
					ReserveAxisSpaceWithGap(chart, context, chart.GetSecondaryCategoryAxis(), axisLabelSize2, num4, ref rect, isSecondaryRotated, isCategoryStyle);
				}
			}
			// The end labels of the value axis can hang past the plot. The rectangle is pulled in
			// by the overhang that the space already taken does not cover. Under manual layout,
			// the outer frame grows instead. For example, a trailing overhang of 8 with only 3
			// pixels taken above moves the top down by 5.
			if (!MathHelper.IsInvalid(rect) && chart.GetValueAxis().IsVisible && chart.GetValueAxis().TickLabelPosition != TickLabelPosition.None && firstSeries.GetChartType() != ChartType2.Doughnut && firstSeries.GetChartType() != ChartType2.DoughnutExploded)
			{
				AxisRenderer.MeasureLabelOverhang(context, chart.GetValueAxis(), firstSeries, isPrimaryRotated);
				float leading = chart.GetValueAxis().LeadingOverhang;
				float trailing = chart.GetValueAxis().TrailingOverhang;
				if (!isPrimaryRotated)
				{
					if (chart.GetFrame().IsAutoLayout())
					{
						if (rect.Y - rectangle2.Y < trailing)
						{
							int num9 = (int)(trailing - (float)(rect.Y - rectangle2.Y));
							rect.Y += num9;
							rect.Height -= num9;
						}
						if (rectangle2.Bottom - rect.Bottom < leading)
						{
							int num10 = (int)(leading - (float)(rectangle2.Bottom - rect.Bottom));
							rect.Height -= num10;
						}
					}
					else
					{
						if (rect.Y - chart.OuterTop < trailing)
						{
							int num11 = (int)(trailing - (float)(rect.Y - chart.OuterTop));
							chart.OuterTop -= num11;
							chart.OuterHeight += num11;
						}
						if (chart.OuterTop + chart.OuterHeight - rect.Bottom < leading)
						{
							int num12 = (int)(leading - (float)(chart.OuterTop + chart.OuterHeight - rect.Bottom));
							chart.OuterHeight += num12;
						}
					}
				}
				else if (chart.GetFrame().IsAutoLayout())
				{
					if (rect.X - rectangle2.X < leading)
					{
						int num13 = (int)(leading - (float)(rect.X - rectangle2.X));
						rect.X += num13;
						rect.Width -= num13;
					}
					if (rectangle2.Right - rect.Right < trailing)
					{
						int num14 = (int)(trailing - (float)(rectangle2.Right - rect.Right));
						rect.Width -= num14;
					}
				}
				else
				{
					if (rect.X - chart.OuterLeft < leading)
					{
						int num15 = (int)(leading - (float)(rect.X - chart.OuterLeft));
						chart.OuterLeft -= num15;
						chart.OuterWidth += num15;
					}
					if (chart.OuterLeft + chart.OuterWidth - rect.Right < trailing)
					{
						int num16 = (int)(trailing - (float)(chart.OuterLeft + chart.OuterWidth - rect.Right));
						chart.OuterWidth += num16;
					}
				}
			}
			// This applies the same overhang rule to the category axis, with the directions
			// swapped, and only when the axis actually reports an overhang.
			if (!MathHelper.IsInvalid(rect) && chart.GetCategoryAxis().IsVisible && chart.GetCategoryAxis().TickLabelPosition != TickLabelPosition.None && firstSeries.GetChartType() != ChartType2.Doughnut && firstSeries.GetChartType() != ChartType2.DoughnutExploded && (chart.GetCategoryAxis().LeadingOverhang > 0f || chart.GetCategoryAxis().TrailingOverhang > 0f))
			{
				float leading2 = chart.GetCategoryAxis().LeadingOverhang;
				float trailing2 = chart.GetCategoryAxis().TrailingOverhang;
				if (isPrimaryRotated)
				{
					if (chart.GetFrame().IsAutoLayout())
					{
						if (rect.Y - rectangle2.Y < trailing2)
						{
							int num17 = (int)(trailing2 - (float)(rect.Y - rectangle2.Y));
							rect.Y += num17;
							rect.Height -= num17;
						}
						if (rectangle2.Bottom - rect.Bottom < leading2)
						{
							int num18 = (int)(leading2 - (float)(rectangle2.Bottom - rect.Bottom));
							rect.Height -= num18;
						}
					}
					else
					{
						if (rect.Y - chart.OuterTop < trailing2)
						{
							int num19 = (int)(trailing2 - (float)(rect.Y - chart.OuterTop));
							chart.OuterTop -= num19;
							chart.OuterHeight += num19;
						}
						if (chart.OuterTop + chart.OuterHeight - rect.Bottom < leading2)
						{
							int num20 = (int)(leading2 - (float)(chart.OuterTop + chart.OuterHeight - rect.Bottom));
							chart.OuterHeight += num20;
						}
					}
				}
				else if (chart.GetFrame().IsAutoLayout())
				{
					if (rect.X - rectangle2.X < leading2)
					{
						int num21 = (int)(leading2 - (float)(rect.X - rectangle2.X));
						rect.X += num21;
						rect.Width -= num21;
					}
					if (rectangle2.Right - rect.Right < trailing2)
					{
						int num22 = (int)(trailing2 - (float)(rectangle2.Right - rect.Right));
						rect.Width -= num22;
					}
				}
				else
				{
					if (rect.X - chart.OuterLeft < leading2)
					{
						int num23 = (int)(leading2 - (float)(rect.X - chart.OuterLeft));
						chart.OuterLeft -= num23;
						chart.OuterWidth += num23;
					}
					if (chart.OuterLeft + chart.OuterWidth - rect.Right < trailing2)
					{
						int num24 = (int)(trailing2 - (float)(chart.OuterLeft + chart.OuterWidth - rect.Right));
						chart.OuterWidth += num24;
					}
				}
			}
			if (secondarySeries.Count > 0)
			{
				// Secondary axes reserve half a label height (or width) at each end, and only
				// under automatic layout.
				if (!MathHelper.IsInvalid(rect) && chart.GetFrame().IsAutoLayout() && chart.GetSecondaryValueAxis().IsVisible && chart.GetSecondaryValueAxis().TickLabelPosition != TickLabelPosition.None && secondSeries.GetChartType() != ChartType2.Doughnut && secondSeries.GetChartType() != ChartType2.DoughnutExploded)
				{
					if (!isSecondaryRotated)
					{
						float num25 = (float)chart.GetSecondaryValueAxis().LabelHeight / 2f;
						if (rect.Y - rectangle2.Y < num25)
						{
							int num26 = (int)(num25 - (float)(rect.Y - rectangle2.Y));
							rect.Y += num26;
							rect.Height -= num26;
						}
						if (rectangle2.Bottom - rect.Bottom < num25)
						{
							int num27 = (int)(num25 - (float)(rectangle2.Bottom - rect.Bottom));
							rect.Height -= num27;
						}
					}
					else
					{
						float num28 = (float)chart.GetSecondaryValueAxis().LabelWidth / 2f;
						if (rect.X - rectangle2.X < num28)
						{
							int num29 = (int)(num28 - (float)(rect.X - rectangle2.X));
							rect.X += num29;
							rect.Width -= num29;
						}
						if (rectangle2.Right - rect.Right < num28)
						{
							int num30 = (int)(num28 - (float)(rectangle2.Right - rect.Right));
							rect.Width -= num30;
						}
					}
				}
				if (!MathHelper.IsInvalid(rect) && chart.GetFrame().IsAutoLayout() && chart.GetSecondaryCategoryAxis().IsVisible && chart.GetSecondaryCategoryAxis().TickLabelPosition != TickLabelPosition.None && secondSeries.GetChartType() != ChartType2.Doughnut && secondSeries.GetChartType() != ChartType2.DoughnutExploded && (chart.GetSecondaryCategoryAxis().LeadingOverhang > 0f || chart.GetSecondaryCategoryAxis().TrailingOverhang > 0f))
				{
					if (isSecondaryRotated)
					{
						float num31 = (float)chart.GetSecondaryCategoryAxis().LabelHeight / 2f;
						if (rect.Y - rectangle2.Y < num31)
						{
							int num32 = (int)(num31 - (float)(rect.Y - rectangle2.Y));
							rect.Y += num32;
							rect.Height -= num32;
						}
						if (rectangle2.Bottom - rect.Bottom < num31)
						{
							int num33 = (int)(num31 - (float)(rectangle2.Bottom - rect.Bottom));
							rect.Height -= num33;
						}
					}
					else
					{
						float num34 = (float)chart.GetSecondaryCategoryAxis().LabelWidth / 2f;
						if (rect.X - rectangle2.X < num34)
						{
							int num35 = (int)(num34 - (float)(rect.X - rectangle2.X));
							rect.X += num35;
							rect.Width -= num35;
						}
						if (rectangle2.Right - rect.Right < num34)
						{
							int num36 = (int)(num34 - (float)(rectangle2.Right - rect.Right));
							rect.Width -= num36;
						}
					}
				}
			}
			// An invalid rectangle skips clamping and the inner layout pass, but the bounds are
			// still stored.
			if (!MathHelper.IsInvalid(rect))
			{
				ClampPlotAreaBounds(chart, ref rect);
				chart.SetInnerBounds(new RectangleF(rect.X, rect.Y, rect.Width, rect.Height));
				LayoutPlotArea(context, chart, firstSeries, secondSeries, ref rect);
			}
			else
			{
				chart.SetInnerBounds(new RectangleF(rect.X, rect.Y, rect.Width, rect.Height));
			}
			chart.GetFrame().Bounds = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
			Rectangle outerRect = new Rectangle(chart.OuterLeft, chart.OuterTop, chart.OuterWidth, chart.OuterHeight);
			if (chart.IsInnerMode && chart.IsDataTableShown && isCategoryStyle && dataTableHeight != 0)
			{
				// In inner mode, the data table height added earlier is taken back from the outer
				// rectangle that places axis titles, with DataTableOffset kept.
				outerRect.Height -= dataTableHeight - DataTableOffset;
			}
			if (!MathHelper.IsInvalid(rect) && !chart.GetFrame().IsAutoLayout())
			{
				if (chart.GetCategoryAxis().GetTitle().IsVisible())
				{
					PlaceLabelBeside(chart.GetCategoryAxis(), outerRect, isPrimaryRotated);
				}
				if (chart.GetSecondaryCategoryAxis().GetTitle().IsVisible() && secondarySeries.Count > 0)
				{
					PlaceLabelBeside(chart.GetSecondaryCategoryAxis(), outerRect, isSecondaryRotated);
				}
				if (chart.GetValueAxis().GetTitle().IsVisible())
				{
					PlaceLabelBeside(chart.GetValueAxis(), outerRect, isPrimaryRotated);
				}
				if (chart.GetSecondaryValueAxis().GetTitle().IsVisible() && secondarySeries.Count > 0)
				{
					PlaceLabelBeside(chart.GetSecondaryValueAxis(), outerRect, isSecondaryRotated);
				}
			}
			// Axis titles are centred on the frame's final inner rectangle, which can differ from
			// the working rectangle.
			chart.GetFrame().CalculateInnerRectangle();
			Rectangle innerRect = chart.GetFrame().InnerBounds;
			if (!MathHelper.IsInvalid(rect) && chart.GetCategoryAxis().GetTitle().IsVisible())
			{
				CenterLabelOnRect(chart.GetCategoryAxis(), isPrimaryRotated, innerRect);
			}
			if (!MathHelper.IsInvalid(rect) && chart.GetValueAxis().GetTitle().IsVisible())
			{
				CenterLabelOnRect(chart.GetValueAxis(), isPrimaryRotated, innerRect);
			}
			if (!MathHelper.IsInvalid(rect) && chart.GetSecondaryCategoryAxis().GetTitle().IsVisible() && secondarySeries.Count > 0)
			{
				CenterLabelOnRect(chart.GetSecondaryCategoryAxis(), isSecondaryRotated, innerRect);
			}
			if (!MathHelper.IsInvalid(rect) && chart.GetSecondaryValueAxis().GetTitle().IsVisible() && secondarySeries.Count > 0)
			{
				CenterLabelOnRect(chart.GetSecondaryValueAxis(), isSecondaryRotated, innerRect);
			}
			// This is a second rescale check, run on the final rectangle after all the shrinking
			// steps.
			if (chart.GetFrame().IsAutoLayout() && chart.GetValueAxis().IsVisible && firstSeries.GetChartType() != ChartType2.Doughnut && firstSeries.GetChartType() != ChartType2.DoughnutExploded)
			{
				int labelSpan2 = MeasureLabelSpan(context, chart.GetValueAxis(), isPrimaryRotated, firstSeries, rect);
				int available2 = 0;
				if (isPrimaryRotated)
				{
					available2 = rect.Width;
				}
				else
				{
					available2 = rect.Height;
				}
				if (valueMaxAuto && chart.GetValueAxis().Labels.Count > 3 && labelSpan2 > available2 && available2 != 0)
				{
					double previousMax2 = chart.GetValueAxis().MaxValue;
					chart.GetValueAxis().Labels.Clear();
					chart.GetValueAxis().SetMaxAuto(valueMaxAuto);
					chart.GetValueAxis().SetMinAuto(valueMinAuto);
					chart.GetValueAxis().SetMajorUnitAuto(valueMajorAuto);
					chart.GetValueAxis().SetMinorUnitAuto(valueMinorAuto);
					ApplyAxisScale(context, chart.GetValueAxis(), secondBound, firstBound, autoScale, chart.GetValueAxis().Labels, firstSeries.GetChartType(), rect, isPrimaryRotated, primarySeries.GetItem(0));
					if (chart.GetValueAxis().MaxValue > previousMax2)
					{
						AxisRenderer.MeasureTickLabels(context, chart.GetValueAxis(), firstSeries, isPrimaryRotated);
					}
				}
			}
			// For scatter charts, the category axis behaves as a value axis, so its labels are
			// rebuilt when they do not fit.
			if (chart.GetFrame().IsAutoLayout() && chart.GetCategoryAxis().IsVisible && firstSeries.GetChartType() == ChartType2.Scatter)
			{
				int labelSpan3 = MeasureLabelSpan(context, chart.GetCategoryAxis(), true, firstSeries, rect);
				int available3 = 0;
				if (isPrimaryRotated)
				{
					available3 = rect.Width;
				}
				else
				{
					available3 = rect.Height;
				}
				if (categoryMaxAuto && chart.GetCategoryAxis().Labels.Count > 3 && labelSpan3 > available3 && available3 != 0)
				{
					chart.GetCategoryAxis().Labels.Clear();
					chart.GetCategoryAxis().SetMaxAuto(categoryMaxAuto);
					chart.GetCategoryAxis().SetMinAuto(categoryMinAuto);
					chart.GetCategoryAxis().SetMajorUnitAuto(categoryMajorAuto);
					chart.GetCategoryAxis().SetMinorUnitAuto(categoryMinorAuto);
					PopulateAxisLabels(context, chart.GetCategoryAxis(), chart.GetCategoryAxis().Labels, rect, firstSeries.GetChartType(), primarySeries, isPrimaryRotated);
				}
			}
			if (isPrimaryRotated)
			{
				if (valueMaxAuto)
				{
					ApplyAutoScale(chart.GetValueAxis(), savedSecondBound, savedFirstBound, chart.Type, rect.Width, isPrimaryRotated, seriesCollection.GetItem(0), valueMajorAuto, valueMinorAuto, valueMaxAuto);
				}
			}
			if (IsCustomFormatType(chart.Type))
			{
				ChartPlotLayout.AdjustAxesForSeries(context, seriesCollection, rect, seriesCollection.IsHomogeneous(), categoryMaxAuto, categoryMinAuto, categoryMajorAuto, categoryMinorAuto, valueMaxAuto, valueMinAuto, valueMajorAuto, valueMinorAuto);
			}
			// The rectangle is read back from the frame so that the axis end points match the
			// inner bounds that will be drawn.
			chart.GetFrame().CalculateInnerRectangle();
			rect = chart.GetFrame().InnerBounds;
			float valueCrossX = GetValueCrossPosition(chart.GetValueAxis(), rect.X, rect.Width, isPrimaryRotated);
			// The secondary results are discarded. These calls are made only for what they do
			// inside each axis.
			GetValueCrossPosition(chart.GetSecondaryValueAxis(), rect.X, rect.Width, isSecondaryRotated);
			float valueCrossY = GetValueCrossPosition(chart.GetValueAxis(), rect.Y, rect.Height, isPrimaryRotated);
			GetValueCrossPosition(chart.GetSecondaryValueAxis(), rect.Y, rect.Height, isSecondaryRotated);
			float categoryCrossY = GetCategoryCrossPosition(chart.GetCategoryAxis(), rect.Y, rect.Height, isPrimaryRotated, primarySeries);
			GetCategoryCrossPosition(chart.GetSecondaryCategoryAxis(), rect.Y, rect.Height, isSecondaryRotated, secondarySeries);
			float categoryCrossX;
			if (firstSeries.GetChartType() == ChartType2.Bubble || firstSeries.GetChartType() == ChartType2.Scatter)
			{
				// On scatter and bubble charts the category axis is numeric, so its crossing point
				// uses value-axis positioning with the orientation flipped.
				categoryCrossX = GetValueCrossPosition(chart.GetCategoryAxis(), rect.X, rect.Width, !isPrimaryRotated);
			}
			else
			{
				categoryCrossX = GetCategoryCrossPosition(chart.GetCategoryAxis(), rect.X, rect.Width, isPrimaryRotated, primarySeries);
			}
			if (secondSeries.GetChartType() == ChartType2.Bubble || secondSeries.GetChartType() == ChartType2.Scatter)
			{
				GetValueCrossPosition(chart.GetSecondaryCategoryAxis(), rect.X, rect.Width, !isSecondaryRotated);
			}
			else
			{
				GetCategoryCrossPosition(chart.GetSecondaryCategoryAxis(), rect.X, rect.Width, isSecondaryRotated, secondarySeries);
			}
			// A category axis runs bottom-to-top when rotated and left-to-right otherwise.
			// IsPlotOrderReversed swaps the start and end points.
			if (isPrimaryRotated)
			{
				PointF top = new PointF(valueCrossX, rect.Y);
				PointF bottom = new PointF(valueCrossX, rect.Bottom);
				if (chart.GetCategoryAxis().IsPlotOrderReversed)
				{
					chart.GetCategoryAxis().SetStartPoint(top);
					chart.GetCategoryAxis().SetEndPoint(bottom);
				}
				else
				{
					chart.GetCategoryAxis().SetStartPoint(bottom);
					chart.GetCategoryAxis().SetEndPoint(top);
				}
			}
			else
			{
				PointF left = new PointF(rect.X, valueCrossY);
				PointF right = new PointF(rect.Right, valueCrossY);
				if (!chart.GetCategoryAxis().IsPlotOrderReversed)
				{
					chart.GetCategoryAxis().SetStartPoint(left);
					chart.GetCategoryAxis().SetEndPoint(right);
				}
				else
				{
					chart.GetCategoryAxis().SetStartPoint(right);
					chart.GetCategoryAxis().SetEndPoint(left);
				}
			}
			if (isSecondaryRotated)
			{
				// The secondary category axis is placed at the primary crossing positions.
				PointF top2 = new PointF(valueCrossX, rect.Y);
				PointF bottom2 = new PointF(valueCrossX, rect.Bottom);
				if (chart.GetSecondaryCategoryAxis().IsPlotOrderReversed)
				{
					chart.GetSecondaryCategoryAxis().SetStartPoint(top2);
					chart.GetSecondaryCategoryAxis().SetEndPoint(bottom2);
				}
				else
				{
					chart.GetSecondaryCategoryAxis().SetStartPoint(bottom2);
					chart.GetSecondaryCategoryAxis().SetEndPoint(top2);
				}
			}
			else
			{
				PointF left2 = new PointF(rect.X, valueCrossY);
				PointF right2 = new PointF(rect.Right, valueCrossY);
				if (!chart.GetSecondaryCategoryAxis().IsPlotOrderReversed)
				{
					chart.GetSecondaryCategoryAxis().SetStartPoint(left2);
					chart.GetSecondaryCategoryAxis().SetEndPoint(right2);
				}
				else
				{
					chart.GetSecondaryCategoryAxis().SetStartPoint(right2);
					chart.GetSecondaryCategoryAxis().SetEndPoint(left2);
				}
			}
			// A value axis runs perpendicular to its category axis and has the same reversal rule.
			if (isPrimaryRotated)
			{
				PointF left3 = new PointF(rect.X, categoryCrossY);
				PointF right3 = new PointF(rect.Right, categoryCrossY);
				if (!chart.GetValueAxis().IsPlotOrderReversed)
				{
					chart.GetValueAxis().SetStartPoint(left3);
					chart.GetValueAxis().SetEndPoint(right3);
				}
				else
				{
					chart.GetValueAxis().SetStartPoint(right3);
					chart.GetValueAxis().SetEndPoint(left3);
				}
			}
			else
			{
				PointF top3 = new PointF(categoryCrossX, rect.Y);
				PointF bottom3 = new PointF(categoryCrossX, rect.Bottom);
				if (chart.GetValueAxis().IsPlotOrderReversed)
				{
					chart.GetValueAxis().SetStartPoint(top3);
					chart.GetValueAxis().SetEndPoint(bottom3);
				}
				else
				{
					chart.GetValueAxis().SetStartPoint(bottom3);
					chart.GetValueAxis().SetEndPoint(top3);
				}
			}
			if (isSecondaryRotated)
			{
				PointF left4 = new PointF(rect.X, categoryCrossY);
				PointF right4 = new PointF(rect.Right, categoryCrossY);
				if (!chart.GetSecondaryValueAxis().IsPlotOrderReversed)
				{
					chart.GetSecondaryValueAxis().SetStartPoint(left4);
					chart.GetSecondaryValueAxis().SetEndPoint(right4);
				}
				else
				{
					chart.GetSecondaryValueAxis().SetStartPoint(right4);
					chart.GetSecondaryValueAxis().SetEndPoint(left4);
				}
			}
			else
			{
				PointF top4 = new PointF(categoryCrossX, rect.Y);
				PointF bottom4 = new PointF(categoryCrossX, rect.Bottom);
				if (chart.GetSecondaryValueAxis().IsPlotOrderReversed)
				{
					chart.GetSecondaryValueAxis().SetStartPoint(top4);
					chart.GetSecondaryValueAxis().SetEndPoint(bottom4);
				}
				else
				{
					chart.GetSecondaryValueAxis().SetStartPoint(bottom4);
					chart.GetSecondaryValueAxis().SetEndPoint(top4);
				}
			}
			ApplyLabelPositions(chart);
			// This flag is set only when the method reaches its end; the early returns leave it
			// unset.
			chart.IsCalculated = true;
		}
	}
}
