/*
 * Renders a BentConnector5 shape by combining a static three-guide program with three adjustment
 * values taken from the style. A ShapeRenderer gets the truncated bounds, line color and width,
 * fill color, rotation and flips, and then pgyvkqntG is called with the canvas.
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

namespace Shapes.Hexagons
{
	internal class HexagonShape : ShapeBase
	{
		private static readonly System.Drawing.Point[] vertices;

		private static readonly ushort[] segments;

		private static readonly GeometryGuide[] guides;

		/// <summary>
		/// Three adjustment values, each 10800 until a render finds adjustments in the style; an
		/// empty list leaves the last stored values in place.
		/// </summary>
		private int[] adjustValues;

		private static readonly System.Drawing.Point[] gluePoints;

		internal HexagonShape(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
			: base(a, b, c, e)
		{
			adjustValues = new int[3] { 10800, 10800, 10800 };
		}

		internal override void Render()
		{
			int x = (int)Style.GetLeft();
			int y = (int)Style.GetTop();
			int cx = (int)Style.GetWidth();
			int cy = (int)Style.GetHeight();
			RectangleF rectangle = new RectangleF(x, y, cx, cy);
			ArrayList adjustments = Style.ShapeAdjustments.Values;
			// Each slot defaults to 10800, so a list that has entries but lacks id 329 gives {a,
			// b, 10800} rather than 0 in the third slot.
			int adjust1 = 10800;
			int adjust2 = 10800;
			int adjust3 = 10800;
			if (adjustments.Count > 0)
			{
				// Ids 327, 328 and 329 map to slots one to three in that order; when an id
				// repeats, the last entry wins.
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
					if (item.GetId() == 329)
					{
						adjust3 = Convert.ToInt32(item.GetValue());
					}
				}
				adjustValues = new int[3] { adjust1, adjust2, adjust3 };
			}
			// The line's color and width and the fill color are read fresh from the style on each
			// call, so style changes show up on the next render.
			ShapeTypes.ShapeKind kind = ShapeTypes.ShapeKind.BentConnector5;
			int left = x;
			int top = y;
			int width = cx;
			int height = cy;
			var fill = Style.GetLine().GetColor();
			var line = Style.GetLine().GetWidth();
			var mode = Style.GetFill().GetFillColor();
			ShapeProgram program = new ShapeProgram(vertices, segments, guides, adjustValues, null, 21600, 21600, int.MinValue, int.MinValue, gluePoints);
			ShapeRenderer renderer = new ShapeRenderer(kind, left, top, width, height, fill, line, mode, program);
			renderer.SetTransform(Style.GetRotation());
			renderer.SetFlipHorizontal(Style.GetFlipHorizontal());
			renderer.SetFlipVertical(Style.GetFlipVertical());
			renderer.pgyvkqntG(Canvas, Style, rectangle);
		}

		static HexagonShape()
		{
			vertices = new System.Drawing.Point[6]
			{
				new System.Drawing.Point(0, 0),
				new System.Drawing.Point(int.MinValue, 0),
				new System.Drawing.Point(int.MinValue, -2147483647),
				new System.Drawing.Point(-2147483646, -2147483647),
				new System.Drawing.Point(-2147483646, 21600),
				new System.Drawing.Point(21600, 21600)
			};
			segments = new ushort[2] { 5, 32768 };
			guides = new GeometryGuide[3]
			{
				new GeometryGuide(8192, 327, 0, 0),
				new GeometryGuide(8192, 328, 0, 0),
				new GeometryGuide(8192, 329, 0, 0)
			};
			gluePoints = new System.Drawing.Point[0];
		}
	}
}
