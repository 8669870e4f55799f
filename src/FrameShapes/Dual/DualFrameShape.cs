/*
 * Renders one shape kind from static geometry laid out in a 21600 by 21600 coordinate space. Draw
 * merges the context's adjustments over fixed defaults and combines them with the type-wide arrays
 * into a ShapeProgram. It passes that program to a ShapeRenderer and then draws the style text.
 * The static arrays are shared by every instance, while adjustValues belongs to one instance and
 * lasts between Draw calls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Adjustments;
using App.Geometry;
using App.Geometry.Guides;
using App.Geometry.Points;
using RenderTargets;
using ShapeDrawing;
using EngineCore;
using ShapeTypes;
using Styling4;

namespace FrameShapes.Dual {
    internal class DualFrameShape : ShapeBase {
        private static readonly Point[] vertices;
        private static readonly ushort[] segmentInfo;
        private static readonly Point[] connectionSites;
        private static readonly GeometryGuide[] guides;
        /// <summary>
        /// Holds the constructor defaults until a Draw finds adjustments on the context; a later
        /// Draw with none reuses whatever the previous call stored.
        /// </summary>
        private int[] adjustValues;
        private static readonly PointPair[] textRects;

        internal DualFrameShape(RenderContext context, float offsetX, float offsetY, ShapeStyle style) : base(context, offsetX, offsetY, style) {
            adjustValues = new int[] { -8280, 24300, -1800, 4050 };
        }

        internal override void Draw() {
            // Placement is truncated toward zero, so a left of 10.7 becomes 10.
            int left = (int)RenderContext.GetLeft();
            int top = (int)RenderContext.GetTop();
            int width = (int)RenderContext.GetWidth();
            int height = (int)RenderContext.GetHeight();
            RectangleF bounds = new RectangleF((float)left, (float)top, (float)width, (float)height);
            Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            System.Collections.ArrayList adjustments = RenderContext.ShapeAdjustments.Values;
            int adjust1 = -8280;
            int adjust2 = 24300;
            int adjust3 = -1800;
            int adjust4 = 4050;
            if (RenderContext.ShapeAdjustments.Values.Count > 0) {
                // A repeated id keeps the value of its last entry, and ids other than 327 to 330
                // are ignored. Convert.ToInt32 rounds a tie to even, so 4050.5 becomes 4050, and
                // it throws for a value it cannot convert.
                foreach (ShapeAdjustment adjustment in adjustments) {
                    if (adjustment.GetId() == 327) adjust1 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 328) adjust2 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 329) adjust3 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 330) adjust4 = Convert.ToInt32(adjustment.GetValue());
                }
                adjustValues = new int[] { adjust1, adjust2, adjust3, adjust4 };
            }
            ShapeProgram program = new ShapeProgram(vertices, segmentInfo, guides, adjustValues, textRects, 21600, 21600, int.MinValue, int.MinValue, connectionSites);
            // Writes white into the context's own fill, so the change outlasts this call.
            if (RenderContext.GetFill().IsColorless()) RenderContext.GetFill().SetFillColor(Color.White);
            ShapeRenderer renderer = new ShapeRenderer((ShapeTypes.ShapeKind)44, left, top, width, height, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetFillColor(), program);
            renderer.SetTransform(RenderContext.GetRotation());
            renderer.pgyvkqntG(Canvas, RenderContext, bounds);
            base.DrawStyleText();
        }

        static DualFrameShape() {
            // The first five points walk the corners of the square and close back at the origin.
            vertices = new Point[] { new Point(0, 0), new Point(21600, 0), new Point(21600, 21600), new Point(0, 21600), new Point(0, 0), new Point(int.MinValue, -2147483647), new Point(-2147483646, -2147483645), new Point(-2147483646, 0), new Point(-2147483646, 21600) };
            segmentInfo = new ushort[] { 4, 24576, 32784, 1, 43520, 32768, 1, 43520, 32803 };
            // Four sites sit at edge midpoints, 10800 being half of 21600.
            connectionSites = new Point[] { new Point(10800, 0), new Point(0, 10800), new Point(10800, 21600), new Point(21600, 10800), new Point(int.MinValue, -2147483647) };
            guides = new GeometryGuide[] { new GeometryGuide(8192, 327, 0, 0), new GeometryGuide(8192, 328, 0, 0), new GeometryGuide(8192, 329, 0, 0), new GeometryGuide(8192, 330, 0, 0), new GeometryGuide(8192, 331, 0, 0), new GeometryGuide(8192, 332, 0, 0), new GeometryGuide(8192, 333, 0, 0), new GeometryGuide(8192, 334, 0, 0) };
            textRects = new PointPair[] { new PointPair(0, 0, 21600, 21600) };
        }
    }
}
