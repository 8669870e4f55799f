/*
 * Lays out a chart before it is drawn. It sorts the series into a primary and a secondary axis
 * group, builds each group's category list, scales the axes, and then shrinks a working rectangle
 * step by step for the margin, title, legend, axis titles, data table, tick labels and label
 * overhangs. LayoutChart does all of this in a fixed order, because each step reads rectangles,
 * ranges or flags that an earlier step wrote to the chart. Two rectangles are shared through the
 * whole method: oPlotRect is the outer area left after the titles and the legend, and oR is the
 * inner data area that later steps keep reducing. At the end each axis gets its start and end
 * points from the final rectangle. The smaller methods below build category nodes or forward to
 * ChartAreaLayout.AxisLayoutHelper.
 */
using System;
using System.Drawing;
using ChartRenderModels;
using RenderTargets;
using GEAs0xkz3cwaYb2JOEg;
using K4Ld4pbvwoO4Bpf2Sna;
using SeriesAxisGroups;
using ChartEnums;
using AxisCrossTypes;
using AxisKind;
using TickMarkStyle;
using AxisLayoutMath;
using TextRendering;
using AxisRendering;
using ChartSeriesLists;

namespace ChartLayout {

	/// <summary>
	/// A class to selecting plotting boundaries.
	/// </summary>
	internal partial class AxisLayout {

		/// <summary>
		/// 
		/// Calculate the size of plotting boundaries.
		/// 
		/// </summary>
		/// <param name="oChart"> A Chart class object.</param>
		internal static void LayoutChart(ChartModel oChart) {
            // The whole layout runs only when this flag check returns true; otherwise the chart is
            // left as it is and KK3cWAFQ8 is not set.
            if (Resources2.FeatureFlags.iew(8328)) {
				RenderContext oModel = oChart.GetRenderContext();
				ChartSeriesList cs = oChart.method_7();
				// A chart with no series, or whose data series hold no points at all, gets no
				// layout.
				if (oChart.method_7().Count == 0 || GetMaxPointCount(oChart.method_7().GetDataSeries()) == 0) {
					return;
				}

				// Any non-empty text from BuildLabelText stops the layout with an
				// ArgumentException carrying that text; an empty result lets it go on.
				string result = BuildLabelText(oChart);
				if (result != "") {
					throw new ArgumentException(result);
				}


				// Series list of primary  axis
				ChartSeriesList primarySeries = new ChartSeriesList(oChart);
				// Series list of secondary  axis
				ChartSeriesList secondSeries = new ChartSeriesList(oChart);
				// Each series goes into exactly one list: a method_21() value of AxisGroup.Primary
				// puts it in primarySeries, and any other value puts it in secondSeries.
				foreach (ChartSeries t in cs) {
					if (t.method_21() == AxisGroup.Primary)
						primarySeries.Add(t);
					else
						secondSeries.Add(t);
				}

				// When GetSecondaryCategoryAxis is hidden and HasSecondaryAxisSeries holds, both method_1 and method_2 get
				// IsShared. Later, method_2 then copies its whole scale from method_1 instead of
				// being populated from the secondary series.
				if(!oChart.GetSecondaryCategoryAxis().IsVisible && HasSecondaryAxisSeries(oChart))
				{
					// These IsShared flags are read again later, when the value axes are
					// synchronised, when method_1 picks which series list to populate from, and
					// when method_2 copies its labels and units.
					oChart.method_2().IsShared = true;
					oChart.method_1().IsShared = true;
				}
				// Fill data point numbers of primarySeries and SecondSeries'   ValueaxisCrossAt collection.
				ConfigureAxesForSeries(oChart, primarySeries, secondSeries);

				ScaleAxisFonts(oChart);

				// These flags are only ever set to true here; an empty group leaves whatever value
				// the list already had.
				if(oChart.NSeries.GetPrimarySeries().Count >0)
					oChart.method_7().HasPrimary = true;
				if(oChart.NSeries.GetSecondarySeries().Count >0)
					oChart.method_7().HasSecondary = true;
				// Each setter receives a value derived from its own axis group's series list,
				// GetPrimarySeries for the primary group and GetSecondarySeries for the secondary group.
				oChart.method_7().SetPrimaryCategories(BuildCategories(oChart.method_7().GetPrimarySeries()));
				oChart.method_7().SetSecondaryCategories(BuildCategories(oChart.method_7().GetSecondarySeries()));
				// BuildCategoryLevels returns null for any input, so both name setters receive
				// null.
				oChart.method_7().SetPrimaryNames(BuildCategoryLevels(oChart.method_7().GetPrimarySeries()));
				oChart.method_7().SetSecondaryNames(BuildCategoryLevels(oChart.method_7().GetSecondarySeries()));
				// Synchronize value axes' Max,Min,Majorunit, Minorunit
				if (oChart.method_2().IsShared) {
					CopyAutoScaleSettings(oChart.GetSecondaryCategoryAxis(), oChart.CategoryAxis);
                    SyncValueAxes(oChart);
				}

				// Calculate two value axies' scaling
				AxisMath.fh9ZDJdd9(oChart.method_1(), oChart.method_7().GetPrimaryCategories(), primarySeries);
				AxisMath.fh9ZDJdd9(oChart.method_2(), oChart.method_7().GetSecondaryCategories(), secondSeries);

				// Usually primary series is plot against ValueAxisLeft,
				// Secondary series against ValueAxisRight.
				ChartSeries basicPS = primarySeries.GetSeries(0);
				// Sometimes it is opposite.
				ChartSeries basicSS = new ChartSeries(oChart, null, ChartType2.Column);
				if (secondSeries.Count > 0)
					basicSS = (ChartSeries)secondSeries[0];

				// The pairs are fixed: method_1 goes with method_9 for the primary group, and
				// method_2 goes with method_10 for the secondary group. Each call also gets that
				// group's first series.
				AxisMath.wddLJiAJv(oChart.method_1(), oChart.method_9(), primarySeries, basicPS);
				AxisMath.wddLJiAJv(oChart.method_2(), oChart.method_10(), secondSeries, basicSS);

				// Judge whether is plotted against CategoryAxis.
				bool bValueAxisL = IsHorizontalBarType(basicPS.method_22());
				bool bValueAxisR = IsHorizontalBarType(basicSS.method_22());
				ApplyAxisOrientation(oChart, bValueAxisL, bValueAxisR);
				
				// Holds the result of ShouldShowSeriesLabels. It is stored on method_6() and also
				// sends the legend down the single-series route below.
				bool bInvertCategories = Charting.DataLabels.LabelPlacer.ShouldShowSeriesLabels(oChart);
				oChart.method_6().SIltLFZdM = bInvertCategories;

				ApplyPointColors(oChart);
				// The starting area is the chart inset by ChartMargin on every side. If
				// ChartMargin were 10, a 400×300 chart would give (10, 10, 380, 280).
				Rectangle oPlotRect = new Rectangle(ChartMargin, ChartMargin, oChart.Width - ChartMargin * 2, oChart.Height - ChartMargin * 2);

				if (oChart.method_12().ZksNttDJC()) {
					// The title may use up to 80% of the plot width and 50% of its height. It is
					// then centred across the full chart width; for example, a chart width of 400
					// and a text width of 120 give X = 140.
					SizeF oTotalSize = new SizeF(oPlotRect.Width * 0.8f, oPlotRect.Height * 0.5f);
					Size oTextSize = LabelPainter.MeasureLabelText(oModel, oChart.method_12(), oTotalSize);
					oChart.method_12().method_0().m0byxV08j.X = (oChart.Width - oTextSize.Width) / 2;
					oChart.method_12().method_0().m0byxV08j.Y = ChartMargin;
					oChart.method_12().method_0().m0byxV08j.Size = oTextSize;
					// The space below the title is taken from the top of the plot rectangle,
					// together with a TitleGap gap.
					oPlotRect.Y += oTextSize.Height + TitleGap;
					oPlotRect.Height -= oTextSize.Height + TitleGap;
				}

				
				// Compute the legend position, if legend is shown.
				ChartSeries aSeries;
				if (oChart.IsLegendShown) {
					// With no secondary series and a pie or doughnut first series (or when
					// bInvertCategories holds), the legend is sized from a single series through
					// PositionLegendArea. Otherwise BuildAxisScaleItems runs first and
					// PositionLabelArea sizes it. Both calls shrink oPlotRect by ref.
					if (secondSeries.Count == 0 && (basicPS.method_22() == ChartType2.Pie || basicPS.method_22() == ChartType2.Doughnut || bInvertCategories)) {
						aSeries = basicPS;
						// For doughnut types, every series from index 1 onward replaces aSeries
						// when its Points count is greater than aSeries.method_10().Count. Series
						// whose Points is null, and cases where aSeries.method_10() is null, are
						// passed over.
						if (basicPS.Type == ChartType2.Doughnut || basicPS.Type == ChartType2.DoughnutExploded) {
							for (int i = 1; i < oChart.method_7().Count; i++) {
								if (oChart.method_7()[i].Points != null && aSeries.method_10() != null
							 && oChart.method_7()[i].Points.Count > aSeries.method_10().Count)
									aSeries = oChart.method_7().GetSeries(i);
							}
						}
						Charting.DataLabels.LabelPlacer.PositionLegendArea(oModel, oChart.method_6(), aSeries, ref oPlotRect);
					}
					else {
						BuildAxisScaleItems(oChart);
						Charting.DataLabels.LabelPlacer.PositionLabelArea(oModel, oChart.method_6(), ref oPlotRect);
					}
				}

				// One measuring box that all four axis-title blocks reuse. Each block sets it
				// before measuring.
				SizeF oTotalSz;
				// Compute the position for value and category axes.
				if (oChart.method_1().GetTitle().ZksNttDJC()) {
					RotateAxisLabels(oChart.method_1(), bValueAxisL);
					if (bValueAxisL)
						oTotalSz = new SizeF(oPlotRect.Width * 0.2f, oPlotRect.Height * 0.9f);
					else
						oTotalSz = new SizeF(oPlotRect.Width * 0.9f, oPlotRect.Height * 0.2f);
					Size oSize = LabelPainter.MeasureLabelText(oModel, oChart.method_1().GetTitle(), oTotalSz);
					// IsInverted is cleared when exactly one of "crosses at maximum" and "plot order
					// reversed" holds. When both hold or neither holds, IsInverted keeps its value.
					if (oChart.method_9().CrossType == AxisCrossType.Maximum)
						if(!oChart.method_9().IsPlotOrderReversed)
							oChart.method_1().IsInverted = false;
					if (oChart.method_9().CrossType != AxisCrossType.Maximum)
						if(oChart.method_9().IsPlotOrderReversed)
							oChart.method_1().IsInverted = false;
					
					ArrangeLabelSlot(oChart.method_1(), ref oPlotRect, bValueAxisL, oSize);
				}

				// The same as primary series.
				if (oChart.method_9().GetTitle().ZksNttDJC()) {
					RotateAxisLabels(oChart.method_9(), bValueAxisL);
					if (!bValueAxisL)
						oTotalSz = new SizeF(oPlotRect.Width * 0.2f, oPlotRect.Height * 0.9f);
					else
						oTotalSz = new SizeF(oPlotRect.Width * 0.9f, oPlotRect.Height * 0.2f);
					Size oSize = LabelPainter.MeasureLabelText(oModel, oChart.method_9().GetTitle(), oTotalSz);
					if (oChart.method_1().CrossType == AxisCrossType.Maximum)
						if(!oChart.method_1().IsPlotOrderReversed)
							oChart.method_9().IsInverted = false;
					if (oChart.method_1().CrossType != AxisCrossType.Maximum)
						if(oChart.method_1().IsPlotOrderReversed)
							oChart.method_9().IsInverted = false;

					ArrangeLabelSlot(oChart.method_9(), ref oPlotRect, bValueAxisL, oSize);
				}

				// Secondary titles are handled only when secondSeries has items. IsInverted is set
				// to the opposite of a primary axis: method_1's when both orientation flags match,
				// otherwise method_9's. For example, with bValueAxisL true, bValueAxisR false and
				// method_9.IsInverted false, method_2.IsInverted becomes true.
				if (oChart.method_2().GetTitle().ZksNttDJC() && secondSeries.Count > 0) {
					RotateAxisLabels(oChart.method_2(), bValueAxisR);

					if (bValueAxisR)
						oTotalSz = new SizeF(oPlotRect.Width * 0.2f, oPlotRect.Height * 0.9f);
					else
						oTotalSz = new SizeF(oPlotRect.Width * 0.9f, oPlotRect.Height * 0.2f);
					Size oSize = LabelPainter.MeasureLabelText(oModel, oChart.method_2().GetTitle(), oTotalSz);
					if (bValueAxisL == bValueAxisR)
						oChart.method_2().IsInverted = !oChart.method_1().IsInverted;
					else
						oChart.method_2().IsInverted = !oChart.method_9().IsInverted;

					ArrangeLabelSlot(oChart.method_2(), ref oPlotRect, bValueAxisR, oSize);
				}

				// The pairing is reversed from method_2: when the flags match, method_10 takes the
				// opposite of method_9, otherwise the opposite of method_1.
				if (oChart.method_10().GetTitle().ZksNttDJC() && secondSeries.Count > 0) {
					RotateAxisLabels(oChart.method_10(), bValueAxisR);
					if (!bValueAxisR)
						oTotalSz = new SizeF(oPlotRect.Width * 0.2f, oPlotRect.Height * 0.9f);
					else
						oTotalSz = new SizeF(oPlotRect.Width * 0.9f, oPlotRect.Height * 0.2f);
					Size oSize = LabelPainter.MeasureLabelText(oModel, oChart.method_10().GetTitle(), oTotalSz);
					if (bValueAxisL == bValueAxisR)
						oChart.method_10().IsInverted = !oChart.method_9().IsInverted;
					else
						oChart.method_10().IsInverted = !oChart.method_1().IsInverted;

					ArrangeLabelSlot(oChart.method_10(), ref oPlotRect, bValueAxisR, oSize);
				}


				// Computing plot area's size.
				if (!oChart.method_8().IsAutoLayout()) {
					oChart.method_28(oChart.method_8().GetLocation());
					oChart.Bt9B4TrlI = oChart.method_8().GetLocation();
					// A negative origin is moved to 0 and the size is reduced by the same amount.
					// For example, Y -20 with Height 300 gives Y 0 and Height 280.
					if (oChart.method_8().GetLocation().Y < 0) {
						oChart.method_8().Height += oChart.method_8().GetLocation().Y;
						oChart.method_8().Y = 0;
					}
					if (oChart.method_8().GetLocation().X < 0) {
						oChart.method_8().Width += oChart.method_8().GetLocation().X;
						oChart.method_8().X = 0;
					}
					// The far edges are capped at 4000. For example, X 3900 with Width 300 gives
					// Width 100.
					if (oChart.method_8().Width + oChart.method_8().X > 4000)
						oChart.method_8().Width = 4000 - oChart.method_8().X;
					if (oChart.method_8().Height + oChart.method_8().Y > 4000)
						oChart.method_8().Height = 4000 - oChart.method_8().Y;

					oPlotRect.X = oChart.method_8().d459woTNm();
					oPlotRect.Y = oChart.method_8().PkqACBruo();
					oPlotRect.Width = oChart.method_8().BNfuvV6Za();
					oPlotRect.Height = oChart.method_8().iKA8JYyb5();
					// The rectangle is moved in by PlotPadding and then clipped so that a
					// PlotPadding margin stays inside the chart on the right and bottom.
					oPlotRect.X = oPlotRect.X + PlotPadding;
					oPlotRect.Y = oPlotRect.Y + PlotPadding;

					// Example: if PlotPadding were 5, a rectangle at X 405 and 100 wide in a
					// 500-wide chart ends at 505, and 510 is more than 500, so the width becomes
					// 500 - 5 - 405 = 90.
					if (oPlotRect.Right + PlotPadding > oChart.Width)
						oPlotRect.Width = oChart.Width - PlotPadding - oPlotRect.X;
					if (oPlotRect.Bottom + PlotPadding > oChart.Height)
						oPlotRect.Height = oChart.Height - PlotPadding - oPlotRect.Y;

					if (oChart.method_1().GetTitle().ZksNttDJC())
						PositionLabelAtAxis(oChart.method_1(), oPlotRect, bValueAxisL);
					if (oChart.method_2().GetTitle().ZksNttDJC() && secondSeries.Count > 0)
						PositionLabelAtAxis(oChart.method_2(), oPlotRect, bValueAxisR);
					if (oChart.method_9().GetTitle().ZksNttDJC())
						PositionLabelAtAxis(oChart.method_9(), oPlotRect, bValueAxisL);
					if (oChart.method_10().GetTitle().ZksNttDJC() && secondSeries.Count > 0)
						PositionLabelAtAxis(oChart.method_10(), oPlotRect, bValueAxisR);
				}
				else {
					// In the computed case, the stored rectangle is the computed one grown back
					// out by PlotPadding at its origin.
					oChart.method_28(new Rectangle(oPlotRect.X - PlotPadding,
						oPlotRect.Y - PlotPadding,
						AxisMath.cpy(oPlotRect.Width),
						AxisMath.cpy(oPlotRect.Height)));
				}

				// Remember the rectangle of the plot area, prepare to drawing whole legends.

				Rectangle oR = new Rectangle(oPlotRect.X, oPlotRect.Y, oPlotRect.Width, oPlotRect.Height);
				// This value is replaced with the reduced oR once the label space and overhangs
				// have been taken.
				oChart.method_8().m0byxV08j = new Rectangle(oPlotRect.X, oPlotRect.Y, oPlotRect.Width, oPlotRect.Height);
				
				// Computing data table's size
				bool IsBothCrossAtZero=false;
				// True when method_1 passes IsDateAxisCandidate or the chart type passes
				// IsCalendarUnit. It is only read while a data table is shown.
				bool valueAxisTooWide =IsDateAxisCandidate(oChart.method_1()) 
					|| IsCalendarUnit(oChart.Type);
						
				if(oChart.IsDataTableShown) 
				{
					CreateLegendEntries(oChart);
					// When both groups are non-vertical and neither axis uses a category scale,
					// both LabelSide values are reset and all ticks are removed. IsBothCrossAtZero
					// then also skips reserving category label space later.
					if(bValueAxisL==false 
						&& bValueAxisR==false
						&& (oChart.CategoryAxis.CategoryType!= AxisCategoryType.CategoryScale && oChart.GetSecondaryCategoryAxis().CategoryType!= AxisCategoryType.CategoryScale))
					{
						// when both value axes are banded to zero, with different scales
						// we make sure that numbers in datatable is positive.
						oChart.method_1().LabelSide=0;
						// remove ticks
						oChart.CategoryAxis.MajorTickMark=TickMarkKind.None;
						oChart.CategoryAxis.MinorTickMark=TickMarkKind.None;
						
						oChart.method_2().LabelSide=0;
						oChart.GetSecondaryCategoryAxis().MajorTickMark =TickMarkKind.None;
						oChart.GetSecondaryCategoryAxis().MinorTickMark =TickMarkKind.None;

						IsBothCrossAtZero=true;
					}

					// The data table's title column size and header height are measured against oR
					// and stored on method_4(), then cut from oR: the width from the left and both
					// heights from the bottom. For example, a 60×20 title and a 25 header give
					// oR.X + 60, Width - 60 and Height - 45.
					Size datatablevTitleSz = Charting.Rendering.ChartPainter.MeasureDataTable(oModel, oChart.method_4(),oR);
					oChart.method_4().method_8(datatablevTitleSz);
					int datatablehTitleHeight = Charting.Rendering.ChartPainter.MeasureDataTableHeight(oModel,oChart.method_4(),oR);
					oChart.method_4().method_10(datatablehTitleHeight);
					int totalDTTitleHeight = datatablevTitleSz.Height + datatablehTitleHeight;

					// extend to right margin
					oR.X += datatablevTitleSz.Width;
					oR.Width -= datatablevTitleSz.Width;
					oR.Height -= totalDTTitleHeight;
					// For date-like or calendar-unit charts, the table's row strip is anchored at
					// the current bottom of oR, and a further TitleGap is reserved beneath
					// it.
					if(valueAxisTooWide)
					{
						oChart.method_4().Bounds.X = oR.X;
						oChart.method_4().Bounds.Y = oR.Bottom;
						oChart.method_4().Bounds.Width = oR.Width;
						oR.Height  -= TitleGap;	
					}

				}
				// These are the largest point counts of each group, later passed to MeasureLabels
				// for the category axes.
				int primaryMaxLevels = GetMaxPointCount(primarySeries.GetDataSeries());
				int secondMaxLevels = GetMaxPointCount(secondSeries.GetDataSeries());
				bool isBanded = false;
				double deltaMax, deltaMin;
				// A compatible pair is given one shared range. IsShared and Z5H6T42xH keep that
				// range, hBxiK3GQh marks the shared mode, and cnm records the axis that is shown.
				if(IsCompatibleAxisPair(oChart,primarySeries.GetDataSeries(),secondSeries.GetDataSeries()))
				{	
					// The shown axis is measured against the points of both groups.
					// GetSharedValueRange returns the maximum through its first out parameter and
					// the minimum through its second, the same order GetValueRange uses.
					ChartAxisModel.Axis2 directionBarBandedObject = GetVisibleAxis(oChart);
					isBanded = GetSharedValueRange(primarySeries.GetDataSeries(),secondSeries.GetDataSeries(),out deltaMax,out deltaMin,directionBarBandedObject);
					oChart.O9qgjv49Q = deltaMax;
					oChart.Z5H6T42xH = deltaMin;

					oChart.hBxiK3GQh = true;
					oChart.cnm = directionBarBandedObject;
				}
 				else // normal series
					isBanded = GetValueRange(primarySeries.GetDataSeries() , out deltaMax , out deltaMin , oChart.method_9() );
  			
				// MaxValue and MinValue keep this first range for the UpdateAxisScaling call near
				// the end, even when the axis is laid out again before that.
				double MaxValue = deltaMax;
				double MinValue = deltaMin;
				// These keep method_9's automatic flags from before any LayoutAxis call, so they
				// can be restored if the axis is laid out again. IsLogarithmAxis holds
				// IsMajorUnitAuto(), IsReversed holds IsMinorUnitAuto(), NeedAdjustLast holds
				// IsMaxAuto() and NeedAdjustFirst holds IsMinAuto().
				bool IsLogarithmAxis = oChart.method_9().IsMajorUnitAuto();
				bool IsReversed = oChart.method_9().IsMinorUnitAuto();
				bool NeedAdjustLast = oChart.method_9().IsMaxAuto();
				bool NeedAdjustFirst = oChart.method_9().IsMinAuto();

				ChartAxisModel.Axis2 tgtDirObject;
				
				if (oChart.hBxiK3GQh)
				{
					// This compares object references: only the axis stored in cnm is laid out
					// with the shared range, and the other one copies its scale afterwards.
					if((object)oChart.cnm==oChart.method_9())
					{
						LayoutAxis(oModel,oChart.method_9(),deltaMin,deltaMax,isBanded,oChart.method_9().Labels,basicPS.method_22(),oR,bValueAxisL,primarySeries.GetSeries(0));
					}
					else
					{
						LayoutAxis(oModel,oChart.method_10(),deltaMin,deltaMax,isBanded,oChart.method_10().Labels,basicSS.method_22(),oR,bValueAxisR,secondSeries.GetSeries(0));
					}
					// The first out parameter of GetValueRange is the maximum, so m3 is the
					// maximum and m2 the minimum. LayoutAxis therefore gets them as minimum then
					// maximum, the same order as the other calls.
					if(basicPS.method_36() && basicSS.method_36())
					{
						// do 2nd pass calculation of minimal and maximal instead as the qsuare treatment will ignore negative values
						double m3,m2;
						bool isBanded2;
						isBanded2 = GetValueRange(primarySeries.GetDataSeries() , out m3 , out m2 , oChart.method_9() );
						LayoutAxis(oModel,oChart.method_9(),m2,m3,isBanded2,oChart.method_9().Labels,basicPS.method_22(),oR,bValueAxisL,primarySeries.GetSeries(0));

						isBanded2 =GetValueRange(secondSeries.GetDataSeries() , out m3 , out m2 , oChart.method_10() );
						LayoutAxis(oModel,oChart.method_10(),m2,m3,isBanded2,oChart.method_10().Labels,basicSS.method_22(),oR,bValueAxisR,secondSeries.GetSeries(0));
  						BackupScaleValues(oChart.method_9());
						BackupScaleValues(oChart.method_10());
					}

					// The hidden axis is passed first and cnm second, so the hidden axis takes the
					// scale of the shown one.
					tgtDirObject = GetHiddenAxis(oChart);
					CopyScaleSettings(tgtDirObject,oChart.cnm);
				}
				else
				{
					// Without shared mode only method_9 is laid out here, and not for Pie or
					// Doughnut first series. method_10 is laid out later in the secondary block.
					if( basicPS.method_22() != ChartType2.Pie && basicPS.method_22() != ChartType2.Doughnut)
						LayoutAxis(oModel,oChart.method_9(),deltaMin,deltaMax,isBanded,oChart.method_9().Labels,basicPS.method_22(),oR,bValueAxisL,primarySeries.GetSeries(0));
				}
			
				// Local veriable for retriving the axis's value style from current series list.. 
				bool bIsReversed = oChart.method_1().IsMajorUnitAuto();
				bool bIsBandedToZero = oChart.method_1().IsMinorUnitAuto();
				bool bNeedAdjustLast = oChart.method_1().IsMaxAuto();
				bool bNeedAdjustFirst = oChart.method_1().IsMinAuto();

				// Retrieving primary value axis's maximal and minimal value in specail occasion
				// i.e. origin point, markers on top, data table, two value axes...
				if (oChart.method_1().IsShared)
					PopulateCategoryAxis(oModel,oChart.method_1(),oChart.method_1().Labels, oR, basicPS.method_22(), cs, bValueAxisL);
				else
					PopulateCategoryAxis(oModel,oChart.method_1(),oChart.method_1().Labels, oR, basicPS.method_22(), primarySeries, bValueAxisL);

				// Every space-reserving step is skipped when AxisMath.RE3eQZVhk(oR) returns true
				// or when the group's first series has method_36() set. Here the widest value
				// label and the display unit label are measured, and ReserveLabelSpace cuts their
				// room from oR.
				if (!AxisMath.RE3eQZVhk(oR) && oChart.method_9().IsVisible && !basicPS.method_36())
				{
					ResolveTickLabelMode(oChart.method_9(),oChart.method_1(),primarySeries,oChart);
					Size oMaxLabelSz; 
					oMaxLabelSz =AxisLabelRenderer.MeasureValueAxisLabels(oModel, oChart.method_9(), basicPS, bValueAxisL);
					RotateSecondaryAxisLabels(oChart.method_9(), bValueAxisL);
					SizeF oTotalSz1 = new SizeF(0,0);
					if(!bValueAxisL)
					{
						oTotalSz1 = new SizeF(oR.Width * 0.2f , oR.Height * 0.9f);
					}
					else
					{
						oTotalSz1 = new SizeF(oR.Width * 0.9f ,  oR.Height * 0.2f);
					}

					Size intVSpace = LabelPainter.MeasureCellSize( oChart, oChart.method_9().GetDisplayUnitLabel() , oTotalSz1 ,oPlotRect);
					ReserveLabelSpace(oChart, oModel, oChart.method_9(), oMaxLabelSz, intVSpace, ref oR ,bValueAxisL);
				}
				
				// Skipped when IsBothCrossAtZero is set, because in that case the data table
				// branch already removed these ticks and reset LabelSide.
				if (!AxisMath.RE3eQZVhk(oR) && !IsBothCrossAtZero && oChart.method_1().IsVisible && !basicPS.method_36())
				{
					ResolveTickLabelMode(oChart.method_1(),oChart.method_9(),primarySeries,oChart);
					bool isTooSmall =false;
					// An area 15 or less tall, or no taller than the tick label font, counts as
					// too small. Labels are then measured in a rectangle two font heights taller,
					// and no space is reserved. For example, oR.Height 12 with font 14 is measured
					// at 40.
					if(oR.Height <=15  || oR.Height <= oChart.method_1().TickLabels.Font.Height)
						isTooSmall=true;
					
					Rectangle categoryLabelRect =new Rectangle(oR.X,oR.Y,oR.Width,oR.Height);
					if(isTooSmall)
						categoryLabelRect.Height += 2 * oChart.method_1().TickLabels.Font.Height;
					Size vStep = AxisLabelRenderer.MeasureLabels(oModel, oChart.method_1(), categoryLabelRect, primaryMaxLevels,bValueAxisL,basicPS);
				
					// The band is the label style's method_1() plus the major and minor tick
					// lengths, rounded by adding 0.5 and truncating: 12.3 + 5 + 2 = 19.3 becomes
					// 19. With category levels it is multiplied by (levels + 1), so 19 with 2
					// levels gives 57.
					int nTickLabelHeight =
						(int)(oChart.method_1().GetLabelStyle().method_1() +
						(double)oChart.method_1().GetMajorTickLength() + (double)oChart.method_1().GetMinorTickLength() + 0.5);

					if(oChart.method_7().GetPrimaryCategoryLevels()!=null)
						nTickLabelHeight += nTickLabelHeight * oChart.method_7().GetPrimaryCategoryLevels().Length;

					
					// Bar and BarStacked first series also add the height of method_1's display
					// unit label, measured in a box chosen by bValueAxisL.
					if (basicPS.method_22() == ChartType2.Bar || basicPS.method_22() == ChartType2.BarStacked)
					{				
						// we need to refetch the series drawing rectangle for this calculation
						RotateSecondaryAxisLabels(oChart.method_1(), bValueAxisL);
						SizeF oTotalSz1 = new SizeF(0,0);
						if(bValueAxisL)
						{
							oTotalSz1 = new SizeF(oR.Width * 0.2f , oR.Height * 0.9f);
						}
						else
						{
							oTotalSz1 = new SizeF(oR.Width * 0.9f ,  oR.Height * 0.2f);
						}
						Size szCategoryLabel =  LabelPainter.MeasureCellSize( oChart, oChart.method_1().GetDisplayUnitLabel() , oTotalSz1 ,oPlotRect);
						nTickLabelHeight +=szCategoryLabel.Height; 
					}
					if(!isTooSmall)
						ReserveCategoryLabelSpace(oChart,oModel,oChart.method_1(),vStep ,nTickLabelHeight,ref oR,bValueAxisL);
				}

				// Scaling and label space of the secondary axes.
				if (secondSeries.Count > 0)
				{
					// In shared mode method_10 was already laid out or copied, so a separate
					// secondary range is computed only outside that mode.
					if (!oChart.hBxiK3GQh)
					{
						double secondMax, secondMin;
						bool secondBanded = GetValueRange(secondSeries.GetDataSeries(), out secondMax, out secondMin, oChart.method_10());
						LayoutAxis(oModel,oChart.method_10(),secondMin,secondMax,secondBanded,oChart.method_10().Labels,basicSS.method_22(),oR,bValueAxisR,secondSeries.GetSeries(0));
					}
					ExpandAxisRange(oChart.method_10(), secondSeries);
					// A shared method_2 takes its labels, maximum, minimum and units straight from
					// method_1 instead of being populated from the secondary series.
					if (oChart.method_1().IsShared)
					{
						oChart.method_2().Labels = oChart.method_1().Labels;
						oChart.method_2().MaxValue = oChart.method_1().MaxValue;
						oChart.method_2().MinValue = oChart.method_1().MinValue;
						oChart.method_2().MajorUnit = oChart.method_1().MajorUnit;
						oChart.method_2().MinorUnit = oChart.method_1().MinorUnit;
					}
					else
						PopulateCategoryAxis(oModel,oChart.method_2(),oChart.method_2().Labels, oR, basicSS.method_22(), secondSeries, bValueAxisR);
					ExpandAxisRange(oChart.method_2(), secondSeries);

					if (!AxisMath.RE3eQZVhk(oR) && oChart.method_10().IsVisible && !basicSS.method_36())
					{
						ResolveTickLabelMode(oChart.method_10(),oChart.method_2(),secondSeries,oChart);
						Size oMaxLabelSz1 = AxisLabelRenderer.MeasureValueAxisLabels(oModel, oChart.method_10(), basicSS, bValueAxisR);
						RotateSecondaryAxisLabels(oChart.method_10(), bValueAxisR);
						SizeF oTotalSz2 = new SizeF(0,0);
						if(!bValueAxisR)
						{
							oTotalSz2 = new SizeF(oR.Width * 0.2f , oR.Height * 0.9f);
						}
						else
						{
							oTotalSz2 = new SizeF(oR.Width * 0.9f ,  oR.Height * 0.2f);
						}

						Size oSize1 = LabelPainter.MeasureCellSize( oChart, oChart.method_10().GetDisplayUnitLabel() , oTotalSz2 ,oPlotRect);
						if(bValueAxisL==bValueAxisR)
						{
							// A LabelSide that equals the value on the same-orientation primary
							// axis is reset to 0, unless it is 3, so that both axes do not use the
							// same setting.
							if(oChart.method_10().LabelSide!=3 && oChart.method_10().LabelSide==oChart.method_9().LabelSide)
								oChart.method_10().LabelSide=0;
						}
						else
						{
							if(oChart.method_10().LabelSide!=3 && oChart.method_10().LabelSide==oChart.method_1().LabelSide)
								oChart.method_10().LabelSide=0;
						}
						ReserveLabelSpace(oChart, oModel,oChart.method_10(), oMaxLabelSz1, oSize1, ref oR ,bValueAxisR);
					}
					if (!AxisMath.RE3eQZVhk(oR) && !IsBothCrossAtZero && oChart.method_2().IsVisible && !basicSS.method_36())
					{
						ResolveTickLabelMode(oChart.method_2(),oChart.method_10(),secondSeries,oChart);
						Size vStep1 = AxisLabelRenderer.MeasureLabels(oModel, oChart.method_2(), oR, secondMaxLevels,bValueAxisR,basicSS);
						int nTickLabelHeight1 =
							(int)(oChart.method_2().GetLabelStyle().method_1() +
							(double)oChart.method_2().GetMajorTickLength() + (double)oChart.method_2().GetMinorTickLength() + 0.5);

						if (basicSS.method_22() == ChartType2.Bar || basicSS.method_22() == ChartType2.BarStacked)
						{
							RotateSecondaryAxisLabels(oChart.method_2(), bValueAxisR);
							SizeF oTotalSz3 = new SizeF(0,0);
							if(bValueAxisR)
							{
								oTotalSz3 = new SizeF(oR.Width * 0.2f , oR.Height * 0.9f);
							}
							else
							{
								oTotalSz3 = new SizeF(oR.Width * 0.9f ,  oR.Height * 0.2f);
							}

							Size size1 = LabelPainter.MeasureCellSize( oChart, oChart.method_2().GetDisplayUnitLabel() , oTotalSz3 ,oPlotRect);
							nTickLabelHeight1 +=size1.Height ;
						}

						
						// The same LabelSide rule as for method_10, with the pairs swapped:
						// method_2 is compared with method_1 when the flags match, otherwise with
						// method_9.
						if(bValueAxisL==bValueAxisR)
						{
							if(oChart.method_2().LabelSide!=3 && oChart.method_2().LabelSide==oChart.method_1().LabelSide)
								oChart.method_2().LabelSide=0;
						}
						else
						{
							if(oChart.method_2().LabelSide!=3 && oChart.method_2().LabelSide==oChart.method_9().LabelSide)
								oChart.method_2().LabelSide=0;
						}


						ReserveCategoryLabelSpace(oChart, oModel, oChart.method_2(), vStep1, nTickLabelHeight1, ref oR,bValueAxisR);
					
					}
				}

				// Overhang pass: where tick labels would reach past oPlotRect, oR is pulled in by
				// the shortfall only. For example, a gap of 4 between oR.Y and oPlotRect.Y with
				// EndOverhang 10 gives oR.Y + 6 and Height - 6.
				if (!AxisMath.RE3eQZVhk(oR) && oChart.method_9().IsVisible && oChart.method_9().TickLabelPosition != Enums.TickLabelPosition.None && !basicPS.method_36())
				{
					bool isTooSmall =false;
					if(oR.Height <=15  || oR.Height <= oChart.method_9().TickLabels.Font.Height)
						isTooSmall=true;
					if (!isTooSmall)
					{
						// Labels are measured again before StartOverhang and EndOverhang are read.
						AxisLabelRenderer.MeasureValueAxisLabels(oModel,oChart.method_9(),basicPS, bValueAxisL);

						// Maximal/Minimal data ranges are depended on three context.
						// 1, ValueMaxOffset/ValueMinOffset.
						// 2, the number of ticks.
						// 3, the size of tick label.
						float startOffset = oChart.method_9().StartOverhang;
						float endOffset = oChart.method_9().EndOverhang;
						// For method_9, false means the overhangs are taken at the top and bottom,
						// and true means at the left and right.
						if (!bValueAxisL)
						{ // Horizontal
							if (oR.Y - oPlotRect.Y < endOffset)
							{
								int topShift =  (int)( endOffset - (oR.Y - oPlotRect.Y) );
								oR.Y += topShift;
								oR.Height -= topShift;
							}
							if (oPlotRect.Bottom - oR.Bottom < startOffset)
							{
								int bottomShift= (int)(startOffset - (oPlotRect.Bottom - oR.Bottom));
								oR.Height -= bottomShift;
							}
						}
						else if (bValueAxisL)
						{ // Vertical
							if (oR.X - oPlotRect.X < startOffset)
							{
								int leftShift = (int)(startOffset - (oR.X - oPlotRect.X));
								oR.X += leftShift;
								oR.Width -= leftShift;
							}
							if (oPlotRect.Right - oR.Right < endOffset)
							{
								int rightShift = (int)(endOffset - (oPlotRect.Right - oR.Right));
								oR.Width -= rightShift;
							}
						}
					}
				}

				if (!AxisMath.RE3eQZVhk(oR) && oChart.method_1().IsVisible && oChart.method_1().TickLabelPosition != Enums.TickLabelPosition.None && !basicPS.method_36())
				{
					// For method_1 this runs only when some overhang is positive, and the
					// orientation test is the opposite of method_9's: true means top and bottom.
					if (oChart.method_1().StartOverhang > 0 || oChart.method_1().EndOverhang > 0) {
						float startOffset = oChart.method_1().StartOverhang;
						float endOffset = oChart.method_1().EndOverhang;
						if (bValueAxisL) {
							// Vertical
							if (oR.Y - oPlotRect.Y < endOffset) {
								int topShift = (int)(endOffset - (oR.Y - oPlotRect.Y));
								oR.Y += topShift;
								oR.Height -= topShift;
							}
							if (oPlotRect.Bottom - oR.Bottom < startOffset) {
								int bottomShift = (int)(startOffset - (oPlotRect.Bottom - oR.Bottom));
								oR.Height -= bottomShift;
							}
						}
						else {
							// Horzetally
							if (oR.X - oPlotRect.X < startOffset) {
								int leftShift = (int)(startOffset - (oR.X - oPlotRect.X));
								oR.X += leftShift;
								oR.Width -= leftShift;
							}
							if (oPlotRect.Right - oR.Right < endOffset) {
								int rightShift = (int)(endOffset - (oPlotRect.Right - oR.Right));
								oR.Width -= rightShift;
							}
						}
					}
				}

				if (secondSeries.Count > 0)
				{
					if (!AxisMath.RE3eQZVhk(oR) && oChart.method_10().IsVisible && oChart.method_10().TickLabelPosition != Enums.TickLabelPosition.None && !basicSS.method_36())
					{
						if(bValueAxisR==false)
						{
							// Secondary axes use half of LabelHeight or LabelWidth, applied as the same
							// margin on both ends.
							float startOffset = oChart.method_10().LabelHeight / 2f ;
							if (oR.Y - oPlotRect.Y < startOffset)
							{
								int topShift = (int)(startOffset - (oR.Y - oPlotRect.Y));
								oR.Y += topShift;
								oR.Height -= topShift;
							}
							if (oPlotRect.Bottom - oR.Bottom < startOffset)
							{
								int bottomShift = (int)(startOffset - (oPlotRect.Bottom - oR.Bottom));
								oR.Height -= bottomShift;
							}
						}
							
						else
						{
							float endOffset = oChart.method_10().LabelWidth / 2f;
							if (oR.X - oPlotRect.X < endOffset)
							{
								int leftShift = (int)(endOffset - (oR.X - oPlotRect.X));
								oR.X += leftShift;
								oR.Width -= leftShift;
							}
							if (oPlotRect.Right - oR.Right < endOffset)
							{
								int rightShift = (int)(endOffset - (oPlotRect.Right - oR.Right));
								oR.Width -= rightShift;
							}
						}
					}
					if (!AxisMath.RE3eQZVhk(oR) && oChart.method_2().IsVisible && oChart.method_2().TickLabelPosition != Enums.TickLabelPosition.None && !basicSS.method_36())
					{
						if ((oChart.method_2().StartOverhang > 0 || oChart.method_2().EndOverhang > 0))
						{
							if(bValueAxisR)
							{
								// Vertical
								float startOffset = oChart.method_2().LabelHeight / 2f;
								if (oR.Y - oPlotRect.Y < startOffset)
								{
									int topShift =(int)(startOffset - (oR.Y - oPlotRect.Y));
									oR.Y += topShift;
									oR.Height -= topShift;
								}
								if (oPlotRect.Bottom - oR.Bottom < startOffset)
								{
									int bottomShift = (int)(startOffset - (oPlotRect.Bottom - oR.Bottom));
									oR.Height -= bottomShift;
								}
							}
								
							else
							{ // Horzetally
								float endOffset = oChart.method_2().LabelWidth / 2f;
								if (oR.X - oPlotRect.X < endOffset)
								{
									int leftShift = (int)(endOffset - (oR.X - oPlotRect.X));
									oR.X += leftShift;
									oR.Width -= leftShift;
								}
								if (oPlotRect.Right - oR.Right < endOffset)
								{
									int rightShift = (int)(endOffset - (oPlotRect.Right - oR.Right));
									oR.Width -= rightShift;
								}
							}
						}
					}
				}
				// method_24 receives the data area before LayoutPlotArea, which may still change
				// oR by ref.
				oChart.method_24(new RectangleF(oR.X, oR.Y, oR.Width, oR.Height));
				
				if (!AxisMath.RE3eQZVhk(oR))
					LayoutPlotArea(oModel, oChart, basicPS, basicSS, ref oR);

				// This is the final stored plot rectangle. The element from method_6() is then
				// centred in the same area.
				oChart.method_8().m0byxV08j = new Rectangle(oR.X, oR.Y, oR.Width, oR.Height);
				Charting.DataLabels.LabelPlacer.CenterElementInRect(oChart.method_6(), oR);

				// Set BACK and HIND data rang.
				if (oChart.method_1().GetTitle().ZksNttDJC())
					CenterLabelOnAxis(oChart.method_1(), bValueAxisL);
				// Each axis title is centred again against the final rectangle, under the same
				// conditions used when it was measured.
				if (oChart.method_9().GetTitle().ZksNttDJC())
					CenterLabelOnAxis(oChart.method_9(), bValueAxisL);
				if (oChart.method_2().GetTitle().ZksNttDJC() && secondSeries.Count > 0)
					CenterLabelOnAxis(oChart.method_2(), bValueAxisR);
				if (oChart.method_10().GetTitle().ZksNttDJC() && secondSeries.Count > 0)
					CenterLabelOnAxis(oChart.method_10(), bValueAxisR);

				// Crowding check: when the major unit was automatic, there are more than 3 labels
				// (more than 2 in a too-small area) and the labels laid end to end are longer than
				// the axis, the labels are cleared, the four saved flags restored, and the axis
				// laid out again with the first range. For example, 6 labels totalling 520 pixels
				// on a 400-pixel axis trigger this.
				if (!AxisMath.RE3eQZVhk(oR) && oChart.method_9().IsVisible && !basicPS.method_36()) {
					// calculate the length of the ticklabels
					int totalTickLabelLength = MeasureLabelsLength(oModel,oChart.method_9(),bValueAxisL,basicPS,oR);

					// get the width of the value  axes
					int tickLabelWidth=0;
					if(bValueAxisL)
						tickLabelWidth = oR.Width;
					else
						tickLabelWidth = oR.Height;

					int totalTickTest = 3;
					bool isTooSmall=false;
					if(oR.Height <=15 	|| oR.Height <= oChart.method_9().TickLabels.Font.Height)
						isTooSmall=true;
					if(isTooSmall)
						totalTickTest = 2;

					if (IsLogarithmAxis && oChart.method_9().Labels.Count > totalTickTest && totalTickLabelLength > tickLabelWidth && tickLabelWidth !=0) {
						double MaxValue1 = oChart.ValueAxis.MaxValue;
						oChart.method_9().Labels.Clear();

						oChart.method_9().SetMajorUnitAuto(IsLogarithmAxis);
						oChart.method_9().SetMinorUnitAuto(IsReversed);
						oChart.method_9().SetMaxAuto(NeedAdjustLast);
						oChart.method_9().SetMinAuto(NeedAdjustFirst);

						LayoutAxis(oModel,oChart.method_9(),deltaMin,deltaMax,isBanded,oChart.method_9().Labels,basicPS.method_22(),oR,bValueAxisL,primarySeries.GetSeries(0));
						
						// MaxValue1 comes from oChart.ValueAxis. The labels are measured again
						// only when method_9's new maximum is larger than it.
						if (oChart.method_9().MaxValue > MaxValue1)
							AxisLabelRenderer.MeasureValueAxisLabels(oModel, oChart.method_9(), basicPS, bValueAxisL);
					}
				}

				// Whether drawing gridlines at top of chart for Category axis is decided in the Draw.
				if (oChart.method_8().IsAutoLayout() && oChart.method_1().IsVisible &&
					(basicPS.method_22() == ChartType2.Bar)) {					
					int categoryLabelLength = MeasureLabelsLength(oModel,oChart.method_1(),true,basicPS,oR);					
					
					int categoryAxisWidth = 0;
					if(bValueAxisL)
						categoryAxisWidth = oR.Width;
					else
						categoryAxisWidth = oR.Height;
						
						
					if (bIsReversed && oChart.method_1().Labels.Count > 3 && categoryLabelLength >categoryAxisWidth && categoryAxisWidth!=0) {
						oChart.method_1().Labels.Clear();
						oChart.method_1().SetMajorUnitAuto(bIsReversed);
						oChart.method_1().SetMinorUnitAuto(bIsBandedToZero);
						oChart.method_1().SetMaxAuto(bNeedAdjustLast);
						oChart.method_1().SetMinAuto(bNeedAdjustFirst);

						PopulateCategoryAxis(oModel, oChart.method_1(), oChart.method_1().Labels, oR, basicPS.method_22(), primarySeries,bValueAxisL);
					}
				}
					
				// And set Position of raw of labels and tickMark.
				if (!AxisMath.RE3eQZVhk(oR)) {
					// This runs only for a vertical method_9 whose major unit was automatic, with
					// the first range and the width of oR.
					if (bValueAxisL) {// Vertical
						if (IsLogarithmAxis)
							UpdateAxisScaling(oChart.method_9(), MinValue, MaxValue, oChart.Type, oR.Width, bValueAxisL, cs.GetSeries(0), NeedAdjustLast, NeedAdjustFirst, IsLogarithmAxis);
					}
				}

				// Chart types passing IsBarLikeType hand all eight saved automatic flags to
				// BubbleChartRenderer.AutoScaleAxes.
				if (!AxisMath.RE3eQZVhk(oR) && IsBarLikeType(oChart.Type))
					BubbleCharts.BubbleChartRenderer.AutoScaleAxes(oModel, cs, oR, cs.Count,
						bIsReversed, bIsBandedToZero, bNeedAdjustLast, bNeedAdjustFirst,
						IsLogarithmAxis, IsReversed, NeedAdjustLast, NeedAdjustFirst);

				// After FDNLu3M7d, oR is read back from vFeUCb7BW, and every axis position below
				// is taken from that rectangle.
				oChart.method_8().FDNLu3M7d();
				oR = oChart.method_8().vFeUCb7BW;

				// Positions are computed for both value axes along X and Y, but only method_9's
				// results are kept: secondValueAxisLeft along X and firstValueAxisTop along Y.
				float secondValueAxisLeft = ComputeValueAxisPosition(oChart.method_9(),oR.X,oR.Width,bValueAxisL);
				ComputeValueAxisPosition(oChart.method_10(),oR.X,oR.Width,bValueAxisR);
				
				float firstValueAxisTop = ComputeValueAxisPosition(oChart.method_9(),oR.Y , oR.Height , bValueAxisL);
				ComputeValueAxisPosition(oChart.method_10(),oR.Y , oR.Height , bValueAxisR);

				float firstCategoryAxisTop = ComputeCategoryAxisPosition(oChart.method_1(),oR.Y , oR.Height , bValueAxisL,primarySeries);
				ComputeCategoryAxisPosition(oChart.method_2(),oR.Y , oR.Height , bValueAxisR,secondSeries);

				float firstCategoryAxisRight = 0;
				// For Bar and BarStacked first series, the X position of method_1 comes from
				// ComputeValueAxisPosition with the inverted orientation flag instead of
				// ComputeCategoryAxisPosition.
				if(basicPS.method_22() == ChartType2.BarStacked || basicPS.method_22() ==ChartType2.Bar) 
					firstCategoryAxisRight = ComputeValueAxisPosition(oChart.method_1(),oR.X , oR.Width , !bValueAxisL);
				else
					firstCategoryAxisRight = ComputeCategoryAxisPosition(oChart.method_1(),oR.X , oR.Width , bValueAxisL,primarySeries);

				if(basicSS.method_22() == ChartType2.BarStacked || basicSS.method_22() == ChartType2.Bar) 
					ComputeValueAxisPosition(oChart.method_2() , oR.X , oR.Width ,  !bValueAxisR);
				else
					ComputeCategoryAxisPosition(oChart.method_2() , oR.X , oR.Width ,   bValueAxisR, secondSeries);

				// method_1 is drawn through method_9's crossing position. When bValueAxisL is set
				// it is a vertical segment at secondValueAxisLeft running from bottom to top;
				// otherwise a horizontal one at firstValueAxisTop running left to right. A
				// reversed plot order swaps the start and end points.
				if (bValueAxisL)
				{ // Horizonal
					PointF axesVerticalPointsLeftTopSeconday= new PointF(secondValueAxisLeft,oR.Top);
					PointF axesVerticalPointsLeftBottomSeconday= new PointF(secondValueAxisLeft,oR.Bottom);
					// If origin point, then adjust the row coordination.
					if (oChart.method_1().IsPlotOrderReversed) {
						oChart.method_1().SetStartPoint(axesVerticalPointsLeftTopSeconday);
						oChart.method_1().SetEndPoint(axesVerticalPointsLeftBottomSeconday);
					}
					else {
						oChart.method_1().SetStartPoint(axesVerticalPointsLeftBottomSeconday);
						oChart.method_1().SetEndPoint(axesVerticalPointsLeftTopSeconday);
					}
				}
				else
				{ // Vertical
					// Decide ValueAxis standard row coordination
					PointF oStandP1 = new PointF(oR.X, firstValueAxisTop);
					PointF oStandP2 = new PointF(oR.Right, firstValueAxisTop);
					// If origin point, then adjust the row coordination.
					if (!oChart.method_1().IsPlotOrderReversed)
					{
						oChart.method_1().SetStartPoint(oStandP1);
						oChart.method_1().SetEndPoint(oStandP2);
					}
					else
					{
						oChart.method_1().SetStartPoint(oStandP2);
						oChart.method_1().SetEndPoint(oStandP1);
					}
				}
				
				// method_2 follows the same rules with bValueAxisR and its own plot order, but it
				// also uses the X and Y taken from method_9.
				if (bValueAxisR) {// TOP
					PointF axesVerticalPointRightTopSeconday= new PointF(secondValueAxisLeft,oR.Top);
					PointF axesVerticalPointRightBottomSeconday= new PointF(secondValueAxisLeft,oR.Bottom);
					if (oChart.method_2().IsPlotOrderReversed) {
						oChart.method_2().SetStartPoint(axesVerticalPointRightTopSeconday);
						oChart.method_2().SetEndPoint(axesVerticalPointRightBottomSeconday);
					}
					else {
						oChart.method_2().SetStartPoint(axesVerticalPointRightBottomSeconday);
						oChart.method_2().SetEndPoint(axesVerticalPointRightTopSeconday);
					}
					
				}
				else
				{ // Left
					PointF oStandP3 = new PointF(oR.X, firstValueAxisTop);
					PointF oStandP4 = new PointF(oR.Right, firstValueAxisTop);
					if (!oChart.method_2().IsPlotOrderReversed)
					{
						oChart.method_2().SetStartPoint(oStandP3);
						oChart.method_2().SetEndPoint(oStandP4);
					}
					else
					{
						oChart.method_2().SetStartPoint(oStandP4);
						oChart.method_2().SetEndPoint(oStandP3);
					}
				}

				// method_9 is horizontal at firstCategoryAxisTop, left to right, when bValueAxisL
				// is set. Otherwise it is vertical at firstCategoryAxisRight, starting at
				// oR.Bottom, and a reversed plot order makes it run top to bottom.
				if(bValueAxisL)
				{ // Horizonal
					PointF oStandP2=new PointF(oR.Left,firstCategoryAxisTop);
					PointF oEndP2=new PointF(oR.Right,firstCategoryAxisTop);
					if (!oChart.method_9().IsPlotOrderReversed)
					{
						oChart.method_9().SetStartPoint(oStandP2);
						oChart.method_9().SetEndPoint(oEndP2);
					}
					else
					{
						oChart.method_9().SetStartPoint(oEndP2);
						oChart.method_9().SetEndPoint(oStandP2);
					}
				}
				else
				{ // Vertical
					PointF oStandP2 = new PointF(firstCategoryAxisRight , oR.Top);
					PointF oEndP2 = new PointF(firstCategoryAxisRight, oR.Bottom);
					if (oChart.method_9().IsPlotOrderReversed)
					{
						oChart.method_9().SetStartPoint(oStandP2);
						oChart.method_9().SetEndPoint(oEndP2);
					}
					else
					{
						oChart.method_9().SetStartPoint(oEndP2);
						oChart.method_9().SetEndPoint(oStandP2);
					}
				}
				// method_10 repeats method_9's rules with bValueAxisR, and also uses the positions
				// taken from method_1.
				if (bValueAxisR)
				{ // TOP
					PointF oStandP2 = new PointF(oR.Left , firstCategoryAxisTop);
					PointF oEndP2 = new PointF(oR.Right, firstCategoryAxisTop);
					if (!oChart.method_10().IsPlotOrderReversed)
					{
						oChart.method_10().SetStartPoint(oStandP2);
						oChart.method_10().SetEndPoint(oEndP2);
					}
					else
					{
						oChart.method_10().SetStartPoint(oEndP2);
						oChart.method_10().SetEndPoint(oStandP2);
					}
				}
				else
				{ // Left
					PointF oStandP2 = new PointF(firstCategoryAxisRight, oR.Y);
					PointF oEndP2 = new PointF(firstCategoryAxisRight, oR.Bottom);
					if (oChart.method_10().IsPlotOrderReversed)
					{
						oChart.method_10().SetStartPoint(oStandP2);
						oChart.method_10().SetEndPoint(oEndP2);
					}
					else
					{
						oChart.method_10().SetStartPoint(oEndP2);
						oChart.method_10().SetEndPoint(oStandP2);
					}
				}

				// Set tick isTickAtMidCateg property
				ApplyAllTickMarks(oChart);

				// Set only after a full pass; the early returns and the failed flag check leave it
				// unchanged.
				oChart.KK3cWAFQ8 = true;
			}
		}

	
		/// <summary>
		/// The categories of a group of series, one Trees.DataPoint node for each category index:
		/// the X value of the first series that has one at that index, else the index counted
		/// from 1. A node is marked numeric (a number or a date) or empty as its value is.
		/// </summary>
		internal static System.Collections.ArrayList BuildCategories(System.Collections.IList seriesList)
		{
			// Never returns null: a null list gives an empty result.
			System.Collections.ArrayList categories = new System.Collections.ArrayList();
			if (seriesList == null)
			{
				return categories;
			}
			// The node count is the longest method_10() among the non-null series; for example,
			// lists of 3 and 5 points give 5 nodes.
			int count = 0;
			foreach (ChartSeries series in seriesList)
			{
				if (series != null && series.method_10() != null)
				{
					count = Math.Max(count, series.method_10().Count);
				}
			}
			// For each index, the first series in list order that has a point there with a
			// non-null raw X value supplies it. Series too short for that index are skipped.
			for (int i = 0; i < count; i++)
			{
				object value = null;
				string format = "";
				foreach (ChartSeries series in seriesList)
				{
					if (series == null || series.method_10() == null || i >= series.method_10().Count)
					{
						continue;
					}
					ChartDataPoints.DataPoint point = series.method_10().GetPoint(i);
					if (point != null && point.GetRawXValue() != null)
					{
						value = point.GetRawXValue();
						break;
					}
				}
				if (value == null)
				{
					// When no series has an X value at this index, the 1-based index is used; for
					// example, i = 2 gives the int 3, so the node counts as numeric.
					value = i + 1;
				}
				Trees.DataPoint node = new Trees.DataPoint(null, value);
				node.SetName(format);
				// A node is visible for any numeric or DateTime value, and locked only for an
				// empty string.
				node.SetVisible(value is DateTime || value is double || value is int || value is float || value is decimal || value is long);
				node.SetLocked(value is string && ((string)value).Length == 0);
				categories.Add(node);
			}
			return categories;
		}

		internal static System.Collections.ArrayList BuildCategoryNames(System.Collections.IList seriesList)
		{
			// Forwards unchanged to BuildCategories.
			return BuildCategories(seriesList);
		}

		/// <summary>
		/// The levels of category names above the categories of a group of series, outermost
		/// first. The series' points carry one category value each, so there is no level above
		/// them and the result is null (one level).
		/// </summary>
		internal static System.Collections.ArrayList[] BuildCategoryLevels(System.Collections.IList seriesList)
		{
			return null;
		}

		internal static System.Collections.ArrayList[] BuildSeriesNames(System.Collections.IList seriesList)
		{
			// Forwards to BuildCategoryLevels, so the result is null as well.
			return BuildCategoryLevels(seriesList);
		}

		/// <summary>
		/// The categories as whole numbers (dates as serial days in the given date system).
		/// </summary>
		internal static System.Collections.ArrayList ToCategoryNumbers(System.Collections.ArrayList categories, bool date1904)
		{
			// A null category list is converted as an empty list.
			return ChartAreaLayout.AxisLayoutHelper.ConvertToIntList(categories ?? new System.Collections.ArrayList(), date1904);
		}

		/// <summary>
		/// The range that both series groups share on the shown value axis (see
		/// ComputeCombinedRange), its maximum first.
		/// </summary>
		internal static bool GetSharedValueRange(System.Collections.IList primary, System.Collections.IList secondary, out double max, out double min, ChartAxisModel.Axis2 axis)
		{
			// Both inputs are copied into new ArrayLists. ComputeCombinedRange takes the minimum
			// first, and this method swaps the order so callers receive the maximum first.
			return ComputeCombinedRange(new System.Collections.ArrayList(primary), new System.Collections.ArrayList(secondary), out min, out max, axis);
		}

		internal static System.Collections.ArrayList CollectXValues(System.Collections.ArrayList categories, bool date1904)
		{
			// Forwards to ToCategoryNumbers with the same date system.
			return ToCategoryNumbers(categories, date1904);
		}

		internal static System.Collections.ArrayList GetCategoryValues(System.Collections.ArrayList categories, bool date1904)
		{
			// Forwards to ToCategoryNumbers with the same date system.
			return ToCategoryNumbers(categories, date1904);
		}
	
		/// <summary>
		/// Whether a series is plotted on the secondary axes (and none is a stock series).
		/// </summary>
		internal static bool HasSecondaryAxisSeries(ChartModel chart)
		{
			// LayoutChart uses this, together with a hidden secondary category axis, to switch
			// both axes into shared mode.
			return ChartAreaLayout.AxisLayoutHelper.IsSecondAxisOnly(chart);
		}

		/// <summary>
		/// Gives a hidden secondary axis the primary axis' automatic settings and fixed values.
		/// </summary>
		internal static void CopyAutoScaleSettings(ChartAxisModel.Axis2 secondaryAxis, ChartAxisModel.Axis2 primaryAxis)
		{
			// The secondary axis is the first argument and the primary the second; LayoutChart
			// passes GetSecondaryCategoryAxis() and CategoryAxis in that order.
			ChartAreaLayout.AxisLayoutHelper.CopyAxisSettings(secondaryAxis, primaryAxis);
		}

		/// <summary>
		/// Synchronises the value axes' maximum, minimum and units.
		/// </summary>
		internal static void SyncValueAxes(ChartModel chart)
		{
			// LayoutChart calls this in shared mode right after CopyAutoScaleSettings and before
			// either axis is scaled.
			ChartAreaLayout.AxisLayoutHelper.SyncSecondaryAxes(chart);
		}
	}
}
