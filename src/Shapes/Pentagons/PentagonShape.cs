/*
 * Renders a BentConnector4 shape by putting a static five-vertex path, two guides and two
 * adjustment values from the style into a ShapeProgram. The program goes to a ShapeRenderer with
 * the style's bounds, line, fill, rotation and flips before pgyvkqntG is called.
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

namespace Shapes.Pentagons
{
	internal class PentagonShape : ShapeBase
	{
		private static readonly System.Drawing.Point[] vertices;

		private static readonly ushort[] segments;

		private static readonly System.Drawing.Point[] gluePoints;

		private static readonly GeometryGuide[] guides;

		/// <summary>
		/// Two adjustment values, starting at 10800 each and replaced only when the style supplies
		/// at least one adjustment.
		/// </summary>
		private int[] adjustValues;

		internal PentagonShape(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
			: base(a, b, c, e)
		{
			adjustValues = new int[2] { 10800, 10800 };
		}

		internal override void Render()
		{
			// Truncation to int drops fractional positions and sizes, so a width of 99.9 becomes
			// 99.
			int x = (int)Style.GetLeft();
			int y = (int)Style.GetTop();
			int cx = (int)Style.GetWidth();
			int cy = (int)Style.GetHeight();
			RectangleF rectangle = new RectangleF(x, y, cx, cy);
			ArrayList adjustments = Style.ShapeAdjustments.Values;
			int adjust1 = 10800;
			int adjust2 = 10800;
			if (adjustments.Count > 0)
			{
				// Entries with id 327 or 328 fill the first or second slot and other ids are
				// skipped. Unmatched slots keep 10800, and duplicates resolve to the last one.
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
			ShapeTypes.ShapeKind kind = ShapeTypes.ShapeKind.BentConnector4;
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

		static PentagonShape()
		{
			vertices = new System.Drawing.Point[5]
			{
				new System.Drawing.Point(0, 0),
				new System.Drawing.Point(int.MinValue, 0),
				new System.Drawing.Point(int.MinValue, -2147483647),
				new System.Drawing.Point(21600, -2147483647),
				new System.Drawing.Point(21600, 21600)
			};
			segments = new ushort[2] { 4, 32768 };
			// The glue table is empty but is still passed to ShapeProgram as an array, not null.
			gluePoints = new System.Drawing.Point[0];
			guides = new GeometryGuide[2]
			{
				new GeometryGuide(8192, 327, 0, 0),
				new GeometryGuide(8192, 328, 0, 0)
			};
		}
	}
}
