/*
 * Draws a callout shape from static geometry and eight adjustable values. The static constructor
 * builds the vertex, segment, connection-site, guide and text-rectangle tables once. Each Render
 * call reads the context's bounds and merges adjustments with ids 327 to 334 over eight defaults.
 * It then passes the tables and values to a ShapeProgram, which a ShapeRenderer draws with the
 * context's line, fill and rotation. The base class draws the text as the last step.
 */
using Adjustments;
using EngineCore;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Resources;
using ShapeTypes;
using App.Geometry.Guides;
using App.Geometry.Points;
using Styling4;
using ShapeDrawing;

namespace WedgeShapes
{
	internal class AccentBorderCallout3Shape : ShapeBase
	{
		private static readonly Point[] Vertices;
		private static readonly ushort[] Segments;
		private static readonly Point[] ConnectionSites;
		private static readonly GeometryGuide[] Guides;
		/// <summary>
		/// Eight values, in the order of ids 327 to 334. The constructor supplies the defaults, and
		/// Render replaces the array when the adjustment list is non-empty.
		/// </summary>
		private int[] adjustValues;
		private static readonly PointPair[] TextRectangles;
		internal AccentBorderCallout3Shape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
		{
			this.adjustValues = new int[]
			{
				23400,
				24400,
				25200,
				21600,
				25200,
				4050,
				23400,
				4050
			};
		}
		internal override void Render()
		{
			// The casts truncate the bounds, so a left of 12.8 becomes 12 for both the rectangle
			// and the renderer.
			int x = (int)this.RenderContext.GetLeft();
			int y = (int)this.RenderContext.GetTop();
			int width = (int)this.RenderContext.GetWidth();
			int height = (int)this.RenderContext.GetHeight();
			RectangleF rect = new RectangleF((float)x, (float)y, (float)width, (float)height);
			this.Canvas.GetSmoothingMode();
			this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			ArrayList adjustments = this.RenderContext.ShapeAdjustments.Values;
			// The defaults are set again on every call. If the list holds only id 334 with value
			// 5000, the array becomes 23400, 24400, 25200, 21600, 25200, 4050, 23400 and 5000.
			int adjust1 = 23400;
			int adjust2 = 24400;
			int adjust3 = 25200;
			int adjust4 = 21600;
			int adjust5 = 25200;
			int adjust6 = 4050;
			int adjust7 = 23400;
			int adjust8 = 4050;
			// When the list is empty, nothing is merged and the stored array stays as it was.
			if (this.RenderContext.ShapeAdjustments.Values.Count > 0)
			{
				foreach (object current in adjustments)
				{
					ShapeAdjustment adjustment = (ShapeAdjustment)current;
					// Eight independent tests run for each entry with no break. A repeated id
					// therefore keeps its last value, and ids outside 327 to 334 are ignored.
					// Convert.ToInt32 rounds a double to the nearest integer, with ties going to
					// even.
					if (adjustment.GetId() == 327)
					{
						adjust1 = Convert.ToInt32(adjustment.GetValue());
					}
					if (adjustment.GetId() == 328)
					{
						adjust2 = Convert.ToInt32(adjustment.GetValue());
					}
					if (adjustment.GetId() == 329)
					{
						adjust3 = Convert.ToInt32(adjustment.GetValue());
					}
					if (adjustment.GetId() == 330)
					{
						adjust4 = Convert.ToInt32(adjustment.GetValue());
					}
					if (adjustment.GetId() == 331)
					{
						adjust5 = Convert.ToInt32(adjustment.GetValue());
					}
					if (adjustment.GetId() == 332)
					{
						adjust6 = Convert.ToInt32(adjustment.GetValue());
					}
					if (adjustment.GetId() == 333)
					{
						adjust7 = Convert.ToInt32(adjustment.GetValue());
					}
					if (adjustment.GetId() == 334)
					{
						adjust8 = Convert.ToInt32(adjustment.GetValue());
					}
				}
				// The array order must follow the id order 327 to 334, since ShapeProgram receives
				// the values by position.
				this.adjustValues = new int[]
				{
					adjust1,
					adjust2,
					adjust3,
					adjust4,
					adjust5,
					adjust6,
					adjust7,
					adjust8
				};
			}
			// The two 21600 arguments match the 0 to 21600 frame traced by the first vertices.
			App.Geometry.ShapeProgram program = new App.Geometry.ShapeProgram(AccentBorderCallout3Shape.Vertices, AccentBorderCallout3Shape.Segments, AccentBorderCallout3Shape.Guides, this.adjustValues, AccentBorderCallout3Shape.TextRectangles, 21600, 21600, -2147483648, -2147483648, AccentBorderCallout3Shape.ConnectionSites);
			// A colorless fill is set to White before the renderer reads the fill color in the
			// next statement.
			if (this.RenderContext.GetFill().IsColorless())
			{
				this.RenderContext.GetFill().SetFillColor(Color.White);
			}
			ShapeRenderer renderer = new ShapeRenderer(ShapeTypes.ShapeKind.AccentBorderCallout3, x, y, width, height, this.RenderContext.GetLine().GetColor(), this.RenderContext.GetLine().GetWidth(), this.RenderContext.GetFill().GetFillColor(), program);
			// Rotation is set on the renderer before the draw call, and text is drawn after the
			// geometry.
			renderer.SetTransform(this.RenderContext.GetRotation());
			renderer.pgyvkqntG(this.Canvas, this.RenderContext, rect);
			base.DrawStyleText();
		}
		static AccentBorderCallout3Shape()
		{
			// There are eleven points. Five trace and close the frame's corners, and six use
			// values near int.MinValue. The last two of those share one x with y at 0 and 21600.
			AccentBorderCallout3Shape.Vertices = new Point[]
			{
				new Point(0, 0),
				new Point(21600, 0),
				new Point(21600, 21600),
				new Point(0, 21600),
				new Point(0, 0),
				new Point(-2147483648, -2147483647),
				new Point(-2147483646, -2147483645),
				new Point(-2147483644, -2147483643),
				new Point(-2147483642, -2147483641),
				new Point(-2147483642, 0),
				new Point(-2147483642, 21600)
			};
			AccentBorderCallout3Shape.Segments = new ushort[]
			{
				4,
				24576,
				32768,
				3,
				43520,
				32768,
				1,
				43520,
				32803
			};
			// The first four sites are the midpoints of the frame's edges, with 10800 being half
			// of 21600.
			AccentBorderCallout3Shape.ConnectionSites = new Point[]
			{
				new Point(10800, 0),
				new Point(0, 10800),
				new Point(10800, 21600),
				new Point(21600, 10800),
				new Point(-2147483648, -2147483647)
			};
			// There are eight guides, one for each id from 327 to 334, in the same order as the
			// adjustment array.
			AccentBorderCallout3Shape.Guides = new GeometryGuide[]
			{
				new GeometryGuide(8192, 327, 0, 0),
				new GeometryGuide(8192, 328, 0, 0),
				new GeometryGuide(8192, 329, 0, 0),
				new GeometryGuide(8192, 330, 0, 0),
				new GeometryGuide(8192, 331, 0, 0),
				new GeometryGuide(8192, 332, 0, 0),
				new GeometryGuide(8192, 333, 0, 0),
				new GeometryGuide(8192, 334, 0, 0)
			};
			// One text rectangle covers the entire 0 to 21600 frame.
			AccentBorderCallout3Shape.TextRectangles = new PointPair[]
			{
				new PointPair(0, 0, 21600, 21600)
			};
		}
	}
}
