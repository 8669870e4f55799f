/*
 * Renders a CurvedConnector3 shape from static vertex, segment and guide tables plus one
 * adjustment value read from the style. The style's bounds, line and fill settings, rotation and
 * flips are passed to a ShapeRenderer before pgyvkqntG is called with the canvas.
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

namespace Shapes.Heptagons
{
	internal class HeptagonShape : ShapeBase
	{
		private static readonly System.Drawing.Point[] vertices;

		private static readonly ushort[] segments;

		private static readonly GeometryGuide[] guides;

		private static readonly System.Drawing.Point[] gluePoints;

		/// <summary>
		/// Single-slot adjustment array; Render replaces it on every call, even when the style has
		/// no adjustments.
		/// </summary>
		private int[] adjustValues;

		internal HeptagonShape(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
			: base(a, b, c, e)
		{
			adjustValues = new int[1];
		}

		internal override void Render()
		{
			int x = (int)Style.GetLeft();
			int y = (int)Style.GetTop();
			// Coordinates are truncated to int before they are used for both the renderer bounds
			// and the rectangle.
			int cx = (int)Style.GetWidth();
			int cy = (int)Style.GetHeight();
			RectangleF rectangle = new RectangleF(x, y, cx, cy);
			int adjust1 = 0;
			ArrayList adjustments = Style.ShapeAdjustments.Values;
			if (adjustments.Count > 0)
			{
				// Only the first adjustment is examined: if its id is 327 its value is used,
				// otherwise the slot is 0. A 327 entry at index 1 or later is therefore ignored,
				// and an empty list also gives 0.
				adjust1 = (((ShapeAdjustment)adjustments[0]).GetId() != 327) ? 0 : Convert.ToInt32(((ShapeAdjustment)adjustments[0]).GetValue());
			}
			adjustValues = new int[1] { adjust1 };
			ShapeTypes.ShapeKind kind = ShapeTypes.ShapeKind.CurvedConnector3;
			int left = x;
			int top = y;
			int width = cx;
			int height = cy;
			var fill = Style.GetLine().GetColor();
			var line = Style.GetLine().GetWidth();
			var mode = Style.GetFill().GetFillColor();
			// The static tables come from the static constructor and are shared; only adjustValues
			// changes between renders.
			ShapeProgram program = new ShapeProgram(vertices, segments, guides, adjustValues, null, 21600, 21600, int.MinValue, int.MinValue, gluePoints);
			ShapeRenderer renderer = new ShapeRenderer(kind, left, top, width, height, fill, line, mode, program);
			renderer.SetTransform(Style.GetRotation());
			renderer.SetFlipHorizontal(Style.GetFlipHorizontal());
			renderer.SetFlipVertical(Style.GetFlipVertical());
			renderer.pgyvkqntG(Canvas, Style, rectangle);
		}

		static HeptagonShape()
		{
			vertices = new System.Drawing.Point[7]
			{
				new System.Drawing.Point(0, 0),
				new System.Drawing.Point(int.MinValue, 0),
				new System.Drawing.Point(-2147483647, 5400),
				new System.Drawing.Point(-2147483647, 10800),
				new System.Drawing.Point(-2147483647, 16200),
				new System.Drawing.Point(-2147483646, 21600),
				new System.Drawing.Point(21600, 21600)
			};
			segments = new ushort[2] { 8194, 32768 };
			guides = new GeometryGuide[4]
			{
				new GeometryGuide(8193, 327, 1, 2),
				new GeometryGuide(8192, 327, 0, 0),
				new GeometryGuide(8193, 1027, 1, 2),
				new GeometryGuide(8192, 327, 21600, 0)
			};
			gluePoints = new System.Drawing.Point[0];
		}
	}
}
