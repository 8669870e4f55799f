using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LeftRightArrows
{
    /// <summary>
    /// Notched arrow pointing right, drawn as a 10-point outline with lines, or as open lines in
    /// the degenerate cases below.
    /// </summary>
    internal class LeftRightArrowShape : EngineCore.ShapeBase
    {
        internal LeftRightArrowShape(RenderTargets.RenderContext bitmap, float left, float top, Styling4.ShapeStyle cn)
            : base(bitmap, left, top, cn)
        {
        }

        internal override GraphicsPath BuildPath(RectangleF rect)
        {
            float skellHeight1 = 1f;
            float skellWidth1 = 1f;
            PointF[] points = new PointF[10];
            GraphicsPath gp = new GraphicsPath();

            if (ShapeContext.AdjustmentValues != null)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // The shaft thickness is a fraction of the full height; 50000 gives half the
                    // height.
                    skellHeight1 = rect.Height * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;

                    //宽高比
                    float whScale = 1;
                    // The head length is divided by the aspect ratio only when the shape is wider
                    // than it is tall, so the head keeps a height-based size in wide shapes.
                    if (rect.Width > rect.Height)
                        whScale = rect.Width / rect.Height;
                    else
                        whScale = 1;

                    // skellWidth1 is the x position where the head begins, not the head length:
                    // with a 200 x 100 rectangle and 50000, the ratio 2 gives 200 * (1 - 0.25) =
                    // 150.
                    float headValue = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 50000f;
                    skellWidth1 = rect.Width * (1 - headValue / (100000f * whScale));
                }
                else
                {
                    skellHeight1 = (rect.Height) * 0.5f;
                    // Like the adjustment path, the default path divides by the aspect ratio
                    // only when it is above 1; a zero height with a nonzero width makes this
                    // ratio infinite.
                    float scale = rect.Width > rect.Height ? rect.Width / rect.Height : 1;
                    skellWidth1 = (rect.Width) * (1 - 50000f / (100000f * scale));
                }
            }
            else
            {
                skellHeight1 = (rect.Height) * 0.5f;
                float scale = rect.Width > rect.Height ? rect.Width / rect.Height : 1;
                skellWidth1 = (rect.Width) * (1 - 50000f / (100000f * scale));
            }


            // A zero-thickness shaft with no head leaves only lines meeting at the right-middle
            // point, so the figure is returned open without CloseFigure.
            if (skellHeight1 <= 0 && skellWidth1 == rect.Width)
            {
                // These branches place points at Left and Top rather than rect.X and
                // rect.Y, and the main outline below does the same.
                points[0] = new PointF(Left, (rect.Height / 2 + Top));
                points[1] = new PointF(rect.Width + Left, Top);
                points[2] = new PointF(rect.Width + Left, (rect.Height / 2 + Top));
                points[3] = new PointF(rect.Width + Left, (rect.Height + Top));

                gp.AddLine(points[0], points[2]);
                gp.AddLine(points[1], points[2]);
                gp.AddLine(points[2], points[3]);

                return gp;
            }

            // With no shaft and the head starting at or before the left edge, the shape collapses
            // to a triangle pointing right.
            if (skellHeight1 <= 0 && skellWidth1 <= 0)
            {
                points[0] = new PointF(Left, Top);
                points[1] = new PointF(rect.Width + Left, (rect.Height / 2 + Top));
                points[2] = new PointF(Left, (rect.Height + Top));

                gp.AddLine(points[0], points[1]);
                gp.AddLine(points[1], points[2]);
                gp.AddLine(points[2], points[0]);

                return gp;
            }

            // qsheMidValue is the gap above the centred shaft: a 100 height with a 50 shaft gives
            // 25, so the shaft spans 25 to 75.
            float qsheMidValue = (rect.Height - skellHeight1) / 2;
            // All four presets produce the same points; any other PresetType leaves every point at
            // the origin.
            switch (ShapeContext.PresetType)
            {
                case 1:
                    // The left notch point sits at mid-height at Width - skellWidth1, and points 1
                    // and 9 on the left edge form the notch tips, so the notch depth equals the
                    // head length.
                    points[0] = new PointF((rect.Width - skellWidth1 + Left), (rect.Height / 2 + Top));
                    points[1] = new PointF(Left, (qsheMidValue + Top));
                    points[2] = new PointF((rect.Width - skellWidth1 + Left), (qsheMidValue + Top));
                    points[3] = new PointF((skellWidth1 + Left), (qsheMidValue + Top));
                    points[4] = new PointF((skellWidth1 + Left), Top);
                    points[5] = new PointF(rect.Width + Left, (rect.Height / 2 + Top));
                    points[6] = new PointF((skellWidth1 + Left), (rect.Height + Top));
                    points[7] = new PointF((skellWidth1 + Left), (qsheMidValue + skellHeight1 + Top));
                    points[8] = new PointF((rect.Width - skellWidth1 + Left), (qsheMidValue + skellHeight1 + Top));
                    points[9] = new PointF(Left, (qsheMidValue + skellHeight1 + Top));
                    break;
                case 2:
                    points[0] = new PointF((rect.Width - skellWidth1 + Left), (rect.Height / 2 + Top));
                    points[1] = new PointF(Left, (qsheMidValue + Top));
                    points[2] = new PointF((rect.Width - skellWidth1 + Left), (qsheMidValue + Top));
                    points[3] = new PointF((skellWidth1 + Left), (qsheMidValue + Top));
                    points[4] = new PointF((skellWidth1 + Left), Top);
                    points[5] = new PointF(rect.Width + Left, (rect.Height / 2 + Top));
                    points[6] = new PointF((skellWidth1 + Left), (rect.Height + Top));
                    points[7] = new PointF((skellWidth1 + Left), (qsheMidValue + skellHeight1 + Top));
                    points[8] = new PointF((rect.Width - skellWidth1 + Left), (qsheMidValue + skellHeight1 + Top));
                    points[9] = new PointF(Left, (qsheMidValue + skellHeight1 + Top));
                    break;
                case 3:
                    points[0] = new PointF((rect.Width - skellWidth1 + Left), (rect.Height / 2 + Top));
                    points[1] = new PointF(Left, (qsheMidValue + Top));
                    points[2] = new PointF((rect.Width - skellWidth1 + Left), (qsheMidValue + Top));
                    points[3] = new PointF((skellWidth1 + Left), (qsheMidValue + Top));
                    points[4] = new PointF((skellWidth1 + Left), Top);
                    points[5] = new PointF(rect.Width + Left, (rect.Height / 2 + Top));
                    points[6] = new PointF((skellWidth1 + Left), (rect.Height + Top));
                    points[7] = new PointF((skellWidth1 + Left), (qsheMidValue + skellHeight1 + Top));
                    points[8] = new PointF((rect.Width - skellWidth1 + Left), (qsheMidValue + skellHeight1 + Top));
                    points[9] = new PointF(Left, (qsheMidValue + skellHeight1 + Top));
                    break;
                case 4:
                    points[0] = new PointF((rect.Width - skellWidth1 + Left), (rect.Height / 2 + Top));
                    points[1] = new PointF(Left, (qsheMidValue + Top));
                    points[2] = new PointF((rect.Width - skellWidth1 + Left), (qsheMidValue + Top));
                    points[3] = new PointF((skellWidth1 + Left), (qsheMidValue + Top));
                    points[4] = new PointF((skellWidth1 + Left), Top);
                    points[5] = new PointF(rect.Width + Left, (rect.Height / 2 + Top));
                    points[6] = new PointF((skellWidth1 + Left), (rect.Height + Top));
                    points[7] = new PointF((skellWidth1 + Left), (qsheMidValue + skellHeight1 + Top));
                    points[8] = new PointF((rect.Width - skellWidth1 + Left), (qsheMidValue + skellHeight1 + Top));
                    points[9] = new PointF(Left, (qsheMidValue + skellHeight1 + Top));
                    break;
            }

            gp.AddLine(points[0], points[1]);
            gp.AddLine(points[1], points[2]);
            gp.AddLine(points[2], points[3]);
            gp.AddLine(points[3], points[4]);
            gp.AddLine(points[4], points[5]);
            gp.AddLine(points[5], points[6]);
            gp.AddLine(points[6], points[7]);
            gp.AddLine(points[7], points[8]);
            gp.AddLine(points[8], points[9]);
            gp.AddLine(points[9], points[0]);
            // CloseFigure joins the last segment back to the start so a fill treats the outline as
            // one closed shape.
            gp.CloseFigure();

            return gp;
        }
    }
}
