/*
 * Draws a shape whose static outline and guides use a 21600-unit square coordinate space, with six
 * adjustment values read by id from the render context. Draw first fixes whole-unit bounds and
 * anti-aliasing. It then builds a ShapeProgram from the shared static arrays and the current
 * adjustValues, hands it with line and fill settings to a ShapeRenderer, and finally lets the base
 * class draw the style text. The static constructor runs once per type, before any Draw uses the
 * arrays.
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

namespace FrameShapes.Extended {
    internal class ExtendedFrameShape : ShapeBase {
        private static readonly Point[] vertices;
        private static readonly ushort[] segmentInfo;
        private static readonly Point[] connectionSites;
        private static readonly GeometryGuide[] guides;
        /// <summary>
        /// Per-instance adjustment values in the order of ids 327 to 332, six entries long.
        /// </summary>
        private int[] adjustValues;
        private static readonly PointPair[] textRects;

        internal ExtendedFrameShape(RenderContext context, float offsetX, float offsetY, ShapeStyle style) : base(context, offsetX, offsetY, style) {
            adjustValues = new int[] { -10080, 24300, -3600, 4050, -1800, 4050 };
        }

        internal override void Draw() {
            int left = (int)RenderContext.GetLeft();
            int top = (int)RenderContext.GetTop();
            int width = (int)RenderContext.GetWidth();
            int height = (int)RenderContext.GetHeight();
            RectangleF bounds = new RectangleF((float)left, (float)top, (float)width, (float)height);
            Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            System.Collections.ArrayList adjustments = RenderContext.ShapeAdjustments.Values;
            // These defaults equal the constructor's. When the context has adjustments but none
            // with a matching id, they replace any values stored by an earlier Draw.
            int adjust1 = -10080;
            int adjust2 = 24300;
            int adjust3 = -3600;
            int adjust4 = 4050;
            int adjust5 = -1800;
            int adjust6 = 4050;
            if (RenderContext.ShapeAdjustments.Values.Count > 0) {
                // Each entry is tested against all six ids, so one with id 331 only sets adjust5.
                // A duplicate id resolves to its last occurrence in the list.
                foreach (ShapeAdjustment adjustment in adjustments) {
                    if (adjustment.GetId() == 327) adjust1 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 328) adjust2 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 329) adjust3 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 330) adjust4 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 331) adjust5 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 332) adjust6 = Convert.ToInt32(adjustment.GetValue());
                }
                adjustValues = new int[] { adjust1, adjust2, adjust3, adjust4, adjust5, adjust6 };
            }
            // The extent 21600 by 21600 matches the range used by the static vertices, connection
            // sites and text rectangle.
            ShapeProgram program = new ShapeProgram(vertices, segmentInfo, guides, adjustValues, textRects, 21600, 21600, int.MinValue, int.MinValue, connectionSites);
            // A colourless fill is turned white on the context itself, so the renderer receives a
            // visible fill colour.
            if (RenderContext.GetFill().IsColorless()) RenderContext.GetFill().SetFillColor(Color.White);
            ShapeRenderer renderer = new ShapeRenderer((ShapeTypes.ShapeKind)42, left, top, width, height, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetFillColor(), program);
            // The rotation is set before pgyvkqntG runs, and the style text follows afterwards, so
            // the text is drawn over the shape.
            renderer.SetTransform(RenderContext.GetRotation());
            renderer.pgyvkqntG(Canvas, RenderContext, bounds);
            base.DrawStyleText();
        }

        static ExtendedFrameShape() {
            // The first five points trace the square's corners back to the origin, and the
            // remaining three entries follow them.
            vertices = new Point[] { new Point(0, 0), new Point(21600, 0), new Point(21600, 21600), new Point(0, 21600), new Point(0, 0), new Point(int.MinValue, -2147483647), new Point(-2147483646, -2147483645), new Point(-2147483644, -2147483643) };
            segmentInfo = new ushort[] { 4, 24576, 32784, 2, 43520, 32768 };
            connectionSites = new Point[] { new Point(10800, 0), new Point(0, 10800), new Point(10800, 21600), new Point(21600, 10800), new Point(int.MinValue, -2147483647) };
            guides = new GeometryGuide[] { new GeometryGuide(8192, 327, 0, 0), new GeometryGuide(8192, 328, 0, 0), new GeometryGuide(8192, 329, 0, 0), new GeometryGuide(8192, 330, 0, 0), new GeometryGuide(8192, 331, 0, 0), new GeometryGuide(8192, 332, 0, 0), new GeometryGuide(8192, 333, 0, 0), new GeometryGuide(8192, 334, 0, 0) };
            textRects = new PointPair[] { new PointPair(0, 0, 21600, 21600) };
        }
    }
}
