/*
 * Builds a closed three-sided GraphicsPath that fits the given rectangle and is shifted by the
 * shape's OffsetX and OffsetY. The first adjustment value sets how far the lone vertex sits from
 * the left edge, as a fraction of 100000. PresetType decides whether that vertex lies on the top
 * edge or on the bottom edge.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System;

using Resources2;
using RenderTargets;
using Styling4;
using EngineCore;
using Runtime3;

namespace App.Shapes.Triangle {
    internal class TriangleShape : ShapeBase {
        /// <summary>
        /// The base constructor runs first, then Bootstrap.Initialize is called.
        /// </summary>
        internal TriangleShape(RenderContext a, float b, float c, ShapeStyle e) : base(a, b, c, e)
            => Bootstrap.Initialize();
        /// <summary>
        /// Returns null (default) when the flag check reports feature 12524 disabled. Otherwise it
        /// returns a newly created path for the rectangle's size.
        /// </summary>
        internal override GraphicsPath BuildPath(RectangleF a) {
            if (FeatureFlags.IsDisabled(12524))
                return default;
            GraphicsPath path;
            
            path = new GraphicsPath();
            PointF[] points;

            points = new PointF[3];
            // apex is the x distance of the lone vertex from the rectangle's left side. For
            // example, Width 200 with an adjustment of 25000 gives 200 * 25000 / 100000 = 50. With
            // no adjustment list, or an empty one, it falls back to the centre, 100.
            float apex = 0.0f;
            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0
                    )
                    apex = a.Width * Convert.ToSingle(ShapeContext.
                        AdjustmentValues.Values[0]) / 100000f;
                else
                    apex = a.Width / 2f;
            else
                apex = a.Width / 2f;
            // Presets 3 and 2 run the top edge across the full width and put the tip on the bottom
            // edge at apex. Presets 1 and 4 put the tip on the top edge and the base along the
            // bottom.
            switch (ShapeContext.PresetType) {
            case 3:
                points[0] = new PointF(OffsetX, OffsetY);
                points[1] = new PointF(a.Width + OffsetX, OffsetY);
                points[2] = new PointF(apex + OffsetX, a.Height + OffsetY);
                break;
            case 4:
                points[0] = new PointF(apex + OffsetX, OffsetY);
                points[1] = new PointF(a.Width + OffsetX, a.Height + OffsetY);
                points[2] = new PointF(OffsetX, a.Height + OffsetY);
                break;
            case 1:
                points[0] = new PointF(apex + OffsetX, OffsetY);
                points[1] = new PointF(a.Width + OffsetX, a.Height + OffsetY);
                points[2] = new PointF(OffsetX, a.Height + OffsetY);
                break;
            case 2:
                points[0] = new PointF(OffsetX, OffsetY);
                points[1] = new PointF(a.Width + OffsetX, OffsetY);
                points[2] = new PointF(apex + OffsetX, a.Height + OffsetY);
                break;
            }
            // The three lines join the vertices in order, and CloseFigure marks the figure closed
            // so fill and outline treat it as one triangle.
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[0]);
            path.CloseFigure();
            return path;
        }
    }
}
