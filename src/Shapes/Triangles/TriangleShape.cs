/*
 * Renders a BentConnector2 shape from a static three-vertex path with no guides or adjustments. It
 * uses the style's truncated bounds, line color and width, fill color, rotation and flips.
 */
using System.Drawing;
using App.Geometry;
using App.Geometry.Guides;
using App.Geometry.Points;
using ShapeDrawing;
using EngineCore;
using ShapeTypes;
using Styling4;

namespace Shapes.Triangles
{
	internal class TriangleShape : ShapeBase
	{
		private static readonly System.Drawing.Point[] vertices;

		private static readonly ushort[] segments;

		private static readonly System.Drawing.Point[] gluePoints;

		internal TriangleShape(RenderTargets.RenderContext a, float b, float c, ShapeStyle e)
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
			// Nothing here varies with adjustments, so guides, adjustment values and text
			// rectangles are passed as null, and every instance shares the same vertex and segment
			// tables.
			GeometryGuide[] guides = null;
			int[] adjustValues = null;
			PointPair[] textRects = null;
			ShapeTypes.ShapeKind kind = ShapeTypes.ShapeKind.BentConnector2;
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

		static TriangleShape()
		{
			// The path visits (0, 0), (21600, 0) and (21600, 21600), all within the 21600 by 21600
			// extent given to ShapeProgram.
			vertices = new System.Drawing.Point[3]
			{
				new System.Drawing.Point(0, 0),
				new System.Drawing.Point(21600, 0),
				new System.Drawing.Point(21600, 21600)
			};
			segments = new ushort[2] { 2, 32768 };
			gluePoints = new System.Drawing.Point[0];
		}
	}
}
