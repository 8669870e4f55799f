/*
 * Builds a closed band-shaped arc path: an outer arc over the shape's bounds, plus an inner arc
 * inset by a thickness and traced back the other way, joined by CloseFigure.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Paths
{
    internal class RoundedArcPath : EngineCore.ShapeBase
    {
        internal override GraphicsPath BuildPath(RectangleF bounds)
        {
            float arg = 0f;
            float startAngle = 0f;
            float num = 0f;
            GraphicsPath graphicsPath = null;
            float x = 0f;

            // The angles, the thickness and the path are set only when
            // Resources2.FeatureFlags.iew(12368) returns false.
            if (!Resources2.FeatureFlags.iew(12368)) {
                var num2 = Math.Min(bounds.Width, bounds.Height);
                if (ShapeContext.AdjustmentValues != null) {
                    if (ShapeContext.AdjustmentValues.Values.Count > 0) {
                        // Angle values are divided by 60000 to give degrees; the thickness is a
                        // share of the shorter side per 100000, so bounds of 200 by 100 with the
                        // default 25000 give 25.
                        arg        = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 60000f;
                        startAngle = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 60000f : 0f;
                        num        = ShapeContext.AdjustmentValues.Values.Count > 2 ? num2 * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : num2 * 25000f / 100000f;
                    } else {
                        arg        = 180f;
                        startAngle = 0f;
                        num        = num2 * 25000f / 100000f;
                    } 
                } else { 
                    arg        = 180f;
                    startAngle = 0f;
                    num        = num2 * 25000f / 100000f;
                } 

                graphicsPath = new GraphicsPath();
                x = Left;
            }

            var y = Top;
            // The arc size comes from ShapeContext.GetBounds(); the bounds argument only feeds the
            // thickness.
            var width=ShapeContext.GetBounds().Width;
            var height=ShapeContext.GetBounds().Height;
            var rect = new RectangleF(x, y, width, height);
            // A second angle in (180, 360] sweeps straight from arg to it; otherwise the sweep
            // wraps through 360, so the defaults arg 180 and 0 give 360 - 180 + 0 = 180 degrees.
            if (startAngle > 180f && startAngle <= 360f) {
                graphicsPath.AddArc(rect, arg, startAngle - arg);
            } else {
                graphicsPath.AddArc(rect, arg, 360f - arg + startAngle);
            } 
           
            if (startAngle > 180f && startAngle <= 360f) {
                // The inner arc starts where the outer one ends and sweeps back by the same
                // amount, on a rectangle shrunk by num on every side.
                graphicsPath.AddArc(x + num, y + num, width - 2f * num, height - 2f * num, startAngle,
                    -(startAngle - arg));
            } else {
                graphicsPath.AddArc(x + num, y + num, width - 2f * num, height - 2f * num, startAngle,
                    -(360f - arg + startAngle));
            } 

            graphicsPath.CloseFigure();
            return graphicsPath;
        }
    }
}
