/*
 * Builds a GDI+ brush that paints a multi-stop color gradient over a path. CreateBrush measures
 * the path and turns the stop list into a ColorBlend via CreateColorBlend. For rectangle or radial
 * modes it asks CreateGradientPath for a shape sized from the bounds and anchor, while linear mode
 * uses Angle instead. Mode, angle, anchor and stops are set on the instance beforehand, and each
 * CreateBrush call reads them afresh.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using D5Z10IunoGNoaDInkj8;
using Diagrams.Collections;
using fsh3ANukZHTkT3OY9lD;
using kz;
using pc;
using PathBoundsHelpers;

namespace Diagrams.Gradients
{
	internal class GradientBrushFactory
	{
		private GradientShape gradientMode;

		private float angle;

		private GradientStopList stops;

		private AnchorPoint anchor;

		public GradientShape GradientMode
		{
			get
			{
				return gradientMode;
			}
			set
			{
				gradientMode = value;
			}
		}

		public float Angle
		{
			get
			{
				return angle;
			}
			set
			{
				angle = value;
			}
		}

		public GradientStopList Stops
		{
			get
			{
				return stops;
			}
		}

		public AnchorPoint Anchor
		{
			get
			{
				return anchor;
			}
			set
			{
				anchor = value;
			}
		}

		internal GradientBrushFactory()
		{
			gradientMode = GradientShape.Linear;
			angle = 0f;
			stops = new GradientStopList();
			anchor = AnchorPoint.Center;
		}

		internal Brush CreateBrush(GraphicsPath path, Pen pen, bool option, float brightness)
		{
			if (pen != null)
			{
				// Widen alters the caller's path in place, so the gradient bounds then cover the
				// stroke outline rather than just the geometry.
				path.Widen(pen);
			}
			RectangleF bounds = PathBounds.E1lZEIVSc(path);
			// A path without positive width and height cannot hold a gradient, so an empty-colored
			// solid brush is returned instead.
			if (!(bounds.Width <= 0f) && bounds.Height > 0f)
			{
				ColorBlend blend = CreateColorBlend(brightness);
				if (GradientMode == GradientShape.Linear)
				{
					// The blend assigned next determines the colors along the angle.
					LinearGradientBrush linearGradientBrush = new LinearGradientBrush(bounds, Color.Red, Color.Green, Angle);
					linearGradientBrush.InterpolationColors = blend;
					return linearGradientBrush;
				}
				if (GradientMode == GradientShape.Rectangle)
				{
					GraphicsPath rectanglePath = CreateGradientPath(bounds);
					return new PathGradientBrush(rectanglePath)
					{
						InterpolationColors = blend
					};
				}
				if (GradientMode == GradientShape.Radial)
				{
					GraphicsPath radialPath = CreateGradientPath(bounds);
					return new PathGradientBrush(radialPath)
					{
						InterpolationColors = blend
					};
				}
				// Modes other than linear, rectangle and radial follow the path's own outline.
				PathGradientBrush pathGradientBrush = new PathGradientBrush(path);
				pathGradientBrush.InterpolationColors = blend;
				return pathGradientBrush;
			}
			return new SolidBrush(Color.Empty);
		}

		/// <summary>
		/// Stop positions are percentages from 0 to 100 and become fractions from 0 to 1.
		/// Brightness scales R, G and B but not alpha, and channels are capped at 255.
		/// </summary>
		private ColorBlend CreateColorBlend(float brightness)
		{
			ArrayList sortedStops = new ArrayList();
			for (int i = 0; i < stops.Count; i++)
			{
				sortedStops.Add(stops.GetStop(i));
			}
			GradientStopComparer comparer = new GradientStopComparer();
			sortedStops.Sort(comparer);
			int count = sortedStops.Count;
			ArrayList colors = new ArrayList();
			ArrayList positions = new ArrayList();
			for (int j = 0; j < count; j++)
			{
				ColorStop stop = (ColorStop)sortedStops[j];
				byte alpha = stop.GetColor().A;
				// The channel product is truncated: R 201 at brightness 0.5 gives 100, and R 200
				// at 1.5 gives 300, which is then capped to 255.
				int red = Math.Min(255, (int)((float)(int)stop.GetColor().R * brightness));
				int green = Math.Min(255, (int)((float)(int)stop.GetColor().G * brightness));
				Color color = stop.GetColor();
				Color value = Color.FromArgb((int)alpha, red, green, Math.Min(255, (int)((float)(int)color.B * brightness)));
				float position = (float)(stop.GetPosition() / 100f);
				colors.Add(value);
				positions.Add(position);
				// Padding makes the blend span 0 to 1: a single stop at 50 percent yields
				// positions 0, 0.5 and 1, all in its color.
				if (j == 0 && (double)position != 0.0)
				{
					colors.Insert(0, value);
					positions.Insert(0, 0);
				}
				if (j == count - 1 && position != 1f)
				{
					colors.Add(value);
					positions.Add(1);
				}
			}
			Color[] colorArray = new Color[colors.Count];
			float[] positionArray = new float[positions.Count];
			// Path gradient brushes put position 0 at the outer edge and 1 at the center, so
			// non-linear modes reverse the order and mirror each position: A at 0, B at 0.3, C at
			// 1 become C at 0, B at 0.7, A at 1, putting the first stop at the center.
			bool reverse = GradientMode != GradientShape.Linear;
			for (int k = 0; k < colors.Count; k++)
			{
				int index = k;
				if (reverse)
				{
					index = colors.Count - 1 - k;
				}
				Color stopColor = (Color)colors[index];
				float num = (float)Convert.ToDouble(positions[index]);
				num = (reverse ? (1f - num) : num);
				colorArray[k] = stopColor;
				positionArray[k] = num;
			}
			return new ColorBlend
			{
				Colors = colorArray,
				Positions = positionArray
			};
		}

		private GraphicsPath CreateGradientPath(RectangleF bounds)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			PointF origin;
			if (Anchor == AnchorPoint.Center)
			{
				if (GradientMode == GradientShape.Rectangle)
				{
					graphicsPath.AddRectangle(bounds);
				}
				else
				{
					// Half the diagonal is the radius of the circle that just encloses the bounds:
					// a 6 by 8 box gives radius 5.
					float num = (float)Math.Sqrt((double)((bounds.Width / 2f * (bounds.Width / 2f) + bounds.Height / 2f * (bounds.Height / 2f))));
					PointF pointF = new PointF(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
					graphicsPath.AddEllipse(pointF.X - num, pointF.Y - num, 2f * num, 2f * num);
				}
				return graphicsPath;
			}
			// Anchors other than the four corners leave the origin at (0, 0).
			origin = PointF.Empty;
			switch (Anchor)
			{
			case AnchorPoint.TopLeft:
				origin = new PointF(bounds.Left, bounds.Top);
				break;
			case AnchorPoint.TopRight:
				origin = new PointF(bounds.Right, bounds.Top);
				break;
			case AnchorPoint.BottomLeft:
				origin = new PointF(bounds.Left, bounds.Bottom);
				break;
			case AnchorPoint.BottomRight:
				origin = new PointF(bounds.Right, bounds.Bottom);
				break;
			}
			if (GradientMode == GradientShape.Rectangle)
			{
				RectangleF area = RectangleF.Empty;
				// A rectangle twice the bounds size, centered on the corner, still covers the
				// whole box from that corner outward.
				area.X = origin.X - bounds.Width;
				area.Y = origin.Y - bounds.Height;
				area.Width = 2f * bounds.Width;
				area.Height = 2f * bounds.Height;
				graphicsPath.AddRectangle(area);
			}
			else
			{
				// The full diagonal as radius lets a circle centered on one corner reach the
				// opposite corner: 6 by 8 gives radius 10.
				float num2 = (float)Math.Sqrt((double)(bounds.Width * bounds.Width + bounds.Height * bounds.Height));
				graphicsPath.AddEllipse(origin.X - num2, origin.Y - num2, 2f * num2, 2f * num2);
			}
			return graphicsPath;
		}
	}
}
