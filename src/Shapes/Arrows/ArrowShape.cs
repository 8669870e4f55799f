/*
 * Builds the closed outline of a callout shape: a rectangular box with a right-pointing arrow
 * attached to the middle of one side. The outline is returned as a GraphicsPath. The position
 * comes from StartX and StartY, and the size comes from ShapeContext.GetBounds(). The proportions
 * come from up to four adjustment values, or from fixed defaults when those values are absent. The
 * flip mode decides whether the box sits at the left with the tip at the right edge, or the mirror
 * image of that.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace Shapes.Arrows
{

    // 右箭头标注
    internal class ArrowShape : ShapeBase
    {
        // 构造函数
        internal ArrowShape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Returns an 11-point polygon whose arrow tip always lies on the horizontal midline, at
        /// either the right or the left edge.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            // 获取绘制图形之前设定的开始坐标
            float left = StartX;
            float top  = StartY;

            // 获取绘制图形前设定的宽度和高度
            float width = ShapeContext.GetBounds().Width;
            float height = ShapeContext.GetBounds().Height;

            // All lengths below are offsets from left and top rather than absolute coordinates;
            // they are added to left and top only when the points are built.
            float shaftWidth = 0f;
            float headHalfWidth = 0f;
            float headLength = 0f;
            float boxWidth = 0f;
            float boxRight = 0f;
            float headStart = 0f;
            float headTop = 0f;
            float shaftTop = 0f;
            // The shaft and head scale with the shorter side, so a wide box does not make the
            // arrow fatter; for example, a 200x100 shape gives minVal 100.
            float minVal = Math.Min(width, height);

            if (ShapeContext.AdjustmentValues != null) // 读取调整值
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Adjustment values are in units of 1/100000 of the reference length, so 50000
                    // gives half of minVal. Values[0] is used as soon as the list holds any entry.
                    shaftWidth    = minVal * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
                    headHalfWidth = ShapeContext.AdjustmentValues.Values.Count > 1 ? minVal * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : minVal * 0.25f;
                    headLength    = ShapeContext.AdjustmentValues.Values.Count > 2 ? minVal * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) / 100000f : minVal * 0.25f;
                    // The box width scales with the full width, while the shaft and head scale
                    // with the shorter side. Values[1] through Values[3] keep their defaults when
                    // the list is too short to hold them.
                    boxWidth      = ShapeContext.AdjustmentValues.Values.Count > 3 ? width * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) / 100000f : width * 0.64616f;
                }
                else
                {
                    // An empty list gets the same defaults as a missing one: a quarter of minVal
                    // for the shaft width, head half-width and head length, and about 0.646 of the
                    // width for the box.
                    shaftWidth    = minVal * 0.25f;
                    headHalfWidth = minVal * 0.25f;
                    headLength    = minVal * 0.25f;
                    boxWidth      = width * 0.64616f;
                }
            }
            else
            {
                shaftWidth    = minVal * 0.25f;
                headHalfWidth = minVal * 0.25f;
                headLength    = minVal * 0.25f;
                boxWidth      = width * 0.64616f;
            }

            /* 计算路径的坐标点 */

            boxRight = boxWidth;
            // headStart is measured from the left edge, so the head takes up the last headLength
            // of the width.
            headStart = width - headLength;
            // Both tops are centred on height/2, and the bottom edges are mirrored below as height
            // minus these values. For a 200x100 shape with defaults, shaft 25, head half-width 25,
            // head length 25 and box 129.232 give headStart 175, headTop 25 and shaftTop 37.5.
            headTop = height / 2f - headHalfWidth;
            shaftTop = height / 2f - shaftWidth / 2f;

            GraphicsPath graphicsPath = new GraphicsPath();

            PointF[] points = new PointF[11];

            // A vertical flip uses the unflipped outline because every point has a mirror across
            // the horizontal midline. A PresetType matching none of the four listed cases leaves
            // the path with no figure.
            switch (ShapeContext.PresetType)
            {
                case FlipMode.None:
                case FlipMode.Vertical:

                    // Points run clockwise from the box's top-left corner: along the top of the
                    // box, in to the shaft, out to the head base, to the tip at the right edge,
                    // then back through the mirrored lower half.
                    points[0] = new PointF(left, top);
                    points[1] = new PointF(left + boxRight, top);
                    points[2] = new PointF(left + boxRight, top + shaftTop);
                    points[3] = new PointF(left + headStart, top + shaftTop);
                    points[4] = new PointF(left + headStart, top + headTop);
                    points[5] = new PointF(left + width, top + height / 2f);
                    points[6] = new PointF(left + headStart, top + height - headTop);
                    points[7] = new PointF(left + headStart, top + height - shaftTop);
                    points[8] = new PointF(left + boxRight, top + height - shaftTop);
                    points[9] = new PointF(left + boxRight, top + height);
                    points[10] = new PointF(left, top + height);

                    graphicsPath.AddPolygon(points);
                    break;
                case FlipMode.Horizontal:
                case FlipMode.Both:
                    // Mirror image: the box spans the rightmost boxRight of the width, the tip
                    // sits at the left edge, and the head base lies at x = headLength.
                    points[0] = new PointF(left + width - boxRight, top);
                    points[1] = new PointF(left + width, top);
                    points[2] = new PointF(left + width, top + height);
                    points[3] = new PointF(left + width - boxRight, top + height);
                    points[4] = new PointF(left + width - boxRight, top + height - shaftTop);
                    points[5] = new PointF(left + headLength, top + height - shaftTop);
                    points[6] = new PointF(left + headLength, top + height - headTop);
                    points[7] = new PointF(left + 0f, top + height / 2f);
                    points[8] = new PointF(left + headLength, top + headTop);
                    points[9] = new PointF(left + headLength, top + shaftTop);
                    points[10] = new PointF(left + width - boxRight, top + shaftTop);

                    graphicsPath.AddPolygon(points);
                    break;
            }
            return graphicsPath;
        }
    }
}
