using System;
using System.Collections;
using System.Drawing;
using AxisLabelRenderer = AxisRendering.AxisLabelRenderer;
using AxisLayout = ChartLayout.AxisLayout;
using PenRenderer = Charting.Pens.PenRenderer;
using RenderContext = RenderTargets.RenderContext;
using ChartType2 = ChartEnums.ChartType2;
using AxisCategoryType = AxisKind.AxisCategoryType;
using ChartSeries = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using ChartModel = ChartRenderModels.ChartModel;
using ChartSeriesList = ChartSeriesLists.ChartSeriesList;
using AxisGroup = SeriesAxisGroups.AxisGroup;
using Axis2 = ChartAxisModel.Axis2;
using DateAxisUnit = DateAxisUnits.DateAxisUnit;
using ChartLineFormat = ChartLineFormats.ChartLineFormat;
using BarFill = ChartFrameFormatting.BarFill;
using SeriesErrorBar = SeriesErrorBars.SeriesErrorBar;
using DataPoint = ChartDataPoints.DataPoint;
using AxisMath = AxisLayoutMath.AxisMath;
using DataPointCollection = SeriesDataPoints.DataPointCollection;
using ErrorBarEndKind = ErrorBarEnds.ErrorBarEndKind;

namespace SeriesRendering
{
	/// <summary>
	/// Lays out and draws the points of line and stacked bar series.
	/// </summary>
	internal partial struct ChartGroupRenderer
	{
        internal static ArrayList BuildLinePoints(RenderContext graphics, ChartSeries series, Rectangle rc, float baselineY, double baseline)
        {
            ArrayList al = new ArrayList();
            ChartModel chartStackedData = series.GetModel();
            ChartType2[] lineTypes = new ChartType2[] { ChartType2.Line, ChartType2.LineMarkers };
            AxisGroup group = series.GetAxisGroup();
            ChartSeriesList seriesCollection = chartStackedData.GetSeriesCollection();
            int seriesCount = seriesCollection.Count;
            float gapWidthFraction = series.GapWidth / 100f;
            Axis2 mgr;
            Axis2 xAxis;
            ArrayList categories;
			if (group == AxisGroup.Primary) 
			{
				xAxis = chartStackedData.GetPrimaryCategoryAxis();
				mgr = chartStackedData.GetPrimaryValueAxis();
				categories = AxisLayout.GetCategoryValues(chartStackedData.GetSeriesCollection().GetPrimaryCategories(), series.GetModel().GetDateSystem());
			} 
			else 
			{
				xAxis = chartStackedData.GetSecondaryCategoryAxis();
				mgr = chartStackedData.GetSecondaryValueAxis();
				categories = AxisLayout.GetCategoryValues(chartStackedData.GetSeriesCollection().GetSecondaryCategories(), series.GetModel().GetDateSystem());
			}
			double mgrMaxValue = mgr.IsLogarithmic ? AxisMath.Log(mgr.MaxValue) : mgr.MaxValue;
			double mgrMinValue = mgr.IsLogarithmic ? AxisMath.Log(mgr.MinValue) : mgr.MinValue;
            baseline = mgr.IsLogarithmic ? AxisMath.Log(baseline) : baseline;
            bool hasDropLines = series.HasDropLines;
            ChartLineFormat dropLinesPen = series.GetDropLinesFormat();
            ChartLineFormat lineSeriesLinesPen = series.GetHighLowLinesFormat();
            BarFill bottomBrush = series.GetUpBarFill();
            BarFill topBrush = series.GetDownBarFill();
			int yValuesCount2 = categories.Count;
			DateAxisUnit baseUnitScale = xAxis.BaseUnitScale;
            int minimum = (int)xAxis.MinValue;
            int maximum = (int)xAxis.MaxValue;

			int totalMonths2 = 0;
			// When the axis crosses at the category ticks and no data table is shown, points sit
			// on tick marks, so the span is max minus min units, raised to 1 to avoid dividing by
			// zero. Otherwise one extra unit is added so each point can be centred in its slot.
			if (!xAxis.AxisBetweenCategories && !chartStackedData.IsDataTableShown) 
			{
				totalMonths2 = AxisLabelRenderer.GetUnitDifference(baseUnitScale, maximum, minimum, series.GetModel().GetDateSystem());
				if (totalMonths2 == 0) 
					totalMonths2 = 1;
			} 
			else 
				totalMonths2 = AxisLabelRenderer.GetUnitDifference(baseUnitScale, maximum, minimum, series.GetModel().GetDateSystem()) + 1;

            // Pixel width of one base time unit. For example, a 600 px plot spanning 6 units gives
            // 100 px per unit. Each point's x is this width times its unit distance from the axis
            // minimum.
            double totalCategoryMonthWidth = rc.Width / (double)totalMonths2;
            float runningCategoryOffset = 0;
            ArrayList dropLines = new ArrayList();
            ArrayList lineSeriesLines = new ArrayList();
            IList plottedSeries = seriesCollection.GetSeries(group, lineTypes);
            for (int i = 0; i < plottedSeries.Count; i++)
            {
                ChartSeries otherSeries = (ChartSeries)plottedSeries[i];
                // Other series are only needed for the high-low lines and up/down bars. When those
                // are off, or the model plots each series on its own, only this series is laid
                // out.
                if ((chartStackedData.PlotsSeriesSeparately() && !otherSeries.Equals(series)) || (!series.HasUpDownBars && !series.ShowsHighLowLines() && !otherSeries.Equals(series)))
                    continue;

                int seriesIndex = otherSeries.GetIndex();
                Pen dropLinePen = null;

                ArrayList alPoints = new ArrayList();
                for (int j = 0; j < yValuesCount2; ++j)
                {
                    DataPoint xy = otherSeries.GetPoints().GetPoint(j);
                    if (xy == null || xy.IsEmpty() || xy.IsHidden())
                    {
                        //no data
                        alPoints.Add(null);
                        // lineSeriesLines keeps one slot per category, with null for a gap, so
                        // that marker drawing can match entries to point indexes.
                        if (otherSeries.Equals(series))
                            lineSeriesLines.Add(null);
                        continue;
                    }
                    // Only one pen is kept alive at a time. The pen of the last visible point is
                    // the one reused for the series line below.
                    if (dropLinePen != null) dropLinePen.Dispose();
                    dropLinePen = PenRenderer.CreatePen(xy.GetFormat());

                    // Category values must print as integers, because int.Parse throws on anything
                    // else.
                    int xValue = int.Parse(categories[j].ToString());
                    xValue = AxisLabelRenderer.TruncateToUnit(baseUnitScale, xValue, series.GetModel().GetDateSystem());
                    int unitDiff = AxisLabelRenderer.GetUnitDifference(baseUnitScale, xValue, minimum, series.GetModel().GetDateSystem());
                    float width = (float)(totalCategoryMonthWidth * unitDiff);

                    // The pixel width of one major-unit step starting at this point. After the
                    // loop it still holds the value for the last visible point, and it sets the
                    // width of the up/down bars.
                    runningCategoryOffset = (float)(totalCategoryMonthWidth * AxisLabelRenderer.GetUnitDifference(baseUnitScale, AxisLabelRenderer.GetNextMajorUnit(xAxis.BaseUnitScale, xAxis.MajorUnitScale, (int)xAxis.MajorUnit, xValue, series.GetModel().GetDateSystem()), xValue, series.GetModel().GetDateSystem()));

                    //attempt to center of the category
                    if (xAxis.AxisBetweenCategories || chartStackedData.IsDataTableShown)
                        width += (float)(totalCategoryMonthWidth/2);

                    float x = 0;
                    if (xAxis.IsPlotOrderReversed)
                        x = rc.X + rc.Width - width;
                    else
                        x = rc.X + width;

                    float lineSeriesLineY = baselineY;

                    float yValue = (float)xy.YValue;
                    // Height above the baseline as a share of the value span. For example, with
                    // baseline 0, a span of 0..100 and a 200 px plot, a value of 25 gives 50 px.
                    // On a log axis the value is converted to log units to match the span.
                    float height = (float)(((mgr.IsLogarithmic ? AxisMath.Log(yValue) : yValue) - baseline) / (mgrMaxValue - mgrMinValue) * rc.Height);

                    SeriesErrorBar seriesLabel = series.GetErrorBar();
                    if (seriesLabel != null && seriesLabel.DisplayType != ErrorBarEndKind.None)
                    {
                        PointF barCenter = new PointF(x, baselineY);
                        double minusBarLength = 0;
                        double plusBarLength = 0;
                        float minusBarLabelLength = 0;
                        float plusBarLabelLength = 0;

                        if (seriesLabel != null)
                        {
                            switch (seriesLabel.Type)
                            {
                                case ErrorBarKinds.ErrorBarKind.Custom:
                                    minusBarLength = seriesLabel.MinusValue.Count > j ? seriesLabel.GetValue(seriesLabel.MinusValue[j]) : 0;
                                    plusBarLength = seriesLabel.PlusValue.Count > j ? seriesLabel.GetValue(seriesLabel.PlusValue[j]) : 0;
                                    break;
                                case ErrorBarKinds.ErrorBarKind.Constant:
                                    minusBarLength = seriesLabel.Amount;
                                    plusBarLength = minusBarLength;
                                    break;
                                case ErrorBarKinds.ErrorBarKind.Percentage:
                                    minusBarLength = seriesLabel.Amount * Math.Abs(yValue) / 100;
                                    plusBarLength = minusBarLength;
                                    break;
                            }

                            minusBarLabelLength = (float)minusBarLength / (float)(mgrMaxValue - mgrMinValue) * rc.Height;
                            plusBarLabelLength = (float)plusBarLength / (float)(mgrMaxValue - mgrMinValue) * rc.Height;

                            // On a reversed value axis, positive heights run downward from the
                            // baseline.
                            if (!mgr.IsPlotOrderReversed)
                                barCenter.Y -= height;
                            else
                                barCenter.Y += height;
                        }

                        if (otherSeries.Equals(series))
                            seriesLabel.Draw(barCenter, minusBarLabelLength, plusBarLabelLength);
                    }

                    if (!mgr.IsPlotOrderReversed)
                        lineSeriesLineY -= height;
                    else
                        lineSeriesLineY += height;

                    PointF point = new PointF(x, lineSeriesLineY);
                    // alPoints stays ordered by x in drawing order, and null gaps are kept in
                    // place so the series line breaks at them.
                    if (alPoints.Count == 0)
                        alPoints.Add(point);
                    else
                        InsertSorted(point, alPoints, xAxis.IsPlotOrderReversed);

                    // Drop lines, markers and the returned layout only ever come from this series.
                    // Other series feed only the high-low and up/down calculations.
                    if (!otherSeries.Equals(series)) continue;

                    //--draw drop lines
                    if (hasDropLines)
                        PenRenderer.DrawLine(graphics, x, lineSeriesLineY, x, baselineY, dropLinesPen);
                    lineSeriesLines.Add(point);
                    // Layout entry: series index, point index, pixel point, category axis.
                    object[] aHelper = new object[] { seriesIndex, j, point, xAxis };
                    al.Add(aHelper);
                }

                //--draw series lines
                if (series.Equals(otherSeries))
                {
                    if (dropLinePen == null) dropLinePen = PenRenderer.CreatePen(otherSeries.GetBorderFormat());
                    BarRenderer.DrawSeriesLine(graphics, series, alPoints, dropLinePen, rc);
                }
                if (dropLinePen != null) dropLinePen.Dispose();
                dropLines.Add(alPoints);
            }

            // For each category, gather the pixel points of all laid-out series. Smaller Y is
            // higher on screen when the axis is not reversed.
            for (int j = 0; j < yValuesCount2; j++)
            {
                bool highLowFirstPoint = false;
                bool highLowFirst = false;
                float heightlast = 0, heightfirst = 0, laststart = 0;
                bool highLowFirst2 = false, last = false;
                float firstx = 0, last2 = 0;

                for (int i = 0; i < dropLines.Count; i++)
                {
                    ArrayList alTemp = (ArrayList)dropLines[i];
                    if (alTemp.Count <= j) continue;
                    if (alTemp[j] == null) continue;
                    PointF p = (PointF)alTemp[j];

                    // Every series shares the same x for a category, so the last one seen is used
                    // for the vertical lines.
                    firstx = p.X;
                    if (!highLowFirstPoint)
                    {
                        heightlast = p.Y;
                        highLowFirstPoint = true;
                    }
                    else if (!highLowFirst)
                    {
                        if (heightlast < p.Y)
                        {
                            heightfirst = heightlast;
                            heightlast = p.Y;
                            highLowFirst = true;
                        }
                        else
                        {
                            heightfirst = p.Y;
                            highLowFirst = true;
                        }
                    }
                    else
                    {
                        if (heightlast < p.Y)
                            heightlast = p.Y;
                        if (heightfirst > p.Y)
                            heightfirst = p.Y;
                    }

                    // Up/down bars compare the first listed series with the last laid-out
                    // series. Both must have a point at this category.
                    if (i == 0)
                    {
                        laststart = p.Y;
                        highLowFirst2 = true;
                    }
                    else if (i == dropLines.Count - 1)
                    {
                        last2 = p.Y;
                        last = true;
                    }
                }

                if (series.ShowsHighLowLines())
                {
                    if (highLowFirstPoint)
                    {
                        // The high-low line needs at least two points. ClampToBounds may trim the
                        // ends to the plot area, or report that nothing is left to draw.
                        if (highLowFirst && LineChartRenderer.ClampToBounds(mgr.GetMajorTickLength(), rc, ref firstx, ref heightlast, ref firstx, ref heightfirst))
                            PenRenderer.DrawLine(graphics, firstx, heightlast, firstx, heightfirst, lineSeriesLinesPen);
                    }
                }

                if (series.HasUpDownBars)
                {
                    if (highLowFirst2)
                    {
                        if (last)
                        {
                            // Bar width is one major step divided by 1 + gap ratio. For example, a
                            // 100 px step with a 150% gap gives 40 px.
                            int boxWidth2 = (int)(runningCategoryOffset / (1 + gapWidthFraction));
                            RectangleF rect = new RectangleF();
                            // The first series' point is at or above the last one's on screen, so
                            // the down-bar fill is used. Otherwise the up-bar fill is used.
                            if (laststart <= last2)
                            {
                                rect.Width = boxWidth2;
                                rect.Height = last2 - laststart;
                                rect.X = firstx - rect.Width / 2;
                                rect.Y = laststart;
                                BarRenderer.DrawFilledBox(graphics, topBrush, rect);
                            }
                            else
                            {
                                rect.Width = boxWidth2;
                                rect.Height = laststart - last2;
                                rect.X = firstx - rect.Width / 2;
                                rect.Y = last2;
                                BarRenderer.DrawFilledBox(graphics, bottomBrush, rect);
                            }
                        }
                    }
                }
            }
            LineChartRenderer.DrawPointMarkers(graphics, series, lineSeriesLines, rc);
            return al;
        }

        /// <summary>
        /// Inserts a point into a list ordered by x. Reversed axes scan forward and insert before
        /// the first point with an equal or larger x. Otherwise the scan runs backward and inserts
        /// after the nearest null or after the last point with an equal or smaller x, so a point
        /// never moves ahead of a gap. If nothing matches, the point goes at the end (reversed) or
        /// the front.
        /// </summary>
        internal static void InsertSorted(PointF point, ArrayList pointsArr, bool reversed)
        {
            bool bFound = false;
            if (reversed)
            {
                for (int i = 0; i <= pointsArr.Count - 1; ++i)
                {
                    if (pointsArr[i] == null) continue;
                    PointF pa = (PointF)pointsArr[i];
                    if (point.X <= pa.X)
                    {
                        pointsArr.Insert(i, point);
                        bFound = true;
                        break;
                    }
                }

                if (!bFound)
                    pointsArr.Add(point);
                return;

            }

            for (int i = pointsArr.Count - 1; i >= 0; --i)
            {
                if (pointsArr[i] == null)
                {
                    if (i == pointsArr.Count - 1)
                        pointsArr.Add(point);
                    else
                        pointsArr.Insert(i + 1, point);
                    bFound = true;
                    break;
                }

                PointF pa = (PointF)pointsArr[i];
                if (point.X >= pa.X)
                {
                    if (i == pointsArr.Count - 1)
                        pointsArr.Add(point);
                    else
                        pointsArr.Insert(i + 1, point);
                    bFound = true;
                    break;
                }
            }

            if (!bFound)
                pointsArr.Insert(0, point);
        }

        /// <summary>
        /// Calculates and draws the stacked bars of this series
        /// </summary>
        /// <param name="series">Current chart series </param>
        /// <param name="categoryCount">number of categories on the category axis</param>
        /// <returns>the layout data of every drawn bar</returns>
        internal static ArrayList BuildBarPoints(RenderContext graphics, ChartSeries series, Rectangle rc, int categoryCount)
		{
			ChartModel chartStackedData = series.GetModel();
			ChartType2 helper = ChartType2.StackedBar;
			ChartSeriesList seriesCollection = chartStackedData.GetSeriesCollection();
			AxisGroup group = series.GetAxisGroup();

			Axis2 mgr;
			Axis2 xAxis;
			int totalSeries;

			if( group == AxisGroup.Primary ) 
			{
				xAxis = chartStackedData.GetPrimaryCategoryAxis();
				mgr = chartStackedData.GetPrimaryValueAxis();
				totalSeries = seriesCollection.CountSeries(AxisGroup.Primary, helper);
			} 
			else 
			{
				xAxis = chartStackedData.GetSecondaryCategoryAxis();
				mgr = chartStackedData.GetSecondaryValueAxis();
				totalSeries = seriesCollection.CountSeries(AxisGroup.Secondary, helper);
			}

			// Time-scale category axes use a separate layout.
			if(xAxis.CategoryType == AxisCategoryType.TimeScale) 
				return SeriesRenderer.LayoutBars(graphics, series, rc);
			
			double mgrMaxValue = mgr.IsLogarithmic ? AxisMath.Log(mgr.MaxValue) : mgr.MaxValue;
			double mgrMinValue = mgr.IsLogarithmic ? AxisMath.Log(mgr.MinValue) : mgr.MinValue;
			float baseline = 0;

			// Pixel row of value zero. For example, with max 100, min -50 and a 150 px plot, it
			// lies 100 px below rc.Y, or 100 px above rc.Bottom when reversed.
			if(!mgr.IsPlotOrderReversed)
				baseline = rc.Y + (float)mgrMaxValue/(float)(mgrMaxValue - mgrMinValue)*rc.Height;
			else
				baseline = rc.Bottom - (float)mgrMaxValue/(float)(mgrMaxValue - mgrMinValue)*rc.Height;

			float overlapRatio = series.Overlap/100F;
			float gapWidthRatio = series.GapWidth/100F;

			ArrayList al = new ArrayList();

			int totalMonths = 0;
			int totalCategories = categoryCount;

			// An explicit axis maximum overrides the category count given by the caller.
			if(xAxis.HasMaxValue)
				totalCategories = (int)xAxis.MaxValue;

			// As for line points, tick-crossing axes span one fewer category, but never less than
			// 1.
			if (!xAxis.AxisBetweenCategories && !chartStackedData.IsDataTableShown) 
			{
				totalMonths = totalCategories - 1;
				if (totalMonths == 0) 
					totalMonths = 1;
			} 
			else 
				totalMonths = totalCategories;


			double totalCategoryWidth = rc.Width / (double) totalMonths;
			float runningCategoryOffset = 0;

			IList plottedSeries = seriesCollection.GetSeries(group, new ChartType2[]{helper});
			int seriesPosition = seriesCollection.IndexOfSeries(series, group, new ChartType2[]{helper});

			// A series that is not among this group's stacked bars draws nothing.
			if (seriesPosition == -1) 
				return new ArrayList();
			int index = series.GetIndex();
			DataPointCollection barPoints = series.GetPoints();
			ArrayList seriesLinesPoints = new ArrayList();

			for( int j = 0; j < barPoints.Count; ++j)
			{
				DataPoint yvalue = barPoints.GetPoint(j);
				
				// Each category holds totalSeries bars, less their overlaps, plus one gap. For
				// example, 120 px, 2 series, 0% overlap and a 100% gap give 120 / 3 = 40 px bars
				// and a 40 px gap split on both sides.
				float barWidth = (float)totalCategoryWidth / (totalSeries - overlapRatio * (totalSeries - 1) + gapWidthRatio);	// width of each bar.
				float curBarLength = barWidth * overlapRatio;
				float barSpacing = barWidth * gapWidthRatio;				// empty width
				runningCategoryOffset = seriesPosition *  (barWidth - curBarLength);

				float itemPosition = (float)totalCategoryWidth * j + barSpacing / 2 + runningCategoryOffset;

				//adjust position by 1/2 bar if the axis is not displayed between segments
				if(!xAxis.AxisBetweenCategories && !chartStackedData.IsDataTableShown)
					itemPosition -= (float)(totalCategoryWidth / 2);

				if(xAxis.IsPlotOrderReversed)
					itemPosition = rc.X + rc.Width - itemPosition - barWidth;
				else
					itemPosition = rc.X + itemPosition;

				ArrayList alPoints = new ArrayList();

				double yValue = yvalue.YValue;
				double stackedValue = yValue;
				// Positive values stack only on the positive values of the series before this one.
				// Zero or negative values stack only on non-positive ones. A missing point
				// contributes nothing.
				if( yValue >= 0 )
				{
					//stack on the positive values of the preceding series
					for( int k = 0; k < seriesPosition; ++k)
					{
						DataPoint pYvalue = ((ChartSeries)plottedSeries[k]).GetPoints().GetPoint(j);
						if( pYvalue != null)
						{
							double otherValue = pYvalue.YValue;
							if( otherValue > 0 )
								stackedValue += otherValue;
						}
					}
				}
				else
				{
					//stack on the negative values of the preceding series
					for( int k = 0; k < seriesPosition; ++k)
					{
						DataPoint pYvalue = ((ChartSeries)plottedSeries[k]).GetPoints().GetPoint(j);
						if( pYvalue != null)
						{
							double otherValue = pYvalue.YValue;
							if( otherValue <= 0 )
								stackedValue += otherValue;
						}
					}
				}

				// length is this bar's own size, and runningStackY is the far end of the stack up
				// to and including this bar. Both are in pixels.
				float length = (float)Math.Abs(yValue) / (float)(mgrMaxValue - mgrMinValue) * rc.Height;
				float runningStackY = (float)Math.Abs(stackedValue) / (float)(mgrMaxValue - mgrMinValue) * rc.Height;
				
				bool isZero = false;
				if( length == 0 )
					isZero = true;

				SeriesErrorBar seriesLabel = series.GetErrorBar();
				if( seriesLabel != null && seriesLabel.DisplayType != ErrorBarEndKind.None )
				{
					PointF barCenter = new PointF(itemPosition + barWidth/2, baseline);
					double minusBarLength = 0;
					double plusBarLength = 0;
					float minusBarLabelLength = 0;
					float plusBarLabelLength = 0;

					if(seriesLabel != null) 
					{
						switch( seriesLabel.Type )
						{
							case ErrorBarKinds.ErrorBarKind.Custom :
								minusBarLength = seriesLabel.MinusValue.Count > j ? seriesLabel.GetValue(seriesLabel.MinusValue[j]) : 0;
								plusBarLength = seriesLabel.PlusValue.Count > j ? seriesLabel.GetValue(seriesLabel.PlusValue[j]) : 0;
								break;
							case ErrorBarKinds.ErrorBarKind.Constant :
								minusBarLength = seriesLabel.Amount;
								plusBarLength = minusBarLength;
								break;
							case ErrorBarKinds.ErrorBarKind.Percentage :
								minusBarLength = seriesLabel.Amount * Math.Abs(yValue) / 100;
								plusBarLength = minusBarLength;
								break;
						}

						minusBarLabelLength = (float)minusBarLength / (float)(mgrMaxValue - mgrMinValue) * rc.Height;
						plusBarLabelLength = (float)plusBarLength / (float)(mgrMaxValue - mgrMinValue) * rc.Height;

                        if (!mgr.IsPlotOrderReversed)
						{
							if (yValue <= 0)
								barCenter.Y += runningStackY;
							else
								barCenter.Y -= runningStackY;
						}
						else
						{
							if (yValue <= 0)
								barCenter.Y -= runningStackY;
							else
								barCenter.Y += runningStackY;
						}
					}

					seriesLabel.Draw(barCenter, minusBarLabelLength, plusBarLabelLength);
				}

                // Convert to the top edge of the rectangle. A positive bar ends at the stack end
                // above the baseline. A negative bar starts length pixels before the stack end
                // below the baseline.
                if (!mgr.IsPlotOrderReversed)
				{
					if (yValue < 0)
						runningStackY = baseline + runningStackY - length;
					else
						runningStackY = baseline - runningStackY;
				}
				else
				{
					if (yValue < 0)
						runningStackY = baseline - runningStackY;
					else
						runningStackY = baseline + runningStackY - length;
				}

				// With a visible border the fill shrinks by one pixel, and the +1 below restores
				// the outline's extent.
				if (yvalue.GetFormat().IsVisible())
					length--;

				RectangleF barRect = new RectangleF(itemPosition, runningStackY, barWidth, length + 1);
				// Clip to the plot area vertically. One extra pixel at the bottom is tolerated
				// before trimming.
				if (barRect.Y < rc.Y)
				{
					barRect.Height -= rc.Y - barRect.Y;
					barRect.Y = rc.Y;
				}
				if (barRect.Bottom > rc.Bottom + 1)
					barRect.Height -= barRect.Bottom - rc.Bottom;

				if (barRect.Right >= rc.X && barRect.Left <= rc.Right)
				{
					if (barRect.X < rc.X)
					{
						barRect.Width -= rc.X - barRect.X;
						barRect.X = rc.X;
					}
					else if (barRect.Right > rc.Right)
						barRect.Width -= barRect.Right - rc.Right;

					// Bars clipped to less than about a third of their width are neither drawn nor
					// reported.
					if (barRect.Width + 1 >= (barWidth - 1) / 3)
					{
						// Zero-length bars are still reported, so labels and series lines can use
						// them.
						if (!isZero)
							BarRenderer.DrawBar(graphics, yvalue, barRect, chartStackedData.GetColorScheme(series.GetChartType()).GetColor(index), baseline, mgr);

						// Decides which edge connector lines attach to. Zero values follow the
						// axis direction.
						bool isAboveBaseline;
						if (barRect.Y + barRect.Height / 2 < baseline)
							isAboveBaseline = true;
						else if (yValue != 0)
							isAboveBaseline = false;
						else if (mgr.IsPlotOrderReversed)
							isAboveBaseline = false;
						else
							isAboveBaseline = true;

						object[] aHelper = new object[] { index, j, barRect, xAxis, isAboveBaseline };
						// Empty points are drawn but left out of the returned layout.
						if (!yvalue.IsEmpty())
							al.Add(aHelper);

						if (series.HasSeriesLines)
						{
							alPoints.Add(barRect);
							alPoints.Add(isAboveBaseline);
						}
					}
				}

				// Called for every point. The previous bar is replaced only when this one produced
				// data, so connector lines bridge clipped or skipped bars.
				DrawSeriesLine(graphics, series, ref seriesLinesPoints, alPoints);
			}
			return al;
		}

        /// <summary>
        /// Each list holds [rectangle, isAboveBaseline]. A line joins the facing edges of the
        /// previous and current bars, at the top for bars above the baseline and at the bottom for
        /// bars below it.
        /// </summary>
        internal static void DrawSeriesLine(RenderContext graphics, ChartSeries series, ref ArrayList seriesLinesPoints, ArrayList barPoints)
		{
			if (seriesLinesPoints.Count > 0 && barPoints.Count > 0 && series.HasSeriesLines)
			{
				RectangleF previousBar = (RectangleF)seriesLinesPoints[0];
				bool previousAbove = (bool)seriesLinesPoints[1];
				RectangleF currentBar = (RectangleF)barPoints[0];
				bool currentAbove = (bool)barPoints[1];
				PointF start;
				PointF end;
				// The x order decides which sides face each other, so reversed axes join the left
				// edge of the previous bar to the right edge of the current one.
				if (previousBar.X < currentBar.X)
				{
					if (previousAbove)
						start = new PointF(previousBar.Right, previousBar.Top);
					else
						start = new PointF(previousBar.Right, previousBar.Bottom);
					if (currentAbove)
						end = new PointF(currentBar.Left, currentBar.Top);
					else
						end = new PointF(currentBar.Left, currentBar.Bottom);
				}
				else
				{
					if (previousAbove)
						start = new PointF(previousBar.Left, previousBar.Top);
					else
						start = new PointF(previousBar.Left, previousBar.Bottom);
					if (currentAbove)
						end = new PointF(currentBar.Right, currentBar.Top);
					else
						end = new PointF(currentBar.Right, currentBar.Bottom);
				}
				PenRenderer.DrawLineBetween(graphics, start, end, series.GetSeriesLinesFormat());
			}

			if (barPoints.Count > 0)
				seriesLinesPoints = barPoints;
		}
	}
}
