/*
 * Draws the spoke (radar) form of a chart axis and measures its tick labels, then forwards a long
 * list of date, formatting and drawing helpers to the axis label renderer. DrawRadialLabels puts
 * one label per category just outside the rim. DrawRadialTicks draws a spoke to every category
 * point, the value labels up the top spoke, and short marks across each spoke at every major and
 * minor unit. MeasureTickLabels stores the largest tick label size in the axis's LabelWidth and
 * LabelHeight, and DrawRadialLabels reads those as its default text size, so measuring has to run
 * before label drawing. Both drawing methods take the centre from the bounds rectangle and use
 * half its width as the radius.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.Web;
using System.Management;
using System.Data.SqlClient;
using System.Data.OleDb;
namespace Charting.Axes 
{
	internal partial struct AxisRenderer
	{
		
		/// <summary>
		/// Places category i at angle π/2 − i·2π/n, so the first label sits at the top and the rest
		/// follow clockwise; each label is measured, pushed outward past the rim and drawn centred
		/// in its box.
		/// </summary>
		internal static void DrawRadialLabels(RenderTargets.RenderContext context,ChartSeriesLists.ChartSeriesList seriesCollection,ChartAxisModel.Axis2 axis,Rectangle bounds) 
		{
			// Draw the radar axis labels
			if(Utilities.MathHelper.IsEmpty(bounds)) return;
			if (!axis.IsVisible ) return;
			// Label position None only stops the labels here; DrawRadialTicks still draws the
			// spokes and marks in that case.
			if( (int)axis.TickLabelPosition == (int)Enums.TickLabelPosition.None ) return;
			//
			ChartRenderModels.ChartModel chartArea = axis.GetChartArea();
			AxisLabelStyles.LabelStyle labelStyle = axis.GetLabelStyle();
			//
			seriesCollection.GetSeries(0);
			ArrayList categoryItems;
			// Label source 0 reads the series item list from the category cache and any other
			// source reads the category item list; in both branches the list is taken first and
			// that cache slot is reset afterwards.
			if( (int)axis.GetLabelSource() == 0 )
			{
				categoryItems = chartArea.GetCategoryCache().GetSeriesItems();
				//
				chartArea.GetCategoryCache().ResetSeriesItems();
			}
			else
			{
				categoryItems = chartArea.GetCategoryCache().GetCategoryItems();
				//
				chartArea.GetCategoryCache().ResetCategoryItems();
			}
			// Extra distance beyond the radius, so labels sit clear of the spoke ends.
			float labelOffset = axis.GetLabelStyle().GetOffset();
			int categoryCount = ChartAreaLayout.AxisLayoutHelper.GetMaxPointCount(seriesCollection.GetCategories());
			// The n categories split the full circle evenly; with n = 0 the step is infinite, but
			// the loop below never runs.
			double angleStep = 2 * System.Math.PI / categoryCount;
			double centerX = bounds.X + bounds.Width / 2d;
			double centerY = bounds.Y + bounds.Height / 2d;
			//
			PointF center = new PointF((float)centerX,(float)centerY);
			// Starts one step past the top because the loop subtracts the step before using it.
			// Example: n = 4 gives angles of 90, 0, −90 and −180 degrees, and for any n the angle
			// stays within (−270, 90] degrees.
			double angle = Math.PI / 2 + angleStep;//start angle for smallest category
			// Width is an int, so the halving is integer division and an odd width drops the half
			// pixel.
			double radius = bounds.Width / 2;//radar graph radius
			for (int index = 0; index < categoryCount; index++)//categories
			{
				angle -= angleStep;
				string text = "";
				System.Drawing.Color color = labelStyle.FontColor;
				// Falls back to the size MeasureTickLabels last stored on the axis.
				SizeF textSize = new SizeF(axis.LabelWidth,axis.LabelHeight);
				//default text size
				if(labelStyle.LinkedSource && categoryItems.Count>0)
				{
					string numberFormat = "";
					bool sourceLinked = false;

					// Categories past the end of the item list get an empty format and are treated
					// as not linked.
					numberFormat = index < categoryItems.Count ? ((Trees.DataPoint)categoryItems[index]).GetNumberFormat() : "";
					sourceLinked = index < categoryItems.Count ? ((Trees.DataPoint)categoryItems[index]).IsSourceLinked() : false;
					text = ChartLabelFormatting.LabelFormatter.FormatValue(chartArea.GetFormatProvider(),axis.TickValues[index] , numberFormat, sourceLinked);
					color = ChartLabelFormatting.LabelFormatter.GetValueColor(axis.TickValues[index], numberFormat, color);
				}
				else
				{
					text = FormatTickLabel(axis,axis.TickValues[index]);
					color = ChartLabelFormatting.LabelFormatter.GetValueColor(axis.TickValues[index], labelStyle.GetNumberFormat(), color);
				}
					

				Font font =  labelStyle.Font;
				int rotation = labelStyle.Rotation; 
					
				Size size = TextMeasurement.TextMeasurer.MeasureLabel(axis.GetChartArea().GetGraphics(),text,rotation,font, textSize, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
					
				
				// Anchor point relative to the centre, with y measured upward.
				double offsetX = (radius + labelOffset) * System.Math.Cos(angle);
				double offsetY = (radius + labelOffset) * System.Math.Sin(angle);
				// The degree bands then shift the box so it lies outside the rim. At 90° x moves
				// left by half the width and y up by the full height, so the box sits centred
				// above the point. At 0° there is no x shift and y moves up by half the height, so
				// the box sits to the right, vertically centred. At −90° x moves left by half the
				// width with no y shift, so the box hangs below the point. At −180° x moves left
				// by the full width and y by half the height, so the box sits to the left.
				double degrees = angle/ System.Math.PI * 180;
				// fineTune
				if(degrees >= -135 && degrees <= -45)
					offsetX = (float) (offsetX + (degrees - (-45)) * size.Width / 90);
				else if(degrees <= -225 && degrees >= -270 )
					offsetX = (float) (offsetX - (degrees - (-315)) * size.Width / 90);
				else if(degrees <= 90 && degrees >= 45)
					offsetX = (float) (offsetX - (degrees - 45) * size.Width / 90);
				else if(degrees <= (-135) && degrees >= -225)
					offsetX = offsetX - size.Width;
				//
				if(degrees >= -225 && degrees <= -135)
					offsetY = (float) (offsetY - (degrees - (-135)) * size.Height / 90);
				else if(degrees >= -45 && degrees <= 45)
					offsetY = (float) (offsetY + (degrees - (-45)) * size.Height / 90);
				else if( (degrees <= -225 && degrees >= -270) ||
					(degrees <= 90 && degrees >= 45))
					offsetY = offsetY + size.Height;
				//
				
				offsetX = centerX + offsetX;
				// Screen y grows downward, so the upward offset is subtracted from the centre.
				offsetY = centerY - offsetY;

				// Fractional positions are truncated to whole pixels.
				Rectangle labelRect = new Rectangle((int)offsetX, (int)offsetY, (int)size.Width, (int)size.Height);
				
				DrawRotatedText(context,labelRect,text,rotation,font,color,TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
				
			}
		}
		//###########################################################################
		internal static void DrawRadialTicks(RenderTargets.RenderContext context,ChartSeriesLists.ChartSeriesList seriesCollection,ChartAxisModel.Axis2 axis,Rectangle bounds) 
		{
			// Draws spokes, value labels and tick marks, in that order; it returns early on empty
			// bounds or a hidden axis, and needs at least one series because series 0 is read
			// without a check.
			if(Utilities.MathHelper.IsEmpty(bounds)) return;
			if (!axis.IsVisible ) return;
			K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = seriesCollection.GetSeries(0);
			ChartRenderModels.ChartModel chartArea = axis.GetChartArea();
			AxisLabelStyles.LabelStyle labelStyle = axis.GetLabelStyle();
			// The first point of series 0 decides whether the value labels use linked source
			// formatting.
			ChartDataPoints.DataPoint firstPoint = series.GetPoints().GetAt(0);
			bool useSourceFormat = false;
			if(labelStyle.LinkedSource && firstPoint!=null)
				useSourceFormat = true;
			int categoryCount = ChartAreaLayout.AxisLayoutHelper.GetMaxPointCount(seriesCollection.GetCategories());
			double angleStep = 2 * System.Math.PI / categoryCount;
			double centerX = bounds.X + bounds.Width / 2d;
			double centerY = bounds.Y + bounds.Height / 2d;
			//
			PointF center = new PointF((float)centerX,(float)centerY);
			double angle = Math.PI / 2 + angleStep;//start angle for smallest category
			double radius = bounds.Width / 2;//radar graph radius
			for (int index = 0; index < categoryCount; index++)//categories
			{
				angle -= angleStep;
				// Same angles as DrawRadialLabels, so each spoke ends exactly where a category
				// label is anchored.
				double pointX = centerX + radius * System.Math.Cos(angle);
				double pointY = centerY -  radius * System.Math.Sin(angle);
				PointF spokeEnd = new PointF((float)pointX,(float)pointY);
				//
				axis.GetAxisLine().DrawLine(spokeEnd,center);
			}
			double distance = 0;
			// Sorts the axis's own list in place, which changes its order for every later user;
			// the gap test below relies on neighbours being adjacent values.
			axis.TickValues.Sort();
			double maxValue = axis.GetMaxValue();
			double minValue = axis.GetMinValue();
			double majorUnit = axis.GetMajorUnit();
			double minorUnit = axis.GetMinorUnit();
			ArrayList tickValues = axis.TickValues;
			// Only the value labels depend on the label position; the spokes above and the marks
			// below are drawn regardless.
			if(axis.IsVisible && axis.TickLabelPosition != Enums.TickLabelPosition.None ) 
			{
				for (int tickIndex = 0; tickIndex < axis.TickValues.Count; tickIndex++)
				{
					double value = System.Convert.ToDouble(tickValues[tickIndex]);
					// On a log axis the stored tick is in log form: it sets the distance along the
					// spoke, while the text shows the linear value.
					double displayValue = axis.IsLogarithmic ? axis.ToLinearValue(value) : value;
					// Keeps only ticks whose gap to a neighbour equals the major unit: indexes 0
					// and 1 compare with the next tick, and later indexes compare with the
					// previous one.
					if((tickIndex-1) > 0)
					{
						if(System.Math.Abs(Utilities.MathHelper.Subtract(value,System.Convert.ToDouble(tickValues[tickIndex-1]))) != majorUnit)
							continue;
					}
					else if( tickIndex+1 < tickValues.Count)
					{
						if(System.Math.Abs(Utilities.MathHelper.Subtract(value,System.Convert.ToDouble(tickValues[tickIndex+1]))) != majorUnit)
							continue;
					}
                    // Maps the value linearly onto the radius. Example: min 0, max 100, radius 200
                    // and value 20 give a label radius of 40.
                    distance = System.Math.Abs(value - minValue);
					double labelRadius = radius * distance / (maxValue - minValue);
					// cos(π/2) is about 0, so every value label runs up the top spoke, at centreY
					// minus the label radius.
					double labelX = centerX + labelRadius * System.Math.Cos(Math.PI / 2);
					double labelY = centerY - labelRadius * System.Math.Sin(Math.PI / 2);
					string text = FormatTickLabel(axis,displayValue);
					System.Drawing.Color color = axis.GetLabelStyle().FontColor;
					color = ChartLabelFormatting.LabelFormatter.GetValueColor(displayValue, axis.GetLabelStyle().GetNumberFormat(), color);
					// Linked source formatting replaces both the text and the colour, using the
					// first point's format.
					if(useSourceFormat)
					{
						text = ChartLabelFormatting.LabelFormatter.FormatValue(chartArea.GetFormatProvider(),displayValue,firstPoint.GetNumberFormat(),firstPoint.IsSourceLinked());
						color= ChartLabelFormatting.LabelFormatter.GetValueColor(displayValue, firstPoint.GetNumberFormat(), color);
					}
					Font font =  axis.GetLabelStyle().Font;
					int rotation = axis.GetLabelStyle().Rotation; 
					Size size = TextMeasurement.TextMeasurer.MeasureText(axis.GetChartArea().GetGraphics(),text,rotation,font, bounds.Size, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
					// The box's right edge sits 1.1% of the chart area's width left of the spoke,
					// and the box is vertically centred on the tick.
					double left = (labelX - size.Width - axis.GetChartArea().Width*0.011);
					double top = labelY - size.Height / 2;
					//
					Rectangle labelRect = new Rectangle((int)left, (int)top, size.Width, size.Height);
				
					DrawRotatedText(context,labelRect,text,rotation,font,color,TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
					angle = System.Math.PI / 2;
				}//end for
			}//end if

			ChartAxisModel.Axis2 valueAxis = axis;
			// The chart's own value axis under auto scaling takes its range and units from the
			// Auto values; every other case uses the axis getters in the else branch.
			if(valueAxis.GetChartArea().IsAutoScaled && valueAxis==valueAxis.GetChartArea().GetValueAxis())
			{
				//axis ticks
				distance = 0;
				// On a log axis these are converted to log form, so steps share the space that the
				// radius mapping uses.
				maxValue  = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.AutoMaximum) : valueAxis.AutoMaximum;
				minValue  = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.AutoMinimum) : valueAxis.AutoMinimum;
				majorUnit  = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.AutoMajorUnit) : valueAxis.AutoMajorUnit;
				minorUnit  = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.AutoMinorUnit) : valueAxis.AutoMinorUnit;
				// A unit of zero or less draws nothing, which also keeps the while loop from
				// running without end.
				if(majorUnit>0 )//major tick
				{
					// Starts one unit above the minimum, so no mark sits at the centre; a value
					// that lands exactly on the maximum is still drawn.
					double tickValue = minValue + majorUnit;
					while(tickValue <= maxValue)
					{
						distance = System.Math.Abs(tickValue - minValue);
						double tickRadius = radius * distance / (maxValue - minValue);
						angle = System.Math.PI / 2;
						for (int index = 0; index < categoryCount; index++)//categories
						{
							// Needs the major format visible, a major mark kind other than None,
							// the general tick format visible and the axis visible; it is checked
							// again on every spoke.
							bool majorVisible = !valueAxis.GetMajorTickFormat().IsHidden();
							if( majorVisible && valueAxis.MajorTickMark != TickMarkStyle.TickMarkKind.None
								&& !valueAxis.GetTickFormat().IsHidden() && valueAxis.IsVisible)
							{
								// Builds a chord of twice the tick length across the spoke at the
								// tick radius. Example: radius 40 and length 5 give a half-angle
								// of atan(0.125) ≈ 0.124 rad and a distance of √1625 ≈ 40.31,
								// which puts the ends at (40, ±5) in the spoke's frame.
								double halfAngle = System.Math.Atan(valueAxis.GetMajorTickLength()/tickRadius);
								double tickDistance = System.Math.Sqrt(System.Math.Pow(tickRadius,2) + System.Math.Pow(valueAxis.GetMajorTickLength(),2));

								double startX = centerX + tickDistance * System.Math.Cos(angle + halfAngle);
								double startY = centerY -  tickDistance * System.Math.Sin(angle + halfAngle);
								PointF startPoint = new PointF((float)startX,(float)startY);

								double endX = centerX + tickDistance * System.Math.Cos(angle - halfAngle);
								double endY = centerY -  tickDistance * System.Math.Sin(angle - halfAngle);
								PointF endPoint = new PointF((float)endX,(float)endY);
								//
								valueAxis.GetAxisLine().DrawLine(startPoint,endPoint);
							}
							//
							angle -= angleStep;
						}
						// Steps to the next unit; angle is reset to the top for every value.
						tickValue = Utilities.MathHelper.Add(tickValue, majorUnit); 
					}
				}

				// The minor marks do not check the major format, only the general tick format, the
				// minor mark kind and the visibility.
				if(minorUnit>0 )//minor tick
				{
					double tickValue = minValue + minorUnit;
					while(tickValue <= maxValue)
					{
						distance = System.Math.Abs(tickValue - minValue);
						double tickRadius = radius * distance / (maxValue - minValue);
						angle = System.Math.PI / 2;
						for (int index = 0; index < categoryCount; index++)//categories
						{
							if( !valueAxis.GetTickFormat().IsHidden()
								&& valueAxis.MinorTickMark != TickMarkStyle.TickMarkKind.None
								&& valueAxis.IsVisible)
							{
								// Same chord geometry as the major marks, using the minor tick
								// length.
								double halfAngle = System.Math.Atan(valueAxis.GetMinorTickLength()/tickRadius);
								double tickDistance = System.Math.Sqrt(System.Math.Pow(tickRadius,2) + System.Math.Pow(valueAxis.GetMinorTickLength(),2));

								double startX = centerX + tickDistance * System.Math.Cos(angle + halfAngle);
								double startY = centerY -  tickDistance * System.Math.Sin(angle + halfAngle);
								PointF startPoint = new PointF((float)startX,(float)startY);

								double endX = centerX + tickDistance * System.Math.Cos(angle - halfAngle);
								double endY = centerY -  tickDistance * System.Math.Sin(angle - halfAngle);
								PointF endPoint = new PointF((float)endX,(float)endY);
								//
								valueAxis.GetAxisLine().DrawLine(startPoint,endPoint);
							}
							angle -= angleStep;
						}
						tickValue = Utilities.MathHelper.Add(tickValue, minorUnit); 
					}
				}
			}
			else
			{
				// Without auto scaling the range and units come straight from the axis getters,
				// and no log conversion is applied here.
				distance = 0;
				maxValue  = valueAxis.GetMaxValue();
				minValue  = valueAxis.GetMinValue();
				majorUnit  = valueAxis.GetMajorUnit();
				minorUnit  = valueAxis.GetMinorUnit();

				if(majorUnit>0)//major tick
				{
					// Same walk as the auto-scaled major marks: from one unit above the minimum up
					// to the maximum, one chord per spoke.
					double tickValue = minValue + majorUnit;
					while(tickValue <= maxValue)
					{
						distance = System.Math.Abs(tickValue - minValue);
						double tickRadius = radius * distance / (maxValue - minValue);
						angle = System.Math.PI / 2;
						for (int index = 0; index < categoryCount; index++)//categories
						{
							if( !valueAxis.GetMajorTickFormat().IsHidden()
								&& valueAxis.MajorTickMark != TickMarkStyle.TickMarkKind.None
								&& !valueAxis.GetTickFormat().IsHidden() && valueAxis.IsVisible)
							{
								double halfAngle = System.Math.Atan(valueAxis.GetMajorTickLength()/tickRadius);
								double tickDistance = System.Math.Sqrt(System.Math.Pow(tickRadius,2) + System.Math.Pow(valueAxis.GetMajorTickLength(),2));

								double startX = centerX + tickDistance * System.Math.Cos(angle + halfAngle);
								double startY = centerY -  tickDistance * System.Math.Sin(angle + halfAngle);
								PointF startPoint = new PointF((float)startX,(float)startY);

								double endX = centerX + tickDistance * System.Math.Cos(angle - halfAngle);
								double endY = centerY -  tickDistance * System.Math.Sin(angle - halfAngle);
								PointF endPoint = new PointF((float)endX,(float)endY);
								//
								valueAxis.GetAxisLine().DrawLine(startPoint,endPoint);
							}
							//
							angle -= angleStep;
						}
						tickValue = Utilities.MathHelper.Add(tickValue, majorUnit); 
					}
				}

				if(minorUnit>0 )//minor tick
				{
					// Minor marks for the non-auto case, with the same visibility rules as the
					// auto-scaled minor marks.
					double tickValue = minValue + minorUnit;
					while(tickValue <= maxValue)
					{
						distance = System.Math.Abs(tickValue - minValue);
						double tickRadius = radius * distance / (maxValue - minValue);
						angle = System.Math.PI / 2;
						for (int index = 0; index < categoryCount; index++)//categories
						{
							if( !valueAxis.GetTickFormat().IsHidden()
								&& valueAxis.MinorTickMark != TickMarkStyle.TickMarkKind.None
								&& valueAxis.IsVisible)
							{
								double halfAngle = System.Math.Atan(valueAxis.GetMinorTickLength()/tickRadius);
								double tickDistance = System.Math.Sqrt(System.Math.Pow(tickRadius,2) + System.Math.Pow(valueAxis.GetMinorTickLength(),2));

								double startX = centerX + tickDistance * System.Math.Cos(angle + halfAngle);
								double startY = centerY -  tickDistance * System.Math.Sin(angle + halfAngle);
								PointF startPoint = new PointF((float)startX,(float)startY);

								double endX = centerX + tickDistance * System.Math.Cos(angle - halfAngle);
								double endY = centerY -  tickDistance * System.Math.Sin(angle - halfAngle);
								PointF endPoint = new PointF((float)endX,(float)endY);
								//
								valueAxis.GetAxisLine().DrawLine(startPoint,endPoint);
							}
							angle -= angleStep;
						}
						tickValue = Utilities.MathHelper.Add(tickValue, minorUnit); 
					}
				}

			}

		}

		//######################################################################################
		// Only for Radar charts
		internal static Size MeasureTickLabels(RenderTargets.RenderContext context,ChartAxisModel.Axis2 axis,K4Ld4pbvwoO4Bpf2Sna.ChartSeries series,bool vertical) 
		{
			// Measures every kept tick label and returns the largest width and height, padded by
			// the major tick length; an invisible axis, label position None or a hidden plot area
			// gives (0, 0).
			if(axis.IsVisible && axis.TickLabelPosition != Enums.TickLabelPosition.None  && !(axis.GetChartArea().GetPlotArea().IsHidden()))
			{
				ChartRenderModels.ChartModel chartArea = axis.GetChartArea();
				//
				ChartEnums.ChartType2 chartType = series.GetChartType();
				AxisLabelStyles.LabelStyle labelStyle = axis.GetLabelStyle();
				ChartDataPoints.DataPoint firstPoint = series.GetPoints().GetAt(0);
				// With no first point the format is empty and the value counts as not linked.
				string numberFormat = firstPoint != null ? firstPoint.GetNumberFormat() : "";
				bool sourceLinked = firstPoint != null && firstPoint.IsSourceLinked();
				bool useSourceFormat = false;
				if(labelStyle.LinkedSource && firstPoint!=null)
					useSourceFormat = true;
				int maxWidth = 0;
				int maxHeight = 0;
				ArrayList tickValues = axis.TickValues;
				// On a log axis the range and unit are converted to log form, matching the stored
				// ticks.
				double maxValue = axis.IsLogarithmic ? axis.ToLogValue(axis.MaxValue) : axis.MaxValue;
				double minValue = axis.IsLogarithmic ? axis.ToLogValue(axis.MinValue) : axis.MinValue;
				double majorUnit = axis.IsLogarithmic ? axis.ToLogValue(axis.MajorUnit) : axis.MajorUnit;
				double tolerance = 0.0000000001;
				for (int index = 0; index < axis.TickValues.Count; index++)
				{
					double tickValue = System.Convert.ToDouble(tickValues[index]);
					double value = axis.IsLogarithmic ? axis.ToLinearValue(tickValue) : tickValue;
					// Same neighbour scheme as DrawRadialTicks: indexes 0 and 1 look at the next
					// tick and later indexes at the previous one, but here the test uses the
					// difference between the major unit and that gap.
					if((index-1) > 0)
					{
						if(System.Math.Abs(Utilities.MathHelper.Subtract(majorUnit,System.Math.Abs(Utilities.MathHelper.Subtract(tickValue,System.Convert.ToDouble(tickValues[index-1]))))) / majorUnit > 1e10)
							continue;
					}
					else if( index+1 < tickValues.Count)
					{
						if(System.Math.Abs(Utilities.MathHelper.Subtract(majorUnit,System.Math.Abs(Utilities.MathHelper.Subtract(tickValue,System.Convert.ToDouble(tickValues[index+1]))))) / tolerance > 1e10)
							continue;
					}
					//
					if( ChartAreaLayout.AxisLayoutHelper.IsDateBasedChartType(chartType))
					{
						// Date-based chart types scale the value by 1/100 and switch the format to
						// "%". Example: 2500 becomes 25. The format variable lives outside the
						// loop, so "%" stays in place for every later tick.
						value = value / 100.0;
						numberFormat = "%";
					}
					string text = "";
					// Non-log values are scaled by the display units' power of ten. Example: a
					// power of 3 turns 2 into 2000.
					value = axis.IsLogarithmic ? value : value * System.Math.Pow(10,(int)axis.GetDisplayUnits().GetPower());
					System.Drawing.Color color = labelStyle.FontColor;
					if(useSourceFormat)
					{
						text = ChartLabelFormatting.LabelFormatter.FormatValue(chartArea.GetFormatProvider(),value,numberFormat,sourceLinked);
						color = ChartLabelFormatting.LabelFormatter.GetValueColor(value,numberFormat, color);
					}
					else
					{
						text = FormatTickLabel(axis,value);
						color = ChartLabelFormatting.LabelFormatter.GetValueColor(value , labelStyle.GetNumberFormat(), color);
					}
					//
					Size size = TextMeasurement.TextMeasurer.MeasureText(axis.GetChartArea().GetGraphics(),text,labelStyle.Rotation,labelStyle.Font, axis.GetChartArea().GetPlotArea().Bounds.Size,TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
					if (size.Width > maxWidth)
						maxWidth = size.Width;
					if (size.Height > maxHeight)
						maxHeight = size.Height;
				}
				//
				if(vertical)
					maxHeight += (int)(2*axis.GetMajorTickLength()+0.5);
				else
					maxWidth += (int)(2*axis.GetMajorTickLength()+0.5);
				//
				axis.LabelWidth = maxWidth;
				// DrawRadialLabels reads these as its default label size.
				axis.LabelHeight = maxHeight;
				//
				return new System.Drawing.Size(maxWidth, maxHeight);
			}
			// The hidden case leaves LabelWidth and LabelHeight as they were.
			return new System.Drawing.Size(0, 0);
		}

		// The same helpers as the label renderer's, under the names this renderer calls them.
		internal static int AddUnits(DateAxisUnits.DateAxisUnit baseUnit, DateAxisUnits.DateAxisUnit unit, int count, int serial, bool date1904) { return AxisRendering.AxisLabelRenderer.AddUnits(baseUnit, unit, count, serial, date1904); }
		/// <summary>
		/// ConvertTimeUnit, GetMajorUnitStart and ToUnitValue forward the same five arguments to
		/// AddUnits, so all four return the same result.
		/// </summary>
		internal static int ConvertTimeUnit(DateAxisUnits.DateAxisUnit baseUnit, DateAxisUnits.DateAxisUnit unit, int count, int serial, bool date1904) { return AxisRendering.AxisLabelRenderer.AddUnits(baseUnit, unit, count, serial, date1904); }
		internal static int GetMajorUnitStart(DateAxisUnits.DateAxisUnit baseUnit, DateAxisUnits.DateAxisUnit unit, int count, int serial, bool date1904) { return AxisRendering.AxisLabelRenderer.AddUnits(baseUnit, unit, count, serial, date1904); }
		internal static int ToUnitValue(DateAxisUnits.DateAxisUnit baseUnit, DateAxisUnits.DateAxisUnit unit, int count, int serial, bool date1904) { return AxisRendering.AxisLabelRenderer.AddUnits(baseUnit, unit, count, serial, date1904); }
		/// <summary>
		/// Both alignment names forward to the label renderer's three-argument ToUnitValue.
		/// </summary>
		internal static int AlignToBaseUnit(DateAxisUnits.DateAxisUnit unit, int serial, bool date1904) { return AxisRendering.AxisLabelRenderer.ToUnitValue(unit, serial, date1904); }
		internal static int AlignToUnit(DateAxisUnits.DateAxisUnit unit, int serial, bool date1904) { return AxisRendering.AxisLabelRenderer.ToUnitValue(unit, serial, date1904); }
		/// <summary>
		/// Both names count units between the later and the earlier serial through the label
		/// renderer's CountUnits.
		/// </summary>
		internal static int CountUnits(DateAxisUnits.DateAxisUnit unit, int later, int earlier, bool date1904) { return AxisRendering.AxisLabelRenderer.CountUnits(unit, later, earlier, date1904); }
		internal static int GetUnitCount(DateAxisUnits.DateAxisUnit unit, int later, int earlier, bool date1904) { return AxisRendering.AxisLabelRenderer.CountUnits(unit, later, earlier, date1904); }
		/// <summary>
		/// Converts between serial numbers and dates in both directions, passing the date1904 flag
		/// through unchanged.
		/// </summary>
		internal static System.DateTime SerialToDate(int serial, bool date1904) { return AxisRendering.AxisLabelRenderer.SerialToDate(serial, date1904); }
		internal static int DateToSerial(System.DateTime date, bool date1904) { return AxisRendering.AxisLabelRenderer.DateToSerial(date, date1904); }

		/// <summary>
		/// All four names reach FormatAxisValue; the radial methods above use FormatTickLabel.
		/// </summary>
		internal static string FormatAxisValue(ChartAxisModel.Axis2 axis, object value) { return AxisRendering.AxisLabelRenderer.FormatAxisValue(axis, value); }
		internal static string FormatCategoryLabel(ChartAxisModel.Axis2 axis, object value) { return AxisRendering.AxisLabelRenderer.FormatAxisValue(axis, value); }
		internal static string FormatTickLabel(ChartAxisModel.Axis2 axis, object value) { return AxisRendering.AxisLabelRenderer.FormatAxisValue(axis, value); }
		internal static string FormatValue(ChartAxisModel.Axis2 axis, object value) { return AxisRendering.AxisLabelRenderer.FormatAxisValue(axis, value); }

		/// <summary>
		/// All four names reach DrawLabel with their arguments unchanged; the radial methods above
		/// use DrawRotatedText.
		/// </summary>
		internal static void DrawRotatedText(RenderTargets.RenderContext context, Rectangle bounds, string text, int rotation, Font font, Color color, TextAlignments.TextAlignment horizontal, TextAlignments.TextAlignment vertical) { AxisRendering.AxisLabelRenderer.DrawLabel(context, bounds, text, rotation, font, color, horizontal, vertical); }
		internal static void DrawFittedLabel(RenderTargets.RenderContext context, Rectangle bounds, string text, int rotation, Font font, Color color, TextAlignments.TextAlignment horizontal, TextAlignments.TextAlignment vertical) { AxisRendering.AxisLabelRenderer.DrawLabel(context, bounds, text, rotation, font, color, horizontal, vertical); }
		internal static void DrawLabel(RenderTargets.RenderContext context, Rectangle bounds, string text, int rotation, Font font, Color color, TextAlignments.TextAlignment horizontal, TextAlignments.TextAlignment vertical) { AxisRendering.AxisLabelRenderer.DrawLabel(context, bounds, text, rotation, font, color, horizontal, vertical); }
		internal static void DrawText(RenderTargets.RenderContext context, Rectangle bounds, string text, int rotation, Font font, Color color, TextAlignments.TextAlignment horizontal, TextAlignments.TextAlignment vertical) { AxisRendering.AxisLabelRenderer.DrawLabel(context, bounds, text, rotation, font, color, horizontal, vertical); }
		/// <summary>
		/// Overload that is placed by an anchor point, a size and an alignment rather than by a
		/// rectangle.
		/// </summary>
		internal static void DrawRotatedLabel(RenderTargets.RenderContext context, string text, PointF anchor, SizeF size, int rotation, Font font, Color color, ChartLabelAlignment.LabelAlignment alignment) { AxisRendering.AxisLabelRenderer.DrawRotatedLabel(context, text, anchor, size, rotation, font, color, alignment); }

		/// <summary>
		/// Straight pass-throughs to the label renderer under matching or close names.
		/// </summary>
		internal static ChartAxisModel.Axis2 GetCrossingAxis(ChartAxisModel.Axis2 axis) { return AxisRendering.AxisLabelRenderer.GetCrossAxis(axis); }
		internal static int GetLeastLabelSpacing(ChartAxisModel.Axis2 axis) { return AxisRendering.AxisLabelRenderer.GetLeastLabelSpacing(axis); }
		internal static int CountCategorySpan(Trees.DataPoint node) { return AxisRendering.AxisLabelRenderer.CountCategorySpan(node); }
		internal static bool HasCenteredOverhang(ChartAxisModel.Axis2 axis, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series) { return AxisRendering.AxisLabelRenderer.HasCenteredOverhang(axis, series); }
		internal static bool HasEdgeOverhang(ChartAxisModel.Axis2 axis, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series) { return AxisRendering.AxisLabelRenderer.HasEdgeOverhang(axis, series); }
		internal static void PrepareAxisLabels(ChartRenderModels.ChartModel chart) { AxisRendering.AxisLabelRenderer.PrepareAxisLabels(chart); }
		/// <summary>
		/// Unlike its neighbours, this one goes to MeasureTickLabels in this file, so it also
		/// updates the axis's LabelWidth and LabelHeight.
		/// </summary>
		internal static Size MeasureLabelOverhang(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, bool vertical) { return MeasureTickLabels(context, axis, series, vertical); }
		internal static Size MeasureLevelLabels(RenderTargets.RenderContext context, IList items, int rotation, AxisLabelStyles.LabelStyle style, SizeF cellSize) { return AxisRendering.AxisLabelRenderer.MeasureLevelLabels(context, items, rotation, style, cellSize); }
		/// <summary>
		/// Forwards to DrawMultiLevelLabels with the argument order kept the same.
		/// </summary>
		internal static void DrawSeriesCategoryLabels(RenderTargets.RenderContext context, ArrayList[] levels, float start, float top, float spacing, bool downward, ChartAxisModel.Axis2 axis, double columnWidth, AxisLabelStyles.LabelStyle style, TextAlignments.TextAlignment alignment, float baseline, Rectangle bounds, bool reserved) { AxisRendering.AxisLabelRenderer.DrawMultiLevelLabels(context, levels, start, top, spacing, downward, axis, columnWidth, style, alignment, baseline, bounds, reserved); }
		internal static void DrawCategoryAxisLabels(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, bool opposite, float axisPosition, Rectangle plotArea, int categoryCount) { AxisRendering.AxisLabelRenderer.DrawCategoryAxisLabels(context, axis, opposite, axisPosition, plotArea, categoryCount); }
		/// <summary>
		/// The integer start and end positions are converted to float for the label renderer.
		/// </summary>
		internal static void DrawMinorTickMarks(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, bool opposite, float axisPosition, int start, int end, Rectangle plotArea) { AxisRendering.AxisLabelRenderer.DrawMinorTickMarks(context, axis, opposite, axisPosition, (float)start, (float)end, plotArea); }
	}




}
