using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using EngineCore;
using Styling4;
using RenderTargets;
using Adjustments;

namespace LeftArrowCallouts
{
    /// <summary>
    /// Outline of a box with an arrowhead on one side, built as one 11-point polygon. Each of the
    /// four proportions uses its preset unless a matching adjustment supplies it.
    /// </summary>
    internal class LeftArrowCalloutShape : ShapeBase
    {
        internal LeftArrowCalloutShape(RenderContext context, float x, float y, ShapeStyle style)
                : base(context, x, y, style)
            {
            }
        
        /// <summary>
        /// Width and height come from RenderContext.GetBounds(), not from the bounds argument.
        /// Left and Top give the origin offset.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float left=Left;
            float top = Top;
            RectangleF widthBounds=RenderContext.GetBounds();
            float width = widthBounds.Width;
            RectangleF heightBounds=RenderContext.GetBounds();
            float height = heightBounds.Height;
            float shaftHeight = 0f;
            float headSpan = 0f;
            float headLength = 0f;
            float boxWidth = 0f;
            float boxEdge = 0f;
            float headEdge = 0f;
            float headTop = 0f;
            float shaftTop = 0f;
            float boxSize = 0f;
            float headOffset = 0f;
            float headBase = 0f;
            float shaftOffset = 0f;
            // Adjustment values are in 1/21600 units of the side they scale. Ids 327 to 330 map to
            // fixed slots: 327 to boxSize, 328 to headOffset, 329 to headBase and 330 to
            // shaftOffset. A slot with no matching adjustment keeps its preset.
            switch (RenderContext.ShapeAdjustments.Values.Count)
            {
                // With one adjustment, its id decides which slot it overrides. An id outside 327
                // to 330 leaves all four values at 0.
                case 1:
                    if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327)
                    {
                        // The value counts in from the far edge. For example, width 216 and value
                        // 5400 give 216 - 216 * 0.25 = 162.
                        boxSize = width - width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                        // Presets are fractions of 21600. For example, 5233/21600 is about 0.242
                        // of the height, so a height of 100 gives about 24.2.
                        headOffset = height * 5233f / 21600f;
                        headBase = width * 18106f / 21600f;
                        shaftOffset = height * 7905f / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328)
                    {
                        // The preset box is 14294/21600, about 0.662 of the width.
                        boxSize = width * 14294f / 21600f;
                        headOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                        headBase = width * 18106f / 21600f;
                        shaftOffset = height * 7905f / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 329)
                    {
                        boxSize = width * 14294f / 21600f;
                        headOffset = height * 5233f / 21600f;
                        // Like boxSize, headBase counts in from the far edge. A value of 0 gives
                        // the full width.
                        headBase = width - width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                        shaftOffset = height * 7905f / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 330)
                    {
                        boxSize = width * 14294f / 21600f;
                        headOffset = height * 5233f / 21600f;
                        headBase = width * 18106f / 21600f;
                        shaftOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                    }
                    break;
                // Two adjustments must appear in ascending id order. Any other pair, including a
                // duplicate or reversed ids, matches no branch and leaves all four values at 0.
                case 2:
                    if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328)
                    {
                        boxSize = width - width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                        headOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                        headBase = width * 18106f / 21600f;
                        shaftOffset = height * 7905f / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
                    {
                        boxSize = width - width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                        headOffset = height * 5233f / 21600f;
                        headBase = width - width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                        shaftOffset = height * 7905f / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 330)
                    {
                        boxSize = width - width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                        headOffset = height * 5233f / 21600f;
                        headBase = width * 18106f / 21600f;
                        shaftOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
                    {
                        boxSize = width * 14294f / 21600f;
                        headOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                        headBase = width - width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                        shaftOffset = height * 7905f / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 330)
                    {
                        boxSize = width * 14294f / 21600f;
                        headOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                        headBase = width * 18106f / 21600f;
                        shaftOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 329 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 330)
                    {
                        boxSize = width * 14294f / 21600f;
                        headOffset = height * 5233f / 21600f;
                        headBase = width - width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                        shaftOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                    }
                    break;
                // Three adjustments must also be in ascending id order, or all four values stay 0.
                case 3:
                    if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 329)
                    {
                        boxSize = width - width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                        headOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                        headBase = width - width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
                        shaftOffset = height * 7905f / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 330)
                    {
                        boxSize = width - width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                        headOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                        headBase = width * 18106f / 21600f;
                        shaftOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 330)
                    {
                        boxSize = width - width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                        headOffset = height * 5233f / 21600f;
                        headBase = width - width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                        shaftOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetId() == 330)
                    {
                        boxSize = width * 14294f / 21600f;
                        headOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                        headBase = width - width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                        shaftOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
                    }
                    break;
                // With four adjustments, ids are not checked. The position alone decides the slot,
                // so the list must be ordered 327, 328, 329, 330.
                case 4:
                    boxSize = width - width * (Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                    headOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                    headBase = width - width * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
                    shaftOffset = height * Convert.ToSingle(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[3]).GetValue()) / 21600f;
                    break;
                // Zero adjustments, or more than four, use all presets.
                default:
                    boxSize = width * 14294f / 21600f;
                    headOffset = height * 5233f / 21600f;
                    headBase = width * 18106f / 21600f;
                    shaftOffset = height * 7905f / 21600f;
                    break;
            }
            // shaftOffset is taken from both top and bottom. For example, height 100 with the
            // preset 7905/21600 gives an offset of about 36.6, so the shaft is about 26.8 tall. An
            // offset of more than half the height makes shaftHeight negative.
            shaftHeight = height - 2f * shaftOffset;
            // Distance of the head's upper edge from the vertical centre. headTop below turns it
            // back into headOffset.
            headSpan = height / 2f - headOffset;
            // For example, width 216 with the preset headBase of 181.06 gives headLength 34.94.
            headLength = width - headBase;
            boxWidth = boxSize;
            boxEdge = boxWidth;
            headEdge = width - headLength;
            // This works out equal to headOffset.
            headTop = height / 2f - headSpan;
            // This works out equal to shaftOffset, measured from the top.
            shaftTop = height / 2f - shaftHeight / 2f;
            GraphicsPath graphicsPath = new GraphicsPath();
            // The point order walks the outline in one direction so AddPolygon closes it without
            // self-crossing when the proportions are in range.
            PointF[] points = new PointF[11];
            // Values 1 and 2 put the box on the right and the head on the left. Values 3 and 4
            // mirror this. Any other value adds no polygon, so an empty path is returned.
            switch (RenderContext.PresetType)
            {
                case 1:
                case 2:
                    // The box spans from width - boxEdge to the right edge. The shaft runs from
                    // the box inner edge to headLength.
                    points[0] = new PointF(left + width - boxEdge, top);
                    points[1] = new PointF(left + width, top);
                    points[2] = new PointF(left + width, top + height);
                    points[3] = new PointF(left + width - boxEdge, top + height);
                    points[4] = new PointF(left + width - boxEdge, top + height - shaftTop);
                    points[5] = new PointF(left + headLength, top + height - shaftTop);
                    points[6] = new PointF(left + headLength, top + height - headTop);
                    // Tip of the head, at the vertical centre of the left edge.
                    points[7] = new PointF(left, top + height / 2f);
                    points[8] = new PointF(left + headLength, top + headTop);
                    points[9] = new PointF(left + headLength, top + shaftTop);
                    points[10] = new PointF(left + width - boxEdge, top + shaftTop);
                    graphicsPath.AddPolygon(points);
                    break;
                case 3:
                case 4:
                    points[0] = new PointF(left, top);
                    // In the mirrored layout, the box is measured from the left and the head
                    // begins at headEdge = headBase.
                    points[1] = new PointF(left + boxEdge, top);
                    points[2] = new PointF(left + boxEdge, top + shaftTop);
                    points[3] = new PointF(left + headEdge, top + shaftTop);
                    points[4] = new PointF(left + headEdge, top + headTop);
                    // Tip of the head, at the vertical centre of the right edge.
                    points[5] = new PointF(left + width, top + height / 2f);
                    points[6] = new PointF(left + headEdge, top + height - headTop);
                    points[7] = new PointF(left + headEdge, top + height - shaftTop);
                    points[8] = new PointF(left + boxEdge, top + height - shaftTop);
                    points[9] = new PointF(left + boxEdge, top + height);
                    points[10] = new PointF(left, top + height);
                    graphicsPath.AddPolygon(points);
                    break;
            }
            return graphicsPath;
        }

    }
}
