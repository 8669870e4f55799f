/*
 * Builds the outline of a 16-point star as a GraphicsPath. Outer points sit every 22.5 degrees on
 * the ellipse filling the bounds. They alternate with inner points at 11.25-degree offsets on a
 * smaller ellipse, whose height comes from the first shape adjustment or a fixed factor when there
 * is none. The inner radius stays local, so nothing else in the class depends on it.
 */
namespace Wedge16Shapes {
	using Adjustments;
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	internal class Wedge16Shape : EngineCore.ShapeBase {
        internal Wedge16Shape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style) {
            Runtime3.Bootstrap.Initialize();
        }
        internal override GraphicsPath CreatePath(RectangleF bounds) {
			float left = 0, top = 0, width = 0, height = 0, innerHeight = 0, innerWidth = 0;
            if (Resources2.FeatureFlags.iew(12240)) { }
			else {
				left = bounds.X;
				top = bounds.Y;
				width = bounds.Width;
				height = bounds.Height;
				var radius = 0f;
				// Adjustment v gives radius height/2 * (1 - v/10800). For height 80 and v = 2700
				// that is 30, so the inner ellipse is 60 tall.
				if (RenderContext.ShapeAdjustments.Values.Count > 0) radius = height /2* (1 - Convert.ToSingle(((ShapeAdjustment) RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 10800);
				else radius = height /2* Convert.ToSingle(0.7708333);
				var margin = bounds.Height /2- radius;
				innerHeight = height- 2 * margin;
				innerWidth = innerHeight * width / height;
			}
			// Unlike the coordinates, the path is created whatever iew(12240) returns.
			var path = new GraphicsPath();
			var points = new PointF[3];
			for (var index = 0; index < 16; index++) {
				// Each pass adds two connected lines, from outer point to inner point to the next
				// outer point. The int casts truncate every coordinate to a whole number.
				points[0] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians(index * 22.5)) * (width /2))), (float) ((int) (top + (height /2)+ -Math.Sin(AngleConversion.AngleMath.ToRadians(index * 22.5)) * (height /2))));
				points[2] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians((index + 1) * 22.5)) * (width /2))), (float) ((int) (top + (height /2)+ -Math.Sin(AngleConversion.AngleMath.ToRadians((index + 1) * 22.5)) * (height /2))));
				points[1] = new PointF((float) ((int) (left + (width /2)+ Math.Cos(AngleConversion.AngleMath.ToRadians(11.25 + index * 22.5)) * (innerWidth /2))), (float) ((int) (top + (height /2)+ -Math.Sin(AngleConversion.AngleMath.ToRadians(11.25 + index * 22.5)) * (innerHeight /2))));
				path.AddLine(points[0], points[1]);
				path.AddLine(points[1], points[2]);
			}
			return path;
		}
	}
}
