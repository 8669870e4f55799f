using System.Drawing.Drawing2D;
using System.Drawing;
using System;

using EngineCore;
using RenderTargets;
using Resources2;
using Styling4;
using Runtime3;

namespace App.Shapes.AdjustableTrapezoid {
    internal class TrapezoidShape : ShapeBase {
        internal TrapezoidShape(RenderContext a, float b, float c, ShapeStyle e) : base(a, b, c, e)
            => Bootstrap.Initialize(); 
        internal override GraphicsPath BuildPath(RectangleF a) {
            if (FeatureFlags.IsDisabled(12520))
                return default;
            GraphicsPath path;
            
            path = new GraphicsPath();
            float inset = 0.0f;
            // The adjustment value is a fraction scaled by 100000 of the shorter side; for
            // example, 25000 on a 200 by 80 box gives an inset of 80 * 0.25 = 20.
            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0
                    )
                    inset = Math.Min(a.Width, a.Height) *
                        (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
                else
                    inset = Math.Min(a.Width, a.Height) * 0.25f;
            else
                inset = Math.Min(a.Width, a.Height) * 0.25f;   
            // A zero or negative inset degenerates to a plain rectangle; this also keeps the point
            // maths below from producing crossed edges with a negative inset.
            if (inset <= 0.0f) {
                path.AddRectangle(a);
                path.CloseFigure();
                return path;
            }
            PointF[] points;
            points = new PointF[4];
            // Preset types 1 and 4 narrow the top edge, while 2 and 3 narrow the bottom edge. Any
            // other type adds no lines, so the returned path is an empty closed figure.
            switch (ShapeContext.PresetType) {
            case 1:
            case 4:
                // Points are offset by OffsetX and OffsetY rather than by the rectangle's own X
                // and Y, so only the rectangle's size is used here.
                points[0] = new PointF(inset + OffsetX, OffsetY);
                points[1] = new PointF(a.Width - inset + OffsetX, OffsetY);
                points[2] = new PointF(a.Width + OffsetX, a.Height + OffsetY);
                points[3] = new PointF(OffsetX, a.Height + OffsetY);
                path.AddLine(points[0], points[1]);
                path.AddLine(points[1], points[2]);
                path.AddLine(points[2], points[3]);
                path.AddLine(points[3], points[0]);
                break;
            }
            if (ShapeContext.PresetType == 2 || ShapeContext.PresetType == 3) {
                points[0] = new PointF(OffsetX, OffsetY);
                points[1] = new PointF(a.Width + OffsetX, OffsetY);
                points[2] = new PointF(a.Width - inset + OffsetX, a.Height + OffsetY);
                points[3] = new PointF(inset + OffsetX, a.Height + OffsetY);
                path.AddLine(points[0], points[1]);
                path.AddLine(points[1], points[2]);
                path.AddLine(points[2], points[3]);
                path.AddLine(points[3], points[0]);
            }
            path.CloseFigure();
            return path;
        }
    }
}
