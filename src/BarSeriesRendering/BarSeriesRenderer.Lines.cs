using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BarSeriesRendering
{
#pragma warning disable 1591
	internal partial struct BarSeriesRenderer
	{
		#region Method
		/// <summary>
		/// Draws the curve in pieces so that runs crossing the clip rectangle get a different
		/// tension from runs that stay on one side. Fewer than three points are drawn as one curve
		/// at tension 0.5.
		/// </summary>
		private static void DrawSmoothedCurve( RenderTargets.RenderContext g, K4Ld4pbvwoO4Bpf2Sna.ChartSeries pane, System.Collections.ArrayList arrPoint, Rectangle cliprect )
		{
			if( Resources2.FeatureFlags.iew( 10628 ) )
				return;

			Pen LinePen = null;
			GraphicsPath line = new GraphicsPath();

			PointF[] points = Utilities.MathHelper.NcLUQ2fDH( arrPoint );

			if( points.Length > 1 )
			{
				line.AddCurve( points );
				LinePen = pane.method_5().cyj( line );

				float len = 0.3f;
				float len1 = .5f;

				if( arrPoint.Count < 3 )
					g.DrawCurve( LinePen, ToPointArray( arrPoint ), len1 );
				else
				{
					ArrayList mypoints = new ArrayList();
					bool wasIn = false;
					bool wasOut = false;

					for( int i = 0; i < arrPoint.Count; i++ )
					{
						PointF h = ( PointF )arrPoint[i];

						mypoints.Add( h );

						if( mypoints.Count >= 3 )
						{
							PointF prevr = ( PointF )mypoints[mypoints.Count - 3];
							PointF prev = ( PointF )mypoints[mypoints.Count - 2];

							float ts = ( h.Y - prev.Y ) / ( h.X - prev.X );
							float rdy = prev.Y - prevr.Y;
							float dy = h.Y - prev.Y;

							// Only a point where the slope is steeper than 2 and the rise is at
							// least 8 times the previous rise can end a run. Any other point just
							// joins the buffer, so gentle stretches never split the curve.
							if( System.Math.Abs( ts ) < 2f || dy / rdy < 8f )
								continue;
						}

						bool isin = IsPointInBounds( h, cliprect );

						if( isin )
						{

							if( wasOut )
							{
								// tt is the buffer index of the point before h, which is where the
								// drawn run is split.
								int tt = mypoints.Count - 1 - 1;
								// Takes the following points into the buffer while they pass the
								// same bounds test, so they are drawn with this run.
								i = i + 1;

								for( ; i < arrPoint.Count; i++ )
								{
									PointF noSeg = ( PointF )arrPoint[i];

									if( !IsPointInBounds( noSeg, cliprect ) )
										break;

									mypoints.Add( noSeg );
								}

								// Steps back one point so the outer loop's i++ lands on the first
								// point that failed the bounds test and handles it again.
								i = i - 1;

								// With only two points, or a split at index 0, there is no leading
								// part to draw at tension 0.5, so the whole buffer takes the
								// scaled tension.
								if( mypoints.Count == 2 || tt == 0 )
								{
									DrawScaledLine( g, LinePen, ToPointArray( mypoints ), len );
									mypoints.Clear();
									mypoints.Add( h );

									wasIn = false;
									wasOut = false;
								}
								else if( mypoints.Count > 2 )
								{
									// The part up to and including the point before h keeps
									// tension 0.5. The remainder, which repeats that point, gets
									// the scaled tension, so the two pieces join without a gap.
									g.DrawCurve( LinePen, CopyPointRange( mypoints, 0, tt ), len1 );

									//draw key point
									DrawScaledLine( g, LinePen, CopyPointRange( mypoints, tt, mypoints.Count - 1 ), len );

									// Each flush starts the next run at h and clears both flags,
									// so a run is only judged by the transitions inside it.
									mypoints.Clear();
									mypoints.Add( h );

									wasIn = false;
									wasOut = false;
								}
							}
						}
						else if( wasIn )
						{
							DrawScaledLine( g, LinePen, ToPointArray( mypoints ), len );
							mypoints.Clear();
							mypoints.Add( h );

							wasIn = false;
							wasOut = false;
						}

						if( isin )
							wasIn = true;
						else
							wasOut = true;
					}

					//
					// flush array
					//
					if( mypoints.Count > 1 )
					{
						if( wasIn )
							DrawScaledLine( g, LinePen, ToPointArray( mypoints ), len );
						else
							g.DrawCurve( LinePen, ToPointArray( mypoints ), len1 );
					}
				}

				// The pen is created here and owned by this method, so it is disposed after the
				// last draw call.
				if( LinePen != null )
					LinePen.Dispose();

				return;
			}
		} // DrawCurve

		/// <summary>
		/// Reduces the curve tension for runs with a large extent. t is the larger of the values
		/// returned for the width and the height of the points' bounding box. For example, with t =
		/// 6 the tension is multiplied by 10^(4-6), so 0.3 becomes 0.003.
		/// </summary>
		private static void DrawScaledLine( RenderTargets.RenderContext g, Pen LinePen, PointF[] ps, float len )
		{
			if( Resources2.FeatureFlags.iew( 10632 ) )
				return;

			float minx = 0;
			float maxx = 0;
			float miny = 0;
			float maxy = 0;


			// The first point seeds all four bounds. An empty array leaves them all at 0.
			for( int i = 0; i < ps.Length; i++ )
			{
				if( i == 0 )
				{
					minx = ps[i].X;
					maxx = minx;
					miny = ps[i].Y;
					maxy = miny;
				}
				else
				{
					if( ps[i].X < minx )
						minx = ps[i].X;
					if( ps[i].X > maxx )
						maxx = ps[i].X;
					if( ps[i].Y < miny )
						miny = ps[i].Y;
					if( ps[i].Y > maxy )
						maxy = ps[i].Y;
				}
			}

			int t1 = Utilities.MathHelper.bUlamrWO2( maxx - minx );
			int t2 = Utilities.MathHelper.bUlamrWO2( maxy - miny );

			int t = t1 > t2 ? t1 : t2;

			if( t > 4 )
				len *= ( float )Math.Pow( 10, 4 - t );

			g.DrawCurve( LinePen, ps, len );
		}

		/// <summary>
		/// Both indices are inclusive. For example, fromidx 2 and toidx 4 copy 3 points.
		/// </summary>
		private static PointF[] CopyPointRange( IList list, int fromidx, int toidx )
		{
			PointF[] ret = new PointF[toidx - fromidx + 1];

			for( int i = fromidx; i <= toidx; i++ )
			{
				ret[i - fromidx] = ( PointF )list[i];
			}

			return ret;
		}

		private static bool IsPointInBounds( PointF a, Rectangle b )
		{
			RectangleF c = new RectangleF( ( float )b.X, ( float )b.Y, ( float )b.Width, ( float )b.Height );

			return !IsPointOutside( a, c );
		}

		private static bool IsPointOutside( PointF f, RectangleF r )
		{
			// A point on the right or bottom edge still counts as inside.
			if( f.X < r.X | f.X > r.Right )
				return true;

			if( f.Y < r.Y | !( f.Y <= r.Bottom ) )
				return true;

			return false;
		}

		internal static System.Collections.ArrayList LayoutLineSeries( RenderTargets.RenderContext g, K4Ld4pbvwoO4Bpf2Sna.ChartSeries pane, Rectangle rect, float baseVal, double lowVal, int numBars )
		{
			if( Resources2.FeatureFlags.iew( 10636 ) )
				return null;

			ChartRenderModels.ChartModel curveList = pane.G9n8NNPJQ();
			ChartEnums.ChartType2[] types = new ChartEnums.ChartType2[3];
			types[0] = ChartEnums.ChartType2.Line;
			types[1] = ChartEnums.ChartType2.LineMarkers;
			types[2] = ChartEnums.ChartType2.LineWithDataMarkers;
			SeriesAxisGroups.AxisGroup gap = pane.method_20();
			ChartAxisModel.Axis2 xAxis;
			ChartAxisModel.Axis2 yAxis;

			if( gap == SeriesAxisGroups.AxisGroup.Primary )
			{
				xAxis = curveList.method_1();
				yAxis = curveList.method_9();
			}
			else
			{
				xAxis = curveList.method_2();
				yAxis = curveList.method_10();
			}

			if( xAxis.CategoryType == AxisKind.AxisCategoryType.TimeScale )
				return LayoutValueSeries( g, pane, rect, baseVal, ( float )lowVal );

			ChartSeriesLists.ChartSeriesList curve = curveList.method_7();

			float barWidth = pane.GapWidth / 100.0F;
			double yMax = yAxis.IsLogarithmic ? yAxis.ToLogValue( yAxis.MaxValue ) : yAxis.MaxValue;
			double yMin = yAxis.IsLogarithmic ? yAxis.ToLogValue( yAxis.MinValue ) : yAxis.MinValue;
			lowVal = yAxis.IsLogarithmic ? yAxis.ToLogValue( lowVal ) : lowVal;
			bool dropLine = pane.HasDropLines;
			ChartLineFormats.ChartLineFormat dropLinePen;
			ChartLineFormats.ChartLineFormat hiLoPen;
			ChartFrameFormatting.BarFill upBrush;
			ChartFrameFormatting.BarFill downBrush;
			dropLinePen = pane.method_12();
			hiLoPen = pane.GetHighLowLines();
			upBrush = pane.method_15();
			downBrush = pane.GetDownBarFill();

			System.Collections.ArrayList arrPts = new System.Collections.ArrayList();

			// index is the number of category intervals across the plot width.
			int index = 0;
			int count = numBars;

			if( xAxis.HasMixedSeries )
				count = ( int )xAxis.MaxValue;

			// When points sit on the category edges, n categories span n-1 intervals. The floor of
			// 1 avoids dividing by zero for a single category. For example, a width of 400 with 5
			// categories gives 100 px per interval here, or 80 px when points are centred between
			// categories.
			if( !xAxis.AxisBetweenCategories && !curveList.IsDataTableShown )
			{
				index = count - 1;

				if( index == 0 )
					index = 1;
			}
			else
				index = count;

			double barBase = ( double )rect.Width / ( double )index;

			System.Collections.ArrayList bars = new System.Collections.ArrayList();
			System.Collections.ArrayList arrLst = new System.Collections.ArrayList();
			System.Collections.IList panes = curve.GetSeriesOfTypes( gap, types );

			for( int j = 0; j < panes.Count; j++ )
			{
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries barPane = ( K4Ld4pbvwoO4Bpf2Sna.ChartSeries )panes[j];

				// Other series are only laid out when high-low lines or up/down bars need their
				// values. Only the current series is drawn.
				if( ( curveList.method_30() && !barPane.Equals( pane ) ) || ( pane.HasUpDownBars == false && pane.HasHighLowLines() == false && !barPane.Equals( pane ) ) )
					continue;

				curve.IndexOfSeriesOfType( barPane, gap, types );

				int classTypeIndex = barPane.cyd();

				System.Collections.ArrayList linePts = new System.Collections.ArrayList();
				SeriesDataPoints.DataPointCollection points = barPane.method_9();

				for( int i = 0; i < numBars; i++ )
				{
					ChartDataPoints.DataPoint pointPair = points.dSJN7OMu2( i );

					if( pointPair == null || pointPair.IsEmpty() )
					{
						// A null placeholder keeps list positions aligned with point indices. The
						// column pass below matches series by that position.
						linePts.Add( null );

						if( barPane.Equals( pane ) )
							arrLst.Add( null );

						continue;
					}

					double xHigh = ( float )barBase * i + 1f;

					// Centres the point in its category. In the 80 px example this adds 40 px.
					if( xAxis.AxisBetweenCategories || curveList.IsDataTableShown )
						xHigh += ( float )( barBase / 2.0 );

					if( xAxis.IsPlotOrderReversed )
						xHigh = rect.X + rect.Width - xHigh;
					else
						xHigh = rect.X + xHigh;

					double yMiddle = baseVal;
					double yVal = pointPair.YValue;
					// Maps the value to a pixel offset from baseVal. For example, lowVal 0 and an
					// axis of 0..100 on a height of 200 put the value 25 at 50 px. An axis with
					// yMax equal to yMin makes this divide by zero.
					double yPx = ( ( yAxis.IsLogarithmic ? yAxis.ToLogValue( yVal ) : yVal ) - lowVal ) / ( yMax - yMin ) * rect.Height;

					//标注符号
					SeriesErrorBars.SeriesErrorBar stickPen = pane.method_3();
					if( stickPen != null && barPane.Equals( pane ) && stickPen.DisplayType != ErrorBarEnds.ErrorBarEndKind.Monomial )
					{
						PointF point = new PointF( ( float )xHigh, baseVal );
						double m_dMinusValue = 0;
						double m_dPlusValue = 0;
						float YMinusPixels = 0;
						float YPlusPixels = 0;

						switch( stickPen.Type )
						{
						case ErrorBarKinds.ErrorBarKind.Lognormal:
							// The Lognormal case reads per-point values and uses 0 when a list is
							// shorter than the point index.
							m_dMinusValue = ( stickPen.MinusValue.Count > i ? stickPen.dbe( stickPen.MinusValue[i] ) : 0.0 );
							m_dPlusValue = ( stickPen.PlusValue.Count > i ? stickPen.dbe( stickPen.PlusValue[i] ) : 0.0 );
							break;
						case ErrorBarKinds.ErrorBarKind.Ordinary:
							m_dMinusValue = stickPen.Amount;
							m_dPlusValue = m_dMinusValue;
							break;
						// Normal error bars use Amount as a percentage of the value. For example,
						// Amount 10 with y = -50 gives ±5.
						case ErrorBarKinds.ErrorBarKind.Normal:
							m_dMinusValue = stickPen.Amount * Math.Abs( yVal ) / 100.0;
							m_dPlusValue = m_dMinusValue;
							break;
						}

						YMinusPixels = ( float )m_dMinusValue / ( float )( yMax - yMin ) * rect.Height;
						YPlusPixels = ( float )m_dPlusValue / ( float )( yMax - yMin ) * rect.Height;

						// Screen Y grows downward, so the offset is subtracted unless the Y axis
						// is reversed.
						if( yAxis.IsPlotOrderReversed == true )
							point.Y += ( float )yPx;
						else
							point.Y -= ( float )yPx;

						stickPen.dbd( point, YMinusPixels, YPlusPixels );
					}

					if( yAxis.IsPlotOrderReversed == true )
						yMiddle += yPx;
					else
						yMiddle -= yPx;

					PointF pixPt = new PointF( ( float )xHigh, ( float )yMiddle );

					linePts.Add( pixPt );

					if( barPane.Equals( pane ) )
					{
						if( dropLine )
							dropLinePen.T9psCURnb( ( float )xHigh, ( float )yMiddle, ( float )xHigh, baseVal );

						arrLst.Add( pixPt );
						// Each entry holds the series index, the point index, the pixel position
						// and the axis. PositionDataLabels reads them in this order.
						object[] arrElements = new object[4] { classTypeIndex, i, pixPt, xAxis };
						arrPts.Add( arrElements );
					}
				}

				if( barPane.Equals( pane ) && linePts.Count > 1 )
					DrawSeriesLine( g, pane, linePts, rect );

				bars.Add( linePts );
			}

			//
			// draw tensile line
			//
			if( curveList.method_30() == false )
			{
				// For each category this gathers the pixel Y of every series. Because screen Y
				// grows downward, maxtopV holds the largest Y, which is the lowest point on
				// screen. A high-low line needs at least two series with a value there (bFirst).
				for( int col = 0; col < numBars; col++ )
				{
					bool firstDown = false;
					bool secondDown = false;
					float firstPt = 0, secondPt = 0;
					float colPt = 0;

					float maxtopV = 0, lowestV = 0;
					bool bFirst = false, lFirst = false;

					for( int row = 0; row < bars.Count; row++ )
					{
						ArrayList arr = ( ArrayList )bars[row];

						if( arr.Count > col && arr[col] != null )
						{
							PointF pt = ( PointF )arr[col];
							colPt = pt.X;

							if( firstDown == false )
							{
								maxtopV = pt.Y;
								firstDown = true;
							}
							else
							{
								if( bFirst == false )
								{
									if( maxtopV < pt.Y )
									{
										lowestV = maxtopV;
										maxtopV = pt.Y;
										bFirst = true;
									}
									else
									{
										lowestV = pt.Y;
										bFirst = true;
									}
								}
								else
								{
									if( maxtopV < pt.Y )
										maxtopV = pt.Y;

									lowestV = ( lowestV > pt.Y ? pt.Y : lowestV );
								}
							}

							// Up/down bars compare the first and the last series in the list. Both
							// must have a value at this column.
							if( row == 0 )
							{
								firstPt = pt.Y;
								secondDown = true;
							}
							else if( row == bars.Count - 1 )
							{
								secondPt = pt.Y;
								lFirst = true;
							}
						}
					}

					if( pane.HasHighLowLines() )
					{
						if( firstDown )
						{
							if( bFirst )
								hiLoPen.T9psCURnb( colPt, maxtopV, colPt, lowestV );
						}
					}

					if( pane.HasUpDownBars )
					{
						if( secondDown )
						{
							if( lFirst )
							{
								// The bar width shrinks with the gap setting. For example, 100 px
								// per category and a gap width of 150 give 100 / 2.5 = 40 px.
								int upWidth = ( int )( barBase / ( 1 + barWidth ) );
								RectangleF region = new RectangleF();

								// If the last series has the larger pixel Y, which is lower on
								// screen unless the axis is reversed, the down format is used.
								// Otherwise the up format is used.
								if( firstPt <= secondPt )
								{
									region.Width = upWidth;
									region.Height = secondPt - firstPt;
									region.X = colPt - region.Width / 2;
									region.Y = firstPt;

									FitLabelArea( g, downBrush, region );
								}
								else
								{
									region.Width = upWidth;
									region.Height = firstPt - secondPt;
									region.X = colPt - region.Width / 2;
									region.Y = secondPt;

									FitLabelArea( g, upBrush, region );
								}
							}
						}
					}
				}
			}

			//
			// draw key point and mark
			//
			if( false == curveList.method_30() )
				App.ChartDataLabels.DataLabelBuilder.MarkVisiblePoints( g, pane, arrLst, rect );

			return arrPts;
		}

		//
		// draw points' value
		//
		internal static void PositionDataLabels( RenderTargets.RenderContext g, ChartRenderModels.ChartModel rect, System.Collections.ArrayList arrPoint )
		{
			if( Resources2.FeatureFlags.iew( 10644 ) )
				return;

			for( int i = 0; i < arrPoint.Count; i++ )
			{
				object[] arr = ( object[] )arrPoint[i];
				int classIndex = ( int )arr[0];
				int ptIndex = ( int )arr[1];
				PointF pixPt = ( PointF )arr[2];
				ChartAxisModel.Axis2 axis = ( ChartAxisModel.Axis2 )arr[3];

				// The label size limit is a fixed fraction of the chart area width.
				int size = ( int )( rect.Width * Utilities.MathHelper.czn );

				PositionDataLabel( g, axis, classIndex, ptIndex, pixPt, size );
			}
		} // DrawValues
		#endregion

		#region Utility Methods
		/// <summary>
		/// Time-scale version of the layout. X positions come from each point's date value, counted
		/// in base time units from the axis minimum, rather than from the point's index.
		/// </summary>
		private static System.Collections.ArrayList LayoutValueSeries( RenderTargets.RenderContext g, K4Ld4pbvwoO4Bpf2Sna.ChartSeries pane, Rectangle rect, float baseVal, double lowVal )
		{
			if( Resources2.FeatureFlags.iew( 10648 ) )
				return null;

			ChartRenderModels.ChartModel curveList = pane.G9n8NNPJQ();
			ChartEnums.ChartType2[] types = new ChartEnums.ChartType2[2];
			types[0] = ChartEnums.ChartType2.OHLCChart;
			types[1] = ChartEnums.ChartType2.HighLowBarChart;
			SeriesAxisGroups.AxisGroup gap = pane.method_20();
			ChartSeriesLists.ChartSeriesList curve = curveList.method_7();

			float barWidth = pane.GapWidth / 100.0F;
			ChartAxisModel.Axis2 xAxis;
			ChartAxisModel.Axis2 yAxis;
			ArrayList list;

			if( gap == SeriesAxisGroups.AxisGroup.Left )
			{
				xAxis = curveList.method_1();
				yAxis = curveList.method_9();
				list = ChartAreaLayout.AxisLayoutHelper.ConvertToIntList( curveList.method_7().GetPrimaryCategories(), curveList.IsDate1904() );
			}
			else
			{
				xAxis = curveList.method_2();
				yAxis = curveList.method_10();
				list = ChartAreaLayout.AxisLayoutHelper.ConvertToIntList( curveList.method_7().GetSecondaryCategories(), curveList.IsDate1904() );
			}

			double yMax = yAxis.IsLogarithmic ? yAxis.ToLogValue( yAxis.MaxValue ) : yAxis.MaxValue;
			double yMin = yAxis.IsLogarithmic ? yAxis.ToLogValue( yAxis.MinValue ) : yAxis.MinValue;
			lowVal = yAxis.IsLogarithmic ? yAxis.ToLogValue( lowVal ) : lowVal;
			bool dropLine = pane.HasDropLines;
			ChartLineFormats.ChartLineFormat dropLinePen;
			ChartLineFormats.ChartLineFormat hiLoPen;
			ChartFrameFormatting.BarFill upBrush;
			ChartFrameFormatting.BarFill downBrush;
			dropLinePen = pane.method_12();
			hiLoPen = pane.GetHighLowLines();
			upBrush = pane.method_15();
			downBrush = pane.GetDownBarFill();

			int numbars = list.Count;
			DateAxisUnits.DateAxisUnit timeUnit = xAxis.BaseUnitScale;
			int imin = ( int )xAxis.MinValue;
			int imax = ( int )xAxis.MaxValue;
			int index = 0;

			if( !xAxis.AxisBetweenCategories && !curveList.IsDataTableShown )
			{
				// The count of base units between the axis minimum and maximum. The +1 in the
				// between-categories case gives room for the half-unit centring shift.
				index = Charting.Axes.AxisRenderer.CountUnits( timeUnit, imax, imin, curveList.IsDate1904() );

				if( index == 0 )
					index = 1;
			}
			else
				index = Charting.Axes.AxisRenderer.CountUnits( timeUnit, imax, imin, curveList.IsDate1904() ) + 1;

			double barBase = ( double )rect.Width / ( double )index;

			float plus = 0;
			System.Collections.ArrayList arrPts = new System.Collections.ArrayList();
			System.Collections.ArrayList bars = new System.Collections.ArrayList();
			System.Collections.ArrayList arrLst = new System.Collections.ArrayList();
			System.Collections.IList panes = new System.Collections.ArrayList();

			if( curveList.method_30() )
				panes.Add( pane );
			else
			{
				if( pane.HasHighLowLines() || pane.HasUpDownBars )
					panes = curve.GetSeriesOfTypes( gap, types );
				else
					panes.Add( pane );
			}

			for( int j = 0; j < panes.Count; j++ )
			{
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries barPane = ( K4Ld4pbvwoO4Bpf2Sna.ChartSeries )panes[j];

				curve.IndexOfSeriesOfType( barPane, gap, types );

				int classTypeIndex = barPane.cyd();

				if( ( curveList.method_30() && !barPane.Equals( pane ) ) || ( pane.HasUpDownBars == false && pane.HasHighLowLines() == false && !barPane.Equals( pane ) ) )
					continue;

				System.Collections.ArrayList linePts = new System.Collections.ArrayList();

				for( int i = 0; i < numbars; i++ )
				{
					ChartDataPoints.DataPoint pointPair = barPane.method_9().dSJN7OMu2( i );

					if( pointPair == null || pointPair.IsEmpty() )
					{
						linePts.Add( null );

						if( barPane.Equals( pane ) )
							arrLst.Add( null );

						continue;
					}

					int x = int.Parse( list[i].ToString() ); // DesignValue
					x = Charting.Axes.AxisRenderer.AlignToUnit( timeUnit, x, curveList.IsDate1904() );

					int plotIndex = Charting.Axes.AxisRenderer.CountUnits( timeUnit, x, imin, curveList.IsDate1904() );
					float xPos = ( float )( barBase * plotIndex );
					// plus is the width of one major unit at this point, in pixels. It sizes the
					// up/down bars in place of the per-category width.
					plus = ( float )( barBase * Charting.Axes.AxisRenderer.CountUnits( timeUnit, Charting.Axes.AxisRenderer.AddUnits( xAxis.BaseUnitScale,
						xAxis.MajorUnitScale, ( int )xAxis.MajorUnit, x, curveList.IsDate1904() ), x, curveList.IsDate1904() ) );

					if( xAxis.AxisBetweenCategories || curveList.IsDataTableShown )
						xPos += ( float )( barBase / 2.0 );

					float xHigh = 0;
					if( xAxis.IsPlotOrderReversed )
						xHigh = rect.X + rect.Width - xPos;
					else
						xHigh = rect.X + xPos;

					float yMiddle = baseVal;
					float yVal = ( float )pointPair.YValue;
					float yPx = ( float )( ( yAxis.IsLogarithmic ? yAxis.ToLogValue( yVal ) : yVal ) - lowVal ) / ( float )( yMax - yMin ) * rect.Height;

					//标注符号
					SeriesErrorBars.SeriesErrorBar stickPen = pane.method_3();
					if( stickPen != null && barPane.Equals( pane ) && stickPen.DisplayType != ErrorBarEnds.ErrorBarEndKind.Monomial )
					{
						PointF point = new PointF( xHigh, baseVal );
						double m_dMinusValue = 0;
						double m_dPlusValue = 0;
						float YMinusPixels = 0;
						float YPlusPixels = 0;

						switch( stickPen.Type )
						{
						case ErrorBarKinds.ErrorBarKind.Lognormal:
							m_dMinusValue = ( stickPen.MinusValue.Count > i ? stickPen.dbe( stickPen.MinusValue[i] ) : 0.0 );
							m_dPlusValue = ( stickPen.PlusValue.Count > i ? stickPen.dbe( stickPen.PlusValue[i] ) : 0.0 );
							break;
						case ErrorBarKinds.ErrorBarKind.Ordinary:
							m_dMinusValue = stickPen.Amount;
							m_dPlusValue = m_dMinusValue;
							break;
						case ErrorBarKinds.ErrorBarKind.Normal:
							m_dMinusValue = stickPen.Amount * Math.Abs( yVal ) / 100.0;
							m_dPlusValue = m_dMinusValue;
							break;
						}

						YMinusPixels = ( float )m_dMinusValue / ( float )( yMax - yMin ) * rect.Height;
						YPlusPixels = ( float )m_dPlusValue / ( float )( yMax - yMin ) * rect.Height;

						if( yAxis.IsPlotOrderReversed == true )
							point.Y += yPx;
						else
							point.Y -= yPx;

						stickPen.dbd( point, YMinusPixels, YPlusPixels );
					}

					if( yAxis.IsPlotOrderReversed == true )
						yMiddle += yPx;
					else
						yMiddle -= yPx;

					PointF pixPt = new PointF( xHigh, yMiddle );

					// Points are inserted in X order, respecting reversal, so the line is drawn
					// left to right even when the dates are unordered.
					if( linePts.Count == 0 )
						linePts.Add( pixPt );
					else
						InsertPointByX( pixPt, linePts, xAxis.IsPlotOrderReversed );

					if( barPane.Equals( pane ) )
					{
						if( dropLine )
							dropLinePen.T9psCURnb( xHigh, yMiddle, xHigh, baseVal );

						arrLst.Add( pixPt );
						object[] arrElements = new object[4] { classTypeIndex, i, pixPt, xAxis };
						arrPts.Add( arrElements );
					}
				}

				if( barPane.Equals( pane ) && linePts.Count > 1 )
					DrawSeriesLine( g, pane, linePts, rect );

				bars.Add( linePts );
			}

			//
			// draw tensile line
			//
			if( curveList.method_30() == false )
			{
				if( pane.HasHighLowLines() || pane.HasUpDownBars )
					for( int col = 0; col < numbars; col++ )
					{
						bool firstDown = false;
						bool secondDown = false;
						float firstPt = 0, secondPt = 0;
						float colPt = 0;

						float maxtopV = 0, lowestV = 0;
						bool bFirst = false, lFirst = false;

						for( int row = 0; row < bars.Count; row++ )
						{
							ArrayList arr = ( ArrayList )bars[row];

							if( arr.Count > col && arr[col] != null )
							{
								PointF pt = ( PointF )arr[col];
								colPt = pt.X;

								if( firstDown == false )
								{
									maxtopV = pt.Y;
									firstDown = true;
								}
								else
								{
									if( bFirst == false )
									{
										if( maxtopV < pt.Y )
										{
											lowestV = maxtopV;
											maxtopV = pt.Y;
											bFirst = true;
										}
										else
										{
											lowestV = pt.Y;
											bFirst = true;
										}
									}
									else
									{
										if( maxtopV < pt.Y )
											maxtopV = pt.Y;

										lowestV = ( lowestV > pt.Y ? pt.Y : lowestV );
									}
								}

								if( row == 0 )
								{
									firstPt = pt.Y;
									secondDown = true;
								}
								else if( row == bars.Count - 1 )
								{
									secondPt = pt.Y;
									lFirst = true;
								}
							}
						}

						if( pane.HasHighLowLines() )
						{
							if( firstDown )
							{
								if( bFirst )
									hiLoPen.T9psCURnb( colPt, maxtopV, colPt, lowestV );
							}
						}

						if( pane.HasUpDownBars )
						{
							if( secondDown )
							{
								if( lFirst )
								{
									// Uses the last computed major-unit width for every column.
									int upWidth = ( int )( plus / ( 1 + barWidth ) );
									RectangleF region = new RectangleF();

									if( firstPt <= secondPt )
									{
										region.Width = upWidth;
										region.Height = secondPt - firstPt;
										region.X = colPt - region.Width / 2;
										region.Y = firstPt;

										FitLabelArea( g, downBrush, region );
									}
									else
									{
										region.Width = upWidth;
										region.Height = firstPt - secondPt;
										region.X = colPt - region.Width / 2;
										region.Y = secondPt;

										FitLabelArea( g, upBrush, region );
									}
								}
							}
						}
					}
			}

			//
			// draw key point and mark
			//
			if( false == curveList.method_30() )
				App.ChartDataLabels.DataLabelBuilder.MarkVisiblePoints( g, pane, arrLst, rect );

			return arrPts;
		}

		internal static void PositionDataLabel( RenderTargets.RenderContext g, ChartAxisModel.Axis2 axis, int classIndex, int ptIndex, PointF pixPt, int size )
		{
			// The label is only positioned when this check returns true.
			if( Resources2.FeatureFlags.iew( 10640 ) )
			{
				ChartSeriesLists.ChartSeriesList curveList = axis.GetChart().method_7();
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = curveList.GetSeries( classIndex );
				ChartDataPoints.DataPoint dataPoint = series.method_9().dSJN7OMu2( ptIndex );
				DataLabelSettings.DataLabel label = dataPoint.method_6();
				SizeF e = ChartLabelFormatting.LabelFormatter.dcz( g, axis, curveList, classIndex, ptIndex, size );

				float x = 0, y = 0;
				// The gap to the label starts at 4 px. For a bubble it grows by half the bubble
				// size, and for other markers by half the marker size, truncated. Star markers add
				// nothing.
				float radius = 4.0f;

				if( series.Type == ChartEnums.ChartType2.BubbleChart || series.Type == ChartEnums.ChartType2.Bubble3DChart )
					radius += dataPoint.jmaDj2PpU / 2f;
				else
				{
					if( dataPoint.method_5().MarkerStyle != ChartMarkerStyles.MarkerStyle.Star )
						radius += ( int )( dataPoint.method_5().MarkerSize / 2f );
				}

				DataLabelPositions.LabelPosition position = label.GetPosition();

				if( position == DataLabelPositions.LabelPosition.Auto )
					position = ChartLabelFormatting.LabelFormatter.P6PdboCmM( curveList.GetSeries( classIndex ).Type );

				switch( position )
				{
				case DataLabelPositions.LabelPosition.Center:
					x = pixPt.X - e.Width / 2f;
					y = pixPt.Y - e.Height / 2f;
					break;
				// Any position without its own case is placed to the right of the point.
				default:
				case DataLabelPositions.LabelPosition.Right: // default to right
					x = pixPt.X + radius;
					y = pixPt.Y - e.Height / 2f;

					if( label.IsLegendKeyShown )
						x += ChartLabelFormatting.LabelFormatter.gZhhvvR2Z;
					break;
				case DataLabelPositions.LabelPosition.Above:
					x = pixPt.X - e.Width / 2f;
					y = pixPt.Y - e.Height - radius;

					y -= ChartLabelFormatting.LabelFormatter.gZhhvvR2Z;
					break;
				case DataLabelPositions.LabelPosition.Below:
					x = pixPt.X - e.Width / 2f;
					y = pixPt.Y + radius;

					y += ChartLabelFormatting.LabelFormatter.gZhhvvR2Z;
					break;
				case DataLabelPositions.LabelPosition.Left:
					x = pixPt.X - e.Width - radius;
					y = pixPt.Y - e.Height / 2f;

					if( label.IsLegendKeyShown )
						x -= ChartLabelFormatting.LabelFormatter.gZhhvvR2Z;
					break;
				}

				// Rounds the position and size to whole pixels before storing the label bounds.
				label.method_0().cxb = new Rectangle( Utilities.MathHelper.DuNYBLqfi( x ), Utilities.MathHelper.DuNYBLqfi( y ),
					Utilities.MathHelper.T9psCURnb( e.Width ), Utilities.MathHelper.T9psCURnb( e.Height ) );
				label.method_0().fVuKor3XA();
				ChartLabelFormatting.LabelFormatter.dda( g, axis, curveList, classIndex, ptIndex, label.method_0().cxa );
			}
		}
		#endregion
	     #pragma warning restore 1591
	}
}
