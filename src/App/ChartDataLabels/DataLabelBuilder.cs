/*
 * Turns each data point of a series into a pixel position, sizes the series' X and Y error bars
 * around those positions, and returns the points whose labels should get a hover datatip.
 * BuildLabelEntries picks the axis pair for the series, moves log axis ranges into log space, and
 * maps every point into bounds. If it has more than one entry, it draws the series line from that
 * list. It then passes the same list to MarkVisiblePoints. The list keeps a null for each missing
 * point, so its indexes match the data point indexes that MarkVisiblePoints looks up.
 */
using System;
using System.Drawing;
using System.Collections;
using ChartAxisModel;
using Data2;
using RenderTargets;
using kf;
using ll;
using QPnO57SgJ41YUuLso4j;
using Resources2;
using SeriesModel;
using x4PtKOS7ijc4hMnWGo7;
using SeriesAxisGroups;
using ChartArea = ChartRenderModels.ChartModel;
using SeriesDataPoints;
using LabelOptions = DataLabelSettings.DataLabel;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using SeriesErrorBars;
using ChartDataPoints;

namespace App.ChartDataLabels
{
	internal struct DataLabelBuilder
	{
        /// <summary>
        /// Returns object arrays of title, point index, pixel point and x axis, one per visible,
        /// in-range label. baseLine is the pixel y that negBase maps to. count is the number of
        /// points to read unless a constant interval axis overrides it.
        /// </summary>
        internal static ArrayList BuildLabelEntries(RenderContext context, Series2 dupSeries, Rectangle bounds, float baseLine, double negBase, int count)
        {
            // When this flag is off, nothing is drawn or marked and an empty list comes back.
            if (FeatureFlags.IsDisabled(11100))
                return new ArrayList();

            ChartArea chartArea = dupSeries.GetChartArea();
            Axis2 xMember;
            Axis2 yMember;
            // Any group other than Primary uses the secondary axis pair.
            if (dupSeries.GetAxisGroup() == AxisGroup.Primary)
            {
                xMember = chartArea.GetPrimaryXAxis();
                yMember = chartArea.GetPrimaryYAxis();
            }
            else
            {
                xMember = chartArea.GetSecondaryXAxis();
                yMember = chartArea.GetSecondaryYAxis();
            }

            double xmin, xmax, ymin, ymax;
            
            // On a log axis the range is taken through Logarithm so all later scaling happens in
            // log space; negBase is converted only for the y axis.
            if (yMember.IsLogarithmic)
            {
                ymin = yMember.Logarithm(yMember.MinValue);
                ymax = yMember.Logarithm(yMember.MaxValue);
                negBase = yMember.IsLogarithmic ? yMember.Logarithm(negBase) : negBase;
            }
            else
            {
                ymin = yMember.MinValue;
                ymax = yMember.MaxValue;
            }

            if (xMember.IsLogarithmic)
            {
                xmin = xMember.Logarithm(xMember.MinValue);
                xmax = xMember.Logarithm(xMember.MaxValue);
            }
            else
            {
                xmin = xMember.MinValue;
                xmax = xMember.MaxValue;
            }

            bool includeDropLines = dupSeries.HasDropLines;
            
            dupSeries.InitializeMarkerProperties();
            dupSeries.InitializeLabelProperties();
            dupSeries.InitializeLineStyleProperties();
            dupSeries.InitializeSeriesColorProperties();

            // Store the information about all the markers that need to
            // Present a datatip on mouse over
            ArrayList hoverPoints = new ArrayList();

            // Pixels per axis unit, e.g. width 400 over a range of 0 to 8 gives 50.
            double boxWidth = (double)bounds.Width / (xmax - xmin); // width of mainframe area for each value item
            int pointCount = count;

            // With a constant interval axis the point count follows the axis maximum;
            // with categories the axis holds one more box than the value range.
            if (xMember.IsConstantInterval)
            {
                // The axis maximum replaces count. When the axis sits between categories, the
                // range gains one extra box: 400 / (8 - 0 + 1) is about 44.4.
                pointCount = (int)xMember.MaxValue;
                if (xMember.AxisBetweenCategories)
                    boxWidth = (double)bounds.Width / (xmax - xmin + 1d);
            }

            ArrayList allpoints = new ArrayList();
            ArrayList seriesPoints = new ArrayList();
            DataPointCollection dataPoints = dupSeries.GetDataPoints();

            for (int i = 0; i < pointCount; i++)
            {
                DataPoint seriesValue = dataPoints.GetPointAt(i);

                // A missing, null or empty value is kept as a place holder.
                if ( seriesValue == null || seriesValue.IsNull() || seriesValue.IsEmpty() )
                {
                    // The null placeholder keeps later indexes aligned with the data point
                    // indexes.
                    seriesPoints.Add( null );
                    continue;
                }
                
                // Worked x: boxWidth 50, xval 3, xmin 0 gives 150; between categories it becomes
                // 175. With bounds.X 10 that gives 185, or 10 + 400 - 175 = 235 when reversed.
                double xval = seriesValue.XValue;
                //Get the x coordinate of data point depending on the interval 
                //between the points and the axis.............
                double xco = (float)boxWidth * (xval - xmin);
                

                // For the categories the x would be plotted in the middle.
                if (xMember.AxisBetweenCategories)
                    xco += (float)boxWidth / 2;
               
                //Reverse the x coordinate if the axis display is reversed
                if (xMember.IsPlotOrderReversed)
                    xco = bounds.X + bounds.Width - xco;
                else
                    //Keep the x cordinate as it is
                    xco = bounds.X + xco;

               

                // get the bounds for the current data point whether it is visible or not
                double initBase = (float)baseLine;//The y co-ordinate depends upon the...................

                // Pixel height of the value above negBase, e.g. Y 30, negBase 0, range 0 to 60,
                // height 300 gives 150.
                double tempYData = (double)(seriesValue.YValue - negBase) / (ymax - ymin) * bounds.Height;
                
                // The X error bar is sized horizontally around a center that starts on the
                // baseline.
                SeriesErrorBar dropLines = dupSeries.GetXErrorBar();
                //This point will be the center of my col.................
                PointF center = new PointF((float)xco, (float)baseLine);

                //Initialize both sides of dropLine's value to 0
                double minusSideHeight = 0;
                double plusSideHeight = 0;

                //Initialize both sides of dropLine's height to 0
                float minusSizeInPixel = 0;
                float plusSizeInPixel = 0;

                if (null != dropLines)
                {
                    switch (dropLines.Type)
                    {
                        case ErrorBarKinds.ErrorBarKind.VariableSize:
                            // Per-point amounts are read at index i; a list shorter than the point
                            // count gives 0 for that side.
                            minusSideHeight = (dropLines.MinusValue.Count > i) ? dropLines.GetNormalizeValue(dropLines.MinusValue[i]) : 0;
                            plusSideHeight = (dropLines.PlusValue.Count > i) ? dropLines.GetNormalizeValue(dropLines.PlusValue[i]) : 0;
                            break;

                        case ErrorBarKinds.ErrorBarKind.ConstantSize:
                            minusSideHeight = dropLines.Amount;
                            plusSideHeight = minusSideHeight;
                            break;

                        case ErrorBarKinds.ErrorBarKind.Percentage:
                            // Percentage uses the absolute X value, e.g. amount 10 and X 5 give
                            // 0.5 on each side.
                            minusSideHeight = dropLines.Amount * (Math.Abs(seriesValue.XValue)) / 100;
                            plusSideHeight = minusSideHeight;
                            break;
                    }
                    // Axis units become pixels along the width: 0.5 / 8 * 400 = 20.
                    minusSizeInPixel = (float)(minusSideHeight / (xmax - xmin) * bounds.Width);
                    plusSizeInPixel = (float)(plusSideHeight / (xmax - xmin) * bounds.Width);
                    if (yMember.IsPlotOrderReversed == true)
                    {
                        // The center moves to the point's own y only inside this block, and the Y
                        // error bar below is anchored to this same center.
                        center.Y = center.Y + (float)tempYData;
                    }
                    else
                    {
                        center.Y = center.Y - (float)tempYData;
                    }
                }
                //Update the mindrop line and plus drop line
                if (null != dropLines)
                    dropLines.SetSize(center, minusSizeInPixel, plusSizeInPixel);

                //now for mior line
                SeriesErrorBar minorDropLines = dupSeries.GetYErrorBar();
                // Reset so the Y error bar never inherits the X bar's sizes when it is absent or
                // its type matches no case.
                minusSideHeight = plusSideHeight = 0;
                minusSizeInPixel = plusSizeInPixel = 0;

                if (null != minorDropLines)
                {
                    switch (minorDropLines.Type)
                    {
                        case ErrorBarKinds.ErrorBarKind.VariableSize:
                            minusSideHeight = (minorDropLines.MinusValue.Count > i) ? minorDropLines.GetNormalizeValue(minorDropLines.MinusValue[i]) : 0;
                            plusSideHeight = (minorDropLines.PlusValue.Count > i) ? minorDropLines.GetNormalizeValue(minorDropLines.PlusValue[i]) : 0;
                            break;

                        case ErrorBarKinds.ErrorBarKind.ConstantSize:
                            minusSideHeight = minorDropLines.Amount;
                            plusSideHeight = minusSideHeight;
                            break;

                        case ErrorBarKinds.ErrorBarKind.Percentage:
                            // Percentage here is taken of the absolute Y value.
                            minusSideHeight = minorDropLines.Amount * (Math.Abs(seriesValue.YValue)) / 100;
                            plusSideHeight = minusSideHeight;
                            break;

                    }
                    //Caclicuate the actual size in pixed for minus and plus size
                    minusSizeInPixel = (float)minusSideHeight / (float)(ymax - ymin) * bounds.Height;
                    plusSizeInPixel = (float)plusSideHeight / (float)(ymax - ymin) * bounds.Height;
                }
                //Update the mindrop line and plus drop line
                if (null != minorDropLines)
                    minorDropLines.SetSize(center, minusSizeInPixel, plusSizeInPixel);

                // Screen y grows downward, so a normal axis subtracts: baseline 300 minus 150
                // gives y 150.
                if (yMember.IsPlotOrderReversed == false)
                {
                    initBase = initBase - tempYData;
                }
                else
                {
                    initBase = initBase + tempYData;
                }

                PointF p = new PointF((float)xco, (float)initBase);
                // Every non-missing point joins the line list, even out of range; only the hover
                // list is filtered.
                seriesPoints.Add(p);

                LabelOptions labelOptions = seriesValue.GetLabelOptions();
                // Digits for Math.Round in the log range checks, clamped to 0 to 15 because
                // Math.Round accepts no other digit counts; a raw value of 20 becomes 15 and -2
                // becomes 0. Non-log axes use 0.
                int category = xMember.IsLogarithmic ? Math.Max(0, Math.Min(15, Utilities.MathHelper.ConvertDoubleToInt32((double)seriesValue.GetRawXValue()))) : 0;
                int category2 = yMember.IsLogarithmic ? Math.Max(0, Math.Min(15, Utilities.MathHelper.ConvertDoubleToInt32((double)seriesValue.GetRawYValue()))) : 0;

                // The && operators bind tighter than ||, so each test reads as either a log axis
                // with the rounded value inside the rounded range, or a linear axis with the raw
                // value inside xmin and xmax.
                bool outOfXRange = true;
                bool outOfYRange = true;
                //Modify the checks to reflect the data points within the visible range
                if ((xMember.IsLogarithmic) && (Math.Round(xMember.LogDoubleConvertor(seriesValue.XValue), category) <= Math.Round(xMember.LogDoubleConvertor(xmax), category))
                     && (Math.Round(xMember.LogDoubleConvertor(seriesValue.XValue), category) >= Math.Round(xMember.LogDoubleConvertor(xmin), category)) || !xMember.IsLogarithmic && (seriesValue.XValue <= xmax) && (seriesValue.XValue >= xmin))
                {
                    outOfXRange = false;
                }

                if ((yMember.IsLogarithmic) && (Math.Round(yMember.LogDoubleConvertor(seriesValue.YValue),category2) <= Math.Round(yMember.LogDoubleConvertor(ymax),category2))
                    && (Math.Round(yMember.LogDoubleConvertor(seriesValue.YValue),category2) >= Math.Round(yMember.LogDoubleConvertor(ymin),category2)) || !yMember.IsLogarithmic && (seriesValue.YValue <= ymax) && (seriesValue.YValue >= ymin))
                {
                    outOfYRange = false;
                }

                // A hover entry needs a visible label and a point inside both axis ranges.
                if (labelOptions.IsVisible() && !outOfXRange && !outOfYRange)
                {
                    hoverPoints.Add(new object[] { dupSeries.GetTitle(), i, p, xMember });
                }
            }

            // Render the line for the series
            if (seriesPoints.Count > 1)
                BarSeriesRendering.BarSeriesRenderer.DrawSeriesLine(context, dupSeries, seriesPoints, bounds);

            // Runs even with a single point, using the same index-aligned list as the line.
            MarkVisiblePoints(context, dupSeries, seriesPoints, bounds);

            allpoints.Add(seriesPoints);
            
            return hoverPoints;
        }

        /// <summary>
        /// For each non-null entry, fetches the data point at the same index and creates its
        /// datatip at that pixel when the datatip is visible and the pixel lies inside the
        /// boundary.
        /// </summary>
        internal static void MarkVisiblePoints(RenderContext context, Series2 series, IList points, Rectangle boundary)
        {
            if (FeatureFlags.IsDisabled(11104))
                return;

            //Inflate bounds check for the data tip 
            boundary = new Rectangle(boundary.X, boundary.Y, boundary.Width, boundary.Height);
            // Inflate grows every side by 1, so (10,10,400,300) becomes (9,9,402,302) and points
            // on the edge pass.
            boundary.Inflate(1, 1);

            //Loop through every point 
            for (int ptIndex = 0; ptIndex < points.Count; ptIndex++)
            {
                object aPoint = points[ptIndex];
                if (aPoint != null)
                {
                    DataPoint pt = series.GetDataPoints().GetPointAt(ptIndex);
                    PointF point = (PointF)aPoint;
                    // The test is inclusive on all four sides: with the inflated boundary, x from
                    // 9 through 411 is accepted.
                    if (!(point.X < boundary.X) && !(point.Y < boundary.Y) && !(point.X > boundary.Right) && (!(point.Y > boundary.Bottom) && pt.GetDataTip().IsVisible()))
                    {
                        pt.GetDataTip().CreateAt(point.X, point.Y);
                    }
                }
            }
            
        }
    }
 }
