/*
 * Builds a bent arrow as one nine-point polygon: a shaft runs along the top or bottom edge and
 * turns through a right angle into a head at one corner. Three adjustment values, each in
 * hundred-thousandths of the shorter side, set the shaft width, the head's half width and the head
 * length, with a quarter of that side as the fallback. The preset type picks which corner holds
 * the head and whether it points up or down.
 */
namespace Shapes.NotchedArrow
{
	internal class NotchedArrowShape : EngineCore.ShapeBase
	{
		internal NotchedArrowShape(RenderTargets.RenderContext renderContext, float offsetX, float offsetY, Styling4.ShapeStyle style) : base(renderContext, offsetX, offsetY, style)
		{
		}

		internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
		{
			float left = bounds.X;
			float top = bounds.Y;
			float width = bounds.Width;
			float height = bounds.Height;
			float shaftWidth = 0f;
			float headHalfWidth = 0f;
			float headLength = 0f;
			float side = System.Math.Min(width, height);
			// As in the ribbon, values that a short list lacks keep their defaults.
			if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
			{
				// Only the first value is required here; a list holding just 50000 on a 100-unit
				// side gives a 50 shaft with a 25 head half width and a 25 head length.
				shaftWidth = side * (System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
				headHalfWidth = ShapeContext.AdjustmentValues.Values.Count > 1 ? side * System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : side * 0.25f;
				headLength = ShapeContext.AdjustmentValues.Values.Count > 2 ? side * System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : side * 0.25f;
			}
			else
			{
				shaftWidth = side * 0.25f;
				headHalfWidth = side * 0.25f;
				headLength = side * 0.25f;
			}
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			// This is the gap between the head's outer barb and the shaft's outer edge, and it
			// centres the shaft under the tip; with all defaults on a 100-unit side it is 25 -
			// 12.5 = 12.5.
			float shaftInset = headHalfWidth - shaftWidth / 2f;
			System.Drawing.PointF[] points = new System.Drawing.PointF[9];
			// Only presets 1 to 4 fill the array; any other value leaves every point at (0,0).
			switch (ShapeContext.PresetType)
			{
				case 1:
					// Head at the top-right pointing up, shaft along the bottom from the left
					// edge. For a 200 by 100 box with defaults: (150,25), (175,0), (200,25),
					// (187.5,25), (187.5,100), (0,100), (0,75), (162.5,75), (162.5,25); the
					// upright shaft spans 162.5 to 187.5, centred on the tip at 175.
					points[0] = new System.Drawing.PointF(left + (width - 2f * headHalfWidth), top + headLength);
					points[1] = new System.Drawing.PointF(left + (width - headHalfWidth), top);
					points[2] = new System.Drawing.PointF(left + width, top + headLength);
					points[3] = new System.Drawing.PointF(left + (width - shaftInset), top + headLength);
					points[4] = new System.Drawing.PointF(left + (width - shaftInset), top + height);
					points[5] = new System.Drawing.PointF(left, top + height);
					points[6] = new System.Drawing.PointF(left, top + (height - shaftWidth));
					points[7] = new System.Drawing.PointF(left + (width - shaftWidth - shaftInset), top + (height - shaftWidth));
					points[8] = new System.Drawing.PointF(left + (width - shaftWidth - shaftInset), top + headLength);
					break;
				case 2:
					// Preset 1 flipped vertically: the head is at the bottom-right pointing down,
					// and the shaft runs along the top.
					points[0] = new System.Drawing.PointF(left + (width - 2f * headHalfWidth), top + height - headLength);
					points[1] = new System.Drawing.PointF(left + (width - headHalfWidth), top + height);
					points[2] = new System.Drawing.PointF(left + width, top + height - headLength);
					points[3] = new System.Drawing.PointF(left + (width - shaftInset), top + height - headLength);
					points[4] = new System.Drawing.PointF(left + (width - shaftInset), top);
					points[5] = new System.Drawing.PointF(left, top);
					points[6] = new System.Drawing.PointF(left, top + shaftWidth);
					points[7] = new System.Drawing.PointF(left + (width - shaftWidth - shaftInset), top + shaftWidth);
					points[8] = new System.Drawing.PointF(left + (width - shaftWidth - shaftInset), top + height - headLength);
					break;
				case 3:
					// Preset 2 flipped horizontally: the head is at the bottom-left pointing down,
					// and the shaft runs along the top from the right edge.
					points[0] = new System.Drawing.PointF(left + 2f * headHalfWidth, top + height - headLength);
					points[1] = new System.Drawing.PointF(left + headHalfWidth, top + height);
					points[2] = new System.Drawing.PointF(left, top + height - headLength);
					points[3] = new System.Drawing.PointF(left + shaftInset, top + height - headLength);
					points[4] = new System.Drawing.PointF(left + shaftInset, top);
					points[5] = new System.Drawing.PointF(left + width, top);
					points[6] = new System.Drawing.PointF(left + width, top + shaftWidth);
					points[7] = new System.Drawing.PointF(left + shaftWidth + shaftInset, top + shaftWidth);
					points[8] = new System.Drawing.PointF(left + shaftWidth + shaftInset, top + height - headLength);
					break;
				case 4:
					// The head is at the top-left pointing up, and the shaft runs along the bottom
					// from the right edge.
					points[0] = new System.Drawing.PointF(left + 2f * headHalfWidth, top + headLength);
					points[1] = new System.Drawing.PointF(left + headHalfWidth, top);
					points[2] = new System.Drawing.PointF(left, top + headLength);
					points[3] = new System.Drawing.PointF(left + shaftInset, top + headLength);
					points[4] = new System.Drawing.PointF(left + shaftInset, top + height);
					points[5] = new System.Drawing.PointF(left + width, top + height);
					points[6] = new System.Drawing.PointF(left + width, top + height - shaftWidth);
					points[7] = new System.Drawing.PointF(left + shaftWidth + shaftInset, top + height - shaftWidth);
					points[8] = new System.Drawing.PointF(left + shaftWidth + shaftInset, top + headLength);
					break;
			}
			// AddPolygon closes the figure from the last point back to the first barb.
			path.AddPolygon(points);
			return path;
		}
	}
}
