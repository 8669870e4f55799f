/*
 * Builds a 24-point star outline as a GraphicsPath and draws the shape's label inside it.
 * CreatePath puts outer points every 15 degrees on the ellipse that fills the bounds. Between each
 * pair it puts an inner point on a smaller ellipse, sized by the first shape adjustment, and
 * stores that radius in a field. Render reads the field to inset the label, so CreatePath must run
 * first; until then the field is 0 and no inset is applied.
 */
namespace Star24Shapes
{
	using Adjustments;
	using ChartGraphics;
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	internal class Wedge24Shape : EngineCore.ShapeBase
	{
		/// <summary>
		/// Set by CreatePath and read by Render. It is half the inner ellipse's height, in bounds
		/// units.
		/// </summary>
		private float innerRadius = 0;
        internal Wedge24Shape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style)
		{
            Runtime3.Bootstrap.Initialize();
		}
        internal override GraphicsPath CreatePath(RectangleF bounds)
		{
			float left = 0, top = 0, width = 0, height = 0, innerHeight = 0, innerWidth = 0;
			GraphicsPath path = null;
            if (Resources2.FeatureFlags.iew(12244)) { }
			else
			{
				left = bounds.X;
				top = bounds.Y;
				width = bounds.Width;
				height = bounds.Height;
				// A first adjustment value v gives height/2 * (1 - v/10800). With height 100, v =
				// 0 gives 50, so inner points lie on the outer ellipse, and v = 5400 gives 25.
				// Without adjustments the fixed factor gives about 38.54.
				if (RenderContext.ShapeAdjustments.Values.Count > 0) this.innerRadius = height /2* (1 - Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 10800);
				else this.innerRadius = height /2* Convert.ToSingle(0.7708333);
				var margin = bounds.Height /2- this.innerRadius;
				// This works out to twice the inner radius. innerWidth keeps the bounds' aspect
				// ratio, so 200×100 bounds with radius 38.54 give an inner ellipse of about
				// 154×77.
				innerHeight = height- 2 * margin;
				innerWidth = innerHeight * width / height;
				path = new GraphicsPath();
			}
			var points = new PointF[3];
			for (var index = 0; index < 24; index++)
			{
				// Y is negated so rising angles run counterclockwise on screen, and the int casts
				// truncate coordinates to whole numbers. Index 23 ends at 360 degrees, back at the
				// first point, so the 48 lines form one connected outline.
				points[0] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians(index * 15)) * (width /2))), (float) ((int) (top + (height /2)+ -Math.Sin(AngleConversion.AngleMath.ToRadians(index * 15)) * (height /2))));
				points[2] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians((index + 1) * 15)) * (width /2))), (float) ((int) (top + (height /2)+ -Math.Sin(AngleConversion.AngleMath.ToRadians((index + 1) * 15)) * (height /2))));
				points[1] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians(7.5 + index * 15)) * (innerWidth /2))), (float) ((int) (top + (height /2)+ -Math.Sin(AngleConversion.AngleMath.ToRadians(7.5 + index * 15)) * (innerHeight /2))));
				path.AddLine(points[0], points[1]);
				path.AddLine(points[1], points[2]);
			}
			return path;
		}
        internal override void Render()
		{
            if (Resources2.FeatureFlags.iew(12248)) return;
			Canvas.ResetTransform();
			var labelBounds = RenderContext.GetBounds();
			// Trimming by innerRadius here and shifting by half of it below keeps the label
			// rectangle centered inside the star.
			labelBounds.Width -= innerRadius;
			labelBounds.Height -= innerRadius;
			if (!RenderContext.GetLine().IsNone()) labelBounds.Inflate(-(RenderContext.GetLine().GetWidth() / 2), -(RenderContext.GetLine().GetWidth() / 2));
			var indent = GraphicsHelper.GetQuarterFontSize(RenderContext.GetFont());
			switch (RenderContext.GetHorizontalAlignment()) {
				case ShapeKind.LabelAlignment.smethod_7:
				case ShapeKind.LabelAlignment.smethod_9:
					labelBounds.X += indent;
					break;
				case ShapeKind.LabelAlignment.smethod_0:
				case ShapeKind.LabelAlignment.smethod_8:
					labelBounds.Width -= indent;
					break;
			}
			labelBounds.X += RenderContext.GetTextMargins().GetLeft() + (innerRadius / 2);
			labelBounds.Y += RenderContext.GetTextMargins().GetTop() + (innerRadius / 2);
			// A rectangle shorter than the font grows to the font height around its old center.
			// For example, height 10 with font height 16 gives shift 3.
			if (labelBounds.Height < RenderContext.GetFont().Height) {
				var shift = (RenderContext.GetFont().Height - labelBounds.Height) / 2;
				labelBounds = new RectangleF(labelBounds.X, labelBounds.Y - shift, labelBounds.Width, RenderContext.GetFont().Height);
			}
			GraphicsHelper.DrawLabel(Canvas, RenderContext, labelBounds, RenderContext.GetText(), RenderContext.GetTextDirection(), RenderContext.GetFont(), RenderContext.GetTextColor(), RenderContext.GetHorizontalAlignment(), RenderContext.GetVerticalAlignment());
		}
	}
}
