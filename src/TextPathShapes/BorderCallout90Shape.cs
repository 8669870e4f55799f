/*
 * Renders a callout shape from static geometry tables and four adjustable values. The static
 * constructor fills the tables once. Render then takes the context's bounds, lays adjustments with
 * ids 327 to 330 over the defaults, and wraps everything in a ShapeProgram. A ShapeRenderer draws
 * the program with the context's line color, line width, fill and rotation, and the base class
 * draws the text last.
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

namespace TextPathShapes
{
	internal class BorderCallout90Shape : ShapeBase
	{
		private static readonly Point[] Vertices;
		private static readonly ushort[] Segments;
		private static readonly Point[] ConnectionSites;
		private static readonly GeometryGuide[] Guides;
		/// <summary>
		/// Holds values for ids 327 to 330 in that order. The constructor sets the defaults, and
		/// the array is swapped for a new one whenever Render finds adjustments.
		/// </summary>
		private int[] adjustValues;
		private static readonly PointPair[] TextRectangles;
		internal BorderCallout90Shape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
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
			// The bounds are truncated, not rounded, so a height of 40.6 becomes 40.
			int x = (int)this.RenderContext.GetLeft();
			int y = (int)this.RenderContext.GetTop();
			int width = (int)this.RenderContext.GetWidth();
			int height = (int)this.RenderContext.GetHeight();
			RectangleF rect = new RectangleF((float)x, (float)y, (float)width, (float)height);
			this.Canvas.GetSmoothingMode();
			this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			ArrayList adjustments = this.RenderContext.ShapeAdjustments.Values;
			// The locals restart at the defaults on each call. An id absent from the list goes
			// back to its default even if an earlier render overrode it.
			int adjust1 = -1800;
			int adjust2 = 24300;
			int adjust3 = -1800;
			int adjust4 = 4050;
			// An empty adjustment list leaves the stored array untouched.
			if (this.RenderContext.ShapeAdjustments.Values.Count > 0)
			{
				foreach (object current in adjustments)
				{
					ShapeAdjustment adjustment = (ShapeAdjustment)current;
					// There is no break after a match, so for a duplicated id the later value is
					// kept. Other ids fall through every test. A double value is rounded to the
					// nearest integer, with ties going to even.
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
			// The vertex frame spans 0 to 21600 on both axes, which is the size given by the two
			// 21600 arguments.
			App.Geometry.ShapeProgram program = new App.Geometry.ShapeProgram(BorderCallout90Shape.Vertices, BorderCallout90Shape.Segments, BorderCallout90Shape.Guides, this.adjustValues, BorderCallout90Shape.TextRectangles, 21600, 21600, -2147483648, -2147483648, BorderCallout90Shape.ConnectionSites);
			// A colorless fill becomes White before the renderer's constructor reads it.
			if (this.RenderContext.GetFill().IsColorless())
			{
				this.RenderContext.GetFill().SetFillColor(Color.White);
			}
			ShapeRenderer renderer = new ShapeRenderer(ShapeTypes.ShapeKind.BorderCallout90, x, y, width, height, this.RenderContext.GetLine().GetColor(), this.RenderContext.GetLine().GetWidth(), this.RenderContext.GetFill().GetFillColor(), program);
			// Rotation reaches the renderer before it draws, and the style text is drawn after it.
			renderer.SetTransform(this.RenderContext.GetRotation());
			renderer.pgyvkqntG(this.Canvas, this.RenderContext, rect);
			base.DrawStyleText();
		}
		static BorderCallout90Shape()
		{
			// The corners of the 0 to 21600 frame come first and close back at 0,0. They are
			// followed by two points whose coordinates are near int.MinValue.
			BorderCallout90Shape.Vertices = new Point[]
			{
				new Point(0, 0),
				new Point(21600, 0),
				new Point(21600, 21600),
				new Point(0, 21600),
				new Point(0, 0),
				new Point(-2147483648, -2147483647),
				new Point(-2147483646, -2147483645)
			};
			BorderCallout90Shape.Segments = new ushort[]
			{
				4,
				24576,
				32768,
				1,
				43520,
				32768
			};
			// The first four sites sit at the centers of the top, left, bottom and right edges.
			BorderCallout90Shape.ConnectionSites = new Point[]
			{
				new Point(10800, 0),
				new Point(0, 10800),
				new Point(10800, 21600),
				new Point(21600, 10800),
				new Point(-2147483648, -2147483647)
			};
			// There are eight guide entries, one per id from 327 to 334. All have the same first
			// argument and zeros in the last two.
			BorderCallout90Shape.Guides = new GeometryGuide[]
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
			// A single text rectangle spans the full frame.
			BorderCallout90Shape.TextRectangles = new PointPair[]
			{
				new PointPair(0, 0, 21600, 21600)
			};
		}
	}
}
