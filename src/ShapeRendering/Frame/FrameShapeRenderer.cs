/*
 * Draws a rectangular shape. Draw collects four adjustment values from the shape's adjustments. It
 * combines them with static geometry tables into a ShapeProgram laid out in a 21600-unit box, and
 * hands that to a ShapeRenderer that paints onto Canvas; the label is drawn after that. The
 * geometry tables are shared by every instance and filled once by the static constructor, while
 * adjustValues carries per-instance state from one draw to the next.
 */
namespace ShapeRendering.Frame
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using ShapeRendering.Wave;
    using Styling4;
    using ChartGraphics;
    using ShapeDrawing;
    using RenderTargets;
    using Adjustments;
    using App.Geometry;
    using App.Geometry.Guides;
    using App.Geometry.Points;
    using System;
    using System.Collections;

    internal class FrameShapeRenderer : EngineCore.ShapeBase
    {
        private static readonly Point[] vertices;
        private static readonly ushort[] segments;
        private static readonly Point[] connectionSites;
        private static readonly GeometryGuide[] guides;
        /// <summary>
        /// Per-instance values passed to ShapeProgram. They are replaced only when the context
        /// supplies adjustments, so otherwise they keep the constructor defaults or the values from
        /// an earlier Draw.
        /// </summary>
        private int[] adjustValues;
        private static readonly PointPair[] textRects;

        internal FrameShapeRenderer(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
            adjustValues = new int[] { -1800, 24300, -1800, 4050 };
        }

        internal override void Draw()
        {
            if (Resources2.FeatureFlags.iew(11936)) return;
            int left = (int)RenderContext.GetLeft();
            int top = (int)RenderContext.GetTop();
            int width = (int)RenderContext.GetWidth();
            int height = (int)RenderContext.GetHeight();
            RectangleF bounds = new RectangleF(left, top, width, height);
            Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            ArrayList adjustments = RenderContext.ShapeAdjustments.Values;
            // These start from the constructor's defaults, so an id absent from the adjustment
            // list keeps its default value.
            int adjust1 = -1800;
            int adjust2 = 24300;
            int adjust3 = -1800;
            int adjust4 = 4050;

            if (RenderContext.ShapeAdjustments.Values.Count > 0)
            {
                foreach (ShapeAdjustment adjustment in adjustments)
                {
                    // Ids 327 to 330 fill the four slots in order and other ids are ignored; if an
                    // id appears twice, the last entry in the list wins.
                    if (adjustment.GetId() == 327) adjust1 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 328) adjust2 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 329) adjust3 = Convert.ToInt32(adjustment.GetValue());
                    if (adjustment.GetId() == 330) adjust4 = Convert.ToInt32(adjustment.GetValue());
                }

                adjustValues = new int[] { adjust1, adjust2, adjust3, adjust4 };
            }

            // The 21600 by 21600 size matches the extent used by the vertex, connection-site and
            // text-rectangle tables.
            ShapeProgram program = new ShapeProgram(vertices, segments, guides, adjustValues, textRects, 21600, 21600, int.MinValue, int.MinValue, connectionSites);
            // A colorless fill is set to white before its color is read, so the renderer receives
            // white rather than a colorless fill.
            if (RenderContext.GetFill().IsColorless()) RenderContext.GetFill().SetFillColor(Color.White);
            ShapeRenderer renderer = new ShapeRenderer(ShapeTypes.ShapeKind.BorderCallout90, left, top, width, height, RenderContext.GetLine().GetColor(), RenderContext.GetLine().GetWidth(),
                RenderContext.GetFill().GetFillColor(), program);
            // Rotation is set before the draw call below; the label is drawn last, after the
            // shape.
            renderer.SetTransform(RenderContext.GetRotation());
            renderer.pgyvkqntG(Canvas, RenderContext, bounds);
            base.DrawLabel();
        }

        static FrameShapeRenderer()
        {
            // The tables are filled only when this flag check passes; otherwise the static fields
            // stay null.
            if (Resources2.FeatureFlags.iew(11940))
            {
                // The first five points trace the 21600-unit square from the origin clockwise and
                // back to the origin.
                vertices = new Point[] { new Point(0, 0), new Point(21600, 0), new Point(21600, 21600), new Point(0, 21600), new Point(0, 0), new Point(int.MinValue, -2147483647), new Point(-2147483646, -2147483645) };
                segments = new ushort[] { 4, 0x6000, 0x8000, 1, 0xAA00, 0x8000 };
                // The four connection sites sit at the midpoints of the top, left, bottom and
                // right edges.
                connectionSites = new Point[] { new Point(10800, 0), new Point(0, 10800), new Point(10800, 21600), new Point(21600, 10800), new Point(int.MinValue, -2147483647) };
                // The eight guides refer in order to ids 327 to 334; the first four match the
                // adjustment ids read in Draw.
                guides = new GeometryGuide[] { new GeometryGuide(8192, 327, 0, 0), new GeometryGuide(8192, 328, 0, 0), new GeometryGuide(8192, 329, 0, 0), new GeometryGuide(8192, 330, 0, 0), new GeometryGuide(8192, 331, 0, 0), new GeometryGuide(8192, 332, 0, 0), new GeometryGuide(8192, 333, 0, 0), new GeometryGuide(8192, 334, 0, 0) };
                // The single text rectangle covers the whole coordinate box.
                textRects = new PointPair[] { new PointPair(0, 0, 21600, 21600) };
            }
        }
    }
}
