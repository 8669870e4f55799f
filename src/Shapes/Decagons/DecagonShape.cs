/*
 * Builds and renders a CurvedConnector4 shape. The static constructor builds the vertex, segment,
 * guide and glue tables once, and every instance shares them. Render combines those tables with
 * two adjustment values from the style into a ShapeProgram. It then gives the program to a
 * ShapeRenderer along with the style's bounds, line color and width, and fill color. Rotation and
 * flips are set on the renderer before pgyvkqntG is called with the canvas.
 */
using System;
using System.Collections;
using System.Drawing;
using Adjustments;
using App.Geometry;
using App.Geometry.Guides;
using ShapeDrawing;
using EngineCore;
using ShapeTypes;
using Styling4;

namespace Shapes.Decagons
{
	internal class DecagonShape : ShapeBase
	{
		private static readonly System.Drawing.Point[] vertices;

		private static readonly ushort[] segments;

		private static readonly GeometryGuide[] guides;

		private static readonly System.Drawing.Point[] gluePoints;

		/// <summary>
		/// Holds two adjustment values and starts as {0, 0}. Render replaces it only when the style
		/// lists adjustments, so an empty list keeps whatever the previous Render stored.
		/// </summary>
		private int[] adjustValues;

		internal DecagonShape(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
			: base(a, b, c, e)
		{
			adjustValues = new int[2];
		}

		internal override void Render()
		{
			// Bounds are truncated to whole numbers, so a left of 10.7 becomes 10 for both the
			// renderer and the rectangle.
			int x = (int)Style.GetLeft();
			int y = (int)Style.GetTop();
			int cx = (int)Style.GetWidth();
			int cy = (int)Style.GetHeight();
			RectangleF rectangle = new RectangleF(x, y, cx, cy);
			ArrayList adjustments = Style.ShapeAdjustments.Values;
			int adjust1 = 0;
			int adjust2 = 0;
			if (adjustments.Count > 0)
			{
				// Id 327 fills the first slot and 328 the second, and other ids are ignored. A
				// later duplicate overrides an earlier one, and a missing id leaves its slot at 0.
				foreach (ShapeAdjustment item in adjustments)
				{
					if (item.GetId() == 327)
					{
						adjust1 = Convert.ToInt32(item.GetValue());
					}
					if (item.GetId() == 328)
					{
						adjust2 = Convert.ToInt32(item.GetValue());
					}
				}
				adjustValues = new int[2] { adjust1, adjust2 };
			}
			ShapeTypes.ShapeKind kind = ShapeTypes.ShapeKind.CurvedConnector4;
			int left = x;
			int top = y;
			int width = cx;
			int height = cy;
			var fill = Style.GetLine().GetColor();
			var line = Style.GetLine().GetWidth();
			var mode = Style.GetFill().GetFillColor();
			// Each instance passes the same static tables; only the adjustment array can differ
			// between shapes.
			ShapeProgram program = new ShapeProgram(vertices, segments, guides, adjustValues, null, 21600, 21600, int.MinValue, int.MinValue, gluePoints);
			ShapeRenderer renderer = new ShapeRenderer(kind, left, top, width, height, fill, line, mode, program);
			renderer.SetTransform(Style.GetRotation());
			renderer.SetFlipHorizontal(Style.GetFlipHorizontal());
			renderer.SetFlipVertical(Style.GetFlipVertical());
			renderer.pgyvkqntG(Canvas, Style, rectangle);
		}

		static DecagonShape()
		{
			vertices = new System.Drawing.Point[10]
			{
				new System.Drawing.Point(0, 0),
				new System.Drawing.Point(int.MinValue, 0),
				new System.Drawing.Point(-2147483647, -2147483646),
				new System.Drawing.Point(-2147483647, -2147483645),
				new System.Drawing.Point(-2147483647, -2147483644),
				new System.Drawing.Point(-2147483643, -2147483642),
				new System.Drawing.Point(-2147483641, -2147483642),
				new System.Drawing.Point(-2147483640, -2147483642),
				new System.Drawing.Point(21600, -2147483639),
				new System.Drawing.Point(21600, 21600)
			};
			segments = new ushort[2] { 8195, 32768 };
			guides = new GeometryGuide[10]
			{
				new GeometryGuide(8193, 327, 1, 2),
				new GeometryGuide(8192, 327, 0, 0),
				new GeometryGuide(8193, 328, 1, 4),
				new GeometryGuide(8193, 328, 1, 2),
				new GeometryGuide(8193, 328, 3, 4),
				new GeometryGuide(24578, 327, 1031, 0),
				new GeometryGuide(8192, 328, 0, 0),
				new GeometryGuide(8194, 327, 21600, 0),
				new GeometryGuide(8194, 1031, 21600, 0),
				new GeometryGuide(8194, 328, 21600, 0)
			};
			gluePoints = new System.Drawing.Point[0];
		}
	}
}
