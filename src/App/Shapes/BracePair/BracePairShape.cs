using ShapeDrawing;
using ChartGraphics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System;
using EngineCore;
using RenderTargets;
using Styling4;
using Adjustments;
using App.Geometry;
using App.Geometry.Guides;
using App.Geometry.Points;

namespace App.Shapes.BracePair
{
	/// <summary>
	/// Renders the brace-pair preset from a fixed path program on a 21600 by 21600 coordinate
	/// space, then lays its label inside the braces.
	/// </summary>
	internal class BracePairShape : ShapeBase
	{
		private static readonly Point[] vertices;
		private static readonly ushort[] segments;
		private static readonly Point[] connectionPoints;
		private static readonly GeometryGuide[] formulas;
		private int[] adjustValues;
		private static readonly PointPair[] textRects;
		internal BracePairShape(RenderContext canvas, float x, float y, ShapeStyle style)
			: base(canvas, x, y, style)
		{
			// Default adjust value used until Draw reads the shape's own adjustment.
			this.adjustValues = new int[1] {1800};
		}

		internal override void Draw()
		{
			int left = (int)this.RenderContext.GetLeft();
			int top = (int)this.RenderContext.GetTop();
			int width = (int)this.RenderContext.GetWidth();
			int height = (int)this.RenderContext.GetHeight();
			RectangleF destRect = new RectangleF((float)left, (float)top, (float)width, (float)height);
			this.Canvas.GetSmoothingMode();
			this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
			int num = 0;
			// The first adjustment, when present, replaces the adjust value for this draw. Without
			// one, the constructor default of 1800 is restored, so a shape that loses its
			// adjustment does not keep the previous value.
			if (this.RenderContext.ShapeAdjustments.Values.Count > 0)
			{
				num = Convert.ToInt32(((ShapeAdjustment)this.RenderContext.ShapeAdjustments.Values[0]).GetValue());
				this.adjustValues = new int[1] {num};
			}
			else
			{
				this.adjustValues = new int[1] {1800};
			}
			// Both reference extents are 21600, so vertices and guides use the same units as the
			// adjust value. The two int.MinValue arguments take the same value that the vertex
			// tables use for their guide references.
			ShapeProgram handleCollection = new ShapeProgram(vertices, segments, formulas, this.adjustValues, textRects, 21600, 21600, int.MinValue, int.MinValue, connectionPoints);
			// When this fill check is true, the fill colour is set to white before the renderer
			// reads it on the next line. This order matters because the colour is passed in when
			// the renderer is constructed.
			if (this.RenderContext.GetFill().IsColorless())
			{
				this.RenderContext.GetFill().SetFillColor(Color.White);
			}
			ShapeRenderer geometryMapPathProvider = new ShapeRenderer(ShapeTypes.ShapeKind.BracePair, left, top, width, height, this.RenderContext.GetLine().GetColor(), this.RenderContext.GetLine().GetWidth(), this.RenderContext.GetFill().GetFillColor(), handleCollection);
			geometryMapPathProvider.SetTransform(this.RenderContext.GetRotation());
			geometryMapPathProvider.pgyvkqntG(this.Canvas, this.RenderContext, destRect);
			this.DrawText();
		}

		internal override void DrawText() {
			this.Canvas.ResetTransform();
			RectangleF rectangleF = this.RenderContext.GetBounds();
			float num = 0f;
			RectangleF rectangleF2 = this.RenderContext.GetBounds();
			float width = rectangleF2.Width;
			RectangleF rectangleF3 = this.RenderContext.GetBounds();
			float height = rectangleF3.Height;
			if (this.RenderContext.ShapeAdjustments.Values.Count > 0) {
				num = Convert.ToSingle(((ShapeAdjustment)this.RenderContext.ShapeAdjustments.Values[0]).GetValue());
			}
			else {
				// This fallback is 1736, not the 1800 that Draw uses. The text inset and the drawn
				// brace therefore differ slightly when no adjustment exists.
				num = 1736f;
			}

			// This scales the adjust value from the 21600 space to the shorter side of the label
			// box. For example, with num 1736 and a 200 by 100 box, num2 is 1736 * 100 / 21600,
			// about 8.04.
			var num2 = num * (width > height ? height : width) / 21600f;
			// The inset applies only when this outline check is false. The horizontal inset is
			// half of num2 plus 16 times the outline width, and the vertical inset is half of 16
			// times the outline width.
			if (!this.RenderContext.GetLine().IsNone()) {
				rectangleF.Inflate(-((num2 + (float)this.RenderContext.GetLine().GetWidth() * 16f) / 2f), -((float)this.RenderContext.GetLine().GetWidth() * 16f / 2f));
			}
			var diff = GraphicsHelper.GetQuarterFontSize(this.RenderContext.GetFont());
			// A quarter of the font size pushes bottom-left and bottom-right labels right. It
			// trims the width for alignment 0 and for bottom-center, keeping text off the brace
			// edges.
			if (this.RenderContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.BottomLeft ||
			    this.RenderContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.BottomRight) {
				rectangleF.X += diff;
			}
			else if ((int)this.RenderContext.GetHorizontalAlignment() == 0 || this.RenderContext.GetHorizontalAlignment() == ShapeKind.LabelAlignment.BottomCenter) {
				rectangleF.Width -= diff;
			}
			GraphicsHelper.DrawLabel(this.Canvas, this.RenderContext, rectangleF, this.RenderContext.GetText(), this.RenderContext.GetTextDirection(), this.RenderContext.GetFont(), this.RenderContext.GetTextColor(), this.RenderContext.GetHorizontalAlignment(), this.RenderContext.GetVerticalAlignment());
		}

		static BracePairShape()
		{
			// Values near int.MinValue in this table are guide references, not coordinates. Plain
			// values from 0 to 21600 are literal positions. The second half repeats the first half
			// so the outline can be stroked separately from the filled path.
			vertices = new Point[29] {
				new Point(-2147483644, 0),
				new Point(int.MinValue, -2147483647),
				new Point(int.MinValue, -2147483642),
				new Point(0, 10800),
				new Point(int.MinValue, -2147483641),
				new Point(int.MinValue, -2147483646),
				new Point(-2147483644, 21600),
				new Point(-2147483640, 21600),
				new Point(-2147483645, -2147483646),
				new Point(-2147483645, -2147483641),
				new Point(21600, 10800),
				new Point(-2147483645, -2147483642),
				new Point(-2147483645, -2147483647),
				new Point(-2147483640, 0),
				new Point(-2147483644, 0),
				new Point(-2147483644, 0),
				new Point(int.MinValue, -2147483647),
				new Point(int.MinValue, -2147483642),
				new Point(0, 10800),
				new Point(int.MinValue, -2147483641),
				new Point(int.MinValue, -2147483646),
				new Point(-2147483644, 21600),
				new Point(-2147483640, 21600),
				new Point(-2147483645, -2147483646),
				new Point(-2147483645, -2147483641),
				new Point(21600, 10800),
				new Point(-2147483645, -2147483642),
				new Point(-2147483645, -2147483647),
				new Point(-2147483640, 0)
			};
			// Each entry here is an encoded path command that consumes vertices in order. Its
			// length and its order must stay in step with the vertex table.
			segments = new ushort[30] {
				42753,
				1,
				43009,
				42753,
				1,
				43009,
				1,
				42753,
				1,
				43009,
				42753,
				1,
				43009,
				1,
				24576,
				32784,
				42753,
				1,
				43009,
				42753,
				1,
				43009,
				32768,
				42753,
				1,
				43009,
				42753,
				1,
				43009,
				32768
			};
			connectionPoints = new Point[4] {
				new Point(10800, 0),
				new Point(0, 10800),
				new Point(10800, 21600),
				new Point(21600, 10800)
			};
			// Guides may reference earlier guides, so entries must keep their positions.
			// Reordering or inserting an entry would shift every later reference.
			formulas = new GeometryGuide[15] {
				new GeometryGuide(24576, 320, 327, 0),
				new GeometryGuide(24576, 321, 327, 0),
				new GeometryGuide(40960, 323, 0, 327),
				new GeometryGuide(40960, 322, 0, 327),
				new GeometryGuide(8193, 1024, 2, 1),
				new GeometryGuide(8193, 327, 2, 1),
				new GeometryGuide(32768, 10800, 0, 327),
				new GeometryGuide(32768, 21600, 0, 1030),
				new GeometryGuide(40960, 322, 0, 1029),
				new GeometryGuide(8193, 327, 1, 3),
				new GeometryGuide(24576, 1033, 327, 0),
				new GeometryGuide(24576, 320, 1034, 0),
				new GeometryGuide(24576, 321, 1033, 0),
				new GeometryGuide(40960, 322, 0, 1034),
				new GeometryGuide(40960, 323, 0, 1033)
			};
			// The label rectangle corners are guide references, so the text area follows the
			// adjust value.
			textRects = new PointPair[1] {
				new PointPair(new Point(-2147483637, -2147483636), new Point(-2147483635, -2147483634))
			};
		}
	}
}
