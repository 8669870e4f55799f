using System;
using System.Collections;
using System.Drawing;
using ChartEnums;
using Charting.Axes;
using ChartAxisModel;
using Data2;
using DateAxisUnits;
using RenderTargets;
using TextAlignments;
using Enums;
using ChartLabelFormatting;
using ftUjv9m4R75Hbv4GAqX;
using JmUiuWkdb9KenFdV5hg;
using kf;
using ChartSeriesItems;
using Resources2;
using SeriesModel;
using AxisLabelStyles;
using Text2;
using Utilities;
using AxisSettings = ChartAxisModel.Axis2;
using ChartArea = ChartRenderModels.ChartModel;
using Options;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using ChartDataPoints;
using TextMeasurement;


namespace ChartAreaLayout
{
    internal partial struct AxisLayoutHelper
    {
        private static void AutoFitAxisUnits(RenderContext axes,Axis2 axis,Rectangle rect,ChartType2 chartType,bool isCatAxis,bool isLastAxis)
        {
			if(FeatureFlags.iew(10204))
            return;
             ChartArea chartArea = axis.GetChart();
			float overlap = 0;

			string maxValue = AxisRenderer.FormatAxisValue(axis,axis.MaxValue) ;
			SizeF borderSize = new SizeF(rect.Width,rect.Height);
			bool isVerticalText = axis.GetLabelStyle().IsAutoRotation();

			//The size of maximum label for this axis.
            Size sz = TextMeasurer.MeasureRotatedText(chartArea.GetRenderContext(), maxValue, 0,axis.GetLabelStyle().Font, borderSize, TextAlignment.Center, TextAlignment.Center);

			float width,height;
			if (isCatAxis)
			{
				width = rect.Height;
				if (isVerticalText)
					height = sz.Height;
				else height = sz.Height;
			}
			else
			{
				width = rect.Width;
				if (isVerticalText)
					height = sz.Width;
				else 
					if (axis.GetLabelStyle().Rotation == 0)
					height = sz.Width;
				else if(axis.GetLabelStyle().Rotation == 90 || axis.GetLabelStyle().Rotation == -90)
					height = sz.Height;
				else  
					height = (float)( sz.Height / System.Math.Sin(System.Math.Abs(axis.GetLabelStyle().Rotation)*System.Math.PI/180));
			}


			int max = (int)axis.MaxValue;
			int min = (int)axis.MinValue; 

			DateAxisUnit baseUnitScale = axis.BaseUnitScale;
			//Get the max count of labels in all areas.
			int maxCount;

			// Ticks sit on categories here; when between categories or with a data table, one more
			// label slot is needed.
			if(!axis.AxisBetweenCategories && !chartArea.IsDataTableShown)
			{
				maxCount = AxisRenderer.CountUnits(baseUnitScale,max,min,axis.GetChart().IsDate1904());	
				// An empty span still counts as one label so the division below is never by zero.
				if(maxCount == 0)
					maxCount = 1;
			}
			else
				maxCount = AxisRenderer.CountUnits(baseUnitScale,max,min,axis.GetChart().IsDate1904()) +1;

			// If the major unit and minor unit auto.
			if(axis.IsMajorUnitAuto() && axis.IsMinorUnitAuto())
			{
				// Loop runs only while maxCount labels, each height plus overlap, do not fit in
				// width; every path through the body either returns or continues, so at most three
				// passes happen (0 to 45, 45 to 90, then the unit pick).
				while(!(maxCount * (height + overlap) < width))
				{
					//Check if text is rotated vertically or not.
					if (isVerticalText && !isLastAxis)
					{
						//If text not rotated then make it rotated 45 degree.
						if (axis.GetLabelStyle().Rotation == 0)
						{
							// The first crowding step tilts labels to 45 degrees and retests
							// before changing units.
							axis.GetLabelStyle().Rotation = 45;
							//height is calculated again after changing the rotation of text.
							height =(float)(sz.Height/System.Math.Sin(System.Math.Abs(axis.GetLabelStyle().Rotation)*System.Math.PI/180));
							continue;
						}
						//If text rotated 45 degree then make it rotated 90 degree .
						else if(axis.GetLabelStyle().Rotation == 45  )
						{
							axis.GetLabelStyle().Rotation  = 90;
							height = sz.Height;
						}

					}
					//If text rotated vertically then its height is increased.
					if (isVerticalText && !isLastAxis && axis.GetLabelStyle().Rotation > 0)
						height = height *2;

					// Labels that fit along the axis. Example: width 300, height 20 gives
					// scaleCount 15; with maxCount 40, majorCount is 40/15 rounded up, 3.
					int scaleCount = (int)(width / (height + overlap));
					if(scaleCount == 0)
						scaleCount = 1;
					// Ceiling division: how many base units each major tick must span so that no
					// more than scaleCount labels are drawn.
					int majorCount =  maxCount% scaleCount == 0? maxCount/scaleCount :maxCount/scaleCount +1;
					if(axis.BaseUnitScale == DateAxisUnit.Days)
					{
						// Day-based scale snaps to 1 or 2 days, a week, two weeks, a month, a
						// number of 30-day months, or a number of 360-day years.
						if(majorCount <= 2)
						{
							axis.MajorUnit = majorCount;
							axis.MinorUnit = 1;
							axis.MajorUnitScale = axis.BaseUnitScale;
							axis.MinorUnitScale = axis.BaseUnitScale;
						}
						else if(majorCount >2 && majorCount <=7)
						{
							axis.MajorUnit = 7;
							axis.MinorUnit = 1;
							axis.MajorUnitScale = axis.BaseUnitScale;
							axis.MinorUnitScale = axis.BaseUnitScale;
						}
						else if(majorCount >7 && majorCount <=14)
						{
							axis.MajorUnit= 14;
							axis.MinorUnit = 7;
							axis.MajorUnitScale = axis.BaseUnitScale;
							axis.MinorUnitScale = axis.BaseUnitScale;
						}
						else if (majorCount>14 && majorCount <= 30) 
						{
                            axis.MajorUnit = 1;
                            axis.MinorUnit = 1;
                            axis.MajorUnitScale =  DateAxisUnit.Months ;
							axis.MinorUnitScale =  DateAxisUnit.Months ;

						}
						else if(majorCount > 30 && majorCount <=360)
						{
							// Rounds days up to whole 30-day months. Example: majorCount 95 gives
							// 95/30 = 3 plus 1, so 4 months, minor unit 2.
							axis.MajorUnit = majorCount%30 == 0? majorCount /30 : majorCount/30 +1;
							// Minor unit is half the major unit, but never below 1.
							axis.MinorUnit = (int)(axis.MajorUnit/2) == 0 ? 1 : (int)(axis.MajorUnit/2);
							axis.MajorUnitScale = DateAxisUnit.Months ;
							axis.MinorUnitScale = DateAxisUnit.Months ;
						}
						else
						{

							// Rounds days up to whole 360-day years, e.g. 400 gives 2 years.
							axis.MajorUnit = majorCount%360 == 0? majorCount /360 : majorCount/360 +1;
							axis.MinorUnit = (int)(axis.MajorUnit/2) == 0 ? 1 : (int)(axis.MajorUnit/2);
							axis.MajorUnitScale =  DateAxisUnit.Years ;
							axis.MinorUnitScale =  DateAxisUnit.Years ;
						}

					}
					else if(axis.BaseUnitScale == DateAxisUnit.Months )
					{
						// Under 12 months the unit stays in months; from 12 up it is converted to
						// years, rounded up.
						if(majorCount<12)
						{
							axis.MajorUnit = majorCount;
							axis.MinorUnit = (int)(axis.MajorUnit/2) == 0 ? 1 : (int)(axis.MajorUnit/2);
							axis.MajorUnitScale = DateAxisUnit.Months ;
							axis.MinorUnitScale = DateAxisUnit.Months ;
						}
						else
						{
							axis.MajorUnit = majorCount%12 == 0? majorCount /12 : majorCount/12 +1;
							axis.MinorUnit = (int)(axis.MajorUnit/2) == 0 ? 1 : (int)(axis.MajorUnit/2);
							axis.MajorUnitScale =  DateAxisUnit.Years  ;
							axis.MinorUnitScale = DateAxisUnit.Years ;
						}
					}
					else
					{
						axis.MajorUnit = majorCount;
						axis.MinorUnit = (int)(axis.MajorUnit/2) == 0 ? 1 : (int)(axis.MajorUnit/2);
						axis.MajorUnitScale =  DateAxisUnit.Years ;
						axis.MinorUnitScale = DateAxisUnit.Years ;
					}

					return;
				}
				// Reached only when all labels fit on the first check: one tick per base unit.
				axis.MajorUnit = 1;
				axis.MinorUnit = 1;
				axis.MajorUnitScale = axis.BaseUnitScale;
				axis.MinorUnitScale =  axis.BaseUnitScale;
				return ;
			}

			//only major unit auto.
			if(axis.IsMajorUnitAuto() && !axis.IsMinorUnitAuto())
			{
                // Label count comes from the user-set minor unit: the span measured in
                // MinorUnitScale divided by MinorUnit.
                int scaleCount = MathHelper.T9psCURnb((float)(AxisRenderer.CountUnits(axis.MinorUnitScale, max, min,axis.GetChart().IsDate1904())/axis.MinorUnit));
				if(!axis.AxisBetweenCategories && !chartArea.IsDataTableShown)
				{
					maxCount = scaleCount;
					if(maxCount == 0 )
						maxCount = 1;
				}
				else
					maxCount = scaleCount+1;

				while(!(maxCount * (height + overlap) < width))
				{
					if(isVerticalText && !isLastAxis )
					{
						if(axis.GetLabelStyle().Rotation == 0)
						{
							axis.GetLabelStyle().Rotation = 45;
							//height is calculated again after changing the rotation of text.
							height =(float)(sz.Height/System.Math.Sin(System.Math.Abs(axis.GetLabelStyle().Rotation)*System.Math.PI/180));
							continue;
						}
						else if(axis.GetLabelStyle().Rotation == 45)
						{
							axis.GetLabelStyle().Rotation = 90;
							height = sz.Height;
						}
					}
					//If text rotated vertically then its height is increased.
					if (isVerticalText && !isLastAxis && axis.GetLabelStyle().Rotation > 0)
						height = height *2;

					int scaleCount1 = (int)(width / (height + overlap));
					if(scaleCount1 == 0)
						scaleCount1 = 1;
					int majorCount =  maxCount% scaleCount1 == 0? maxCount/scaleCount1 :maxCount/scaleCount1 +1;
					if(axis.BaseUnitScale == DateAxisUnit.Days)
					{
						if(majorCount <= 2)
						{
							// A user minor scale coarser than the base scale wins; the major unit
							// is set equal to it so major is never finer than minor.
							if(axis.MinorUnitScale > axis.BaseUnitScale)
							{
								axis.MajorUnitScale = axis.MinorUnitScale;
								axis.MajorUnit = axis.MinorUnit;
							}
							else
							{
								axis.MajorUnitScale = axis.BaseUnitScale;
								axis.MajorUnit = majorCount;
								// Major unit is kept at least as large as the user minor unit when
								// both use the same scale.
								if(axis.MajorUnit<axis.MinorUnit)
									axis.MajorUnit = axis.MinorUnit;
							}
						}
						else if(majorCount >2 && majorCount <=7)
						{
							if(axis.MinorUnitScale >axis.BaseUnitScale)
							{
								axis.MajorUnitScale =axis.MinorUnitScale;
								axis.MajorUnit = axis.MinorUnit;
							}
							else
							{
								axis.MajorUnitScale = axis.BaseUnitScale;
								axis.MajorUnit = 7;
								if(axis.MajorUnit<axis.MinorUnit)
									axis.MajorUnit = axis.MinorUnit;
							}
						}
						else if(majorCount >7 && majorCount <=14)
						{
							if(axis.MinorUnitScale > axis.BaseUnitScale)
							{
								axis.MajorUnitScale = axis.MinorUnitScale;
								axis.MajorUnit = axis.MinorUnit;
							}
							else
							{
								axis.MajorUnitScale = axis.BaseUnitScale;
								axis.MajorUnit= 14;
								if(axis.MajorUnit<axis.MinorUnit)
									axis.MajorUnit = axis.MinorUnit;
							}
						}
						else if (majorCount>14 && majorCount <= 30) 
						{
							if(axis.MinorUnitScale == DateAxisUnit.Years)
							{
								axis.MajorUnitScale =axis.MinorUnitScale;
								axis.MajorUnit =axis.MinorUnit;
							}
							else
							{
								axis.MajorUnitScale = DateAxisUnit.Months;
                                axis.MajorUnit = 1;

                                // The minor unit is compared only when it is also in months; a
                                // day-based minor unit cannot raise a month-based major.
                                if(axis.MajorUnit<axis.MinorUnit && axis.MinorUnitScale == DateAxisUnit.Months)
									axis.MajorUnit = axis.MinorUnit;
							}
						}
						else if(majorCount >30 && majorCount <= 360 )
						{

							if(axis.MinorUnitScale == DateAxisUnit.Years)
							{
								axis.MajorUnitScale =axis.MinorUnitScale;
								axis.MajorUnit =axis.MinorUnit;
							}
							else
							{
								axis.MajorUnitScale =DateAxisUnit.Months ;
								axis.MajorUnit = majorCount%30 == 0? majorCount/30 : majorCount/30+1;
								if(axis.MajorUnit<axis.MinorUnit && axis.MinorUnitScale == DateAxisUnit.Months)
									axis.MajorUnit = axis.MinorUnit;
							}
						}
						else
						{

							axis.MajorUnit = majorCount%360 == 0? majorCount/360 : majorCount/360+1;
							axis.MajorUnitScale = DateAxisUnit.Years ;
							if(axis.MajorUnit<axis.MinorUnit && axis.MinorUnitScale == DateAxisUnit.Years)
								axis.MajorUnit = axis.MinorUnit;
						}
					}
					else if(axis.BaseUnitScale == DateAxisUnit.Months)
					{

						if(majorCount<12)
						{
							if(axis.MinorUnitScale == DateAxisUnit.Months)
							{
								if(axis.MinorUnit <= majorCount)
								{
									axis.MajorUnit = majorCount;
									axis.MajorUnitScale = DateAxisUnit.Months ;
								}
								else
								{
									axis.MajorUnit = axis.MinorUnit;
									axis.MajorUnitScale =DateAxisUnit.Months  ;
								}
							}
							else
							{
								axis.MajorUnit = axis.MinorUnit;
								axis.MajorUnitScale = DateAxisUnit.Years ;
							}
						}
						else
						{
							// majorCount is reused here as a number of years, rounded up from
							// months.
							majorCount = majorCount%12 == 0? majorCount /12 : majorCount/12+1;
							if(axis.MinorUnitScale == DateAxisUnit.Months)
							{
								axis.MajorUnit = majorCount;
								axis.MajorUnitScale = DateAxisUnit.Years ;
							}
							else
							{
								if(axis.MinorUnit <= majorCount)
								{
									axis.MajorUnit = majorCount;
									axis.MajorUnitScale = DateAxisUnit.Years ;
								}
								else
								{
									axis.MajorUnit = axis.MinorUnit;
									axis.MajorUnitScale = DateAxisUnit.Years ;
								}
							}

						}
					}
					else
					{
						if(axis.MinorUnit <= majorCount)
							axis.MajorUnit = majorCount;
						else
							axis.MajorUnit = axis.MinorUnit;
						axis.MajorUnitScale =DateAxisUnit.Years ;

					}

					return;
				}
				// Everything fits: major takes the user minor unit and scale.
				axis.MajorUnitScale = axis.MinorUnitScale;
				axis.MajorUnit = axis.MinorUnit;
				return;
			}

			//only minor unit auto
			if(!axis.IsMajorUnitAuto() && axis.IsMinorUnitAuto())
			{
				//The default scale
				axis.MinorUnit = (int)(axis.MajorUnit/2) == 0 ? 1 : (int)(axis.MajorUnit/2);
				axis.MinorUnitScale = axis.MajorUnitScale;
				// Only vertical text on a non-last axis is rotated; other cases keep the new minor
				// unit only.
				if(!isVerticalText || isLastAxis)
					return;
								
                int majorCount = MathHelper.T9psCURnb((float)(AxisRenderer.CountUnits(axis.MajorUnitScale, max, min,axis.GetChart().IsDate1904())/axis.MajorUnit));
				if(!axis.AxisBetweenCategories && !chartArea.IsDataTableShown)
				{
					maxCount = majorCount;
					if(maxCount == 0)
						maxCount = 1;
				}
				else
					maxCount = majorCount+1;

				// Units are fixed here, so crowding is resolved only by rotation: 0 to 45 degrees
				// with a retest, then 90 and stop.
				while(maxCount * (height + overlap) > width)
				{
					if(axis.GetLabelStyle().Rotation == 0)
					{
						axis.GetLabelStyle().Rotation = 45;
						//height is calculated again after changing the rotation of text.
						height =(float)(sz.Height/ System.Math.Sin(System.Math.Abs(axis.GetLabelStyle().Rotation)*System.Math.PI/180));
					}
					//If text rotated 45 degree then make it rotated 90 degree .
					else if(axis.GetLabelStyle().Rotation == 45  )
					{
						axis.GetLabelStyle().Rotation  = 90;
						return;
					}
					else
						return;
				}
				return;

			}

			//both major unit and minor unit are user-defined.
			if(isVerticalText && !isLastAxis)
			{
				int majorCount = MathHelper.T9psCURnb((float)(AxisRenderer.CountUnits(axis.MajorUnitScale, max, min,axis.GetChart().IsDate1904())/axis.MajorUnit));
				if(!axis.AxisBetweenCategories && !chartArea.IsDataTableShown)
				{
					maxCount = majorCount;
					if(maxCount == 0)
						maxCount = 1;
				}
				else
					maxCount = majorCount+1;

				while(maxCount * (height + overlap) > width)
				{
					if(axis.GetLabelStyle().Rotation == 0)
					{
						axis.GetLabelStyle().Rotation = 45;
						//height is calculated again after changing the rotation of text.
						height =(float)(sz.Height/System.Math.Sin(System.Math.Abs(axis.GetLabelStyle().Rotation)*System.Math.PI/180));
					}
					//If text rotated 45 degree then make it rotated 90 degree .
					else if(axis.GetLabelStyle().Rotation == 45  )
					{
						axis.GetLabelStyle().Rotation  = 90;
						return;
					}
					else
						return;
				}

				return;
			}
        }
        
		/// <summary>
		/// Converts each axis value to a tick index, keeping input order; count equals
		/// scales.Count.
		/// </summary>
		internal static ArrayList ConvertToIntList(ArrayList scales,bool isMinor)
		{
			ArrayList notNaNscales = new ArrayList();
			for(int i = 0 ;i<scales.Count ;i++)
			{
				int scaleType = ToTickIndex(((IAxisValue)scales[i]).GetValue(),isMinor);
				notNaNscales.Add (scaleType);
			}
			return notNaNscales;
		}

		internal static void ComputeAxisScale(RenderContext axes,Axis2 axis,double maxValue,double minValue,ArrayList scales,
			ChartType2 chartType,Rectangle rect,bool isCatAxis,Series2 chart)
        {
			if(FeatureFlags.iew(10208))
            {
            double originalMax = maxValue;
            double originalMin = minValue;
            axis.GetChart();
            // An all-zero range falls back to a 1..10 axis so ticks can be produced.
            if (((maxValue == minValue) && (maxValue == 0.0)))
            {
                axis.MaxValue = 10.0;
                maxValue = 10.0;
                originalMax = 10.0;
                axis.MinValue = 1.0;
            }
            bool isMaxAuto = axis.IsMaxAuto();
            bool isMinAuto = axis.IsMinAuto();
            double majorUnit = 0.0;
            int nMag = 1;
            bool isHundredPercent;
            // For 100% charts a data max of exactly 100 stays the top and an auto min of 1 or more
            // drops to 1.
            if (isHundredPercent = chart.method_31())
            {
                if ((maxValue == 100.0) && axis.IsMaxAuto())
                {
                    axis.MaxValue = 100.0;
                }
                if ((minValue >= 1.0) && axis.IsMinAuto())
                {
                    axis.MinValue = 1.0;
                }
            }
            double scaleMax = 0.0;
            double scaleMin = 0.0;
			// Argument order is intentional: scaleMax and scaleMin receive the bounds, while
			// minValue and maxValue are passed as the raw data range.
			ComputeScaleBounds(ref scaleMax,ref scaleMin,ref minValue,ref maxValue,ref majorUnit,ref nMag,axis,isCatAxis);
			
			//The scales between the first gridline and the min value
			//are calculated.
			FillTickValues(axis,nMag,majorUnit,scaleMin,scaleMax,scales,originalMax,originalMin,isMaxAuto,isMinAuto,isHundredPercent);
			
			//Get the total size that all labels take along the axis
			int axisTotalCount = MeasureLabelSpan2(axes,axis,isCatAxis,chart,rect);

			int maxCount = 0;
            if (axis.GetChart().Cf9ZKVHor())
			{
				if(isCatAxis)
                    maxCount = (int) axis.GetChart().method_13().GetBoxWidth();
				else
                    maxCount = (int) axis.GetChart().method_13().GetBoxHeight();
			}
			else
			{
				if(isCatAxis)
                    maxCount = rect.Width;
				else
                    maxCount =	rect.Height;
			}


			//While the labels need more room than the axis offers,
			//increase the major unit and calculate the scales again.

			while(axis.IsMajorUnitAuto())
			{
				// Widens the major unit one step at a time until labels fit; stops at three or
				// fewer ticks or when no length is known.
				if(scales.Count>3 && axisTotalCount > maxCount && maxCount !=0)
				{
					majorUnit++;

                    FillTickValues(axis, nMag, majorUnit, scaleMin, scaleMax, scales, originalMax, originalMin, isMaxAuto, isMinAuto, isHundredPercent);	
					
					axisTotalCount = MeasureLabelSpan2(axes,axis,isCatAxis,chart,rect);
					
				}
				else
					break;
			}

			// scales is ordered from high to low, so the first entry is the max and the last the
			// min.
			if(scales.Count>=2)
			{
				axis.MaxValue = axis.FromLogValue((double)scales[0]);
				axis.MinValue = axis.FromLogValue((double)scales[scales.Count-1]);
				if(axis.IsMajorUnitAuto())
                    axis.MajorUnit = axis.FromLogValue(majorUnit);
				if(axis.IsMinorUnitAuto())
                    axis.MinorUnit = axis.MajorUnit;
			}
			}
			
			
		}
		
		//Get the maxValue and minValue of linked axis
		//Get the majorUnit which is used for calculating majorUnit and minorUnit. 
		private static void ComputeScaleBounds(ref double maxValue,ref double minValue, ref double min,ref double max,
			ref double majorUnit,ref int nMag,Axis2 axis,bool isCatAxis)
		{
			if(FeatureFlags.iew(10212))
			{
 			majorUnit = 1;
			if(axis.IsMajorUnitAuto())
			{
                double v1 = FloorValue(min);
                double v2 = CeilingValue(max);
                minValue = v1;
                maxValue = v2;
                if (axis.IsMaxAuto() && axis.IsMinAuto())
                {
                    // nMag chooses how FillTickValues builds ticks: 1 counts down from max, 2
                    // counts up from min, 3 counts both ways from zero.
                    nMag = 3;
                    // When all data is non-negative an auto min is set to 0.
                    if ((v1 >= 0.0) && (v2 >= 0.0))
                    {
                        axis.MinValue = axis.FromLogValue(0.0);
                        nMag = 2;
                        minValue = 0.0;
                    }
                    else
                    {
                        axis.MinValue = axis.FromLogValue(v1);
                        nMag = 2;
                        minValue = v1;
                    }
                }
                else if (!axis.IsMaxAuto() && axis.IsMinAuto())
                {
                    nMag = 1;
                    maxValue = axis.ToLogValue(axis.MaxValue);
                    max = maxValue;
                }
                else if (axis.IsMaxAuto() && !axis.IsMinAuto())
                {
                    nMag = 2;
                    minValue = axis.ToLogValue(axis.MinValue);
                    min = minValue;
                }
                else
                {
                    nMag = 2;
                    minValue = axis.ToLogValue(axis.MinValue);
                    maxValue = axis.ToLogValue(axis.MaxValue);
                    min = axis.ToLogValue(axis.MinValue);
                    max = axis.ToLogValue(axis.MaxValue);
                }
            }
            else
            {
                majorUnit = axis.ToLogValue(axis.MajorUnit);
                double v1 = (int)min;
                // With a fixed major unit the top gets one extra unit above the truncated max.
                double v2 = ((int)max + majorUnit);

                minValue = v1;
                maxValue = v2;
                if (axis.IsMaxAuto() && axis.IsMinAuto())
                {
                    nMag = 3;
                    if ((v1 >= 0.0) && (v2 >= 0.0))
                    {
                        axis.MinValue = axis.FromLogValue(0.0);
                        nMag = 2;
                        minValue = 0.0;
                    }
                    else
                    {
                        axis.MinValue = axis.FromLogValue(v1);
                        nMag = 2;
                        minValue = v1;
                    }
                }
                else if (!axis.IsMaxAuto() && axis.IsMinAuto())
                {
                    nMag = 1;
                    maxValue = axis.ToLogValue(axis.MaxValue);
                    max = maxValue;
                }
                else if (axis.IsMaxAuto() && !axis.IsMinAuto())
                {
                    nMag = 2;
                    minValue = axis.ToLogValue(axis.MinValue);
                    min = minValue;
                }
                else
                {
                    nMag = 2;
                    minValue = axis.ToLogValue(axis.MinValue);
                    maxValue = axis.ToLogValue(axis.MaxValue);
                    min = axis.ToLogValue(axis.MinValue);
                    max = axis.ToLogValue(axis.MaxValue);
                }
            }
			}
		}

		private static void FillTickValues(Axis2 axis,int nMag,double majorUnit,double dMin,double dMax,ArrayList scales,double cMaxValue,double cMinValue, 
			bool isMaxAuto,bool isMinAuto,bool isHundredPercent)
		{
			if(FeatureFlags.iew(10216))
                return;
			scales.Clear();
			if(nMag == 1)
			{
                // Counting down from max; the distance test adds one tick at or below dMin so the
                // min is covered.
                for (double topChanged = dMax; topChanged >= dMin || MathHelper.ldu6532wl(dMin, topChanged) < majorUnit; topChanged -= majorUnit)
				{

                    if (!axis.IsMinAuto() && topChanged < axis.GetMinValue())
                        scales.Add(axis.GetMinValue());
                    else
                        scales.Add(topChanged);
				}
				return;
			}
			if(nMag == 2)
			{
                // Counting up adds one tick past dMax; the result is reversed so the list runs
                // from high to low like the other modes.
                for (double topChanged = dMin; topChanged <= dMax || topChanged < dMax + majorUnit; topChanged += majorUnit)
				{
					if (!axis.IsMaxAuto() && topChanged > axis.GetMaxValue())
                        scales.Add(axis.GetMaxValue());
                    else
                        scales.Add(topChanged);
				}
				scales.Reverse();
				return;
			}

			// Zero is always a tick in this mode; positive ticks are built first, reversed, then
			// negatives are appended so the list stays descending.
			for(double mag =0.0;  mag <= dMax || MathHelper.ldu6532wl(mag, dMax) < majorUnit; mag +=majorUnit)
			{
				if (!axis.IsMaxAuto() && mag > axis.GetMaxValue())
                    scales.Add(axis.GetMaxValue());
                else
                    scales.Add(mag);
			}
			scales.Reverse();
			
			for(double mag = 0.0 - majorUnit;  mag >= dMin || MathHelper.ldu6532wl(dMin, mag) < majorUnit; mag -=majorUnit)
			{
				if (!axis.IsMinAuto() && mag < axis.GetMinValue())
                    scales.Add(axis.GetMinValue());
                else
                    scales.Add(mag);
			}
			return;
		}

		private static int MeasureLabelSpan2(RenderContext axes,Axis2 axis,bool isCatAxis,Series2 chart,Rectangle rect)
		{
			if(FeatureFlags.iew(10220))
				return 0;
            if(axis.TickLabelPosition == TickLabelPosition.None)
				return 0;

             ChartArea chartArea = axis.GetChart();
             LabelStyle labelStyle = axis.GetLabelStyle();
             DataPoint fmtLink = chart.method_9().dSJN7OMu2(0);
			string numFormat = fmtLink != null ? fmtLink.GetNumberFormat() : null;
			bool isPercent = fmtLink != null && fmtLink.IsFormatLinked();


			bool isSourceLinked = false;
			//If the tick label is linked with worksheet,set the flag to true;
			if(labelStyle.LinkedSource && fmtLink!= null)
			{
				isSourceLinked = true;
			}

            int temp = 0;
			

            // Sums the length labels take along the axis. The end labels count half a size since
            // they hang past the ends, and 1 or 2 pixels of overlap come off each.
            for(int j=0 ;j <axis.Values.Count; j ++)
            {
			
				double labelValue = axis.FromLogValue((double)axis.Values[j]) ;
				if(chart.method_31())
				{
					// 100% charts keep values on a 0..100 scale; dividing by 100 gives the
					// fraction that a percent format expects.
					labelValue = labelValue/100;
					numFormat = FeatureFlags.IUuZohKNx(253930) ;
				}
			
				string s = "";

				if(isSourceLinked)
				{
					s = LabelFormatter.EkUTeF2tJ(
						chartArea.GetFormatSettings(),
						labelValue,
						numFormat,
						isPercent);
				}
				else
				{
					s = AxisRenderer.FormatAxisValue(axis, labelValue);
				}
				
				Size  sz = TextMeasurer.MeasureRotatedFromSize(
                    axis.GetChart().GetRenderContext(),
                    s,
					labelStyle.Rotation ,
					labelStyle.Font,
					new Size(rect.Width,rect.Height), 
					TextAlignment.Center,
					TextAlignment.Center);
			
				if(isCatAxis)
				{
					if(j == 0 || j == axis.Values.Count - 1)
						temp += sz.Width/2;
					else temp += sz.Width;
				}
				else
				{
					if(j == 0 || j == axis.Values.Count - 1)
						temp += sz.Height/2;
					else temp += sz.Height;
				}

				if(j == 0 || j == axis.Values.Count - 1)
					temp -=1;
				else temp -=2;
			
			}
			// Rounds the total to the nearest pixel.
			return (int)(temp + 0.5);
		}

		private static double CeilingValue(double dD)
		{
			bool b1 = true;
			if(dD<0)
				b1 =false;
			dD = System.Math.Abs(dD);

			if(b1)
			{
                // For positive input the result is rounded up to a whole number unless it already
                // is one.
                double dRes = MathHelper.G9n8NNPJQ(dD);
                if(dRes != dD)
                    dRes++;
				return dRes;
			}
			else
			{
                // For negative input the magnitude is not raised, so the result moves toward zero.
                double dRes = MathHelper.G9n8NNPJQ(dD);
                return -dRes;
			}
		}
		private static double FloorValue(double dD)
		{
			bool bPositive = true;

			if(dD < 0 )
				bPositive = false;
			dD = System.Math.Abs(dD);

			if(!bPositive)
			{
                // Negative input moves away from zero and positive input stays as is, so the range
                // bounds are widened outward by CeilingValue and FloorValue working as a pair.
                double dRes = MathHelper.G9n8NNPJQ(dD);
                if(dRes != dD)
                    dRes++;
				return -dRes;
			}
			else
			{
                double dRes = MathHelper.G9n8NNPJQ(dD);
                return dRes;
			}
		}


		internal static bool IsSecondAxisOnly(ChartArea chartArea)
		{
			if(!FeatureFlags.iew(10224))
			{
                // Any stock series makes this method return false before the secondary-axis check.
                for (int i = 0; i < chartArea.NSeries.Count; i++)
                {
                    SeriesItem nseries = chartArea.NSeries[i];

					if(nseries.Type == ChartType2.Stock_OpenClose ||
						nseries.Type ==ChartType2.Stock_Volume ||
						nseries.Type ==ChartType2.Stock_HighLow 
						)
						return false;
				}
			}
			
			for(int i= 0 ; i<chartArea.NSeries.Count; i++)
            {
                SeriesItem nseries = chartArea.NSeries[i];

				if(nseries.PlotOnSecondAxis)
					return true;
			}
			return false;
		}

		//Copy the auto setting of the primary axis to the secondary axis
		internal static void CopyAxisSettings(AxisSettings secondaryAxis,AxisSettings primaryAxis)
		{
			if(FeatureFlags.iew(10228))
			{
            // A visible secondary axis keeps its own settings.
            if(secondaryAxis.IsVisible)
					return;
				
				
				secondaryAxis.AxisBetweenCategories = primaryAxis.AxisBetweenCategories;
				secondaryAxis.CategoryType = primaryAxis.CategoryType;
				// Each auto flag is copied first; the value is copied only when the primary axis
				// holds a fixed value.
				secondaryAxis.SetAutoScale(primaryAxis.GetAutoScale());
				if(!primaryAxis.GetAutoScale())
					secondaryAxis.BaseUnitScale = primaryAxis.BaseUnitScale;

				secondaryAxis.MajorUnitScale = primaryAxis.MajorUnitScale;
				secondaryAxis.MinorUnitScale = primaryAxis.MinorUnitScale;
				secondaryAxis.IsPlotOrderReversed = primaryAxis.IsPlotOrderReversed;
				secondaryAxis.SetMajorUnitAuto(primaryAxis.IsMajorUnitAuto());
				if(!primaryAxis.IsMajorUnitAuto())
					secondaryAxis.MajorUnit = primaryAxis.MajorUnit;

				secondaryAxis.SetMinorUnitAuto(primaryAxis.IsMinorUnitAuto());
				if(!primaryAxis.IsMinorUnitAuto())
					secondaryAxis.MinorUnit = primaryAxis.MinorUnit;
				secondaryAxis.SetMaxAuto(primaryAxis.IsMaxAuto());
				if(!primaryAxis.IsMaxAuto())
					secondaryAxis.MaxValue = primaryAxis.MaxValue;
				secondaryAxis.SetMinAuto(primaryAxis.IsMinAuto());
				if(!primaryAxis.IsMinAuto())
					secondaryAxis.MinValue = primaryAxis.MinValue;

			}
		}
	
			
	}

	

		
}
