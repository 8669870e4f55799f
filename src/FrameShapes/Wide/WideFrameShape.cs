/*
 * Draws a shape kind described in a 21600 by 21600 coordinate space, controlled by eight
 * adjustment values. Draw converts the context's placement to whole units and turns on
 * anti-aliasing. It then reads adjustments with ids 327 to 334 over built-in defaults, packs them
 * with the static vertices, segments, guides, text rectangle and connection sites into a
 * ShapeProgram, and renders it through a ShapeRenderer before drawing the style text. The static
 * arrays are created once and shared by all instances.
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

namespace FrameShapes.Wide {
    internal class WideFrameShape : ShapeBase {
        private static readonly Point[] vertices;
        private static readonly ushort[] segmentInfo;
        private static readonly Point[] connectionSites;
        private static readonly GeometryGuide[] guides;
        /// <summary>
        /// Eight values in id order 327 to 334. They persist across Draw calls and change only when
        /// the context carries adjustments.
        /// </summary>
        private int[] adjustValues;
        private static readonly PointPair[] textRects;

        internal WideFrameShape(RenderContext context, float offsetX, float offsetY, ShapeStyle style) : base(context, offsetX, offsetY, style) {
            adjustValues = new int[] { 23400, 24400, 25200, 21600, 25200, 4050, 23400, 4050 };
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
            int adjust1 = 23400;
            int adjust2 = 24400;
            int adjust3 = 25200;
            int adjust4 = 21600;
            int adjust5 = 25200;
            int adjust6 = 4050;
            int adjust7 = 23400;
            int adjust8 = 4050;
            // With an empty adjustment list the stored values are kept. With a non-empty list,
            // every id not present falls back to its default below, not to the earlier value.
            if (RenderContext.ShapeAdjustments.Values.Count > 0) {
                foreach (ShapeAdjustment adjustment in adjustments) {
                    // An entry matches at most one of the eight ids. Convert.ToInt32 rounds
                    // fractions with ties to even, so 23400.5 gives 23400.
                    if (adjustment.GetId() == 327) adjust1 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 328) adjust2 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 329) adjust3 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 330) adjust4 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 331) adjust5 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 332) adjust6 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 333) adjust7 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 334) adjust8 = Convert.ToInt32(adjustment.GetValue());
                }
                // Order here must follow the ids, since position in the array is the only link
                // between a value and its id.
                adjustValues = new int[] { adjust1, adjust2, adjust3, adjust4, adjust5, adjust6, adjust7, adjust8 };
            }
            ShapeProgram program = new ShapeProgram(vertices, segmentInfo, guides, adjustValues, textRects, 21600, 21600, int.MinValue, int.MinValue, connectionSites);
            if (RenderContext.GetFill().IsColorless()) RenderContext.GetFill().SetFillColor(Color.White);
            // The fill colour passed here is the context's, already forced to white above if it
            // had no colour.
            ShapeRenderer renderer = new ShapeRenderer((ShapeTypes.ShapeKind)43, left, top, width, height, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetFillColor(), program);
            renderer.SetTransform(RenderContext.GetRotation());
            // The transform must be set before this call so that the rotation is in force while
            // the shape is drawn.
            renderer.pgyvkqntG(Canvas, RenderContext, bounds);
            base.DrawStyleText();
        }

        static WideFrameShape() {
            // The first five points close the outline of the 21600 square; the four further
            // entries come after them.
            vertices = new Point[] { new Point(0, 0), new Point(21600, 0), new Point(21600, 21600), new Point(0, 21600), new Point(0, 0), new Point(int.MinValue, -2147483647), new Point(-2147483646, -2147483645), new Point(-2147483644, -2147483643), new Point(-2147483642, -2147483641) };
            segmentInfo = new ushort[] { 4, 24576, 32784, 3, 43520, 32768 };
            connectionSites = new Point[] { new Point(10800, 0), new Point(0, 10800), new Point(10800, 21600), new Point(21600, 10800), new Point(int.MinValue, -2147483647) };
            // Guides cover 327 to 334, the same eight ids Draw reads.
            guides = new GeometryGuide[] { new GeometryGuide(8192, 327, 0, 0), new GeometryGuide(8192, 328, 0, 0), new GeometryGuide(8192, 329, 0, 0), new GeometryGuide(8192, 330, 0, 0), new GeometryGuide(8192, 331, 0, 0), new GeometryGuide(8192, 332, 0, 0), new GeometryGuide(8192, 333, 0, 0), new GeometryGuide(8192, 334, 0, 0) };
            // A single text rectangle spans the whole coordinate square.
            textRects = new PointPair[] { new PointPair(0, 0, 21600, 21600) };
        }
    }
}
