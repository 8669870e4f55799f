using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Annotations.Rendering;

namespace TrapezoidShapes
{
	/// <summary>
	/// A four-sided shape with one pair of opposite corners pulled in by the inset. Its label area
	/// is narrowed on one side depending on the label alignment.
	/// </summary>
	internal class TrapezoidShape : EngineCore.ShapeBase
	{
		internal TrapezoidShape(RenderTargets.RenderContext canvas, float left, float top, Styling4.ShapeStyle style) : base(canvas, left, top, style)
		{
		}

		internal override GraphicsPath CreatePath(RectangleF bounds)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			float num;
			if (ShapeContext.AdjustmentValues != null)
			{
				if (ShapeContext.AdjustmentValues.Values.Count > 0)
				{
					// The adjustment is a fraction scaled by 100000, applied to the shorter side.
					num = Math.Min(bounds.Width, bounds.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
				}
				else
				{
					// The default inset is about 24% of the shorter side. For 100 x 60 bounds it
					// is 60 * 0.23958 ≈ 14.4.
					num = Math.Min(bounds.Width, bounds.Height) * 0.23958f;
				}
			}
			else
			{
				num = Math.Min(bounds.Width, bounds.Height) * 0.23958f;
			}
			// A zero or negative inset draws a plain rectangle instead.
			if (num <= 0f)
			{
				graphicsPath.AddRectangle(bounds);
				graphicsPath.CloseFigure();
				return graphicsPath;
			}
			PointF[] array = new PointF[4];
			// Preset types 1 and 3 inset the top-left and bottom-right corners. Types 2 and 4
			// inset the top-right and bottom-left corners. For any other value all four points
			// stay at the default (0,0).
			switch (ShapeContext.PresetType)
			{
			case 1:
				array[0] = new PointF(num + klwStIMVB, w37oD15CC);
				array[1] = new PointF(bounds.Width + klwStIMVB, w37oD15CC);
				array[2] = new PointF(bounds.Width - num + klwStIMVB, bounds.Height + w37oD15CC);
				array[3] = new PointF(klwStIMVB, bounds.Height + w37oD15CC);
				break;
			case 2:
				array[0] = new PointF(klwStIMVB, w37oD15CC);
				array[1] = new PointF(bounds.Width - num + klwStIMVB, w37oD15CC);
				array[2] = new PointF(bounds.Width + klwStIMVB, bounds.Height + w37oD15CC);
				array[3] = new PointF(num + klwStIMVB, bounds.Height + w37oD15CC);
				break;
			case 3:
				array[0] = new PointF(num + klwStIMVB, w37oD15CC);
				array[1] = new PointF(bounds.Width + klwStIMVB, w37oD15CC);
				array[2] = new PointF(bounds.Width - num + klwStIMVB, bounds.Height + w37oD15CC);
				array[3] = new PointF(klwStIMVB, bounds.Height + w37oD15CC);
				break;
			case 4:
				array[0] = new PointF(klwStIMVB, w37oD15CC);
				array[1] = new PointF(bounds.Width - num + klwStIMVB, w37oD15CC);
				array[2] = new PointF(bounds.Width + klwStIMVB, bounds.Height + w37oD15CC);
				array[3] = new PointF(num + klwStIMVB, bounds.Height + w37oD15CC);
				break;
			}
			graphicsPath.AddLine(array[0], array[1]);
			graphicsPath.AddLine(array[1], array[2]);
			graphicsPath.AddLine(array[2], array[3]);
			graphicsPath.AddLine(array[3], array[0]);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}

		/// <summary>
		/// The label area is the shape bounds shrunk for the outline and then trimmed on one side.
		/// </summary>
		internal override void ComputeTextBounds()
		{
			RectangleF rect = ShapeContext.method_8();
			if (!ShapeContext.asq().HasNoLine())
			{
				// Shrinking by half the line width on each side keeps the text inside the stroked
				// edge.
				rect.Inflate(-(ShapeContext.asq().GetLineWidth() / 2f), -(ShapeContext.asq().GetLineWidth() / 2f));
			}
			RectangleF bounds = ShapeContext.method_8();
			// The trim is a quarter of the width plus the font-based amount. For a width of 200
			// and a font amount of 5, the trim is 55.
			float num = bounds.Width / 4f;
			float num2 = AnnotationRenderer.GetFontQuarterSize(ShapeContext.mXFs0iuKI());
			// Alignments 7 and 9 move the left edge right and reduce the width by the same amount,
			// so the right side stays in place.
			if (ShapeContext.a7M0Tro2L() == (ShapeKind.LabelAlignment)7 || ShapeContext.a7M0Tro2L() == (ShapeKind.LabelAlignment)9)
			{
				rect.X += num2 + num;
				rect.Width -= num2 + num;
			}
			else if (ShapeContext.a7M0Tro2L() == (ShapeKind.LabelAlignment)0 || ShapeContext.a7M0Tro2L() == (ShapeKind.LabelAlignment)8)
			{
				// Alignments 0 and 8 pull in the right edge. All other alignments keep the full
				// inset area.
				rect.Width -= num2 + num;
			}
			AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, rect, ShapeContext.oAG57iiLQ(), ShapeContext.method_9(), ShapeContext.mXFs0iuKI(), ShapeContext.SSxga0OPi(), ShapeContext.a7M0Tro2L(), ShapeContext.BjDQHdov8());
		}
	}
}
