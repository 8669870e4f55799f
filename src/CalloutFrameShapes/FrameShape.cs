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

namespace CalloutFrameShapes {
    /// <summary>
    /// Callout frame on a 21600 by 21600 coordinate grid. The four handle values follow the
    /// built-in defaults unless the shape's adjustment list supplies its own.
    /// </summary>
    internal class FrameShape : ShapeBase {
        private static readonly Point[] vertices;
        private static readonly ushort[] segmentInfo;
        private static readonly Point[] connectionSites;
        private static readonly GeometryGuide[] guides;
        private int[] adjustValues;
        private static readonly PointPair[] textRects;

        internal FrameShape(RenderContext context, float offsetX, float offsetY, ShapeStyle style) : base(context, offsetX, offsetY, style) {
            // These match the fallbacks in Draw, so a shape that is never drawn with adjustments
            // still holds the defaults.
            adjustValues = new int[] { -8280, 24300, -1800, 4050 };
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
            int adjust1 = -8280;
            int adjust2 = 24300;
            int adjust3 = -1800;
            int adjust4 = 4050;
            // With an empty adjustment list adjustValues is left as it was, which is the
            // constructor defaults or whatever an earlier Draw stored.
            if (RenderContext.ShapeAdjustments.Values.Count > 0) {
                foreach (ShapeAdjustment adjustment in adjustments) {
                    // Ids 327 to 330 map to the four handles in order. A duplicate id means the
                    // last match in the list wins, and an id outside that range is ignored.
                    if (adjustment.GetId() == 327) adjust1 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 328) adjust2 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 329) adjust3 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 330) adjust4 = Convert.ToInt32(adjustment.GetValue());
                }
                // Replaced as a whole array, so handles missing from this call go back to the
                // defaults rather than keeping earlier values.
                adjustValues = new int[] { adjust1, adjust2, adjust3, adjust4 };
            }
            // The grid is 21600 by 21600 and matches the outline, the text rectangle and the
            // connection sites.
            ShapeProgram program = new ShapeProgram(vertices, segmentInfo, guides, adjustValues, textRects, 21600, 21600, int.MinValue, int.MinValue, connectionSites);
            if (RenderContext.GetFill().IsColorless()) RenderContext.GetFill().SetFillColor(Color.White);
            ShapeRenderer renderer = new ShapeRenderer((ShapeTypes.ShapeKind)41, left, top, width, height, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetFillColor(), program);
            renderer.SetTransform(RenderContext.GetRotation());
            renderer.pgyvkqntG(Canvas, RenderContext, bounds);
            base.DrawStyleText();
        }

        static FrameShape() {
            // The entries from int.MinValue upward are not coordinates. They carry the values at
            // and after int.MinValue, so the first five points form the closed rectangle.
            vertices = new Point[] { new Point(0, 0), new Point(21600, 0), new Point(21600, 21600), new Point(0, 21600), new Point(0, 0), new Point(int.MinValue, -2147483647), new Point(-2147483646, -2147483645) };
            segmentInfo = new ushort[] { 4, 24576, 32784, 1, 43520, 32768 };
            connectionSites = new Point[] { new Point(10800, 0), new Point(0, 10800), new Point(10800, 21600), new Point(21600, 10800), new Point(int.MinValue, -2147483647) };
            guides = new GeometryGuide[] { new GeometryGuide(8192, 327, 0, 0), new GeometryGuide(8192, 328, 0, 0), new GeometryGuide(8192, 329, 0, 0), new GeometryGuide(8192, 330, 0, 0), new GeometryGuide(8192, 331, 0, 0), new GeometryGuide(8192, 332, 0, 0), new GeometryGuide(8192, 333, 0, 0), new GeometryGuide(8192, 334, 0, 0) };
            textRects = new PointPair[] { new PointPair(0, 0, 21600, 21600) };
        }
    }
}
