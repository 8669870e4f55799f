using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Adjustments;
using EngineCore;
using Styling4;


namespace UpDownArrowCallouts
{
    /// <summary>
    /// Polygon outline for a banner shape whose proportions come from up to four adjustments, each
    /// given in a 21600-unit coordinate space and scaled to the target rectangle.
    /// </summary>
    class UpDownArrowCalloutShape : ShapeBase
    {
        internal UpDownArrowCalloutShape(RenderTargets.RenderContext context, float offsetX, float offsetY,
            ShapeStyle style)
            : base(context, offsetX, offsetY, style)
        {
        }

        /// <summary>
        /// Casts the indexed adjustment; an index past the item count throws, so callers check the
        /// count before reading.
        /// </summary>
        private ShapeAdjustment Adjustment(int index)
        {
            return (ShapeAdjustment)ShapeAdjustments.Items[index];
        }

        /// <summary>
        /// Returns a new 18-point closed polygon; the caller owns the path and must dispose it.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();

            float w = 0;
            float x = 0;
            float y = 0;
            float h = 0;

            float adj1 = 0;
            float adj2 = 0;
            float adj3 = 0;
            float adj4 = 0;

            PointF[] pts = new PointF[18];


            // The adjustment count and the ids present decide which values come from adjustments
            // and which use defaults; id 327 and 329 scale by height, 328 and 330 by width.
            switch (ShapeAdjustments.Items.Count)
            {
                // With four adjustments the ids are not checked; position alone maps them to adj1
                // through adj4.
                case 4:
                    adj1 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                    adj2 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Width;
                    adj3 = (Convert.ToSingle(Adjustment(2).GetValue()) / (21600f)) * rect.Height;
                    adj4 = (Convert.ToSingle(Adjustment(3).GetValue()) / (21600f)) * rect.Width;
                    break;
                case 3:
                    // With three adjustments the ids pick which one is missing, and only that one
                    // takes its default.
                    if (Adjustment(0).GetId() == 327 &&
                        Adjustment(1).GetId() == 328 &&
                        Adjustment(2).GetId() == 329)
                    {
                        adj1 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                        adj2 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Width;
                        adj3 = (Convert.ToSingle(Adjustment(2).GetValue()) / (21600f)) * rect.Height;
                        adj4 = (float)8193f / 21600f * rect.Width;
                    }
                    else if (Adjustment(0).GetId() == 327 &&
                        Adjustment(1).GetId() == 329 &&
                        Adjustment(2).GetId() == 330)
                    {
                        adj1 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                        adj2 = (float)5200f / 21600f * rect.Width;
                        adj3 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Height;
                        adj4 = (Convert.ToSingle(Adjustment(2).GetValue()) / (21600f)) * rect.Width;
                    }
                    else if (Adjustment(0).GetId() == 328 &&
                        Adjustment(1).GetId() == 329 &&
                        Adjustment(2).GetId() == 330)
                    {
                        adj1 = (float)5500f / 21600f * rect.Height;
                        adj2 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Width;
                        adj3 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Height;
                        adj4 = (Convert.ToSingle(Adjustment(2).GetValue()) / (21600f)) * rect.Width;
                    }
                    else if (Adjustment(0).GetId() == 327 &&
                        Adjustment(1).GetId() == 328 &&
                        Adjustment(2).GetId() == 330)
                    {
                        adj1 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                        adj2 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Width;
                        adj3 = (float)2630f / 21600f * rect.Height;
                        adj4 = (Convert.ToSingle(Adjustment(2).GetValue()) / (21600f)) * rect.Width;
                    }
                    // An id combination not matched above leaves all four values at zero, which
                    // collapses the outline.
                    break;
                // A single adjustment replaces one default; any id other than 327, 328 or 329 is
                // read as adj4.
                case 1:
                    if (Adjustment(0).GetId() == 327)
                    {
                        adj1 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                        adj2 = (float)5200f / 21600f * rect.Width;
                        adj3 = (float)2630f / 21600f * rect.Height;
                        adj4 = (float)8193f / 21600f * rect.Width;
                    }
                    else if (Adjustment(0).GetId() == 328)
                    {
                        adj1 = (float)5500f / 21600f * rect.Height;
                        adj2 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Width;
                        adj3 = (float)2630f / 21600f * rect.Height;
                        adj4 = (float)8193f / 21600f * rect.Width;
                    }
                    else if (Adjustment(0).GetId() == 329)
                    {
                        adj1 = (float)5500f / 21600f * rect.Height;
                        adj2 = (float)5200f / 21600f * rect.Width;
                        adj3 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                        adj4 = (float)8193f / 21600f * rect.Width;
                    }
                    else
                    {
                        adj1 = (float)5500f / 21600f * rect.Height;
                        adj2 = (float)5200f / 21600f * rect.Width;
                        adj3 = (float)2630f / 21600f * rect.Height;
                        adj4 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Width;
                    }
                    break;
                // Pairs are matched only in ascending id order; any other pair leaves every value
                // at zero.
                case 2:
                    if (Adjustment(0).GetId() == 327 && Adjustment(1).GetId() == 328)
                    {
                        adj1 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                        adj2 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Width;
                        adj3 = (float)2630f / 21600f * rect.Height;
                        adj4 = (float)8193f / 21600f * rect.Width;
                    }
                    else if (Adjustment(0).GetId() == 327 && Adjustment(1).GetId() == 329)
                    {
                        adj1 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                        adj2 = (float)5200f / 21600f * rect.Width;
                        adj3 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Height;
                        adj4 = (float)8193f / 21600f * rect.Width;
                    }
                    else if (Adjustment(0).GetId() == 327 && Adjustment(1).GetId() == 330)
                    {
                        adj1 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                        adj2 = (float)5200f / 21600f * rect.Width;
                        adj3 = (float)2630f / 21600f * rect.Height;
                        adj4 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Width;
                    }
                    else if (Adjustment(0).GetId() == 328 && Adjustment(1).GetId() == 329)
                    {
                        adj1 = (float)5500f / 21600f * rect.Height;
                        adj2 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Width;
                        adj3 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Height;
                        adj4 = (float)8193f / 21600f * rect.Width;
                    }
                    else if (Adjustment(0).GetId() == 328 && Adjustment(1).GetId() == 330)
                    {
                        adj1 = (float)5500f / 21600f * rect.Height;
                        adj2 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Width;
                        adj3 = (float)2630f / 21600f * rect.Height;
                        adj4 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Width;
                    }
                    else if (Adjustment(0).GetId() == 329 && Adjustment(1).GetId() == 330)
                    {
                        adj1 = (float)5500f / 21600f * rect.Height;
                        adj2 = (float)5200f / 21600f * rect.Width;
                        adj3 = (Convert.ToSingle(Adjustment(0).GetValue()) / (21600f)) * rect.Height;
                        adj4 = (Convert.ToSingle(Adjustment(1).GetValue()) / (21600f)) * rect.Width;
                    }
                    break;
                // No adjustments, or an unexpected count, uses all defaults. For a 216 by 216
                // rectangle that gives adj1 55, adj2 52, adj3 26.3 and adj4 81.93.
                default:
                    adj1 = (float)5500f / 21600f * rect.Height;
                    adj2 = (float)5200f / 21600f * rect.Width;
                    adj3 = (float)2630f / 21600f * rect.Height;
                    adj4 = (float)8193f / 21600f * rect.Width;
                    break;
            }

            // Width of the center panel after the two side tails. With the default example, 216 -
            // 2 * 81.93 = 52.14.
            w = rect.Width - adj4 * 2;
            // Distance from adj2 to the horizontal center; it is added back with adj2 in the left
            // points, so those sit at half width minus w / 2.
            x = rect.Width / 2 - adj2;
            y = adj3;
            // Height between the top band and the bottom band; large adj1 values make h negative
            // and fold the outline.
            h = rect.Height - adj1 * 2;

            // Points run clockwise from the top center down the right side to the bottom center,
            // then back up the left side.
            pts[0] = new PointF(rect.X + rect.Width / 2, rect.Y);
            pts[1] = new PointF(rect.X + rect.Width - adj2, rect.Y + y);
            pts[2] = new PointF(rect.X + rect.Width / 2 + w / 2, rect.Y + y);
            pts[3] = new PointF(rect.X + rect.Width / 2 + w / 2, rect.Y + adj1);
            pts[4] = new PointF(rect.X + rect.Width, rect.Y + adj1);
            pts[5] = new PointF(rect.X + rect.Width, rect.Y + adj1 + h);
            pts[6] = new PointF(rect.X + rect.Width / 2 + w / 2, rect.Y + adj1 + h);
            // adj1 + h + adj1 - y equals rect.Height - y, mirroring the top inset y at the bottom
            // edge.
            pts[7] = new PointF(rect.X + rect.Width / 2 + w / 2, rect.Y + adj1 + h + adj1 - y);
            pts[8] = new PointF(rect.X + rect.Width - adj2, rect.Y + adj1 + h + adj1 - y);
            pts[9] = new PointF(rect.X + rect.Width / 2, rect.Y + rect.Height);
            pts[10] = new PointF(rect.X + adj2, rect.Y + adj1 + h + adj1 - y);
            pts[11] = new PointF(rect.X + adj2 + x - w / 2, rect.Y + adj1 + h + adj1 - y);
            pts[12] = new PointF(rect.X + adj2 + x - w / 2, rect.Y + adj1 + h);
            pts[13] = new PointF(rect.X, rect.Y + adj1 + h);
            pts[14] = new PointF(rect.X, rect.Y + adj1);
            pts[15] = new PointF(rect.X + adj4, rect.Y + adj1);
            pts[16] = new PointF(rect.X + adj4, rect.Y + y);
            pts[17] = new PointF(rect.X + adj2, rect.Y + y);

            // AddPolygon closes the figure, so the last point joins back to the top center.
            path.AddPolygon(pts);
            return path;
        }


    }



}
