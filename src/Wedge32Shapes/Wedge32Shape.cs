/*
 * Builds the outline of a 32-point star as a GraphicsPath. Outer points are spaced every 11.25
 * degrees around the ellipse filling the bounds. Inner points at the 5.625-degree midpoints lie on
 * a smaller ellipse with the same aspect ratio. The first shape adjustment scales that ellipse,
 * and a fixed factor applies when no adjustment exists.
 */
namespace Wedge32Shapes {
	using Adjustments;
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	internal class Wedge32Shape : EngineCore.ShapeBase {
        internal Wedge32Shape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style) {
            Runtime3.Bootstrap.Initialize();
        }
        internal override GraphicsPath CreatePath(RectangleF bounds) {
			float left = 0, top = 0, width = 0, height = 0, innerHeight = 0, innerWidth = 0;
            if (Resources2.FeatureFlags.iew(12252)) { }
			else {
				left = bounds.X;
				top = bounds.Y;
				width = bounds.Width;
				height = bounds.Height;
				var radius = 0f;
				// With height 100 and no adjustments the radius is about 38.54, making innerHeight
				// about 77.08. An adjustment of 10800 would shrink it to 0.
				if (RenderContext.ShapeAdjustments.Values.Count > 0) radius = height /2* (1 - Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 10800);
				else radius = height /2* Convert.ToSingle(0.7708333);
				var margin = bounds.Height /2- radius;
				innerHeight = height- 2 * margin;
				innerWidth = innerHeight * width / height;
			}
			var path = new GraphicsPath();
			var points = new PointF[3];
			// Thirty-two steps of 11.25 degrees cover the full circle, and the last outer point
			// lands back on the first. Negated sine makes the points run counterclockwise on
			// screen.
			for (var index = 0; index < 32; index++) {
				points[0] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians(index * 11.25)) * (width /2))), (float) ((int) (top + (height /2)+ -Math.Sin(AngleConversion.AngleMath.ToRadians(index * 11.25)) * (height /2))));
				points[2] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians((index + 1) * 11.25)) * (width /2))), (float) ((int) (top + (height /2)+ -Math.Sin(AngleConversion.AngleMath.ToRadians((index + 1) * 11.25)) * (height /2))));
				points[1] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians(5.625 + index * 11.25)) * (innerWidth /2))), (float) ((int) (top + (height /2)+ -Math.Sin(AngleConversion.AngleMath.ToRadians(5.625 + index * 11.25)) * (innerHeight /2))));
				path.AddLine(points[0], points[1]);
				path.AddLine(points[1], points[2]);
			}
			return path;
		}
	}
}
