/*
 * Renders a shape kind from shared static geometry in a 21600-unit square, controlled by four
 * adjustment values with ids 327 to 330. The constructor seeds adjustValues with defaults. Draw
 * overrides them from the context, wraps them and the static arrays in a ShapeProgram, and passes
 * it with the context's line and fill to a ShapeRenderer. Style text is drawn last.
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

namespace FrameShapes.Narrow {
    internal class NarrowFrameShape : ShapeBase {
        private static readonly Point[] vertices;
        private static readonly ushort[] segmentInfo;
        private static readonly Point[] connectionSites;
        private static readonly GeometryGuide[] guides;
        /// <summary>
        /// Four values, replaced only when the context supplies at least one adjustment.
        /// </summary>
        private int[] adjustValues;
        private static readonly PointPair[] textRects;

        internal NarrowFrameShape(RenderContext context, float offsetX, float offsetY, ShapeStyle style) : base(context, offsetX, offsetY, style) {
            adjustValues = new int[] { -1800, 24300, -1800, 4050 };
        }

        internal override void Draw() {
            // Casting truncates, so a width of 99.9 gives 99 and the bounds rectangle matches what
            // the renderer receives.
            int left = (int)RenderContext.GetLeft();
            int top = (int)RenderContext.GetTop();
            int width = (int)RenderContext.GetWidth();
            int height = (int)RenderContext.GetHeight();
            RectangleF bounds = new RectangleF((float)left, (float)top, (float)width, (float)height);
            Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            System.Collections.ArrayList adjustments = RenderContext.ShapeAdjustments.Values;
            // Unlike the other frame classes, the first and third defaults are both -1800.
            int adjust1 = -1800;
            int adjust2 = 24300;
            int adjust3 = -1800;
            int adjust4 = 4050;
            if (RenderContext.ShapeAdjustments.Values.Count > 0) {
                // A later entry with the same id overwrites an earlier one. Convert.ToInt32 throws
                // on a value that cannot be turned into an int.
                foreach (ShapeAdjustment adjustment in adjustments) {
                    if (adjustment.GetId() == 327) adjust1 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 328) adjust2 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 329) adjust3 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 330) adjust4 = Convert.ToInt32(adjustment.GetValue());
                }
                adjustValues = new int[] { adjust1, adjust2, adjust3, adjust4 };
            }
            // Built anew on each Draw, so changed adjustments take effect on the next call.
            ShapeProgram program = new ShapeProgram(vertices, segmentInfo, guides, adjustValues, textRects, 21600, 21600, int.MinValue, int.MinValue, connectionSites);
            if (RenderContext.GetFill().IsColorless()) RenderContext.GetFill().SetFillColor(Color.White);
            ShapeRenderer renderer = new ShapeRenderer((ShapeTypes.ShapeKind)179, left, top, width, height, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetFillColor(), program);
            renderer.SetTransform(RenderContext.GetRotation());
            renderer.pgyvkqntG(Canvas, RenderContext, bounds);
            // Runs after the shape is rendered, so the text lies on top of the outline.
            base.DrawStyleText();
        }

        static NarrowFrameShape() {
            // The first five points run round the square's corners and return to the origin.
            vertices = new Point[] { new Point(0, 0), new Point(21600, 0), new Point(21600, 21600), new Point(0, 21600), new Point(0, 0), new Point(int.MinValue, -2147483647), new Point(-2147483646, -2147483645) };
            segmentInfo = new ushort[] { 4, 24576, 32784, 1, 43520, 32768 };
            connectionSites = new Point[] { new Point(10800, 0), new Point(0, 10800), new Point(10800, 21600), new Point(21600, 10800), new Point(int.MinValue, -2147483647) };
            // Eight guides name 327 to 334, the numbers Draw compares adjustment ids with,
            // although only four are read here.
            guides = new GeometryGuide[] { new GeometryGuide(8192, 327, 0, 0), new GeometryGuide(8192, 328, 0, 0), new GeometryGuide(8192, 329, 0, 0), new GeometryGuide(8192, 330, 0, 0), new GeometryGuide(8192, 331, 0, 0), new GeometryGuide(8192, 332, 0, 0), new GeometryGuide(8192, 333, 0, 0), new GeometryGuide(8192, 334, 0, 0) };
            textRects = new PointPair[] { new PointPair(0, 0, 21600, 21600) };
        }
    }
}
