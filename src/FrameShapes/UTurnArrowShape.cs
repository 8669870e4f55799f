using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;

namespace FrameShapes
{
    internal class UTurnArrowShape : ShapeBase
    {
        internal UTurnArrowShape(RenderTargets.RenderContext context, float left, float top, ShapeStyle style) : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Builds a U-turn arrow: one leg rises, curves across the top or bottom, and comes back as
        /// an arm ending in an arrowhead. All sizes are fractions (1/100000) of the shorter side,
        /// so the shape keeps its proportions in any box.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            float thickness = 0f;
            float headHalfWidth = 0f;
            float headLength = 0f;
            float cornerRadius = 0f;
            float armLength = 0f;
            float minSide = Math.Min(width, height);
            // Without an adjustment list, or with an empty or short one, the defaults are a thickness, head
            // half-width and head length of a quarter of minSide, a corner radius of 0.42665 of
            // minSide, and an arm length of 0.75.
            if (ShapeContext.AdjustmentValues != null)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    thickness = minSide * (Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
                    headHalfWidth = minSide * (ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) : 25000f) / 100000f;
                    headLength = minSide * (ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[2]) : 25000f) / 100000f;
                    cornerRadius = minSide * (ShapeContext.AdjustmentValues.Values.Count > 3 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[3]) : 42665f) / 100000f;
                    // In a box taller than wide, dividing by width/height scales the arm length up
                    // by height/width. For example, with width 100, height 200 and 75000, minSide
                    // is 100 and the arm is 150 rather than 75.
                    float arm = ShapeContext.AdjustmentValues.Values.Count > 4 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[4]) : 75000f;
                    armLength = ((!(height > width)) ? (minSide * arm / 100000f) : (minSide * arm / (100000f * width / height)));
                }
                else
                {
                    thickness = minSide * 0.25f;
                    headHalfWidth = minSide * 0.25f;
                    headLength = minSide * 0.25f;
                    cornerRadius = minSide * 0.42665f;
                    armLength = ((!(height > width)) ? (minSide * 0.75f) : (minSide * (75000f / (100000f * (width / height)))));
                }
            }
            else
            {
                thickness = minSide * 0.25f;
                headHalfWidth = minSide * 0.25f;
                headLength = minSide * 0.25f;
                cornerRadius = minSide * 0.42665f;
                armLength = ((!(height > width)) ? (minSide * 0.75f) : (minSide * (75000f / (100000f * (width / height)))));
            }
            // With no head, the band thickness comes from the outline pen width instead, and the
            // head length is dropped, so the arm ends flat.
            if (headHalfWidth == 0f)
            {
                thickness = ShapeContext.GetOutline().GetWidth() / 4f;
                headLength = 0f;
            }
            GraphicsPath path = new GraphicsPath();
            // headInset is the gap between the head's outer tip edge and the arm's outer side,
            // because the head is centred on the arm. For example, a half-width of 25 and a
            // thickness of 25 give an inset of 12.5.
            float headInset = headHalfWidth - thickness / 2f;
            // rightArcX is where the straight top or bottom edge stops and the arm's outer corner
            // arc begins.
            float rightArcX = x + (width - cornerRadius - headInset);
            // The inner curve is concentric with the outer one, so its radius is the outer radius
            // less the band thickness. A result of zero or less switches to the square inner
            // corner branches.
            float innerRadius = cornerRadius - thickness;
            // An arm length of zero forces square inner corners.
            if (armLength == 0f)
            {
                innerRadius = 0f;
            }
            // Preset 1 turns across the top with the arm on the right. Preset 2 mirrors it
            // vertically. Presets 3 and 4 are the horizontal mirrors of 2 and 1, with the arm on
            // the left.
            switch (ShapeContext.PresetType)
            {
                case 1:
                    // If cornerRadius is negative, none of the three branches match, and the path
                    // is returned with no figure.
                    if (cornerRadius > 0f && innerRadius > 0f)
                    {
                        // GDI+ measures angles clockwise from the positive x axis because y grows
                        // downward. The outer edge is traced clockwise here, from the left leg
                        // over the top to the arm.
                        path.AddArc(x, y, cornerRadius * 2f, cornerRadius * 2f, 180f, 90f);
                        path.AddLine(x + cornerRadius, y, rightArcX, y);
                        path.AddArc(rightArcX - cornerRadius, y, 2f * cornerRadius, 2f * cornerRadius, 270f, 90f);
                        path.AddLine(x + (width - headInset), y + cornerRadius, x + (width - headInset), y + (armLength - headLength));
                        path.AddLine(x + (width - headInset), y + (armLength - headLength), x + width, y + (armLength - headLength));
                        // The tip sits at y + armLength, halfway across the head. The head spans 2
                        // * headHalfWidth, starting at the box's right edge.
                        path.AddLine(x + width, y + (armLength - headLength), x + (width - headHalfWidth), y + armLength);
                        path.AddLine(x + (width - headHalfWidth), y + armLength, x + width - 2f * headHalfWidth, y + (armLength - headLength));
                        path.AddLine(x + width - 2f * headHalfWidth, y + (armLength - headLength), x + (width - 2f * headHalfWidth) + headInset, y + (armLength - headLength));
                        path.AddLine(x + (width - 2f * headHalfWidth) + headInset, y + (armLength - headLength), x + (width - 2f * headHalfWidth) + headInset, y + (thickness + innerRadius));
                        // The negative sweeps run the inner arcs backwards, so the inner edge is
                        // traced in the reverse direction of the outer edge. This keeps the
                        // outline a single non-crossing loop.
                        path.AddArc(rightArcX - innerRadius, y + thickness, 2f * innerRadius, 2f * innerRadius, 0f, -90f);
                        path.AddArc(x + thickness, y + thickness, 2f * innerRadius, 2f * innerRadius, 270f, -90f);
                        // The left leg always runs down to the full box height, and only the arm
                        // is shortened by armLength.
                        path.AddLine(x + thickness, y + cornerRadius, x + thickness, y + height);
                        path.AddLine(x + thickness, y + height, x, y + height);
                        path.AddLine(x, y + height, x, y + cornerRadius);
                    }
                    else if (cornerRadius == 0f)
                    {
                        // With square corners, the outline is straight lines only, starting at the
                        // top-left corner.
                        path.AddLine(x, y, x + width - headInset, y);
                        path.AddLine(x + width - headInset, y, x + width - headInset, y + armLength - headLength);
                        path.AddLine(x + width - headInset, y + armLength - headLength, x + width, y + armLength - headLength);
                        // In this branch the tip's x is written as width - (thickness/2 +
                        // headInset). This equals width - headHalfWidth, the same tip as in the
                        // rounded branches.
                        path.AddLine(x + width, y + armLength - headLength, x + width - (thickness / 2f + headInset), y + armLength);
                        path.AddLine(x + width - (thickness / 2f + headInset), y + armLength, x + width - 2f * headHalfWidth, y + armLength - headLength);
                        path.AddLine(x + width - 2f * headHalfWidth, y + armLength - headLength, x + width - 2f * headHalfWidth + headInset, y + armLength - headLength);
                        path.AddLine(x + width - 2f * headHalfWidth + headInset, y + armLength - headLength, x + width - 2f * headHalfWidth + headInset, y + thickness);
                        path.AddLine(x + width - 2f * headHalfWidth + headInset, y + thickness, x + thickness, y + thickness);
                        path.AddLine(x + thickness, y + thickness, x + thickness, y + height);
                        path.AddLine(x + thickness, y + height, x, y + height);
                        path.AddLine(x, y + height, x, y);
                    }
                    else if (cornerRadius > 0f && innerRadius <= 0f)
                    {
                        // In this branch the outer corners stay rounded, but the inner corners are
                        // square because the band is at least as thick as the corner radius.
                        path.AddArc(x, y, cornerRadius * 2f, cornerRadius * 2f, 180f, 90f);
                        path.AddLine(x + cornerRadius, y, rightArcX, y);
                        path.AddArc(rightArcX - cornerRadius, y, 2f * cornerRadius, 2f * cornerRadius, 270f, 90f);
                        path.AddLine(x + (width - headInset), y + cornerRadius, x + (width - headInset), y + (armLength - headLength));
                        path.AddLine(x + (width - headInset), y + (armLength - headLength), x + width, y + (armLength - headLength));
                        path.AddLine(x + width, y + (armLength - headLength), x + (width - headHalfWidth), y + armLength);
                        path.AddLine(x + (width - headHalfWidth), y + armLength, x + width - 2f * headHalfWidth, y + (armLength - headLength));
                        path.AddLine(x + width - 2f * headHalfWidth, y + (armLength - headLength), x + (width - 2f * headHalfWidth) + headInset, y + (armLength - headLength));
                        path.AddLine(x + (width - 2f * headHalfWidth) + headInset, y + (armLength - headLength), x + width - 2f * headHalfWidth + headInset, y + thickness);
                        path.AddLine(x + width - 2f * headHalfWidth + headInset, y + thickness, x + thickness, y + thickness);
                        path.AddLine(x + thickness, y + thickness, x + thickness, y + height);
                        path.AddLine(x + thickness, y + height, x, y + height);
                        path.AddLine(x, y + height, x, y + cornerRadius);
                    }
                    break;
                case 2:
                    if (cornerRadius > 0f && innerRadius > 0f)
                    {
                        // Preset 2 is preset 1 flipped top to bottom. The y values are measured up
                        // from y + height, and the arc sweeps change sign to keep the same tracing
                        // direction.
                        path.AddArc(x, y + height - 2f * cornerRadius, cornerRadius * 2f, cornerRadius * 2f, 180f, -90f);
                        path.AddLine(x + cornerRadius, y + height, rightArcX, y + height);
                        path.AddArc(rightArcX - cornerRadius, y + height - 2f * cornerRadius, 2f * cornerRadius, 2f * cornerRadius, 90f, -90f);
                        path.AddLine(x + (width - headInset), y + height - cornerRadius, x + (width - headInset), y + height - (armLength - headLength));
                        path.AddLine(x + (width - headInset), y + height - (armLength - headLength), x + width, y + height - (armLength - headLength));
                        path.AddLine(x + width, y + height - (armLength - headLength), x + (width - headHalfWidth), y + height - armLength);
                        path.AddLine(x + (width - headHalfWidth), y + height - armLength, x + width - 2f * headHalfWidth, y + height - (armLength - headLength));
                        path.AddLine(x + width - 2f * headHalfWidth, y + height - (armLength - headLength), x + (width - 2f * headHalfWidth) + headInset, y + height - (armLength - headLength));
                        path.AddLine(x + (width - 2f * headHalfWidth) + headInset, y + height - (armLength - headLength), x + (width - 2f * headHalfWidth) + headInset, y + height - (thickness + innerRadius));
                        path.AddArc(rightArcX - innerRadius, y + height - thickness - 2f * innerRadius, 2f * innerRadius, 2f * innerRadius, 0f, 90f);
                        path.AddArc(x + thickness, y + height - thickness - 2f * innerRadius, 2f * innerRadius, 2f * innerRadius, 90f, 90f);
                        path.AddLine(x + thickness, y + height - cornerRadius, x + thickness, y);
                        path.AddLine(x + thickness, y, x, y);
                        path.AddLine(x, y, x, y + height - cornerRadius);
                    }
                    else if (cornerRadius == 0f)
                    {
                        path.AddLine(x, y + height, x + width - headInset, y + height);
                        path.AddLine(x + width - headInset, y + height, x + width - headInset, y + height - armLength + headLength);
                        path.AddLine(x + width - headInset, y + height - armLength + headLength, x + width, y + height - armLength + headLength);
                        path.AddLine(x + width, y + height - armLength + headLength, x + width - (thickness / 2f + headInset), y + height - armLength);
                        path.AddLine(x + width - (thickness / 2f + headInset), y + height - armLength, x + width - 2f * headHalfWidth, y + height - armLength + headLength);
                        path.AddLine(x + width - 2f * headHalfWidth, y + height - armLength + headLength, x + width - 2f * headHalfWidth + headInset, y + height - armLength + headLength);
                        path.AddLine(x + width - 2f * headHalfWidth + headInset, y + height - armLength + headLength, x + width - 2f * headHalfWidth + headInset, y + height - thickness);
                        path.AddLine(x + width - 2f * headHalfWidth + headInset, y + height - thickness, x + thickness, y + height - thickness);
                        path.AddLine(x + thickness, y + height - thickness, x + thickness, y);
                        path.AddLine(x + thickness, y, x, y);
                        path.AddLine(x, y, x, y + height);
                    }
                    else if (cornerRadius > 0f && innerRadius <= 0f)
                    {
                        path.AddArc(x, y + height - 2f * cornerRadius, cornerRadius * 2f, cornerRadius * 2f, 180f, -90f);
                        path.AddLine(x + cornerRadius, y + height, rightArcX, y + height);
                        path.AddArc(rightArcX - cornerRadius, y + height - 2f * cornerRadius, 2f * cornerRadius, 2f * cornerRadius, 90f, -90f);
                        path.AddLine(x + (width - headInset), y + height - cornerRadius, x + (width - headInset), y + height - (armLength - headLength));
                        path.AddLine(x + (width - headInset), y + height - (armLength - headLength), x + width, y + height - (armLength - headLength));
                        path.AddLine(x + width, y + height - (armLength - headLength), x + (width - headHalfWidth), y + height - armLength);
                        path.AddLine(x + (width - headHalfWidth), y + height - armLength, x + width - 2f * headHalfWidth, y + height - (armLength - headLength));
                        path.AddLine(x + width - 2f * headHalfWidth, y + height - (armLength - headLength), x + (width - 2f * headHalfWidth) + headInset, y + height - (armLength - headLength));
                        path.AddLine(x + width - 2f * headHalfWidth + headInset, y + height - (armLength - headLength), x + width - 2f * headHalfWidth + headInset, y + height - thickness);
                        path.AddLine(x + width - 2f * headHalfWidth + headInset, y + height - thickness, x + thickness, y + height - thickness);
                        path.AddLine(x + thickness, y + height - thickness, x + thickness, y);
                        path.AddLine(x + thickness, y, x, y);
                        path.AddLine(x, y, x, y + height - cornerRadius);
                    }
                    break;
                case 3:
                    if (cornerRadius > 0f && innerRadius > 0f)
                    {
                        // Preset 3 is preset 2 flipped left to right. The x values are measured
                        // from the left edge, so the arm and head lie against x and the leg lies
                        // against x + width.
                        path.AddArc(x + width - 2f * cornerRadius, y + height - 2f * cornerRadius, cornerRadius * 2f, cornerRadius * 2f, 0f, 90f);
                        // The bottom edge ends at headInset + cornerRadius, mirroring the right-side
                        // arc position across the box.
                        path.AddLine(x + width - cornerRadius, y + height, x + headInset + cornerRadius, y + height);
                        path.AddArc(x + headInset, y + height - 2f * cornerRadius, 2f * cornerRadius, 2f * cornerRadius, 90f, 90f);
                        path.AddLine(x + width - (width - headInset), y + height - cornerRadius, x + width - (width - headInset), y + height - (armLength - headLength));
                        path.AddLine(x + width - (width - headInset), y + height - (armLength - headLength), x, y + height - (armLength - headLength));
                        path.AddLine(x, y + height - (armLength - headLength), x + width - (width - headHalfWidth), y + height - armLength);
                        path.AddLine(x + width - (width - headHalfWidth), y + height - armLength, x + width - (width - 2f * headHalfWidth), y + height - (armLength - headLength));
                        path.AddLine(x + width - (width - 2f * headHalfWidth), y + height - (armLength - headLength), x + width - (width - 2f * headHalfWidth + headInset), y + height - (armLength - headLength));
                        path.AddLine(x + width - (width - 2f * headHalfWidth + headInset), y + height - (armLength - headLength), x + width - (width - 2f * headHalfWidth + headInset), y + height - (thickness + innerRadius));
                        path.AddArc(x + thickness + headInset, y + height - thickness - 2f * innerRadius, 2f * innerRadius, 2f * innerRadius, 180f, -90f);
                        // The offset 2 * (cornerRadius - thickness) equals 2 * innerRadius, so
                        // this arc is the mirror of the left inner arc.
                        path.AddArc(x + width - thickness - 2f * (cornerRadius - thickness), y + height - thickness - 2f * innerRadius, 2f * innerRadius, 2f * innerRadius, 90f, -90f);
                        path.AddLine(x + width - thickness, y + height - cornerRadius, x + width - thickness, y);
                        path.AddLine(x + width - thickness, y, x + width, y);
                        path.AddLine(x + width, y, x + width, y + height - cornerRadius);
                    }
                    else if (cornerRadius == 0f)
                    {
                        // This is the square-corner outline of preset 3, starting at the
                        // bottom-right corner and running toward the arm on the left.
                        path.AddLine(x + width, y + height, x + headInset, y + height);
                        path.AddLine(x + headInset, y + height, x + headInset, y + height - armLength + headLength);
                        path.AddLine(x + headInset, y + height - armLength + headLength, x, y + height - armLength + headLength);
                        path.AddLine(x, y + height - armLength + headLength, x + (thickness / 2f + headInset), y + height - armLength);
                        path.AddLine(x + (thickness / 2f + headInset), y + height - armLength, x + 2f * headHalfWidth, y + height - armLength + headLength);
                        path.AddLine(x + 2f * headHalfWidth, y + height - armLength + headLength, x + 2f * headHalfWidth - headInset, y + height - armLength + headLength);
                        path.AddLine(x + 2f * headHalfWidth - headInset, y + height - armLength + headLength, x + 2f * headHalfWidth - headInset, y + height - thickness);
                        path.AddLine(x + 2f * headHalfWidth - headInset, y + height - thickness, x + width - thickness, y + height - thickness);
                        path.AddLine(x + width - thickness, y + height - thickness, x + width - thickness, y);
                        path.AddLine(x + width - thickness, y, x + width, y);
                        path.AddLine(x + width, y, x + width, y + height);
                    }
                    else if (cornerRadius > 0f && innerRadius <= 0f)
                    {
                        path.AddArc(x + width - 2f * cornerRadius, y + height - 2f * cornerRadius, cornerRadius * 2f, cornerRadius * 2f, 0f, 90f);
                        // The bottom edge ends at headInset + cornerRadius, where the arm's outer
                        // corner arc starts on the left side.
                        path.AddLine(x + width - cornerRadius, y + height, x + headInset + cornerRadius, y + height);
                        path.AddArc(x + headInset, y + height - 2f * cornerRadius, 2f * cornerRadius, 2f * cornerRadius, 90f, 90f);
                        path.AddLine(x + headInset, y + height - cornerRadius, x + headInset, y + height - (armLength - headLength));
                        path.AddLine(x + headInset, y + height - (armLength - headLength), x, y + height - (armLength - headLength));
                        path.AddLine(x, y + height - (armLength - headLength), x + headHalfWidth, y + height - armLength);
                        path.AddLine(x + headHalfWidth, y + height - armLength, x + 2f * headHalfWidth, y + height - (armLength - headLength));
                        path.AddLine(x + 2f * headHalfWidth, y + height - (armLength - headLength), x + 2f * headHalfWidth - headInset, y + height - (armLength - headLength));
                        path.AddLine(x + 2f * headHalfWidth - headInset, y + height - (armLength - headLength), x + 2f * headHalfWidth - headInset, y + height - thickness);
                        path.AddLine(x + 2f * headHalfWidth - headInset, y + height - thickness, x + width - thickness, y + height - thickness);
                        path.AddLine(x + width - thickness, y + height - thickness, x + width - thickness, y);
                        path.AddLine(x + width - thickness, y, x + width, y);
                        path.AddLine(x + width, y, x + width, y + height - cornerRadius);
                    }
                    break;
                case 4:
                    if (cornerRadius > 0f && innerRadius > 0f)
                    {
                        // Preset 4 is preset 1 flipped left to right: the turn is across the top,
                        // and the arm comes down on the left.
                        path.AddArc(x + width - 2f * cornerRadius, y, cornerRadius * 2f, cornerRadius * 2f, 0f, -90f);
                        path.AddLine(x + width - cornerRadius, y, x + headInset + cornerRadius, y);
                        path.AddArc(x + headInset, y, 2f * cornerRadius, 2f * cornerRadius, 270f, -90f);
                        path.AddLine(x + width - (width - headInset), y + cornerRadius, x + width - (width - headInset), y + (armLength - headLength));
                        path.AddLine(x + width - (width - headInset), y + (armLength - headLength), x, y + (armLength - headLength));
                        path.AddLine(x, y + (armLength - headLength), x + width - (width - headHalfWidth), y + armLength);
                        path.AddLine(x + width - (width - headHalfWidth), y + armLength, x + width - (width - 2f * headHalfWidth), y + (armLength - headLength));
                        path.AddLine(x + width - (width - 2f * headHalfWidth), y + (armLength - headLength), x + width - (width - 2f * headHalfWidth + headInset), y + (armLength - headLength));
                        path.AddLine(x + width - (width - 2f * headHalfWidth + headInset), y + (armLength - headLength), x + width - (width - 2f * headHalfWidth + headInset), y + (thickness + innerRadius));
                        path.AddArc(x + thickness + headInset, y + thickness, 2f * innerRadius, 2f * innerRadius, 180f, 90f);
                        path.AddArc(x + width - thickness - 2f * innerRadius, y + thickness, 2f * innerRadius, 2f * innerRadius, 270f, 90f);
                        path.AddLine(x + width - thickness, y + cornerRadius, x + width - thickness, y + height);
                        path.AddLine(x + width - thickness, y + height, x + width, y + height);
                        path.AddLine(x + width, y + height, x + width, y + cornerRadius);
                    }
                    else if (cornerRadius == 0f)
                    {
                        // This is the square-corner outline of preset 4, starting at the top-right
                        // corner.
                        path.AddLine(x + width, y, x + headInset, y);
                        path.AddLine(x + headInset, y, x + headInset, y + armLength - headLength);
                        path.AddLine(x + headInset, y + armLength - headLength, x, y + armLength - headLength);
                        path.AddLine(x, y + armLength - headLength, x + (thickness / 2f + headInset), y + armLength);
                        path.AddLine(x + (thickness / 2f + headInset), y + armLength, x + 2f * headHalfWidth, y + armLength - headLength);
                        path.AddLine(x + 2f * headHalfWidth, y + armLength - headLength, x + 2f * headHalfWidth - headInset, y + armLength - headLength);
                        path.AddLine(x + 2f * headHalfWidth - headInset, y + armLength - headLength, x + 2f * headHalfWidth - headInset, y + thickness);
                        path.AddLine(x + 2f * headHalfWidth - headInset, y + thickness, x + width - thickness, y + thickness);
                        path.AddLine(x + width - thickness, y + thickness, x + width - thickness, y + height);
                        path.AddLine(x + width - thickness, y + height, x + width, y + height);
                        path.AddLine(x + width, y + height, x + width, y);
                    }
                    else if (cornerRadius > 0f && innerRadius <= 0f)
                    {
                        path.AddArc(x + width - 2f * cornerRadius, y, cornerRadius * 2f, cornerRadius * 2f, 0f, -90f);
                        path.AddLine(x + width - cornerRadius, y, x + headInset + cornerRadius, y);
                        path.AddArc(x + headInset, y, 2f * cornerRadius, 2f * cornerRadius, 270f, -90f);
                        path.AddLine(x + headInset, y + cornerRadius, x + headInset, y + (armLength - headLength));
                        path.AddLine(x + headInset, y + (armLength - headLength), x, y + (armLength - headLength));
                        path.AddLine(x, y + (armLength - headLength), x + headHalfWidth, y + armLength);
                        path.AddLine(x + headHalfWidth, y + armLength, x + 2f * headHalfWidth, y + (armLength - headLength));
                        path.AddLine(x + 2f * headHalfWidth, y + (armLength - headLength), x + 2f * headHalfWidth - headInset, y + (armLength - headLength));
                        path.AddLine(x + 2f * headHalfWidth - headInset, y + (armLength - headLength), x + 2f * headHalfWidth - headInset, y + thickness);
                        path.AddLine(x + 2f * headHalfWidth - headInset, y + thickness, x + width - thickness, y + thickness);
                        path.AddLine(x + width - thickness, y + thickness, x + width - thickness, y + height);
                        path.AddLine(x + width - thickness, y + height, x + width, y + height);
                        path.AddLine(x + width, y + height, x + width, y + cornerRadius);
                    }
                    break;
                // For any other preset, the path is returned with no figure.
                default:
                    break;
            }
            // Closes the figure from the last point back to the first, so the end of the leg joins
            // the start of the outer curve or edge.
            path.CloseFigure();
            return path;
        }
    }
}
