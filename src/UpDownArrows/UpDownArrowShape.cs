using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Adjustments;
using EngineCore;
using Styling4;


namespace UpDownArrows
{
    /// <summary>
    /// Double-headed vertical arrow whose shaft width and head length come from up to two
    /// adjustments, and which can be shifted by LeftShift and TopShift.
    /// </summary>
    class UpDownArrowShape : ShapeBase
    {
        internal UpDownArrowShape(RenderTargets.RenderContext context, float offsetX, float offsetY,
            ShapeStyle style)
            : base(context, offsetX, offsetY, style)
        {
        }

        private ShapeAdjustment Adjustment(int index)
        {
            return (ShapeAdjustment)ShapeAdjustments.Items[index];
        }

        /// <summary>
        /// Returns a new path that the caller must dispose. Here left is the shaft width and top is
        /// the y where the lower head starts; the upper head ends at rect.Height - top.
        /// </summary>
        internal override GraphicsPath CreateOutline(RectangleF rect)
        {
            float left = 1f;
            float top = 1f;
            PointF[] pts = new PointF[10];
            GraphicsPath dpath = new GraphicsPath();

            switch (ShapeAdjustments.Items.Count)
            {
                // Unexpected counts use the same defaults as having no adjustments.
                default:
                    // Default head length is about 20.1 percent of the height; for a height of
                    // 100, top is 79.9.
                    top = (rect.Height - rect.Height * 0.20101851f);
                    // Default shaft width is the width minus about 23.7 percent on each side; for
                    // a width of 100, left is 52.6.
                    left = (rect.Width - 2 * (rect.Width * 0.23685186f));
                    break;
                case 0:
                    top = (rect.Height - rect.Height * 0.20101851f);
                    left = (rect.Width - 2 * (rect.Width * 0.23685186f));
                    break;
                case 1:
                    // Only id 327 is read as the shaft inset; any other single id is read as the
                    // head length.
                    if (Adjustment(0).GetId() == 327)
                    {
                        left = rect.Width - 2 * (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Width;
                        top = rect.Height - rect.Height *  0.20101851f;
                    }
                    else
                    {
                        left = rect.Width - 2 * (rect.Width * 0.23685186f);
                        top = rect.Height - (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                    }
                    break;
                case 2:
                    // With two adjustments the ids are not checked; the first is always the shaft
                    // inset and the second is always the head length.
                    left = rect.Width - 2 * (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Width;
                    top = rect.Height - (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Height;
                    break;
            }


            // This test compares top with the width rather than the height, so it is met only when
            // top happens to equal rect.Width.
            if (left <= 0 && top == rect.Width)
            {
                pts[0] = new PointF(0 + LeftShift, rect.Height / 2 + TopShift);
                pts[1] = new PointF(rect.Width + LeftShift, 0 + TopShift);
                pts[2] = new PointF(rect.Width + LeftShift, rect.Height / 2 + TopShift);
                pts[3] = new PointF(rect.Width + LeftShift, rect.Height + TopShift);
                dpath.AddLine(pts[0], pts[2]);
                dpath.AddLine(pts[1], pts[2]);
                dpath.AddLine(pts[2], pts[3]);
                return dpath;
            }

            // A shaft width of zero or less with no head room draws a plain triangle instead of
            // the arrow.
            if (left <= 0 && top <= 0)
            {
                pts[0] = new PointF(0 + LeftShift, 0 + TopShift);
                pts[1] = new PointF(rect.Width + LeftShift, rect.Height / 2 + TopShift);
                pts[2] = new PointF(0 + LeftShift, rect.Height + TopShift);
                dpath.AddLine(pts[0], pts[1]);
                dpath.AddLine(pts[1], pts[2]);
                dpath.AddLine(pts[2], pts[0]);
                return dpath;
            }


            // Variants 1 to 4 build the same points. Any other variant leaves every point at the
            // origin.
            switch (Style.PresetType)
            {
                case 1:
                    pts[0] = new PointF(0 + LeftShift, rect.Height - top + TopShift);
                    pts[1] = new PointF(rect.Width / 2 + LeftShift, 0 + TopShift);
                    pts[2] = new PointF(rect.Width + LeftShift, rect.Height - top + TopShift);
                    // The shaft is centered: its right edge is (width - left) / 2 + left and its
                    // left edge is (width - left) / 2.
                    pts[3] = new PointF((rect.Width - left) / 2 + left + LeftShift, rect.Height - top + TopShift);
                    pts[4] = new PointF((rect.Width - left) / 2 + left + LeftShift, top + TopShift);
                    pts[5] = new PointF(rect.Width + LeftShift, top + TopShift);
                    pts[6] = new PointF(rect.Width / 2 + LeftShift, rect.Height + TopShift);
                    pts[7] = new PointF(0 + LeftShift, top + TopShift);
                    pts[8] = new PointF((rect.Width - left) / 2 + LeftShift, top + TopShift);
                    pts[9] = new PointF((rect.Width - left) / 2 + LeftShift, rect.Height - top + TopShift);

                    break;
                case 2:
                    pts[0] = new PointF(0 + LeftShift, rect.Height - top + TopShift);
                    pts[1] = new PointF(rect.Width / 2 + LeftShift, 0 + TopShift);
                    pts[2] = new PointF(rect.Width + LeftShift, rect.Height - top + TopShift);
                    pts[3] = new PointF((rect.Width - left) / 2 + left + LeftShift, rect.Height - top + TopShift);
                    pts[4] = new PointF((rect.Width - left) / 2 + left + LeftShift, top + TopShift);
                    pts[5] = new PointF(rect.Width + LeftShift, top + TopShift);
                    pts[6] = new PointF(rect.Width / 2 + LeftShift, rect.Height + TopShift);
                    pts[7] = new PointF(0 + LeftShift, top + TopShift);
                    pts[8] = new PointF((rect.Width - left) / 2 + LeftShift, top + TopShift);
                    pts[9] = new PointF((rect.Width - left) / 2 + LeftShift, rect.Height - top + TopShift);
                    break;
                case 3:
                    pts[0] = new PointF(0 + LeftShift, rect.Height - top + TopShift);
                    pts[1] = new PointF(rect.Width / 2 + LeftShift, 0 + TopShift);
                    pts[2] = new PointF(rect.Width + LeftShift, rect.Height - top + TopShift);
                    pts[3] = new PointF((rect.Width - left) / 2 + left + LeftShift, rect.Height - top + TopShift);
                    pts[4] = new PointF((rect.Width - left) / 2 + left + LeftShift, top + TopShift);
                    pts[5] = new PointF(rect.Width + LeftShift, top + TopShift);
                    pts[6] = new PointF(rect.Width / 2 + LeftShift, rect.Height + TopShift);
                    pts[7] = new PointF(0 + LeftShift, top + TopShift);
                    pts[8] = new PointF((rect.Width - left) / 2 + LeftShift, top + TopShift);
                    pts[9] = new PointF((rect.Width - left) / 2 + LeftShift, rect.Height - top + TopShift);
                    break;
                case 4:
                    pts[0] = new PointF(0 + LeftShift, rect.Height - top + TopShift);
                    pts[1] = new PointF(rect.Width / 2 + LeftShift, 0 + TopShift);
                    pts[2] = new PointF(rect.Width + LeftShift, rect.Height - top + TopShift);
                    pts[3] = new PointF((rect.Width - left) / 2 + left + LeftShift, rect.Height - top + TopShift);
                    pts[4] = new PointF((rect.Width - left) / 2 + left + LeftShift, top + TopShift);
                    pts[5] = new PointF(rect.Width + LeftShift, top + TopShift);
                    pts[6] = new PointF(rect.Width / 2 + LeftShift, rect.Height + TopShift);
                    pts[7] = new PointF(0 + LeftShift, top + TopShift);
                    pts[8] = new PointF((rect.Width - left) / 2 + LeftShift, top + TopShift);
                    pts[9] = new PointF((rect.Width - left) / 2 + LeftShift, rect.Height - top + TopShift);
                    break;
            }

            // The ten points are joined in order: upper head, right side of the shaft, lower head,
            // left side of the shaft, then back to the start.
            dpath.AddLine(pts[0], pts[1]);
            dpath.AddLine(pts[1], pts[2]);
            dpath.AddLine(pts[2], pts[3]);
            dpath.AddLine(pts[3], pts[4]);
            dpath.AddLine(pts[4], pts[5]);
            dpath.AddLine(pts[5], pts[6]);
            dpath.AddLine(pts[6], pts[7]);
            dpath.AddLine(pts[7], pts[8]);
            dpath.AddLine(pts[8], pts[9]);
            dpath.AddLine(pts[9], pts[0]);
            dpath.CloseFigure();

            return dpath;
        }
    }
}
