using System;
using System.Drawing;
using Charting.Pie;
using SeriesDataPoints;
using f2djELvETg1U5MF3oae;
using PieLabelItems;
using AxisLayoutMath;
using ChartAreaRendering;
using K4Ld4pbvwoO4Bpf2Sna;
using DataLabelPositions;
using mnuX5qtiU3hsUsdCJG8;
using DataLabelSettings;
using ChartRenderModels;
using YK30tDkiKuk6xm1ypoE;
using ChartAxisModel;
using PieChartLabeling;
using ChartLabelFormatting;

namespace PieLabelLayouts
{
	/// <summary>
	/// Layout helpers for pie and pyramid charts. Every method is static and only works on the
	/// rectangle, model or engine it is given.
	/// </summary>
	internal struct PieLabelLayout
	{
		// Creates area rectangle for pie chart.
		internal static void PadLabelBounds(ChartModel a, ref Rectangle b)
		{
			// Make area rectangle
			if(b.Width > 0 && b.Height > 0)
			{
				// Skip invalid chart
				if(a.Type != ChartEnums.ChartType2.Pie &&
					a.Type != ChartEnums.ChartType2.Pyramid)
					return;
				
				// Find min
				int min = a.Width;
				// Margins scale with the smaller side of the chart. With a width of 300 and a
				// height of 230, min is 230, so dif = 6 + round(160 * 14 / 230) = 6 + about 10 =
				// 16.
				if( a.Height < min ) min = a.Height;

				// This value is overwritten below, so the formula alone decides the margin. When
				// min is below 70 the formula drops under 6 and can go negative.
				int dif = 6;
			
				// Add 3D World margins
				dif = 6 + AxisMath.FloatToInt((min - 70) * 14.0f / 230.0f);

				// Add margins to total area for white 3D frame
				if(a.Get3DWorld().IsRightAngleAxes())
				{
					// This inset is applied only for right-angle axes. FitBoundsToElevation
					// applies the same dif again when the height branch runs there.
					b.X += dif;
					b.Y += dif;
					b.Width -= 2 * dif;
					b.Height -= 2 * dif;
				}

				// Adjust total area to fit to aspect ratio.
				FitBoundsToElevation(ref b, a, dif);
			}
		}//end method

				
		// Adjuste area rectangle to fit to aspect ratio
		internal static void FitBoundsToElevation(ref Rectangle a, ChartModel b, int c)
		{
			// Depth factor for a 10 degree angle
			double d = 1.0 / 7.0 / Math.Cos(0.17453292519943295);
 
			// Project to YZ plane
			double e = b.Elevation * Math.PI / 180;

			// Expanded by Height
			double f = a.Width * (Math.Sin(e) + d * b.HeightPercent / 100.0 * Math.Cos(e));
			// Expanded by Width
			double h = a.Height / (Math.Sin(e) + d * b.HeightPercent / 100.0 * Math.Cos(e));

			// if fits by height increase width
			if(f <= a.Height) 
			{
				// The inset is applied before f is recomputed, because the new height has to come
				// from the reduced width.
				a.X += c;
				a.Y += c;
				a.Width -= 2 * c;
				a.Height -= 2 * c;

				f = a.Width * (Math.Sin(e) + d * b.HeightPercent / 100.0 * Math.Cos(e));
				
				// Centres the shorter box vertically. For example, Y = 10, Height = 200 and f =
				// 120 give Y = 10 + 100 - 60 = 50.
				a.Y = AxisMath.DoubleToInt(a.Y + a.Height / 2f - f / 2.0);
				a.Height = AxisMath.DoubleToInt(f);
			}
			else 
			{
				// Adjust width
				a.X = AxisMath.DoubleToInt(a.X + a.Width / 2f - h / 2.0);
				// Here only the width shrinks, and the c margin is not applied in this branch.
				a.Width = AxisMath.DoubleToInt(h);
			}


			// Calculate new heightPercent
			double k = a.Width * d * b.HeightPercent / 100.0 * Math.Cos(e);
			// The depth is kept as a ratio of the new height, which the pie layout reads back;
			// HeightPercent itself stays as set.
			double l = k / a.Height;
            
			// This changes the model, so every later layout reads the new value.
			b.Set_HeightPercent((float)l);

		}//end method


		// Creates pie data points.
		internal static void LayoutPieLabels(RenderTargets.RenderContext a, ChartModel b)
		{
			// First get points from sample data
			ChartSeries c = (ChartSeries)b.GetDataArea().Get_SampleData()[0];

			// Get points
			DataPointCollection d = c.GetDataPoints();

			// Create temp array
			System.Drawing.Color[] e = new System.Drawing.Color[d.Count];
			
			// Get points colors
			int f;
			// Each point's foreground color is written back to the point format first. The
			// renderer and the color array e then see the same color.
			for(f = 0; f < d.Count; f ++)
			{
				ChartDataPoints.DataPoint g = d.GetPoint(f);

				// Varied colors come from the series style palette by point index. Otherwise every
				// point takes the series color.
				if(c.IsColorVaried)
					g.GetDataPointSeriesFormat().SetForegroundColor(
							b.GetSeriesStyle(c.GetStyleIndex()).GetPointColor(f));
				else
					g.GetDataPointSeriesFormat().SetForegroundColor(c.GetSeriesFormat().ForegroundColor);

				e[f] = g.GetDataPointSeriesFormat().ForegroundColor;
			}

			// Create points values array
			double[] k = new double[d.Count];
			
			int l;
			for(l = 0; l < d.Count; l ++)
			{
				ChartDataPoints.DataPoint m = d.GetPoint(l);
				
				// Values are passed on signed. Only the sum below uses absolute values.
				k[l] = m.YValue; 
		
			}//for

			// Value for values sum
			double o = 0;
			
			// Get values sum
			int p;
			// If every value is zero, o is 0. The percentage t / o then becomes NaN, or infinity
			// when t is nonzero.
			for(p = 0; p < d.Count; p ++)
				o += Math.Abs(d[p].YValue);

			// Create empty string array
			string[] q = new string[d.Count];
			
			// Fill string with contents.
            
			int r;
			// Only the first series in the sample data is laid out. Any other series is ignored.
			for(r = 0; r < d.Count; r ++)
			{
				ChartDataPoints.DataPoint s = d.GetPoint(r);
				
				double t = s.YValue;

				// calculate percentage of total
				double u = t / o;

				// Fill name
				q[r] = FormatLabelText(c, r, u);

			}//for

			// Create area rectangle of data points
			Rectangle v = b.Get3DWorld().AreaOfDataPoints;
			// A pyramid gets 5 pixels of extra margin at the top and at the bottom.
			if(b.Type == ChartEnums.ChartType2.Pyramid)
			{
				v.Y += 5;
				v.Height -= 10;
			}
			// Leave space for labels
			v = GetLabelRectangle(a, c, v, k, e, q);

			// Update leged rectangle
			b.Get3DWorld().AreaOfDataPoints = new Rectangle(v.X, v.Y, v.Width, v.Height);

			// Render area
			AreaRenderer.Render(a, b.Get3DWorld());

			// Sets data for chart and data points
			PieLayoutEngine c_ = new PieLayoutEngine( (float)(v.X) , (float)(v.Y), 
				(float)(v.Width), (float)(v.Height), k, e, b.GetLabelsMinorUnit(), q, d );

			// Sets info.
			c_.SetSeries(c);

			// Calculate radius
			c_.CalculateLayout(a);

            // Render
			c_.Render(a);
            
		}//end method

		// Builds the label text of a data point
		private static string FormatLabelText(ChartSeries a, int b, double c)
		{
			// Get chart
			ChartModel d = a.GetDataTable();

			// Get point
			ChartDataPoints.DataPoint e = a.GetDataPoints().GetPoint(b);

			// Get points collection.
			System.Collections.ArrayList f = d.GetDataArea().GetPoints();

			// Get category axis
			Axis2 ax = d.GetCategoryAxis();

			// Get labels format object
			DataLabel g = e.GetDataLabel();

			// Internet format
			bool h = g.IsInternetFormat();

			// Is linked source
			bool j = g.LinkedSource;

			// Value format string
			string k = g.IsPercentageShown ? "" : g.GetNumberFormat();
			// A percentage with no number format falls back to "0.##%". With that format, 0.256
			// prints as 25.6%.
			string l = g.GetNumberFormat() == "" ? "0.##%" : g.GetNumberFormat();

			// Strings

			// Series
			string m = a.Name;

			// Point
			string n = "";
			
			// Check is category in range.
			n = (b < ax.Categories.Count) ? LabelFormatter.Format(d.GetDataHandler(), ax.Categories[b], k, h) : "";

			// check is link source
			bool o = false;
			if(j)
			{
				// For a linked source, the category is re-formatted using the format and percent
				// flag of the matching point in the data area. This replaces the category text
				// formatted above.
				string p = (b >= 0 && b < f.Count) ? ((Trees.DataPoint)f[b]).Get_IndividualSource() : "";

				// whether shows is percebnt
				o =  (b >= 0 && b < f.Count) ? ((Trees.DataPoint)f[b]).IsPercentageShown() : false;
				
				n = (b >= 0 && b < ax.Categories.Count) ? 
					LabelFormatter.Format(d.GetDataHandler(), ax.Categories[b], p, o) : "";
			}

			// Value
			string q = LabelFormatter.Format(d.GetDataHandler(), e.YValue, k, h);

			// For a linked source, the value uses the point's linked format string and
			// source-format flag instead of k and h.
			if(j)
				q = LabelFormatter.Format(d.GetDataHandler(), e.YValue, e.GetLinkedValue(), e.IsInternetSourceFormat());

			// Percent string
			string r = LabelFormatter.Format(d.GetDataHandler(), c, l, h);

			// Add separator
			string s = LabelFormatter.FormatSeparator(g.Separator);
		
			// Text to be returned
			string y = "";
			
			// Check is name
			if(g.IsSeriesNameShown) y += m;

			// Check is category
			if(g.IsCategoryNameShown)
			{
				// The separator goes only between parts that are present, so the text never starts
				// with a separator.
				if(y != "") y += s;
				y += n;
			}

			// Value
			if(g.IsValueShown)
			{
				if(y != "") y += s;
				y += q;
			}

			// Percentage value
			if(g.IsPercentageShown)
			{
				if(y != "") y += s;
				y += r;
			}


			// If no part is switched on, the result is an empty string.
			return y;
		}//end method


		// This adjusts size of data points area to leave some space for data points label.
		internal static Rectangle GetLabelRectangle(RenderTargets.RenderContext a, ChartSeries b, Rectangle c,
			double[] e, Color[] g, string[] i)
		{			
			// Chart
			ChartModel d = b.GetDataTable();

			// Data points
			DataPointCollection f = b.GetDataPoints();					

			// Data points
			PieLayoutEngine q_ = new PieLayoutEngine( (float)(c.X) , (float)(c.Y), 
				(float)(c.Width), (float)(c.Height), e, g, d.GetLabelsMinorUnit(), i, f );

			// Set info.
			q_.SetSeries(b);

			// Make labels
			Rectangle k = new Rectangle();
			// With no labels, the input area is returned unchanged.
			k = c;

			// Make label bounds.
			CreateLabelBounds(a, q_);

			// Labels are measured first so that their overflow beyond the area is known before the
			// area shrinks.
			if( b.GetDataTable().Get3DWorld().HasLabels() )
			{
				// Data points area size
				SizeF o = new SizeF(0, 0);

				// Find max.
				o = GetLabelOverflow(c, b);

				// Limit width.
				if( o.Width > ((float)(c.Width)) * (0.3f))
					o.Width =((float)(c.Width)) * (0.3f);
			
				// Limit height.
				if( o.Height > ((float)(c.Height)) * (0.3f))
					o.Height = ((float)(c.Height)) * (0.3f);

				// Update area
				k.X = c.X + (int)o.Width;
				// The area shrinks by the overflow on both sides. Each side is capped at 30% of
				// the size, so at least 40% always remains.
				k.Width = c.Width - 2 * (int)o.Width;
				k.Y = c.Y + (int)o.Height;
				// For example, Height 200 with an overflow of 80 is capped at 60, which leaves 200
				// - 120 = 80.
				k.Height = c.Height - 2 * (int)o.Height;

				// Fit to aspect ratio
				FitBoundsToElevation(ref k, d, 0);
			}//if

			return k;
		}//end method


		// Makes data points labels.
		private static System.Collections.ArrayList CreateLabelBounds(RenderTargets.RenderContext a,
			PieLayoutEngine b)
		{
			// Get chart
			ChartModel e = b.GetContext().crk();
			
			// Total sum of the sample points
			double g = 0;
			
			// Get sum of the points
			double h;
			// This sum is signed, while the per-point share uses Math.Abs. When the sum is 0, the
			// share falls back to 0.01.
			foreach(double dw in b.GetValues())
			{
				h = (double)dw;
				g += (double)h;
			}//foreach

			// Data points label
			System.Collections.ArrayList l = new System.Collections.ArrayList();

			// data points objects.
			PieLabelItem[] m = b.GetLabelItems();

			// Enumerable
			int o;
			for(o = 0; o < m.Length ; o++)			
			{
				// Get point object
				PieLabelItem n = m[o];

				// Check is exist
				if(n != null && n.GetOutline().Length >= 1)
				{
					// Get data point object.
					ChartDataPoints.DataPoint p = n.GetDataPoint();
					
					// Get series.
					ChartSeries q = p.GetParent().method_0();

					// Get label format.
					DataLabel r = p.GetDataLabel();

					// Get value.
					double s =g == 0 ? 0.01 : Math.Abs(p.YValue) / g;

					// Get label width.
					float k;
					if (e.Get3DWorld().HasLabels())
						if (r.GetTextFormat().GetFontInfo().IsSmall())
						{
							// The label width is a fraction of the chart width: 17.5% for a small
							// font and 20% otherwise. Both branches of HasLabels compute the same
							// values.
							k = e.Width * 0.175f;
						}
						else
						{
							k = e.Width * 0.2f;
						}
					else
						if (r.GetTextFormat().GetFontInfo().IsSmall())
						{
							k = e.Width * 0.175f;
						
						}
						else
						{
							k = e.Width * 0.2f;
						}
					// Height of the label
					float t = e.Height;
				
					// Measure label size
					SizeF u = PieChartRenderer.MeasureLabel(a, e.GetDataArea(), q.GetIndex(), p.GetIndex(), s, k , t, 0);

					// Calculate x position
					RectangleF x = RectangleF.Empty;
					float y;
					// y is the slice angle in degrees, returned by GetLabelAnchor.
					switch(r.GetPosition())
					{
						case LabelPosition.Middle:
						{	
							// Get position
							PointF v = n.GetLabelAnchor(0.25f, out y);

							// Center text
							v.X -= u.Width / 2;
							v.Y -= u.Height / 2;

							// Got it
							x = new RectangleF(v, u);

							// return
							break;
						}
						case LabelPosition.Inside:
						default:
						{
							// Get pieview2 start position
							PointF v = n.GetLabelAnchor(0.5f, out y);
                    
							// Adjust label position
							if(y > 67.5 && y < 112.5) v.X = (float)(v.X - ((y - 67.5) * u.Width / 45));
							// Between 112.5 and 247.5 degrees the label sits fully to the left of
							// the anchor. In the 45-degree bands on either side it slides across
							// gradually.
							if(y >= 112.5 && y <= 247.5) v.X = v.X - u.Width;
							if(y > 247.5 && y < 292.5) v.X = (float)(v.X - u.Width + ((y - 247.5) * u.Width / 45));

							// Adjust height
							if(y >=0 && y <= 180) { v.Y += n.GetThickness(); }
							// For 180 < y < 225 the shift is (y - 135) / 90 of the height. At 200
							// degrees that is about 72% of the label height.
							if(y < 225 && y > 180) { v.Y = (float)(v.Y - (y - 135) * u.Height / 90); }
							if(y >= 225 && y <= 315) { v.Y = v.Y - u.Height; }
							if(y > 315 && y <= 360) { v.Y = (float)(v.Y - u.Height + (y - 315) * u.Height / 90); }

							// Create rectangle
							x = new RectangleF(v, u);
	
							break;
						}
						case LabelPosition.Outside:
						{
							// Get pieview2 start position
							PointF v = n.GetLabelAnchor(0.5f, out y);

							// Convert to radians
							double alfa = y * Math.PI / 180;
                    
							// Adjust width
							if(y > 270 || y < 90)
							{
								// Cos(alfa) is positive only for angles between 270 and 90, so
								// this moves the label left of the anchor in proportion to the
								// cosine.
								v.X = v.X - (float)(u.Width * Math.Cos(alfa));
							}
							if(y > 0 && y < 180) 
							{
								v.Y = v.Y - (float)(u.Height * Math.Sin(alfa));
							}
						
							// Create rectangle
							x = new RectangleF(v, u);

							break;
						}
					}//switch

					// Update the rectangle
					r.Bounds = new RectangleF(x.X, x.Y, x.Width, x.Height);

					// Add bound
					l.Add(x);
				}//if
			}//foreach

			// Each label's bounds are also stored on its DataLabel. The overflow search reads them
			// from there.
			return l;
		}//end method

		// Get max size  from label
		private static SizeF FindLabelOverflow(RectangleF a, ChartSeries b)
		{
			// Size
			SizeF c = new SizeF(0, 0);

			// Find max.
			int e;
			// Only BestFit, OutsideEnd and UserDefined labels count toward the overflow. Labels
			// placed inside never enlarge the margin.
			for(e = 0; e < b.GetDataPoints().Count; e ++)
			{
				// Get point
				ChartDataPoints.DataPoint g = b.GetDataPoints().GetPoint(e);

				// Get point label
				DataLabel i = g.GetDataLabel();

				// Check is label placed outside
				if(i.GetPosition() == LabelPosition.BestFit || 
					i.GetPosition() == LabelPosition.OutsideEnd ||
					i.GetPosition() == LabelPosition.UserDefined)
					
					// Find max.
					ExpandOverflow(a, i.Bounds, ref c);
			}//for

			return c;
		}


		// Get max size  from label
		private static SizeF GetLabelOverflow(Rectangle a, ChartSeries b)
		{
			// Points bound
			RectangleF c = new RectangleF(a.X, a.Y, a.Width, a.Height);
			
			// Max size
			return FindLabelOverflow(c, b);
		}

		// Find max.
		private static void ExpandOverflow(RectangleF a, RectangleF b, ref SizeF c)
		{
			// Check is label bound set
			if(!b.IsEmpty) 
			{
				// Check left overflow
				if(b.Left < a.Left)
				{
					// Find size
					float d = a.Left - b.Left;

					// Find max
					if(d > c.Width) c = new SizeF(d, c.Height);
				}
				
				// Check right overflow
				if(b.Right > a.Right)
				{
					// Find size
					float e = b.Right - a.Right;

					// Find max
					if(e > c.Width) c = new SizeF(e, c.Height);
				}

				// Check top overflow
				if(b.Top < a.Top)
				{
					// Find size
					float f = a.Top - b.Top;

					// Find max
					if(f > c.Height) c = new SizeF(c.Width, f);
				}
				
				// Check bottom overflow
				if(b.Bottom > a.Bottom)
				{
					// Find size
					float e = b.Bottom - a.Bottom;

					// Find max
					if(e > c.Height) c = new SizeF(c.Width, e);
				}
			}
		}
	}//end class

}//end namespace
