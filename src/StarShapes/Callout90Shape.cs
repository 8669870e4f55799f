/*
 * Draws a callout shape from fixed static geometry and four adjustable values. The tables are
 * built once in the static constructor. On each Render call, the adjustments with ids 327 to 330
 * override the defaults, and the tables and values become a ShapeProgram. A ShapeRenderer draws
 * that program using the context's line, fill and rotation, and the base class adds the text
 * afterwards.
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

namespace StarShapes
{
	internal class Callout90Shape : ShapeBase
	{
		private static readonly Point[] Vertices;
		private static readonly ushort[] Segments;
		private static readonly Point[] ConnectionSites;
		private static readonly GeometryGuide[] Guides;
		/// <summary>
		/// Four values for ids 327 to 330. They start at the constructor defaults and are replaced
		/// whenever Render sees a non-empty adjustment list.
		/// </summary>
		private int[] adjustValues;
		private static readonly PointPair[] TextRectangles;
		internal Callout90Shape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
		{
			this.adjustValues = new int[]
			{
				-1800,
				24300,
				-1800,
				4050
			};
		}
		internal override void Render()
		{
			// The int casts truncate the position and size, so a top of 5.9 becomes 5.
			int x = (int)this.RenderContext.GetLeft();
			int y = (int)this.RenderContext.GetTop();
			int width = (int)this.RenderContext.GetWidth();
			int height = (int)this.RenderContext.GetHeight();
			RectangleF rect = new RectangleF((float)x, (float)y, (float)width, (float)height);
			this.Canvas.GetSmoothingMode();
			this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			ArrayList adjustments = this.RenderContext.ShapeAdjustments.Values;
			// These defaults reset on every call. With a list containing only id 330, the array
			// becomes -1800, 24300, -1800 and the new value.
			int adjust1 = -1800;
			int adjust2 = 24300;
			int adjust3 = -1800;
			int adjust4 = 4050;
			// With no adjustments, the stored array is kept as the constructor or a previous call
			// left it.
			if (this.RenderContext.ShapeAdjustments.Values.Count > 0)
			{
				foreach (object current in adjustments)
				{
					ShapeAdjustment adjustment = (ShapeAdjustment)current;
					// The loop does not stop at a match, so the last entry with a given id wins.
					// Unmatched ids are ignored, and fractional double values are rounded, with
					// ties going to even.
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
				}
				this.adjustValues = new int[]
				{
					adjust1,
					adjust2,
					adjust3,
					adjust4
				};
			}
			// The two 21600 arguments match the 0 to 21600 span of the vertex table.
			App.Geometry.ShapeProgram program = new App.Geometry.ShapeProgram(Callout90Shape.Vertices, Callout90Shape.Segments, Callout90Shape.Guides, this.adjustValues, Callout90Shape.TextRectangles, 21600, 21600, -2147483648, -2147483648, Callout90Shape.ConnectionSites);
			// A colorless fill is set to White before the renderer reads the fill color.
			if (this.RenderContext.GetFill().IsColorless())
			{
				this.RenderContext.GetFill().SetFillColor(Color.White);
			}
			ShapeRenderer renderer = new ShapeRenderer(ShapeTypes.ShapeKind.Callout90, x, y, width, height, this.RenderContext.GetLine().GetColor(), this.RenderContext.GetLine().GetWidth(), this.RenderContext.GetFill().GetFillColor(), program);
			// Rotation is set before the draw call, and text is drawn after the geometry.
			renderer.SetTransform(this.RenderContext.GetRotation());
			renderer.pgyvkqntG(this.Canvas, this.RenderContext, rect);
			base.DrawStyleText();
		}
		static Callout90Shape()
		{
			// There are seven points. Five trace and close the frame's corners, and two use values
			// near int.MinValue that are passed to ShapeProgram as they are.
			Callout90Shape.Vertices = new Point[]
			{
				new Point(0, 0),
				new Point(21600, 0),
				new Point(21600, 21600),
				new Point(0, 21600),
				new Point(0, 0),
				new Point(-2147483648, -2147483647),
				new Point(-2147483646, -2147483645)
			};
			Callout90Shape.Segments = new ushort[]
			{
				4,
				24576,
				32784,
				1,
				43520,
				32768
			};
			// The first four sites are the midpoints of the frame's four edges, since 10800 is
			// half of 21600.
			Callout90Shape.ConnectionSites = new Point[]
			{
				new Point(10800, 0),
				new Point(0, 10800),
				new Point(10800, 21600),
				new Point(21600, 10800),
				new Point(-2147483648, -2147483647)
			};
			// There are eight guides, for ids 327 to 334 in order, while Render reads only the
			// first four ids.
			Callout90Shape.Guides = new GeometryGuide[]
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
			// The text rectangle is the whole 0 to 21600 frame.
			Callout90Shape.TextRectangles = new PointPair[]
			{
				new PointPair(0, 0, 21600, 21600)
			};
		}
	}
}
