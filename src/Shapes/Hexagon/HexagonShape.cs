/*
 * Outlines a six-cornered chevron whose notch depth comes from the first adjustment value,
 * pointing right for presets 1 and 2 and left for 3 and 4. Paint draws only the label, inside the
 * bounds less half the border, with a third of the width plus font padding reserved on the side
 * the alignment picks.
 */
namespace Shapes.Hexagon
{
	internal class HexagonShape : EngineCore.ShapeBase
	{
		internal HexagonShape(RenderTargets.RenderContext renderContext, float offsetX, float offsetY, Styling4.ShapeStyle style) : base(renderContext, offsetX, offsetY, style)
		{
		}

		internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
		{
			float left = bounds.X;
			float top = bounds.Y;
			float width = bounds.Width;
			float height = bounds.Height;
			float indent;
			// The adjustment is in hundred-thousandths of the shorter side, so 50000 gives half; a
			// missing or empty list also gives half, which is 50 for a 200 by 100 box.
			if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
			{
				indent = System.Math.Min(width, height) * (System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
			}
			else
			{
				indent = System.Math.Min(width, height) * 0.5f;
			}
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.PointF[] points = new System.Drawing.PointF[6];
			// Any preset other than 1 to 4 adds nothing, so the path comes back empty.
			switch (ShapeContext.PresetType)
			{
				case 1:
				case 2:
					// For the 200 by 100 example the corners are (0,0), (150,0), (200,50),
					// (150,100), (0,100) and (50,50), with the tip at the right midpoint and the
					// notch on the left.
					points[0] = new System.Drawing.PointF(left, top);
					points[1] = new System.Drawing.PointF(left + width - indent, top);
					points[2] = new System.Drawing.PointF(left + width, top + height / 2f);
					points[3] = new System.Drawing.PointF(left + width - indent, top + height);
					points[4] = new System.Drawing.PointF(left, top + height);
					points[5] = new System.Drawing.PointF(left + indent, top + height / 2f);
					path.AddPolygon(points);
					break;
				case 3:
				case 4:
					// Mirrored: the tip is at the left midpoint and the notch at the right, and
					// the six segments end back at the first corner.
					points[0] = new System.Drawing.PointF(left + width, top);
					points[1] = new System.Drawing.PointF(left + indent, top);
					points[2] = new System.Drawing.PointF(left, top + height / 2f);
					points[3] = new System.Drawing.PointF(left + indent, top + height);
					points[4] = new System.Drawing.PointF(left + width, top + height);
					points[5] = new System.Drawing.PointF(left + width - indent, top + height / 2f);
					path.AddLine(points[0], points[1]);
					path.AddLine(points[1], points[2]);
					path.AddLine(points[2], points[3]);
					path.AddLine(points[3], points[4]);
					path.AddLine(points[4], points[5]);
					path.AddLine(points[5], points[0]);
					break;
			}
			return path;
		}

		internal override void Paint()
		{
			System.Drawing.RectangleF labelBounds = ShapeContext.GetBounds();
			if (!ShapeContext.GetBorder().IsNone())
			{
				// Negative inflation moves every edge inward, so a 4-wide border takes 4 off the
				// width and the height.
				labelBounds.Inflate(-(ShapeContext.GetBorder().GetWidth() / 2f), -(ShapeContext.GetBorder().GetWidth() / 2f));
			}
			System.Drawing.RectangleF shapeBounds = ShapeContext.GetBounds();
			// The strip is a third of the untrimmed bounds, not of the trimmed label rectangle.
			float iconWidth = shapeBounds.Width / 3f;
			float fontPadding = Annotations.Rendering.AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());
			if (ShapeContext.GetLabelAlignment() == ShapeKind.LabelAlignment.Right || ShapeContext.GetLabelAlignment() == ShapeKind.LabelAlignment.BottomRight)
			{
				// For right alignment, X moves and Width shrinks by the same amount, so the label
				// rectangle keeps its right edge inside the shape.
				labelBounds.X += fontPadding + iconWidth;
				labelBounds.Width -= fontPadding + iconWidth;
			}
			else if (ShapeContext.GetLabelAlignment() == ShapeKind.LabelAlignment.Left || ShapeContext.GetLabelAlignment() == ShapeKind.LabelAlignment.BottomLeft)
			{
				// Only the width shrinks, so the strip stays free at the right; other alignments
				// keep the whole trimmed width.
				labelBounds.Width -= fontPadding + iconWidth;
			}
			Annotations.Rendering.AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, labelBounds, ShapeContext.GetText(), ShapeContext.GetLabelFormat(), ShapeContext.GetFont(), ShapeContext.GetFontColor(), ShapeContext.GetLabelAlignment(), ShapeContext.GetVerticalAlignment());
		}
	}
}
