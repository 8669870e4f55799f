namespace Shapes.BentArrow
{
	internal class BentArrowShape : EngineCore.ShapeBase
	{
		internal BentArrowShape(RenderTargets.RenderContext renderContext, float offsetX, float offsetY, Styling4.ShapeStyle style) : base(renderContext, offsetX, offsetY, style)
		{
		}

		/// <summary>
		/// Builds the curled ribbon outline for PresetType 1 to 4; any other value leaves the path
		/// empty apart from the closing call.
		/// </summary>
		internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
		{
			float left = bounds.X;
			float top = bounds.Y;
			float width = bounds.Width;
			float height = bounds.Height;
			float adjust1 = 0f;
			float adjust2 = 0f;
			float adjust3 = 0f;
			float adjust4 = 0f;
			// All proportions scale by the shorter side, so a wide, flat box keeps the curl and
			// head the same size rather than stretching them.
			float side = System.Math.Min(width, height);
			// Only a non-empty list is read; indices 1 to 3 that a short list lacks keep their
			// defaults.
			if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
			{
				// Stored values are in thousandths of a percent of the short side: 25000 gives a
				// quarter, so with a side of 80 that is 20.
				adjust1 = side * (System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
				adjust2 = ShapeContext.AdjustmentValues.Values.Count > 1 ? side * System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : side * 0.25f;
				adjust3 = ShapeContext.AdjustmentValues.Values.Count > 2 ? side * System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : side * 0.25f;
				adjust4 = ShapeContext.AdjustmentValues.Values.Count > 3 ? side * System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000f : side * 0.4375f;
			}
			else
			{
				// With no stored values and a side of 100, the band is 23.83, the half height 25,
				// the head 25 and the curl 43.75.
				adjust1 = side * 0.2383f;
				adjust2 = side * 0.25f;
				adjust3 = side * 0.25f;
				adjust4 = side * 0.4375f;
			}
			float bandWidth = adjust1;
			float curlLength = adjust4;
			float headLength = adjust3;
			float arrowHalfHeight = adjust2;
			float curlRadius = curlLength;
			// The inner arc's radius is the curl radius minus the band width; if the band is wider
			// than the curl, it goes negative and the arc is invalid.
			float innerRadius = curlLength - bandWidth;
			// This centres the band on the arrow's middle line; for example, a half height of 25
			// and a band of 23.83 put the band edge at 13.085.
			float bandTop = arrowHalfHeight - bandWidth / 2f;
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			switch (ShapeContext.PresetType)
			{
				case 1:
					path.AddArc(left, top + bandTop, 2f * curlRadius, 2f * curlRadius, 180f, 90f);
					path.AddLine(left + curlLength, top + bandTop, left + (width - headLength), top + bandTop);
					path.AddLine(left + (width - headLength), top + bandTop, left + (width - headLength), top);
					path.AddLine(left + (width - headLength), top, left + width, top + arrowHalfHeight);
					path.AddLine(left + width, top + arrowHalfHeight, left + (width - headLength), top + 2f * arrowHalfHeight);
					// This line starts partway up the head's inner edge instead of at the head
					// tip, so the path joins the gap between the two points with a straight
					// segment.
					path.AddLine(left + (width - headLength), top + arrowHalfHeight + bandWidth / 2f, left + curlLength, top + 2f * arrowHalfHeight - bandTop);
					path.AddArc(left + bandWidth, top + arrowHalfHeight + bandWidth / 2f, 2f * innerRadius, 2f * innerRadius, 270f, -90f);
					path.AddLine(left + bandWidth, top + height, left, top + height);
					break;
				case 2:
					path.AddArc(left, top + height - bandTop - 2f * curlRadius, 2f * curlRadius, 2f * curlRadius, 180f, -90f);
					path.AddLine(left + curlLength, top + height - bandTop, left + (width - headLength), top + height - bandTop);
					path.AddLine(left + (width - headLength), top + height - bandTop, left + (width - headLength), top + height);
					path.AddLine(left + (width - headLength), top + height, left + width, top + height - arrowHalfHeight);
					path.AddLine(left + width, top + height - arrowHalfHeight, left + (width - headLength), top + height - 2f * arrowHalfHeight);
					path.AddLine(left + (width - headLength), top + height - adjust1 - bandTop, left + curlLength, top + height - adjust1 - bandTop);
					path.AddArc(left + bandWidth, top + height - adjust1 - bandTop - 2f * innerRadius, 2f * innerRadius, 2f * innerRadius, 90f, 90f);
					path.AddLine(left + bandWidth, top, left, top);
					break;
				case 3:
					path.AddArc(left + width - 2f * curlRadius, top + height - bandTop - 2f * curlRadius, 2f * curlRadius, 2f * curlRadius, 0f, 90f);
					path.AddLine(left + width - curlLength, top + height - bandTop, left + headLength, top + height - bandTop);
					path.AddLine(left + headLength, top + height - bandTop, left + headLength, top + height);
					path.AddLine(left + headLength, top + height, left, top + height - arrowHalfHeight);
					path.AddLine(left, top + height - arrowHalfHeight, left + headLength, top + height - 2f * arrowHalfHeight);
					path.AddLine(left + headLength, top + height - adjust1 - bandTop, left + width - curlLength, top + height - adjust1 - bandTop);
					path.AddArc(left + width - bandWidth - 2f * innerRadius, top + height - adjust1 - bandTop - 2f * innerRadius, 2f * innerRadius, 2f * innerRadius, 90f, -90f);
					path.AddLine(left + width - bandWidth, top, left + width, top);
					break;
				case 4:
					path.AddArc(left + width - 2f * curlRadius, top + bandTop, 2f * curlRadius, 2f * curlRadius, 0f, -90f);
					path.AddLine(left + width - curlLength, top + bandTop, left + headLength, top + bandTop);
					path.AddLine(left + headLength, top + bandTop, left + headLength, top);
					path.AddLine(left + headLength, top, left, top + arrowHalfHeight);
					path.AddLine(left, top + arrowHalfHeight, left + headLength, top + 2f * arrowHalfHeight);
					path.AddLine(left + headLength, top + adjust1 + bandTop, left + width - curlLength, top + adjust1 + bandTop);
					path.AddArc(left + width - bandWidth - 2f * innerRadius, top + adjust1 + bandTop, 2f * innerRadius, 2f * innerRadius, 270f, 90f);
					path.AddLine(left + width - bandWidth, top + height, left + width, top + height);
					break;
			}
			// CloseFigure joins the last point back to the start of the first arc, so no
			// orientation adds that final edge itself.
			path.CloseFigure();
			return path;
		}
	}
}
