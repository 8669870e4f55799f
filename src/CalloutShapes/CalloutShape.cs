/*
 * Renders a callout shape from static geometry tables plus four adjustable values. The static
 * constructor builds the vertex, segment, connection-site, guide and text-rectangle tables once.
 * Render reads the context's bounds, overrides the defaults with adjustments whose ids are 327 to
 * 330, and builds a ShapeProgram from the tables. A ShapeRenderer then draws that program with the
 * context's line, fill and rotation, after which the base class draws the text.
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

namespace CalloutShapes
{
	internal class CalloutShape : ShapeBase
	{
		private static readonly Point[] Vertices;
		private static readonly ushort[] Segments;
		private static readonly Point[] ConnectionSites;
		private static readonly GeometryGuide[] Guides;
		/// <summary>
		/// Four values, in the order of ids 327 to 330. The constructor sets them, and Render
		/// rebuilds the array whenever the adjustment list is non-empty.
		/// </summary>
		private int[] adjustValues;
		private static readonly PointPair[] TextRectangles;
		internal CalloutShape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
		{
			this.adjustValues = new int[]
			{
				-8280,
				24300,
				-1800,
				4050
			};
		}
		internal override void Render()
		{
			// Truncating casts mean a width of 99.9 becomes 99 for both the rectangle and the
			// renderer.
			int x = (int)this.RenderContext.GetLeft();
			int y = (int)this.RenderContext.GetTop();
			int width = (int)this.RenderContext.GetWidth();
			int height = (int)this.RenderContext.GetHeight();
			RectangleF rect = new RectangleF((float)x, (float)y, (float)width, (float)height);
			this.Canvas.GetSmoothingMode();
			this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			ArrayList adjustments = this.RenderContext.ShapeAdjustments.Values;
			// The defaults are re-read on every call. If the list holds only id 329, the result is
			// -8280, 24300, the new value and 4050, with no earlier overrides kept.
			int adjust1 = -8280;
			int adjust2 = 24300;
			int adjust3 = -1800;
			int adjust4 = 4050;
			// An empty list skips the merge and leaves the stored array unchanged.
			if (this.RenderContext.ShapeAdjustments.Values.Count > 0)
			{
				foreach (object current in adjustments)
				{
					ShapeAdjustment adjustment = (ShapeAdjustment)current;
					// None of the ifs break the loop, so a repeated id takes its last value. The
					// cast to ShapeAdjustment expects every list entry to be one. A double value
					// is rounded to the nearest integer, with ties going to even.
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
			// The vertex table spans 0 to 21600 on each axis, which matches the two 21600
			// arguments.
			App.Geometry.ShapeProgram program = new App.Geometry.ShapeProgram(CalloutShape.Vertices, CalloutShape.Segments, CalloutShape.Guides, this.adjustValues, CalloutShape.TextRectangles, 21600, 21600, -2147483648, -2147483648, CalloutShape.ConnectionSites);
			// A colorless fill is given White before the renderer's constructor reads the fill
			// color.
			if (this.RenderContext.GetFill().IsColorless())
			{
				this.RenderContext.GetFill().SetFillColor(Color.White);
			}
			ShapeRenderer renderer = new ShapeRenderer(ShapeTypes.ShapeKind.AccentBorderCallout1, x, y, width, height, this.RenderContext.GetLine().GetColor(), this.RenderContext.GetLine().GetWidth(), this.RenderContext.GetFill().GetFillColor(), program);
			// Rotation is applied to the renderer before it draws. Style text is drawn after the
			// geometry.
			renderer.SetTransform(this.RenderContext.GetRotation());
			renderer.pgyvkqntG(this.Canvas, this.RenderContext, rect);
			base.DrawStyleText();
		}
		static CalloutShape()
		{
			// The first five points go round the frame's corners and back to 0,0. The remaining
			// four use values near int.MinValue, and the last two share an x with y at 0 and
			// 21600.
			CalloutShape.Vertices = new Point[]
			{
				new Point(0, 0),
				new Point(21600, 0),
				new Point(21600, 21600),
				new Point(0, 21600),
				new Point(0, 0),
				new Point(-2147483648, -2147483647),
				new Point(-2147483646, -2147483645),
				new Point(-2147483646, 0),
				new Point(-2147483646, 21600)
			};
			CalloutShape.Segments = new ushort[]
			{
				4,
				24576,
				32768,
				1,
				43520,
				32768,
				1,
				43520,
				32803
			};
			// The first four sites are the edge midpoints of the 0 to 21600 frame.
			CalloutShape.ConnectionSites = new Point[]
			{
				new Point(10800, 0),
				new Point(0, 10800),
				new Point(10800, 21600),
				new Point(21600, 10800),
				new Point(-2147483648, -2147483647)
			};
			// There are eight guides, for ids 327 to 334 in order, even though this shape reads
			// only four adjustments.
			CalloutShape.Guides = new GeometryGuide[]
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
			// One text rectangle covers the full frame.
			CalloutShape.TextRectangles = new PointPair[]
			{
				new PointPair(0, 0, 21600, 21600)
			};
		}
	}
}
