#region Using directives

using System;
using System.Collections;
using System.Drawing;

using Charting.Axes;
using Charting.Data;
using Charting.Formatting;
using Charting.Layout;
using Charting.Pens;
using Charting.Series;
using Charting.Styles;
using Utilities;
using ChartEnums;
using ChartLayout;
using RenderTargets;
using TextAlignments;
using TextRendering;
using ChartAxisModel;
using K4Ld4pbvwoO4Bpf2Sna;
using AxisLabelStyles;
using ChartDataPoints;
using AxisLayoutMath;
using ChartLabelFormatting;

#endregion

namespace AxisRendering
{
	/// <summary>
	/// Helper method to draw linear axis.
	/// </summary>
	internal partial struct AxisLabelRenderer
	{
		#region draw axis grid lines

		/// <summary>
		/// Draw one axis grid lines based on tick spacing.
		/// </summary>
		/// <param name="g">Render context</param>
		/// <param name="axis">Axis object</param>
		/// <param name="rect">Bound rectangle to draw</param>
		/// <param name="isHorizontal">Whether axis is horizontal or not.</param>
		/// <param name="style">Series being drawn.</param>
		internal static void DrawGridlines(RenderContext g, Axis2 axis, Rectangle rect, bool isHorizontal, ChartSeries style)
		{
			// do nothing if the rectangle has no area
			if (AxisMath.IsEmptyArea(rect))
				return;
			
			// there is nothing we can do here if both grid lines are not visible
			if (!axis.GetMajorGridlines().IsEnabled() && !axis.GetMinorGridlines().IsEnabled())
				return;

			// Compute the total size of the rectangle.
			// This is needed for the grid layout.
			int size = 0;
			if (isHorizontal)
			{
				if (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value)
					size = rect.Height;
				else
					size = rect.Width;
			}
			else
			{
				if (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value)
					size = rect.Width;
				else
					size = rect.Height;
			}

			// compute the width that is the available length for drawing
			double MinorDelta = 0;
			// A category axis laid along the Z or Value direction places lines by counting
			// category units from the start, not by raw value differences.
			bool bCatAxisShifted = (axis.CategoryType == AxisKind.AxisCategoryType.Category) && (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value);
			// Logarithmic axes work in exponent space, so a max of 1000 becomes 3 and a major unit
			// of 10 becomes 1.
			double nFinalPoint = axis.IsLogarithmic ? AxisMath.Log10(axis.MaxValue) : axis.MaxValue;
			double MajorUnit = axis.IsLogarithmic ? AxisMath.Log10(axis.MajorUnit) : axis.MajorUnit;
			double finalDelta, startPoint;
			int actualBoundarySize;
			// On screen, Z and Value axes use whole category slots. Printing and the other
			// directions use the continuous value range.
			if (!style.IsPrinting() && (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value))
			{
				// The cast to int drops any fraction of MaxValue and MinValue, so slots always
				// start and end on whole categories.
				finalDelta = (int)axis.MaxValue;
				startPoint = ( int )axis.MinValue;

				if(bCatAxisShifted)
				{
					if(!axis.GetChartArea().GetAxisX().AxisBetweenCategories && !axis.GetChartArea().IsDataTableShown)
					{
						// Lines sit on category boundaries. The count is forced to at least 1 so
						// the MinorDelta division below never divides by zero.
						actualBoundarySize = GetCategoryUnitCount(axis.BaseUnitScale,( int )finalDelta, (int)startPoint , axis.GetChartArea().GetTickOffset());
						if(actualBoundarySize == 0) actualBoundarySize = 1;
					}
					else 
					{
						// When the X axis sits between categories, or a data table is shown, one
						// extra slot gives each category its own cell. The final point also moves
						// one category further so the closing boundary line is still drawn.
						actualBoundarySize = GetCategoryUnitCount(axis.BaseUnitScale,( int )finalDelta, (int)startPoint , axis.GetChartArea().GetTickOffset()) + 1;
						nFinalPoint = GetNextCategoryValue(axis.BaseUnitScale, axis.MajorUnitScale, 1, (int)nFinalPoint, axis.GetChartArea().GetTickOffset());
					}
				}
				else
				{
					if(!axis.GetChartArea().GetAxisX().AxisBetweenCategories && !axis.GetChartArea().IsDataTableShown)
					{
						// With min 2 and max 7 this gives 5 slots.
						actualBoundarySize = ( int )finalDelta - ( int )startPoint;
						if(actualBoundarySize == 0) actualBoundarySize = 1;
					}
					else 
					{
						// With min 2 and max 7 this gives 6 slots, and nFinalPoint becomes 8.
						actualBoundarySize = ( int )finalDelta - ( int )startPoint + 1;
						nFinalPoint++;
					}
				}

				// This is the pixel width of one slot: 300 px over 6 slots gives 50 px per slot.
				MinorDelta = (double)size/(double)actualBoundarySize;
			}
			else
			{
				finalDelta = axis.IsLogarithmic ? AxisMath.Log10(axis.MaxValue) : axis.MaxValue;
				startPoint = axis.IsLogarithmic ? AxisMath.Log10(axis.MinValue) : axis.MinValue;
				// This is pixels per value unit, so MaxValue must differ from MinValue. For a log
				// axis from 1 to 1000 over 300 px, the span is 3 decades, giving 100 px per
				// decade.
				MinorDelta = size/(finalDelta - startPoint);
			}
			//draw major gridlines

			// hold the position at which the tick mark will be drawn
			double dStart;
			// MajorUnit must be positive, otherwise dStart would never advance and the loop would
			// not end.
			if(axis.GetMajorGridlines().IsEnabled() && MajorUnit > 0)
			{					  
				// The bound is inclusive, so a line falls on nFinalPoint whenever the steps reach
				// it exactly.
				for(dStart = startPoint; dStart <= nFinalPoint; )
				{	
					if(bCatAxisShifted)
					{					
						// The category index is converted to a slot count, then to pixels.
						int nConvertedValue = GetCategoryUnitCount(axis.BaseUnitScale,( int )dStart, (int)startPoint, axis.GetChartArea().GetTickOffset());
						finalDelta = MinorDelta*nConvertedValue;
					}
					else
					{
						finalDelta =  MinorDelta * (dStart - startPoint);
					}

					// in 3D, the gridlines at both ends of the range are not drawn
					if(!axis.GetChartArea().GetArea3DStyle().GetEnable3D().IsEnabled() 
						|| (dStart != startPoint && dStart != nFinalPoint))
					{
						// There are four mirrored cases. With a reversed plot order, the offset is
						// measured from the top or right edge instead of the bottom or left.
						if (isHorizontal)
						{
							if (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value)
							{
								if (axis.IsPlotOrderReversed)
									PenRenderer.DrawLine(g, rect.X, (float)(rect.Y + finalDelta), rect.Right, (float)(rect.Y + finalDelta), axis.GetMajorGridlines());
								else
									PenRenderer.DrawLine(g, rect.X, (float)(rect.Bottom - finalDelta), rect.Right, (float)(rect.Bottom - finalDelta), axis.GetMajorGridlines());
							}
							else
							{
								if (axis.IsPlotOrderReversed)
									PenRenderer.DrawLine(g, (float)(rect.Right - finalDelta), rect.Y, (float)(rect.Right - finalDelta), rect.Bottom, axis.GetMajorGridlines());
								else
									PenRenderer.DrawLine(g, (float)(rect.X + finalDelta), rect.Y, (float)(rect.X + finalDelta), rect.Bottom, axis.GetMajorGridlines());
							}
						}
						else
						{
							if (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value)
							{
								if (axis.IsPlotOrderReversed)
									PenRenderer.DrawLine(g, (float)(rect.Right - finalDelta), rect.Y, (float)(rect.Right - finalDelta), rect.Bottom, axis.GetMajorGridlines());
								else
									PenRenderer.DrawLine(g, (float)(rect.X + finalDelta), rect.Y, (float)(rect.X + finalDelta), rect.Bottom, axis.GetMajorGridlines());
							}
							else
							{
								if (axis.IsPlotOrderReversed)
									PenRenderer.DrawLine(g, rect.X, (float)(rect.Y + finalDelta), rect.Right, (float)(rect.Y + finalDelta), axis.GetMajorGridlines());
								else
									PenRenderer.DrawLine(g, rect.X, (float)(rect.Bottom - finalDelta), rect.Right, (float)(rect.Bottom - finalDelta), axis.GetMajorGridlines());
							}
						}
					}	

					if(bCatAxisShifted)
					{
						// A shifted category axis advances by whole categories in the major unit
						// scale.
						dStart = GetNextCategoryValue(axis.BaseUnitScale, axis.MajorUnitScale, (int)MajorUnit, (int)dStart, axis.GetChartArea().GetTickOffset());
					}
					else
					{
						// Get next tick position
						if (!style.IsPrinting() && (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value))
							dStart = dStart + MajorUnit * axis.TickMarkSpacing;
						else
							dStart = AxisMath.Add(dStart, MajorUnit);
					}
				}
			}

			//draw minor gridlines
			// hold the position at which the tick mark will be drawn
			double MinorUnit;
			// compute the increment
			double increment;
			if (!axis.IsLogarithmic)
			{
				// Code for regular 
				MinorUnit = axis.MinorUnit;

				// draw the gridlines only if they're allowed and the interval is greater than zero
				if (!axis.GetMinorGridlines().IsEnabled() || !(MinorUnit > 0))
					return;

				// This holds the slot count of one major step. Minor lines on a multiple of it
				// coincide with a major line and are skipped. It is only read when bCatAxisShifted
				// is true.
				int nMinorUnitIncrement = 0;

				if(bCatAxisShifted)
				{
					int nMin = GetNextCategoryValue(axis.BaseUnitScale, axis.MajorUnitScale, (int)MajorUnit, (int)startPoint, axis.GetChartArea().GetTickOffset()); 
					nMinorUnitIncrement = GetCategoryUnitCount(axis.BaseUnitScale, nMin, (int)startPoint,  axis.GetChartArea().GetTickOffset());
				}

				// iterate from the starting point and go through all the tick positions
				for(dStart = startPoint; dStart <= nFinalPoint; ) 
				{
					bool bIsCurrentPointMajorTickMark = false;

					if(bCatAxisShifted)
					{
						int nConvertedValue = GetCategoryUnitCount(axis.BaseUnitScale,( int )dStart, (int)startPoint, axis.GetChartArea().GetTickOffset());
						finalDelta = MinorDelta*nConvertedValue;

						// A minor line on a major slot is left out only while major lines are
						// enabled, so the major line is not drawn over.
						if(nConvertedValue % nMinorUnitIncrement == 0 && axis.GetMajorGridlines().IsEnabled())
						{
							bIsCurrentPointMajorTickMark = true;
						}
					}
					else
					{
						// compute the position of the tick from the starting point. Note:
						// the tick positions are measured in pixels.
						finalDelta =  MinorDelta * (dStart - startPoint);

						// if the tick falls on a major interval, we don't want to draw it because it will overlap with a major tick
						if(AxisMath.Subtract(dStart, startPoint) % MajorUnit == 0 && axis.GetMajorGridlines().IsEnabled())
						{
							bIsCurrentPointMajorTickMark = true;
						}
					}

					// in 3D, the gridlines at both ends of the range are not drawn
					if(!axis.GetChartArea().GetArea3DStyle().GetEnable3D().IsEnabled() 
						|| (dStart != startPoint && dStart != nFinalPoint))
					{
						if(!bIsCurrentPointMajorTickMark)
						{							
							if (isHorizontal)
							{
								if (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value)
								{
									if (axis.IsPlotOrderReversed)
										PenRenderer.DrawLine(g, rect.X, (float)(rect.Y + finalDelta), rect.Right, (float)(rect.Y + finalDelta), axis.GetMinorGridlines());
									else
										PenRenderer.DrawLine(g, rect.X, (float)(rect.Bottom - finalDelta), rect.Right, (float)(rect.Bottom - finalDelta), axis.GetMinorGridlines());
								}
								else
								{
									if (axis.IsPlotOrderReversed)
										PenRenderer.DrawLine(g, (float)(rect.Right - finalDelta), rect.Y, (float)(rect.Right - finalDelta), rect.Bottom, axis.GetMinorGridlines());
									else
										PenRenderer.DrawLine(g, (float)(rect.X + finalDelta), rect.Y, (float)(rect.X + finalDelta), rect.Bottom, axis.GetMinorGridlines());
								}
							}
							else
							{
								if (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value)
								{
									if (axis.IsPlotOrderReversed)
										PenRenderer.DrawLine(g, (float)(rect.Right - finalDelta), rect.Y, (float)(rect.Right - finalDelta), rect.Bottom, axis.GetMinorGridlines());
									else
										PenRenderer.DrawLine(g, (float)(rect.X + finalDelta), rect.Y, (float)(rect.X + finalDelta), rect.Bottom, axis.GetMinorGridlines());
								}
								else
								{
									if (axis.IsPlotOrderReversed)
										PenRenderer.DrawLine(g, rect.X, (float)(rect.Y + finalDelta), rect.Right, (float)(rect.Y + finalDelta), axis.GetMinorGridlines());
									else
										PenRenderer.DrawLine(g, rect.X, (float)(rect.Bottom - finalDelta), rect.Right, (float)(rect.Bottom - finalDelta), axis.GetMinorGridlines());
								}
							}
						}
					}

					if(bCatAxisShifted)
					{
						dStart = GetNextCategoryValue(axis.BaseUnitScale, axis.MinorUnitScale, (int)MinorUnit, (int)dStart, axis.GetChartArea().GetTickOffset());
					}
					else
					{
						// Get next tick position
						if (!style.IsPrinting() && (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value))
							dStart = dStart + MinorUnit * axis.TickMarkSpacing;
						else
							dStart = AxisMath.Add(dStart, MinorUnit);
					}
				}
			}
			else // LOGARITHMIC
			{
				MinorUnit = axis.MinorUnit;
				// The inner loop places ten candidate lines per decade at the log of i raised to
				// nPowerOfTen times 10 to the current exponent.
				int nPowerOfTen = AxisMath.GetExponent(MinorUnit);
				increment = axis.IsLogarithmic ? AxisMath.Log10(MinorUnit) : MinorUnit;

				// draw the gridlines only if they're allowed and the interval is greater than zero
				if (axis.GetMinorGridlines().IsEnabled() && increment > 0)
				{
					// The loop runs one increment past the final point so the last partial decade
					// still gets its lines. Anything beyond nFinalPoint is filtered out below.
					for (double nCurrentValue = startPoint; nCurrentValue <= nFinalPoint + increment; nCurrentValue = AxisMath.Add(nCurrentValue,increment))
					{
						for (int i = 1; i <= 10; i++)
						{
							// Get the current grid value mark to draw
							double nDrawValue = Math.Pow(i, nPowerOfTen) * Math.Pow(10, nCurrentValue);
							nDrawValue = AxisMath.Log10(nDrawValue);
							// the first line of a decade is drawn only at the starting point
							if (i == 1 && nCurrentValue != startPoint)
								continue;

							// do not draw points outside the MaxX value
							if (!(nDrawValue <= nFinalPoint))
								continue;

							// compute the position of the gridline from the starting point.
							// Note: the positions are measured in pixels.
							double nDrawPosition = MinorDelta * (nDrawValue - startPoint);

							if (isHorizontal)
							{
								if (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value)
								{
									if (axis.IsPlotOrderReversed)
										PenRenderer.DrawLine(g, rect.X, (float)(rect.Y + nDrawPosition), rect.Right, (float)(rect.Y + nDrawPosition), axis.GetMinorGridlines());
									else
										PenRenderer.DrawLine(g, rect.X, (float)(rect.Bottom - nDrawPosition), rect.Right, (float)(rect.Bottom - nDrawPosition), axis.GetMinorGridlines());
								}
								else
								{
									if (axis.IsPlotOrderReversed)
										PenRenderer.DrawLine(g, (float)(rect.Right - nDrawPosition), rect.Y, (float)(rect.Right - nDrawPosition), rect.Bottom, axis.GetMinorGridlines());
									else
										PenRenderer.DrawLine(g, (float)(rect.X + nDrawPosition), rect.Y, (float)(rect.X + nDrawPosition), rect.Bottom, axis.GetMinorGridlines());
								}
							}
							else
							{
								if (axis.GetDirection() == AxisDirection.AxisDirection.Z || axis.GetDirection() == AxisDirection.AxisDirection.Value)
								{
									if (axis.IsPlotOrderReversed)
										PenRenderer.DrawLine(g, (float)(rect.Right - nDrawPosition), rect.Y, (float)(rect.Right - nDrawPosition), rect.Bottom, axis.GetMinorGridlines());
									else
										PenRenderer.DrawLine(g, (float)(rect.X + nDrawPosition), rect.Y, (float)(rect.X + nDrawPosition), rect.Bottom, axis.GetMinorGridlines());
								}
								else
								{
									if (axis.IsPlotOrderReversed)
										PenRenderer.DrawLine(g, rect.X, (float)(rect.Y + nDrawPosition), rect.Right, (float)(rect.Y + nDrawPosition), axis.GetMinorGridlines());
									else
										PenRenderer.DrawLine(g, rect.X, (float)(rect.Bottom - nDrawPosition), rect.Right, (float)(rect.Bottom - nDrawPosition), axis.GetMinorGridlines());
								}
							}
						}
					}
				}
			}
		}

 
		/// <summary>
		/// Draw one polar axis grid lines based on tick spacing.
		/// </summary>
		/// <param name="g">Render context.</param>
		/// <param name="axis">Polar Axis to draw gridlines for.</param>
		/// <param name="rect">Bounding rectangle to draw in.</param>
		/// <param name="sectorsNumber">Number of sectors the circle is divided in.</param>
		internal static void DrawRadialGridlines(RenderContext g, Axis2 axis, Rectangle rect, int sectorsNumber)
		{
			// do nothing if the rectangle has no area
			if (AxisMath.IsEmptyArea(rect))
				return;

			// divide the circle in specified number of sectors
			double angleDelta = 2*Math.PI/(double)sectorsNumber;

			// center of the bounding rectangle
			double cx = (double)rect.X + (double)rect.Width/2.0;
			double cy = (double)rect.Y + (double)rect.Height/2.0;

			// The radius comes from the width only, so the rings fit the rectangle horizontally.
			double radius = rect.Width/2;
			double tick=0;

			// Polygon grid lines
			if (axis.GetChartArea().CircularUsePolygons && ReferenceEquals(axis, axis.GetChartArea().GetRadialAxis()))
			{
				double distance = 0;
				double doubleFinalpoint = axis.IsLogarithmic ? AxisMath.Log10(axis.PolarMaximum) : axis.PolarMaximum;
				double startPoint = axis.IsLogarithmic ? AxisMath.Log10(axis.PolarMinimum) : axis.PolarMinimum;
				double polarMajorUnit = axis.IsLogarithmic ? AxisMath.Log10(axis.PolarMajorUnit) : axis.PolarMajorUnit;
				double polarMinorUnit = axis.IsLogarithmic ? AxisMath.Log10(axis.PolarMinorUnit) : axis.PolarMinorUnit;

				if( polarMajorUnit > 0 )
				{
					// The first ring is one unit out from the start, because no ring is drawn at
					// the centre.
					for (tick=startPoint+polarMajorUnit; tick<=doubleFinalpoint; tick=AxisMath.Add(tick, polarMajorUnit))
					{
						distance = Math.Abs(tick-startPoint);
						// With a width of 200, a range of 0 to 50 and a tick at 10, the radius is
						// 100*10/50 = 20.
						radius = rect.Width/2*distance/(doubleFinalpoint-startPoint);

						// The first vertex is at the top (π/2), and the angle decreases so
						// vertices go clockwise. y is subtracted because screen y grows downward.
						double currentAngle=Math.PI/2;
						PointF	prevPoint=PointF.Empty;

						for (int i=0; i<sectorsNumber; i++)
						{
							if(axis.GetMajorGridlines().IsEnabled())
							{
								double x1 = cx + (radius)*Math.Cos(currentAngle);
								double y1 = cy - (radius)*Math.Sin(currentAngle);
								PointF p1 = new PointF((float)x1,(float)y1);

								// The previous point is seeded with the vertex one sector ahead,
								// so the first edge joins the last vertex and closes the polygon.
								if(i==0)
								{
									double x2=cx + (radius)*Math.Cos(currentAngle+angleDelta);
									double y2=cy - (radius)*Math.Sin(currentAngle+angleDelta);
									prevPoint = new PointF((float)x2, (float)y2);
								}

								// Edges no longer than about a pixel are skipped. prevPoint is not
								// advanced then, so the next edge starts from the last drawn
								// vertex.
								if(Math.Abs(p1.X - prevPoint.X) > 1 || Math.Abs(p1.Y - prevPoint.Y) > 1)
								{
									PenRenderer.DrawLineBetween(g, p1, prevPoint, axis.GetMajorGridlines());		
									prevPoint = p1;
								}
							}

							currentAngle -= angleDelta;
						}
					}
				}

				if( polarMinorUnit > 0 )
				{
					for (tick=startPoint+polarMinorUnit; tick<=doubleFinalpoint; tick=AxisMath.Add(tick, polarMinorUnit))
					{
						distance = Math.Abs(tick-startPoint);
						radius = rect.Width/2*distance/(doubleFinalpoint-startPoint);

						double currentAngle=Math.PI/2;
						PointF	prevPoint=PointF.Empty;

						for (int i=0; i<sectorsNumber; i++)
						{
							if(axis.GetMinorGridlines().IsEnabled())
							{
								double x1 = cx + (radius)*Math.Cos(currentAngle);
								double y1 = cy - (radius)*Math.Sin(currentAngle);
								PointF p1 = new PointF((float)x1,(float)y1);

								if(i==0)
								{
									double x2=cx + (radius)*Math.Cos(currentAngle+angleDelta);
									double y2=cy - (radius)*Math.Sin(currentAngle+angleDelta);
									prevPoint = new PointF((float)x2, (float)y2);
								}

								if(Math.Abs(p1.X - prevPoint.X) > 1 || Math.Abs(p1.Y - prevPoint.Y) > 1)
								{
									PenRenderer.DrawLineBetween(g, p1, prevPoint, axis.GetMinorGridlines());		
									prevPoint = p1;
								}
							}

							currentAngle -= angleDelta;
						}
					}
				}
				// The polygon rings replace the circular path below for the radial axis.
				return;
			}

			double finalDelta = 0;
			// The non-polygon path uses the adjusted range and units rather than the polar ones.
			double minValue = axis.GetMinimumAdjusted();
			double maxValue = axis.GetMaximumAdjusted();
			double majorUnit = axis.GetMajorUnitAdjusted();
			double minorUnit = axis.GetMinorUnitAdjusted();
											 
			// Draw major gridlines
			if(majorUnit > 0)
			{
				for (tick=minValue+majorUnit; tick <= maxValue; tick=AxisMath.Add(tick, majorUnit))
				{
					finalDelta = Math.Abs(tick-minValue);
					radius = rect.Width/2*finalDelta/(maxValue-minValue);
					
					double currentAngle=Math.PI/2;
					PointF	prevPoint=PointF.Empty;
				
					for (int i=0; i<sectorsNumber; i++)
					{
						if(axis.GetMajorGridlines().IsEnabled())
						{
							double x1 = cx + (radius)*Math.Cos(currentAngle);
							double y1 = cy - (radius)*Math.Sin(currentAngle);
							PointF p1=new PointF((float)x1,(float)y1);

							if(i==0)
							{
								double x2=cx + (radius)*Math.Cos(currentAngle+angleDelta);
								double y2=cy - (radius)*Math.Sin(currentAngle+angleDelta);
								prevPoint = new PointF((float)x2, (float)y2);
							}

							if(Math.Abs(p1.X - prevPoint.X) > 1 || Math.Abs(p1.Y - prevPoint.Y) > 1)
							{
								PenRenderer.DrawLineBetween(g, p1, prevPoint, axis.GetMajorGridlines());		
								prevPoint = p1;
							}
						}

						currentAngle -= angleDelta;
					}
				}
			}

			// Draw minor gridlines
			if(minorUnit > 0)
			{
				for (tick=minValue+minorUnit; tick<=maxValue; tick=AxisMath.Add(tick, minorUnit))
				{
					finalDelta = Math.Abs(tick-minValue);
					radius = rect.Width/2*finalDelta/(maxValue-minValue);
					
					double currentAngle=Math.PI/2;
					PointF	prevPoint=PointF.Empty;
				
					for (int i=0; i<sectorsNumber; i++)
					{
						if(axis.GetMinorGridlines().IsEnabled())
						{
							double x1 = cx + (radius)*Math.Cos(currentAngle);
							double y1 = cy - (radius)*Math.Sin(currentAngle);
							PointF p1=new PointF((float)x1,(float)y1);

							if(i==0)
							{
								double x2=cx + (radius)*Math.Cos(currentAngle+angleDelta);
								double y2=cy - (radius)*Math.Sin(currentAngle+angleDelta);
								prevPoint = new PointF((float)x2, (float)y2);
							}

							if(Math.Abs(p1.X - prevPoint.X) > 1 || Math.Abs(p1.Y - prevPoint.Y) > 1)
							{
								PenRenderer.DrawLineBetween(g, p1, prevPoint, axis.GetMinorGridlines());		
								prevPoint = p1;
							}
						}

						currentAngle -= angleDelta;
					}
				}
			}
		}

		/// <summary>
		/// Draw the value axis line, its labels and its tick marks.
		/// </summary>
		/// <param name="g">Render context</param>
		/// <param name="axis">Axis to draw on</param>
		/// <param name="isHorizontalAxis">Is axis horizontal</param>
		/// <param name="linePosition">Position of visual line to start drawing</param>
		/// <param name="plotAreaPosition">Position of the plot area</param>
		/// <param name="style">Series being drawn</param>
		internal static void DrawAxisLabels(RenderContext g, Axis2 axis, bool isHorizontalAxis, float linePosition, Rectangle plotAreaPosition, ChartSeries style)
		{
			// do nothing if the rectangle has no area.
			if (AxisMath.IsEmptyArea(plotAreaPosition))
				return;
			
			ChartType2 chartType = style.GetChartType();
			LabelStyle labelStyle = axis.GetLabelStyle();
			DataPoint firstPoint = style.GetDataPoints().GetItem(0);
			string axisName = firstPoint != null ? firstPoint.GetName() : null;
			bool bPercentAxisLabel = firstPoint != null && firstPoint.IsPercent();
			bool bLinkedSource=false;
			
			// Check if Source Axis are linked from Another Axis
			if(labelStyle.LinkedSource && firstPoint != null)
				bLinkedSource = true;
			
			PenRenderer.DrawLine(g, linePosition, plotAreaPosition.Y, linePosition, plotAreaPosition.Bottom, axis.GetLineStyle());

			// Get the position and size for drawing axis label
			LabelLayout axisTransformLabel = axis.GetLabelLayout();

			// Default the alignment and then change depending on the position
			TextAlignment TicklabelAlignment = TextAlignment.MiddleRight;

			float Xpos = 0;
			// The label column is inset from the line by twice the tick length, leaving room for
			// the tick mark.
			float axisDelta = 2*axis.GetTickMarkLength();
			float labelSize = axis.LabelHeight/2F;

			// Align the string based on the axis position
			if (axis.LabelPosition == 1) 
			{
				// near
				Xpos= plotAreaPosition.X - axis.LabelAreaWidth;
				// Near: the axis title box goes to the left of the label area.
				axisTransformLabel.GetPosition().Transform.X = (int)Xpos - axisTransformLabel.GetPosition().Transform.Width;
			} 
			else if (axis.LabelPosition == 2)
			{
				// far
				TicklabelAlignment = TextAlignment.MiddleLeft;
				Xpos= plotAreaPosition.Right;
				Xpos += axisDelta;
				// Far: the title box goes to the right of the label column.
				axisTransformLabel.GetPosition().Transform.X = (int)(Xpos + axis.LabelAreaWidth);
			}
			else if (axis.LabelPosition == 3)
			{
				// center
				if (isHorizontalAxis)
				{
					TicklabelAlignment = TextAlignment.MiddleLeft;
					Xpos = linePosition;
					Xpos += axisDelta;
					axisTransformLabel.GetPosition().Transform.X = (int)(Xpos + axis.LabelAreaWidth);
				} 
				else 
				{
					// for value axis
					Xpos= linePosition - axis.LabelAreaWidth;
					axisTransformLabel.GetPosition().Transform.X = (int)Xpos - axisTransformLabel.GetPosition().Transform.Width;
				}
			}
			// The title box is top-aligned with the plot area.
			axisTransformLabel.GetPosition().Transform.Y = plotAreaPosition.Y;

			// Draw the tick mark labels and tick marks
			ArrayList tickmarkLabelArray = axis.TickValues; 
			// Tick values of a logarithmic axis are exponents, so the bounds and interval are too.
			double dEnd = axis.IsLogarithmic ? AxisMath.Log10(axis.GetMaximumAdjusted()) : axis.GetMaximumAdjusted();
			double dStart = axis.IsLogarithmic ? AxisMath.Log10(axis.GetMinimumAdjusted()) : axis.GetMinimumAdjusted();
			double dInterval = axis.IsLogarithmic ? AxisMath.Log10(axis.GetMajorUnitAdjusted()) : axis.GetMajorUnitAdjusted();
			axis.GetMinorUnitAdjusted();
			// This is a relative tolerance: a tick's gap to its neighbour may differ from the
			// major interval by at most 1e-10 of the interval.
			double absTolerance = 0.0000000001;

			if(!axis.IsPlotOrderReversed)
			{	

				// Labels are visited from the last tick value down. The position is measured from
				// dEnd, so higher values sit nearer the top.
				for(int count = tickmarkLabelArray.Count -1; count >= 0; count-- ) 
				{		 		 
					double LabelValue = System.Convert.ToDouble(tickmarkLabelArray[count]);
					double dTickMarkValue = axis.IsLogarithmic ? AxisMath.Pow10(LabelValue) : LabelValue;

					// A label is kept only if its gap to the previous tick equals the major
					// interval within the tolerance. Indexes 0 and 1 are checked against the next
					// tick instead.
					if(count-1 > 0)
					{
						if( System.Math.Abs(AxisMath.Subtract(dInterval,(System.Math.Abs(AxisMath.Subtract(LabelValue,System.Convert.ToDouble(tickmarkLabelArray[count-1])))))) / dInterval > absTolerance)
							continue;
					}
					else if(count + 1 < tickmarkLabelArray.Count)
					{
						if( System.Math.Abs(AxisMath.Subtract(dInterval,(System.Math.Abs(AxisMath.Subtract(LabelValue,System.Convert.ToDouble(tickmarkLabelArray[count+1])))))) / dInterval > absTolerance)
							continue;
					}
					// Only draw the label if there is one in the collection with the point value
					float LabelYPos = (float)(plotAreaPosition.Y+(dEnd - LabelValue)/(dEnd-dStart)*plotAreaPosition.Height);
	
					// LabelPosition 0 suppresses the text, but the tick mark is still drawn.
					if(axis.LabelPosition != 0)
					{
						// check for number format
						if(AxisLayout.IsDateAxisType(chartType))
						{
							// For date axis types the value is divided by 100 and the name is
							// cleared, so name-based formatting and colouring no longer apply.
							dTickMarkValue = dTickMarkValue/100;
							axisName = "";
						}

						string strLabel = "";

						// Scale the number by the axis power of ten unless the axis is logarithmic
						dTickMarkValue = axis.IsLogarithmic ? dTickMarkValue : dTickMarkValue * System.Math.Pow(10, (int)axis.GetLabelLayout().GetScaleExponent());			

						Color axisLabelColor = labelStyle.FontColor;
					 
						// A linked source takes the chart's number format and colours by the name
						// of the first data point. Otherwise the axis format and label regions are
						// used.
						if(bLinkedSource)
						{
							strLabel = LabelFormatter.FormatValue(axis.GetChartArea().GetNumberFormat(), dTickMarkValue, axisName, bPercentAxisLabel);
							axisLabelColor = LabelFormatter.GetValueColor(dTickMarkValue, axisName, axisLabelColor);
						}
						else
						{
							strLabel = FormatTickLabel(axis, dTickMarkValue);
							//Check for label color for each point based on regions defined
							axisLabelColor = LabelFormatter.GetValueColor(dTickMarkValue, labelStyle.GetRegions(), axisLabelColor);
						}

						// set the label position on the grid
						RectangleF gridSquareRect = new RectangleF(Xpos, LabelYPos - labelSize, axis.LabelAreaWidth - axisDelta, axis.LabelHeight);
						// The label box is rounded to whole pixels before drawing.
						DrawLabelText(g, Rectangle.Round(gridSquareRect), strLabel, labelStyle.Rotation, labelStyle.Font, axisLabelColor, TicklabelAlignment, TextAlignment.TopLeft);
					}

					// Actually draw the tick mark
					DrawTickMarks(g, axis, isHorizontalAxis, linePosition, LabelYPos);			
				}
			} 
			else 
			{
				// With a reversed plot order, labels go in ascending order. The position uses the
				// adjusted dStart and dEnd measured from the top, so low values sit at the top.
				for(int count = 0; count < tickmarkLabelArray.Count; count++ ) 
				{		 		 
					double LabelValue = System.Convert.ToDouble(tickmarkLabelArray[count]);
					double dTickMarkValue = axis.IsLogarithmic ? AxisMath.Pow10(LabelValue) : LabelValue;

					if(count-1 > 0)
					{
						if( System.Math.Abs(AxisMath.Subtract(dInterval,(System.Math.Abs(AxisMath.Subtract(LabelValue,System.Convert.ToDouble(tickmarkLabelArray[count-1])))))) / dInterval > absTolerance)
							continue;
					}
					else if(count + 1 < tickmarkLabelArray.Count)
					{
						if( System.Math.Abs(AxisMath.Subtract(dInterval,(System.Math.Abs(AxisMath.Subtract(LabelValue,System.Convert.ToDouble(tickmarkLabelArray[count+1])))))) / dInterval > absTolerance)
							continue;
					}
					// Only draw the label if there is one in the collection with the point value
	
					float LabelYPos = (float)(plotAreaPosition.Y+(LabelValue - dStart)/(dEnd-dStart)*plotAreaPosition.Height);

					if(axis.LabelPosition != 0)
					{
						// check for number format
						if(AxisLayout.IsDateAxisType(chartType))
						{
							dTickMarkValue = dTickMarkValue/100;
							axisName = "";
						}

						string strLabel = "";

						// Scale the number by the axis power of ten unless the axis is logarithmic
						dTickMarkValue = axis.IsLogarithmic ? dTickMarkValue : dTickMarkValue * System.Math.Pow(10, (int)axis.GetLabelLayout().GetScaleExponent());			

						Color axisLabelColor = labelStyle.FontColor;
					 
						if(bLinkedSource)
						{
							strLabel = LabelFormatter.FormatValue(axis.GetChartArea().GetNumberFormat(), dTickMarkValue, axisName, bPercentAxisLabel);
							axisLabelColor = LabelFormatter.GetValueColor(dTickMarkValue, axisName, axisLabelColor);
						}
						else
						{
							strLabel = FormatTickLabel(axis, dTickMarkValue);
							//Check for label color for each point based on regions defined
							axisLabelColor = LabelFormatter.GetValueColor(dTickMarkValue, labelStyle.GetRegions(), axisLabelColor);
						}

						// set the label position on the grid
						RectangleF gridSquareRect = new RectangleF(Xpos, LabelYPos - labelSize, axis.LabelAreaWidth - axisDelta, axis.LabelHeight);
						DrawLabelText(g, Rectangle.Round(gridSquareRect), strLabel, labelStyle.Rotation, labelStyle.Font, axisLabelColor, TicklabelAlignment, TextAlignment.TopLeft);
					}

					// Actually draw the tick mark
					DrawTickMarks(g, axis, isHorizontalAxis, linePosition, LabelYPos);			
				}
			}
			
			// Draw minor tick marks
			DrawMinorTickMarks(g, axis, isHorizontalAxis, linePosition, plotAreaPosition.Y, plotAreaPosition.Bottom);
			
			// The title layout takes the plot size before the cell text is drawn.
			axisTransformLabel.GetPosition().SetWidth(plotAreaPosition.Width);
			axisTransformLabel.GetPosition().SetHeight(plotAreaPosition.Height);
			LabelPainter.DrawCellText(axis.GetChartArea(), axisTransformLabel);
		}

		private static void DrawTickMarks(
			RenderContext g, 
			Axis2 axis, 
			bool isHorizontalAxis, 
			float linePosition, 
			float position)
		{
			// Get the axis that holds the tick mark settings
			Axis2 tickMarksAxis = GetTickMarksAxis(axis);

			Boolean bDrawOutSideTickMark=false;
			Boolean bDrawInSideTickMark=false;
					
			// This maps the tick style to which side of the line gets a stub. IsOnOppositeSide
			// swaps the result for the Inside and Outside styles. Any other style draws nothing.
			switch(axis.MajorTickMark)
			{
				case TickMarkStyle.TickMarkKind.Cross:
					bDrawOutSideTickMark = true;
					bDrawInSideTickMark = true;
					break;
				case TickMarkStyle.TickMarkKind.Inside:
					bDrawOutSideTickMark = true;
					if(isHorizontalAxis)
					{
						bDrawOutSideTickMark = false;
						bDrawInSideTickMark = true;
					}
					
					if(tickMarksAxis.IsOnOppositeSide)
					{
						if(isHorizontalAxis)
						{
							bDrawOutSideTickMark = true;
							bDrawInSideTickMark = false;
						} 
						else 
						{
							bDrawOutSideTickMark = false;
							bDrawInSideTickMark = true;
						}
					}

					break;
				case TickMarkStyle.TickMarkKind.Outside:
					bDrawInSideTickMark = true;
					if(isHorizontalAxis)
					{
						bDrawInSideTickMark = false;
						bDrawOutSideTickMark = true;
					}
					if(tickMarksAxis.IsOnOppositeSide)
					{
						if(!isHorizontalAxis)
						{
							bDrawOutSideTickMark = true;
							bDrawInSideTickMark = false;
						} 
						else 
						{
							bDrawOutSideTickMark = false;
							bDrawInSideTickMark = true;
						}
					}

					break;
			}

			// The outside stub extends to the right of the line, and the inside stub to the left,
			// each by the tick length.
			if(bDrawOutSideTickMark)
				PenRenderer.DrawLine(g, linePosition, position, linePosition + axis.GetTickMarkLength(), position, axis.GetLineStyle());
			
			if(bDrawInSideTickMark)
				PenRenderer.DrawLine(g, linePosition - axis.GetTickMarkLength(), position, linePosition, position, axis.GetLineStyle());
		}
	}

	#endregion
}
