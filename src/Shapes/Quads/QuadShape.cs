/*
 * Renders a CurvedConnector2 shape from a fixed four-vertex path with no guides, adjustments or
 * text rectangles. The result depends only on the style's bounds, line and fill settings, rotation
 * and flips.
 */
using System.Drawing;
using App.Geometry;
using App.Geometry.Guides;
using App.Geometry.Points;
using ShapeDrawing;
using EngineCore;
using ShapeTypes;
using Styling4;

namespace Shapes.Quads
{
	internal class QuadShape : ShapeBase
	{
		private static readonly System.Drawing.Point[] vertices;

		private static readonly ushort[] segments;

		private static readonly System.Drawing.Point[] gluePoints;

		internal QuadShape(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
			: base(a, b, c, e)
		{
		}

		internal override void Render()
		{
			int x = (int)Style.GetLeft();
			int y = (int)Style.GetTop();
			int cx = (int)Style.GetWidth();
			int cy = (int)Style.GetHeight();
			RectangleF rectangle = new RectangleF(x, y, cx, cy);
			// Guides, adjustment values and text rectangles are all null here, while the glue
			// table is passed as an empty array.
			GeometryGuide[] guides = null;
			int[] adjustValues = null;
			PointPair[] textRects = null;
			ShapeTypes.ShapeKind kind = ShapeTypes.ShapeKind.CurvedConnector2;
			int left = x;
			int top = y;
			int width = cx;
			int height = cy;
			var fill = Style.GetLine().GetColor();
			var line = Style.GetLine().GetWidth();
			var mode = Style.GetFill().GetFillColor();
			ShapeProgram program = new ShapeProgram(vertices, segments, guides, adjustValues, textRects, 21600, 21600, int.MinValue, int.MinValue, gluePoints);
			ShapeRenderer renderer = new ShapeRenderer(kind, left, top, width, height, fill, line, mode, program);
			renderer.SetTransform(Style.GetRotation());
			renderer.SetFlipHorizontal(Style.GetFlipHorizontal());
			renderer.SetFlipVertical(Style.GetFlipVertical());
			renderer.pgyvkqntG(Canvas, Style, rectangle);
		}

		static QuadShape()
		{
			// The vertices run from (0, 0) to (21600, 21600), matching the 21600 by 21600 extent
			// passed to ShapeProgram.
			vertices = new System.Drawing.Point[4]
			{
				new System.Drawing.Point(0, 0),
				new System.Drawing.Point(10800, 0),
				new System.Drawing.Point(21600, 10800),
				new System.Drawing.Point(21600, 21600)
			};
			segments = new ushort[2] { 8193, 32768 };
			gluePoints = new System.Drawing.Point[0];
		}
	}
}
