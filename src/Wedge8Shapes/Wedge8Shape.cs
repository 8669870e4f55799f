/*
 * Builds an 8-point star outline and draws the shape's label in a rectangle inset from the bounds.
 * CreatePath places outer points every 45 degrees on the bounds' ellipse and inner points at
 * 22.5-degree offsets on a smaller ellipse, saving its radius in innerRadius. Render uses that
 * field to shrink and offset the label area, so CreatePath must run first for the inset to apply.
 * The label is drawn only when iew(12236) returns true.
 */
namespace Wedge8Shapes
{
	using Adjustments;
	using ChartGraphics;
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	internal class Wedge8Shape : EngineCore.ShapeBase
	{
		/// <summary>
		/// Written by CreatePath and read by Render. It keeps its default of 0 until CreatePath
		/// runs.
		/// </summary>
		private float innerRadius = 0;
        internal Wedge8Shape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style)
		{
            Runtime3.Bootstrap.Initialize();
        }
        internal override GraphicsPath CreatePath(RectangleF bounds)
		{
			float left = 0, top = 0, width = 0, height = 0, innerHeight = 0, innerWidth = 0;
			GraphicsPath path = null;
            if (Resources2.FeatureFlags.iew(12232)) { }
			else
			{
				left = bounds.X;
				top = bounds.Y;
				width = bounds.Width;
				height = bounds.Height;
				// Adjustment v gives height/2 * (1 - v/10800). With height 100 and no adjustments
				// the fixed factor yields about 36.82, so the inner ellipse is about 73.6 tall.
				if (RenderContext.ShapeAdjustments.Values.Count > 0) this.innerRadius = height /2* (1 - Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 10800);
				else this.innerRadius = height /2* Convert.ToSingle(0.7364815);
				var margin = bounds.Height /2- this.innerRadius;
				innerHeight = height- 2 * margin;
				innerWidth = innerHeight * width / height;
				path = new GraphicsPath();
			}
			var points = new PointF[3];
			for (var index = 0; index < 8; index++)
			{
				// Y is subtracted because screen Y grows downward, which makes rising angles run
				// counterclockwise. Index 7 ends at 360 degrees, closing the outline onto its
				// first point.
				points[0] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians(index * 45)) * (width /2))), (float) ((int) (top + (height /2)- Math.Sin(AngleConversion.AngleMath.ToRadians(index * 45)) * (height /2))));
				points[2] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians((index + 1) * 45)) * (width /2))), (float) ((int) (top + (height /2)- Math.Sin(AngleConversion.AngleMath.ToRadians((index + 1) * 45)) * (height /2))));
				points[1] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians(22.5 + index * 45)) * (innerWidth /2))), (float) ((int) (top + (height /2)- Math.Sin(AngleConversion.AngleMath.ToRadians(22.5 + index * 45)) * (innerHeight /2))));
				path.AddLine(points[0], points[1]);
				path.AddLine(points[1], points[2]);
			}
			return path;
		}
        internal override void Render()
		{
            if (Resources2.FeatureFlags.iew(12236))
            {
                Canvas.ResetTransform();
                var labelBounds = RenderContext.GetBounds();
                // Trimming by innerRadius and later shifting by half of it keeps the area
                // centered. Bounds 0,0,200,100 with innerRadius 36.82 become about
                // 18.41,18.41,163.18,63.18, before line width, indent and margins are applied.
                labelBounds.Width -= innerRadius;
                labelBounds.Height -= innerRadius;
                // GetLine() is the object FrameShape builds its outline pen from. Unless
                // IsNone() is true, half of GetWidth() is taken off each side.
                if (!RenderContext.GetLine().IsNone()) labelBounds.Inflate(-(RenderContext.GetLine().GetWidth() / 2), -(RenderContext.GetLine().GetWidth() / 2));
                var indent = GraphicsHelper.GetQuarterFontSize(RenderContext.GetFont());
                // One pair of alignment values moves the left edge right by the indent, and the
                // other pair trims the width by it. Any other value leaves the rectangle
                // unchanged.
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
                // A rectangle shorter than the font is grown to the font height around its old
                // center. Height 10 with font height 16 gives shift 3, so Y moves up 3 and the
                // height becomes 16.
                if (labelBounds.Height < RenderContext.GetFont().Height) {
                    var shift = (RenderContext.GetFont().Height - labelBounds.Height) / 2;
                    labelBounds = new RectangleF(labelBounds.X, labelBounds.Y - shift, labelBounds.Width, RenderContext.GetFont().Height);
                }
                // Drawing is delegated entirely to GraphicsHelper, using the adjusted rectangle
                // and the context's text settings.
                GraphicsHelper.DrawLabel(Canvas, RenderContext, labelBounds, RenderContext.GetText(), RenderContext.GetTextDirection(), RenderContext.GetFont(), RenderContext.GetTextColor(), RenderContext.GetHorizontalAlignment(), RenderContext.GetVerticalAlignment());
            }
        }
    }
}
