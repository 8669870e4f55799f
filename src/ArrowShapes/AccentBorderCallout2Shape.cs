/*
 * Draws one callout shape from geometry tables kept in static fields and filled once by the static
 * constructor. Each Render call reads the context's bounds, lays any adjustments with ids 327 to
 * 332 over six defaults, and hands the tables plus those six values to a ShapeProgram. A
 * ShapeRenderer then draws that program using the context's line color, line width, fill color and
 * rotation. The base class draws the style text as the final step.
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

namespace ArrowShapes
{
	internal partial class AccentBorderCallout2Shape : ShapeBase
	{
		private static readonly Point[] Vertices;
		private static readonly ushort[] Segments;
		private static readonly Point[] ConnectionSites;
		private static readonly GeometryGuide[] Guides;
		/// <summary>
		/// Six adjustment values in the order of ids 327 to 332. The constructor sets the defaults,
		/// and each Render call that finds any adjustments replaces the whole array.
		/// </summary>
		private int[] adjustValues;
		private static readonly PointPair[] TextRectangles;
		internal AccentBorderCallout2Shape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
		{
			this.adjustValues = new int[]
			{
				-10080,
				24300,
				-3600,
				4050,
				-1800,
				4050
			};
		}
		internal override void Render()
		{
			// The int casts truncate the bounds toward zero, so a left of 10.7 becomes 10. Both
			// the rectangle and the renderer use these whole-number values.
			int x = (int)this.RenderContext.GetLeft();
			int y = (int)this.RenderContext.GetTop();
			int width = (int)this.RenderContext.GetWidth();
			int height = (int)this.RenderContext.GetHeight();
			RectangleF rect = new RectangleF((float)x, (float)y, (float)width, (float)height);
			this.Canvas.GetSmoothingMode();
			this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			ArrayList adjustments = this.RenderContext.ShapeAdjustments.Values;
			// These locals restart at the defaults on every call. An id missing from the list
			// therefore reverts to its default rather than keeping a value stored by an earlier
			// render.
			int adjust1 = -10080;
			int adjust2 = 24300;
			int adjust3 = -3600;
			int adjust4 = 4050;
			int adjust5 = -1800;
			int adjust6 = 4050;
			// When the list is empty, adjustValues is left as it is. It keeps the constructor
			// defaults or whatever an earlier call stored.
			if (this.RenderContext.ShapeAdjustments.Values.Count > 0)
			{
				foreach (object current in adjustments)
				{
					ShapeAdjustment adjustment = (ShapeAdjustment)current;
					// The ids are tested with separate ifs and the loop never breaks, so when an
					// id appears twice the later entry wins. Entries with other ids are ignored.
					// If the value is a double, Convert.ToInt32 rounds it to the nearest integer
					// with ties going to even, so 4050.5 becomes 4050.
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
				}
				this.adjustValues = new int[]
				{
					adjust1,
					adjust2,
					adjust3,
					adjust4,
					adjust5,
					adjust6
				};
			}
			// The two 21600 arguments match the extent of the vertex table, whose frame runs from
			// 0 to 21600 on both axes.
			App.Geometry.ShapeProgram program = new App.Geometry.ShapeProgram(AccentBorderCallout2Shape.Vertices, AccentBorderCallout2Shape.Segments, AccentBorderCallout2Shape.Guides, this.adjustValues, AccentBorderCallout2Shape.TextRectangles, 21600, 21600, -2147483648, -2147483648, AccentBorderCallout2Shape.ConnectionSites);
			// A colorless fill is set to White before the renderer's constructor reads the fill
			// color on the next call.
			if (this.RenderContext.GetFill().IsColorless())
			{
				this.RenderContext.GetFill().SetFillColor(Color.White);
			}
			ShapeRenderer renderer = new ShapeRenderer(ShapeTypes.ShapeKind.AccentBorderCallout2, x, y, width, height, this.RenderContext.GetLine().GetColor(), this.RenderContext.GetLine().GetWidth(), this.RenderContext.GetFill().GetFillColor(), program);
			// Rotation is handed to the renderer before the draw call. The style text follows only
			// after the geometry has been drawn.
			renderer.SetTransform(this.RenderContext.GetRotation());
			renderer.pgyvkqntG(this.Canvas, this.RenderContext, rect);
			base.DrawStyleText();
		}
		static AccentBorderCallout2Shape()
		{
			// The first five points trace the corners of the 0 to 21600 frame and close back at
			// 0,0. The rest use values near int.MinValue, and the last two share one x with y at 0
			// and 21600.
			AccentBorderCallout2Shape.Vertices = new Point[]
			{
				new Point(0, 0),
				new Point(21600, 0),
				new Point(21600, 21600),
				new Point(0, 21600),
				new Point(0, 0),
				new Point(-2147483648, -2147483647),
				new Point(-2147483646, -2147483645),
				new Point(-2147483644, -2147483643),
				new Point(-2147483644, 0),
				new Point(-2147483644, 21600)
			};
			AccentBorderCallout2Shape.Segments = new ushort[]
			{
				4,
				24576,
				32768,
				2,
				43520,
				32768,
				1,
				43520,
				32803
			};
			// The first four sites sit at the midpoints of the frame's top, left, bottom and right
			// edges, since 10800 is half of 21600.
			AccentBorderCallout2Shape.ConnectionSites = new Point[]
			{
				new Point(10800, 0),
				new Point(0, 10800),
				new Point(10800, 21600),
				new Point(21600, 10800),
				new Point(-2147483648, -2147483647)
			};
			// There are eight guide entries, one for each id from 327 to 334 in order. All of them
			// have the same first argument and zeros in the last two.
			AccentBorderCallout2Shape.Guides = new GeometryGuide[]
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
			// A single text rectangle covers the whole 0 to 21600 frame.
			AccentBorderCallout2Shape.TextRectangles = new PointPair[]
			{
				new PointPair(0, 0, 21600, 21600)
			};
		}
	}
}
