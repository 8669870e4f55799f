/*
 * Builds an eleven-vertex outline made of a full-width box with an arrow standing on the middle of
 * it. For PresetType 2 and 3 the box is at the top and the arrow points down; for 1 and 4 the box
 * is at the bottom and the arrow points up. Adjustment values 0 to 2 set the shaft width, the
 * head's half-width and the head length as shares of the shorter side. Value 3 sets the box height
 * as a share of the full height, all in units of 100000.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using EngineCore;
using Styling4;

namespace App.Geometry.Tabbed
{
    class TabbedShape : ShapeBase
    {
        internal TabbedShape(RenderContext picture, Single currentX, Single currentY, ShapeStyle pictureBox)
            : base(picture, currentX, currentY, pictureBox)
        {
        }

        /// <summary>
        /// rect is not used; the size comes from ShapeContext.GetBounds and the position from the
        /// base fields.
        /// </summary>
        internal override GraphicsPath BuildShapePath(RectangleF rect)
        {
            Single selectMinX = Left;
            Single selectMinY = Top;
            RectangleF RW = ShapeContext.GetBounds();
            Single selectWidth = RW.Width;
            RectangleF RH = ShapeContext.GetBounds();
            Single selectHeight = RH.Height;

            Single width = 0;
            Single height = 0;
            Single space = 0;
            Single angle = 0;
            Single dividebar = 0;
            Single dividelength = 0;
            Single objectHeight = 0;
            Single spaceBaso = 0;

            // wh is the shorter side and scales the first three adjustments; only the box height
            // scales with selectHeight.
            Single wh = (Single)Math.Min(selectWidth, selectHeight);

            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Indices 1 to 3 are read only when present; a shorter list keeps the defaults
                    // for the missing ones.
                    width = wh * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000);
                    height = ShapeContext.AdjustmentValues.Values.Count > 1 ? wh * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000 : wh * 0.25F;
                    space = ShapeContext.AdjustmentValues.Values.Count > 2 ? wh * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000 : wh * 0.25F;
                    angle = ShapeContext.AdjustmentValues.Values.Count > 3 ? selectHeight * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000 : selectHeight * 0.66019F;
                }
                else
                {
                    width = wh * 0.25F;
                    height = wh * 0.25F;
                    space = wh * 0.25F;
                    angle = selectHeight * 0.66019F;
                }
            else
            {
                width = wh * 0.25F;
                height = wh * 0.25F;
                space = wh * 0.25F;
                angle = selectHeight * 0.66019F;
            }

            // objectHeight is the box height. spaceBaso is the y offset where shaft meets head in
            // the downward form; in the upward form the head base sits at space instead.
            objectHeight = angle;
            spaceBaso = selectHeight - space;

            // dividebar is the x of the head's left base corner (half the width minus the
            // half-width), and dividelength is the x of the shaft's left edge. For 200 x 100 with
            // the defaults, wh = 100, so dividebar = 75 and dividelength = 87.5, and their mirrors
            // on the right are 125 and 112.5.
            dividebar = selectWidth / 2 - height;
            dividelength = selectWidth / 2 - width / 2;
            PointF[] points = new PointF[11];
            GraphicsPath rwp_pic = new GraphicsPath();

            // A PresetType outside 1 to 4 matches no case, and the polygon is eleven (0, 0)
            // vertices.
            switch (ShapeContext.PresetType)
            {
                // Box on top: down the left edge to objectHeight, in to the shaft, down to the
                // head base, out to the head corner, to the apex at bottom centre, then back up
                // the mirrored right side. With the example defaults the box ends at y 66.019, the
                // shaft reaches y 75 and the apex is at (100, 100).
                case 2:
                case 3:
                    points[0] = new PointF(selectMinX, selectMinY);
                    points[1] = new PointF(selectMinX, selectMinY + objectHeight);
                    points[2] = new PointF(selectMinX + dividelength, selectMinY + objectHeight);
                    points[3] = new PointF(selectMinX + dividelength, selectMinY + spaceBaso);
                    points[4] = new PointF(selectMinX + dividebar, selectMinY + spaceBaso);
                    points[5] = new PointF(selectMinX + selectWidth / 2, selectMinY + selectHeight);
                    points[6] = new PointF(selectMinX + selectWidth - dividebar, selectMinY + spaceBaso);
                    points[7] = new PointF(selectMinX + selectWidth - dividelength, selectMinY + spaceBaso);
                    points[8] = new PointF(selectMinX + selectWidth - dividelength, selectMinY + objectHeight);
                    points[9] = new PointF(selectMinX + selectWidth, selectMinY + objectHeight);
                    points[10] = new PointF(selectMinX + selectWidth, selectMinY);
                    break;
                // Box at the bottom: the same figure reflected vertically, with the head base at y
                // = space from the top and the apex at top centre.
                case 1:
                case 4:
                    points[0] = new PointF(selectMinX, selectMinY + selectHeight - objectHeight);
                    points[1] = new PointF(selectMinX + dividelength, selectMinY + selectHeight - objectHeight);
                    points[2] = new PointF(selectMinX + dividelength, selectMinY + space);
                    points[3] = new PointF(selectMinX + dividebar, selectMinY + space);
                    points[4] = new PointF(selectMinX + selectWidth / 2, selectMinY);
                    points[5] = new PointF(selectMinX + selectWidth - dividebar, selectMinY + space);
                    points[6] = new PointF(selectMinX + selectWidth - dividelength, selectMinY + space);
                    points[7] = new PointF(selectMinX + selectWidth - dividelength, selectMinY + selectHeight - objectHeight);
                    points[8] = new PointF(selectMinX + selectWidth, selectMinY + selectHeight - objectHeight);
                    points[9] = new PointF(selectMinX + selectWidth, selectMinY + selectHeight);
                    points[10] = new PointF(selectMinX, selectMinY + selectHeight);
                    break;
            }

            // AddPolygon closes the figure from points[10] back to points[0], so the box's outer
            // edge needs no separate segment.
            rwp_pic.AddPolygon(points);
            return rwp_pic;
        }

    }
}
