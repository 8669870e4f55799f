using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
namespace App.Shapes.Moon
{
	/// <summary>
	/// Crescent drawn by a generic shape program over a 21600x21600 coordinate space. The single
	/// adjustment sets the thickness, and its default of 10800 is the middle of the range.
	/// </summary>
	internal class MoonShape : EngineCore.ShapeBase
	{
		private static readonly System.Drawing.Point[] vertices;

		private static readonly ushort[] segments;

		private static readonly System.Drawing.Point[] connectionSites;

		private static readonly App.Geometry.Guides.GeometryGuide[] guides;

		private int[] adjustValues;

		private static readonly App.Geometry.Points.PointPair[] textRectangles;

		private static readonly ConnectionSiteDirections.Annotation[] connectionDirections;

		internal MoonShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context,x,y,style)
		{
			this.adjustValues = new int[]{10800};
		}

		internal override void DrawShape()
		{
				// Bounds are truncated to whole pixels before rendering, so any fractional
				// position or size is dropped.
				int x = (int)RenderContext.GetX();
				int y = (int)RenderContext.GetY();
				int width = (int)RenderContext.GetWidth();
				int height = (int)RenderContext.GetHeight();
				System.Drawing.RectangleF someRECT = new System.Drawing.RectangleF((float)x, (float)y, (float)width, (float)height);
				// The current smoothing mode is read but not kept, so anti-aliasing stays set
				// after the shape has been drawn.
				Canvas.GetSmoothingMode();
				Canvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
				int adjustValue = 0;
				if (RenderContext.ShapeAdjustments.Items.Count > 0)
				{
					// Only the first adjustment is used, and it replaces the default on every
					// draw.
					adjustValue = Convert.ToInt32(((Adjustments.ShapeAdjustment)(RenderContext.ShapeAdjustments.Items[0])).GetValue());
					adjustValues = new int[]{adjustValue};
				}
				else
				{
					adjustValues = new int[]{10800};
				}
				// The 21600 values are the width and height of the geometry space; the vertices,
				// connection sites and text rectangle are given in that space.
				App.Geometry.ShapeProgram tmpHandler = new App.Geometry.ShapeProgram(MoonShape.vertices, MoonShape.segments, MoonShape.guides, adjustValues, MoonShape.textRectangles, 21600, 21600, int.MinValue, int.MinValue, MoonShape.connectionSites, MoonShape.connectionDirections);
				// A transparent fill is replaced with white on the shared fill object, so the
				// change persists after this draw.
				if (RenderContext.GetFill().IsTransparent())
				{
					RenderContext.GetFill().SetColor(Color.White);
				}
				// Unlike the no-smoking shape, only rotation is passed on; flip settings are not
				// applied here.
				ShapeDrawing.ShapeRenderer renderer = new ShapeDrawing.ShapeRenderer(ShapeTypes.ShapeKind.Moon, x, y, width, height, RenderContext.GetLine().GetStrokeColor(), RenderContext.GetLine().GetWeight(), RenderContext.GetFill().GetColor(), tmpHandler);
				renderer.SetRotation(RenderContext.GetRotation());
				renderer.Render(Canvas, RenderContext, someRECT);
				this.DrawText();
		}

		static MoonShape()
		{
			// Coordinates near int.MinValue are not positions. They refer to guide results by
			// their offset from int.MinValue, so the order of the guides array must be kept.
			vertices = new System.Drawing.Point[]{new System.Drawing.Point(21600, 0), new System.Drawing.Point(-2147483645, -2147483644), new System.Drawing.Point(-2147483648, 5080), new System.Drawing.Point(-2147483648, 10800), new System.Drawing.Point(-2147483648, 16520), new System.Drawing.Point(-2147483645, -2147483643), new System.Drawing.Point(21600, 21600), new System.Drawing.Point(9740, 21600), new System.Drawing.Point(0, 16730), new System.Drawing.Point(0, 10800), new System.Drawing.Point(0, 4870), new System.Drawing.Point(9740, 0), new System.Drawing.Point(21600, 0)};
			segments = new ushort[]{8196, 24576, 32768};
			connectionSites = new System.Drawing.Point[]{new System.Drawing.Point(21600, 0), new System.Drawing.Point(0, 10800), new System.Drawing.Point(21600, 21600), new System.Drawing.Point(-2147483648, 10800)};
			// Guides reference each other by number (1024 and up) and refer to the adjustment as
			// 327, so each entry can only use the ones before it.
			guides = new App.Geometry.Guides.GeometryGuide[]{new App.Geometry.Guides.GeometryGuide(8192, 327, 0, 0), new App.Geometry.Guides.GeometryGuide(32768, 21600, 0, 327), new App.Geometry.Guides.GeometryGuide(8193, 1025, 1, 2), new App.Geometry.Guides.GeometryGuide(24576, 1026, 327, 0), new App.Geometry.Guides.GeometryGuide(8193, 327, 1794, 10000), new App.Geometry.Guides.GeometryGuide(32768, 21600, 0, 1028), new App.Geometry.Guides.GeometryGuide(8193, 327, 4000, 18900), new App.Geometry.Guides.GeometryGuide(32897, 0, 10800, 1030), new App.Geometry.Guides.GeometryGuide(32898, 0, 10800, 1030), new App.Geometry.Guides.GeometryGuide(24576, 1031, 1031, 0), new App.Geometry.Guides.GeometryGuide(32768, 21600, 0, 1032)};
			textRectangles = new App.Geometry.Points.PointPair[]{new App.Geometry.Points.PointPair(new System.Drawing.Point(-2147483639, -2147483640), new System.Drawing.Point(-2147483648, -2147483638))};
			// There is one direction per connection site, in the same order as connectionSites.
			connectionDirections = new ConnectionSiteDirections.Annotation[]{ConnectionSiteDirections.Annotation.Top, ConnectionSiteDirections.Annotation.Left, ConnectionSiteDirections.Annotation.Bottom, ConnectionSiteDirections.Annotation.Right};
		}
	}

}
