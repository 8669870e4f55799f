using System;
using Adjustments;
using App.Geometry;
using App.Geometry.Guides;
using App.Geometry.Points;
using RenderTargets;
using ShapeDrawing;
using EngineCore;
using Styling4;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Shapes.Geometry
{
	/// <summary>
	/// Draws a left bracket from a fixed point and segment program laid out on a 21600 by 21600
	/// grid.
	/// </summary>
	internal class GeometryShape : ShapeBase
	{
		internal GeometryShape(RenderContext canvas, float x, float y, ShapeStyle style) : base(canvas, x, y, style)
		{
			// 1800 is the default first adjust value and is used whenever no adjustment is set.
			this.adjustValues = new int[]
			{
				1800
			};
		}

		internal override void Draw()
		{
			int left = (int)this.RenderContext.GetLeft();
			int top = (int)this.RenderContext.GetTop();
			int width = (int)this.RenderContext.GetWidth();
			int height = (int)this.RenderContext.GetHeight();
			RectangleF bounds = new RectangleF((float)left, (float)top, (float)width, (float)height);
			this.Canvas.GetSmoothingMode();
			this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			// Only the first adjustment is read; any later ones are ignored.
			int adjustValue = 0;
			bool flag = this.RenderContext.ShapeAdjustments.Items.Count > 0;
			if (flag)
			{
				adjustValue = Convert.ToInt32(((ShapeAdjustment)this.RenderContext.ShapeAdjustments.Items[0]).GetValue());
				this.adjustValues = new int[]
				{
					adjustValue
				};
			}
			else
			{
				// The default is set again on every draw, so an adjustment that was removed does
				// not stay in effect from an earlier draw.
				this.adjustValues = new int[]
				{
					1800
				};
			}
			// The grid is 21600 by 21600; both int.MinValue arguments are passed as they stand.
			ShapeProgram shapeProgram = new ShapeProgram(GeometryShape.vertices, GeometryShape.segments, GeometryShape.formulas, this.adjustValues, GeometryShape.textRectangles, 21600, 21600, int.MinValue, int.MinValue, GeometryShape.connectionPoints);
			bool flag2 = this.RenderContext.GetFill().IsColorless();
			// When this check holds, the colour is set to white before the renderer reads it on
			// the next line.
			if (flag2)
			{
				this.RenderContext.GetFill().SetFillColor(Color.White);
			}
			ShapeRenderer shapeRenderer = new ShapeRenderer(ShapeTypes.ShapeKind.leftBracket, left, top, width, height, this.RenderContext.GetLine().GetFillColor(), this.RenderContext.GetLine().GetLineWidth(), this.RenderContext.GetFill().GetFillColor(), shapeProgram);
			shapeRenderer.SetTransform(this.RenderContext.GetRotation());
			shapeRenderer.pgyvkqntG(this.Canvas, this.RenderContext, bounds);
		}

		/// <summary>
		/// The outline is stored twice, in the same order, so each copy can be matched to its own
		/// segment run. Very large negative coordinates point to guide results rather than fixed
		/// positions.
		/// </summary>
		private static readonly Point[] vertices = new Point[]
		{
			new Point(21600, 0),
			new Point(10800, 0),
			new Point(0, -2147483645),
			new Point(0, -2147483647),
			new Point(0, -2147483646),
			new Point(0, -2147483644),
			new Point(10800, 21600),
			new Point(21600, 21600),
			new Point(21600, 0),
			new Point(21600, 0),
			new Point(10800, 0),
			new Point(0, -2147483645),
			new Point(0, -2147483647),
			new Point(0, -2147483646),
			new Point(0, -2147483644),
			new Point(10800, 21600),
			new Point(21600, 21600)
		};

		private static readonly ushort[] segments = new ushort[]
		{
			8193,
			1,
			8193,
			1,
			24576,
			32788,
			8193,
			1,
			8193,
			32768
		};

		private static readonly Point[] connectionPoints = new Point[]
		{
			new Point(21600, 0),
			new Point(0, 10800),
			new Point(21600, 21600)
		};

		/// <summary>
		/// Formulas are evaluated in order, and later ones read earlier results, so inserting or
		/// reordering entries changes every reference.
		/// </summary>
		private static readonly GeometryGuide[] formulas = new GeometryGuide[]
		{
			new GeometryGuide(8193, 327, 1, 2),
			new GeometryGuide(8192, 327, 0, 0),
			new GeometryGuide(32768, 21600, 0, 327),
			new GeometryGuide(8192, 1024, 0, 0),
			new GeometryGuide(32768, 21600, 0, 1024)
		};

		private int[] adjustValues;

		private static readonly PointPair[] textRectangles = new PointPair[]
		{
			new PointPair(new Point(6350, -2147483645), new Point(21600, -2147483644))
		};
	}
}
