/*
 * Draws a fixed-geometry symbol by passing static tables of vertices, path segments, guides, text
 * rectangles and connection sites to a ShapeProgram, which a ShapeRenderer then renders. The
 * tables are built once in the static constructor and shared by every instance. Only the single
 * adjustment value differs between instances: it is taken from the first shape adjustment on each
 * draw, or defaults to 2700. The renderer also receives the context's position, size, stroke, fill
 * colour, rotation and flips.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
namespace App.Shapes.FixedGeometry
{
	internal class NoSmokingShape : EngineCore.ShapeBase
	{
		private static readonly System.Drawing.Point[] vertices;

		private static readonly ushort[] segments;

		private static readonly System.Drawing.Point[] connectionSites;

		private static readonly App.Geometry.Guides.GeometryGuide[] guides;

		/// <summary>
		/// Holds exactly one value, which is rebuilt on every DrawShape call before the
		/// ShapeProgram is created.
		/// </summary>
		private int[] adjustValues;

		private static readonly App.Geometry.Points.PointPair[] textRectangles;

		internal NoSmokingShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context,x,y,style)
		{
			this.adjustValues = new int[]{2700};
		}

		internal override void DrawShape()
		{
				// The position and size are truncated to integers, so a width of 10.7 becomes 10.
				int x = (int)RenderContext.GetX();
				int y = (int)RenderContext.GetY();
				int width = (int)RenderContext.GetWidth();
				int height = (int)RenderContext.GetHeight();
				System.Drawing.RectangleF someRECT = new System.Drawing.RectangleF((float)x, (float)y, (float)width, (float)height);
				Canvas.GetSmoothingMode();
				Canvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
				int adjustValue = 0;
				// Only the first adjustment is read, and any further adjustments are ignored.
				if (RenderContext.ShapeAdjustments.Items.Count > 0)
				{
					adjustValue = Convert.ToInt32(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue());
					adjustValues = new int[]{adjustValue};
				}
				else
				{
					adjustValues = new int[]{2700};
				}
				// The 21600 arguments match the 0 to 21600 range that the vertex, connection-site
				// and text-rectangle tables use.
				App.Geometry.ShapeProgram tmpHandler = new App.Geometry.ShapeProgram(NoSmokingShape.vertices, NoSmokingShape.segments, NoSmokingShape.guides, adjustValues, NoSmokingShape.textRectangles, 21600, 21600, int.MinValue, int.MinValue, NoSmokingShape.connectionSites);
				// A transparent fill is given white here, before its colour is read for the
				// renderer, so the renderer receives white instead of a transparent colour.
				if (RenderContext.GetFill().IsTransparent())
				{
					RenderContext.GetFill().SetColor(Color.White);
				}
				ShapeDrawing.ShapeRenderer renderer = new ShapeDrawing.ShapeRenderer(ShapeTypes.ShapeKind.NoSmoking, x, y, width, height, RenderContext.GetLine().GetStrokeColor(), RenderContext.GetLine().GetWeight(), RenderContext.GetFill().GetColor(), tmpHandler);
				// Rotation and both flips are set on the renderer before Render, which draws into
				// someRECT on the canvas.
				renderer.SetRotation(RenderContext.GetRotation());
				renderer.SetFlipVertical(RenderContext.GetFlipVertical());
				renderer.SetFlipHorizontal(RenderContext.GetFlipHorizontal());
				renderer.Render(Canvas, RenderContext, someRECT);
				this.DrawText();
		}

		/// <summary>
		/// Runs once per type, before the first instance is used.
		/// </summary>
		static NoSmokingShape()
		{
			vertices = new System.Drawing.Point[]{new System.Drawing.Point(0, 0), new System.Drawing.Point(21600, 21600), new System.Drawing.Point(-2147483648, -2147483648), new System.Drawing.Point(-2147483647, -2147483647), new System.Drawing.Point(-2147483639, -2147483638), new System.Drawing.Point(-2147483637, -2147483636), new System.Drawing.Point(-2147483648, -2147483648), new System.Drawing.Point(-2147483647, -2147483647), new System.Drawing.Point(-2147483635, -2147483634), new System.Drawing.Point(-2147483633, -2147483632)};
			segments = new ushort[]{41730, 41988, 24576, 41988, 24576, 32768};
			// Eight attachment points in the 0 to 21600 space: four at the edge midpoints and four
			// at 3160 or 18440 on both axes, near the corners.
			connectionSites = new System.Drawing.Point[]{new System.Drawing.Point(10800, 0), new System.Drawing.Point(3160, 3160), new System.Drawing.Point(0, 10800), new System.Drawing.Point(3160, 18440), new System.Drawing.Point(10800, 21600), new System.Drawing.Point(18440, 18440), new System.Drawing.Point(21600, 10800), new System.Drawing.Point(18440, 3160)};
			guides = new App.Geometry.Guides.GeometryGuide[]{new App.Geometry.Guides.GeometryGuide(8192, 327, 0, 0), new App.Geometry.Guides.GeometryGuide(32768, 21600, 0, 327), new App.Geometry.Guides.GeometryGuide(32768, 10800, 0, 327), new App.Geometry.Guides.GeometryGuide(8193, 327, 1, 2), new App.Geometry.Guides.GeometryGuide(41088, 1027, 0, 1026), new App.Geometry.Guides.GeometryGuide(32768, 10800, 0, 1027), new App.Geometry.Guides.GeometryGuide(16384, 10800, 1027, 0), new App.Geometry.Guides.GeometryGuide(32768, 10800, 0, 1028), new App.Geometry.Guides.GeometryGuide(16384, 10800, 1028, 0), new App.Geometry.Guides.GeometryGuide(24705, 1029, 1031, 450), new App.Geometry.Guides.GeometryGuide(24706, 1029, 1031, 450), new App.Geometry.Guides.GeometryGuide(24705, 1029, 1032, 450), new App.Geometry.Guides.GeometryGuide(24706, 1029, 1032, 450), new App.Geometry.Guides.GeometryGuide(24705, 1030, 1032, 450), new App.Geometry.Guides.GeometryGuide(24706, 1030, 1032, 450), new App.Geometry.Guides.GeometryGuide(24705, 1030, 1031, 450), new App.Geometry.Guides.GeometryGuide(24706, 1030, 1031, 450)};
			// A single text rectangle, inset 3200 from each side of the 21600 square.
			textRectangles = new App.Geometry.Points.PointPair[]{new App.Geometry.Points.PointPair(3200, 3200, 18400, 18400)};
		}
	}

}
