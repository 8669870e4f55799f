/*
 * Draws a bracket-pair shape by feeding static geometry tables and one adjustment value into a
 * ShapeProgram, which a ShapeRenderer then draws over the context's bounds. The static constructor
 * builds the vertex, segment, guide, connection-point and text-rectangle tables once, and every
 * instance shares them. The per-instance adjustValues array is rebuilt on every Draw from the
 * context's first adjustment before the program is built. Text is drawn over the shape afterwards.
 */
using ShapeDrawing;
using ChartGraphics;
using System.Drawing;
using System;
using System.Drawing.Drawing2D;
using EngineCore;
using RenderTargets;
using Styling4;
using Adjustments;
using App.Geometry;
using App.Geometry.Guides;
using App.Geometry.Points;

namespace App.Shapes.Banner
{
	internal class BracketPairShape : ShapeBase
	{
		private static readonly Point[] vertices;
		private static readonly ushort[] segments;
		private static readonly Point[] connectionPoints;
		private static readonly GeometryGuide[] formulas;
		/// <summary>
		/// Holds the one adjustment value passed to ShapeProgram; both Draw branches assign a new
		/// array, so a value from an earlier Draw never carries into the next.
		/// </summary>
		private int[] adjustValues;
		private static readonly PointPair[] textRects;

		internal BracketPairShape(RenderContext canvas, float x, float y, ShapeStyle style)
			: base(canvas, x, y, style)
		{
			// The constructor default is 3600, and Draw falls back to 3600 when there is no
			// adjustment.
			this.adjustValues = new int[1] {3600};
		}

		internal override void Draw()
		{
			// Bounds are truncated to whole pixels, and the same truncated values feed both the
			// renderer's position and destRect, so the two agree.
			int left = (int)this.RenderContext.GetLeft();
			int top = (int)this.RenderContext.GetTop();
			int width = (int)this.RenderContext.GetWidth();
			int height = (int)this.RenderContext.GetHeight();
			RectangleF destRect = new RectangleF((float)left, (float)top, (float)width, (float)height);
			this.Canvas.GetSmoothingMode();
			this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			int num = 0;
			// Only the first adjustment is read and any further ones are ignored; Convert.ToInt32
			// throws if the value can't be converted to an int.
			if (this.RenderContext.ShapeAdjustments.Values.Count > 0)
			{
				num = Convert.ToInt32(((ShapeAdjustment)this.RenderContext.ShapeAdjustments.Values[0]).GetValue());
				this.adjustValues = new int[1] {num};
			}
			else
			{
				this.adjustValues = new int[1] {3600};
			}
			// The 21600, 21600 pair gives the frame the static tables are written in, which is why
			// the connection points sit at 10800.
			ShapeProgram handleCollection = new ShapeProgram(vertices, segments, formulas, this.adjustValues, textRects, 21600, 21600, int.MinValue, int.MinValue, connectionPoints);
			// A colorless fill is replaced by white on the context's own fill before its color is
			// read for the renderer.
			if (this.RenderContext.GetFill().IsColorless())
			{
				this.RenderContext.GetFill().SetFillColor(Color.White);
			}
			ShapeRenderer geometryMapPathProvider = new ShapeRenderer(ShapeTypes.ShapeKind.BracketPair, left, top, width, height, this.RenderContext.GetLine().GetColor(), this.RenderContext.GetLine().GetWidth(), this.RenderContext.GetFill().GetFillColor(), handleCollection);
			// Rotation is set before pgyvkqntG is called so it applies to the shape drawn there.
			geometryMapPathProvider.SetTransform(this.RenderContext.GetRotation());
			geometryMapPathProvider.pgyvkqntG(this.Canvas, this.RenderContext, destRect);
			// Text comes after the shape so it sits on top of the bracket lines.
			base.DrawText();
		}

		/// <summary>
		/// Runs once for the type before any instance is created, so all instances share these
		/// tables.
		/// </summary>
		static BracketPairShape()
		{
			// Entries 9 through 16 repeat entries 0 through 7, and entry 8 repeats entry 0; the
			// segment table decides how the entries are joined.
			vertices = new Point[17] {
				new Point(int.MinValue, 0),
				new Point(0, -2147483647),
				new Point(0, -2147483646),
				new Point(int.MinValue, 21600),
				new Point(-2147483645, 21600),
				new Point(21600, -2147483646),
				new Point(21600, -2147483647),
				new Point(-2147483645, 0),
				new Point(int.MinValue, 0),
				new Point(int.MinValue, 0),
				new Point(0, -2147483647),
				new Point(0, -2147483646),
				new Point(int.MinValue, 21600),
				new Point(-2147483645, 21600),
				new Point(21600, -2147483646),
				new Point(21600, -2147483647),
				new Point(-2147483645, 0)
			};
			segments = new ushort[18] {
				42753, 
				1, 
				43009, 
				1, 
				42753, 
				1, 
				43009, 
				1, 
				24576, 
				33044, 
				42753, 
				1, 
				43009, 
				32768, 
				42753, 
				1, 
				43009, 
				32768
			};
			// One connection point at the midpoint of each edge of the 21600 frame, in the order
			// top, left, bottom, right.
			connectionPoints = new Point[4] {
				new Point(10800, 0),
				new Point(0, 10800),
				new Point(10800, 21600),
				new Point(21600, 10800)
			};
			formulas = new GeometryGuide[16] {
				new GeometryGuide(24576, 320, 327, 0),
				new GeometryGuide(24576, 321, 327, 0),
				new GeometryGuide(40960, 323, 0, 327),
				new GeometryGuide(40960, 322, 0, 327),
				new GeometryGuide(8322, 327, 0, 450),
				new GeometryGuide(8192, 1028, 0, 10800),
				new GeometryGuide(32768, 0, 0, 327),
				new GeometryGuide(40960, 1030, 0, 1029),
				new GeometryGuide(40960, 320, 0, 1031),
				new GeometryGuide(40960, 321, 0, 1031),
				new GeometryGuide(24576, 322, 1031, 0),
				new GeometryGuide(24576, 323, 1031, 0),
				new GeometryGuide(40960, 320, 0, 1029),
				new GeometryGuide(40960, 321, 0, 1029),
				new GeometryGuide(24576, 322, 1029, 0),
				new GeometryGuide(24576, 323, 1029, 0)
			};
			// A single text rectangle, given as one pair of points.
			textRects = new PointPair[1] {
				new PointPair(new Point(-2147483640, -2147483639), new Point(-2147483638, -2147483637))
			};
		}
	}
}
