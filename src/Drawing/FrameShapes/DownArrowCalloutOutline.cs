namespace Drawing.FrameShapes
{
    /// <summary>
    /// Builds a callout outline as one closed eleven-point polygon: a rectangular box across one
    /// edge, a narrower stem, and an arrowhead whose tip points away from the box. The size comes
    /// from the render context, and up to four adjustment values set the proportions.
    /// </summary>
    internal class DownArrowCalloutOutline : EngineCore.ShapeBase
    {
        /// <summary>
        /// Only forwards its arguments to the base shape; all geometry is computed later in
        /// BuildPath, each time it is called.
        /// </summary>
        internal DownArrowCalloutOutline(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style) { }
        /// <summary>
        /// Returns a new GraphicsPath on every call; GraphicsPath wraps a native GDI+ handle, so
        /// whoever receives it owns it and should dispose it.
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath BuildPath(System.Drawing.RectangleF rect)
        {
            // Every point below is shifted by these offsets, so the lengths computed in this
            // method are measured from the shape's top-left corner.
            float left = OffsetX, top = OffsetY;
            // The outline's width and height both come from RenderContext.GetBounds(), so the
            // polygon is stretched to fill those bounds.
            System.Drawing.RectangleF widthBounds = RenderContext.GetBounds();
            float width = widthBounds.Width;
            System.Drawing.RectangleF heightBounds = RenderContext.GetBounds();
            float height = heightBounds.Height;
            // Only the four adjustment lengths (boxHeightAdj, headXAdj, headYAdj, stemXAdj) are
            // inputs; the other eight are derived from them after the switch.
            float stemWidth, headOffset, headHeight, boxBottom, headLeft, stemLeft, boxDepth, headStart, boxHeightAdj, headXAdj, headYAdj, stemXAdj;
            // Zeroed so every variable is definitely assigned before use, as C# requires for
            // locals.
            stemWidth = headOffset = headHeight = boxBottom = headLeft = stemLeft = boxDepth = headStart = 0f;
            boxHeightAdj = headXAdj = headYAdj = stemXAdj = 0f;
            // Each adjustment value is divided by 21600 and multiplied by the width or the height,
            // so a value of 10800 lands halfway across. The number of stored adjustments decides
            // which of the four lengths are overridden; the rest keep their built-in defaults.
            switch (RenderContext.ShapeAdjustments.Items.Count)
            {
                // Reached for zero adjustments or for more than four, and all four defaults are
                // used. At 216 by 216 this gives boxHeightAdj 142.94, headXAdj 52.33, headYAdj
                // 181.06 and stemXAdj 79.05.
                default:
                    boxHeightAdj = height * 14294f / 21600f; headXAdj = width * 5233f / 21600f;
                    headYAdj = height * 18106f / 21600f; stemXAdj = width * 7905f / 21600f;
                    break;
                // With one adjustment, its id decides which length it replaces: ids 327, 328, 329
                // and 330 map in that order to box height, head x, head y and stem x.
                case 1:
                    if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327)
                    {
                        // Box height scales the height: a value of 10800 makes the box fill the
                        // top half when the box is drawn at the top.
                        boxHeightAdj = height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        headXAdj = width * 5233f / 21600f;
                        headYAdj = height * 18106f / 21600f;
                        stemXAdj = width * 7905f / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 328)
                    {
                        boxHeightAdj = height * 14294f / 21600f;
                        // The head x value scales the width, not the height, because it places the
                        // arrowhead's corners horizontally.
                        headXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                        headYAdj = height * 18106f / 21600f;
                        stemXAdj = width * 7905f / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 329)
                    {
                        boxHeightAdj = height * 14294f / 21600f;
                        headXAdj = width * 5233f / 21600f;
                        // The head y value sets how far down the arrowhead's base sits, measured
                        // as a fraction of the height.
                        headYAdj = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                        stemXAdj = width * 7905f / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 330)
                    {
                        boxHeightAdj = height * 14294f / 21600f;
                        headXAdj = width * 5233f / 21600f;
                        headYAdj = height * 18106f / 21600f;
                        // The stem x value is the inset of the stem from each side, so it scales
                        // the width.
                        stemXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                    }
                    break;
                // With two adjustments, the six id pairs are tested only in ascending order, with
                // Items[0] holding the lower id. Each match routes the two values to their slots
                // and leaves the other two lengths at their defaults.
                case 2:
                    if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 328)
                    {
                        boxHeightAdj = height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        headXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                        headYAdj = height * 18106f / 21600f;
                        stemXAdj = width * 7905f / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 329)
                    {
                        boxHeightAdj = height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        headXAdj = width * 5233f / 21600f;
                        headYAdj = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                        stemXAdj = width * 7905f / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 330)
                    {
                        boxHeightAdj = height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        headXAdj = width * 5233f / 21600f;
                        headYAdj = height * 18106f / 21600f;
                        stemXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 328 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 329)
                    {
                        boxHeightAdj = height * 14294f / 21600f;
                        headXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                        headYAdj = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                        stemXAdj = width * 7905f / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 328 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 330)
                    {
                        boxHeightAdj = height * 14294f / 21600f;
                        headXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                        headYAdj = height * 18106f / 21600f;
                        stemXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 329 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 330)
                    {
                        boxHeightAdj = height * 14294f / 21600f;
                        headXAdj = width * 5233f / 21600f;
                        headYAdj = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                        stemXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                    }
                    break;
                // The same scheme for three adjustments: four ascending triples, one for each
                // length left out, and that length keeps its default.
                case 3:
                    if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 328 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetId() == 329)
                    {
                        boxHeightAdj = height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        headXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                        headYAdj = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f;
                        stemXAdj = width * 7905f / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 328 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetId() == 330)
                    {
                        boxHeightAdj = height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        headXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                        headYAdj = height * 18106f / 21600f;
                        stemXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 329 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetId() == 330)
                    {
                        boxHeightAdj = height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                        headXAdj = width * 5233f / 21600f;
                        headYAdj = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                        stemXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f;
                    }
                    else if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 328 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 329 && ((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetId() == 330)
                    {
                        boxHeightAdj = height * 14294f / 21600f;
                        headXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f;
                        headYAdj = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                        stemXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f;
                    }
                    break;
                // With four adjustments the ids are not checked; the items are read by position as
                // box height, head x, head y and stem x.
                case 4:
                    boxHeightAdj = height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600f);
                    headXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600f;
                    headYAdj = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetValue()) / 21600f;
                    stemXAdj = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[3]).GetValue()) / 21600f;
                    break;
            }
            // stemWidth is what remains after an inset of stemXAdj on both sides, and headOffset
            // is the distance from the centre line to the arrowhead's left corner.
            stemWidth = width - 2 * stemXAdj; headOffset = width / 2f - headXAdj;
            // headHeight is the arrowhead's height, from its base down to the bottom edge;
            // boxBottom is taken straight from the box height adjustment.
            headHeight = height - headYAdj; boxBottom = boxHeightAdj;
            // headStart = height - headHeight reduces to headYAdj, the y of the arrowhead's base;
            // boxDepth is the box's height.
            boxDepth = boxBottom; headStart = height - headHeight;
            // These also reduce to the adjustments: headLeft equals headXAdj and stemLeft equals
            // stemXAdj. Continuing the 216 example: stemWidth = 216 - 158.1 = 57.9, so stemLeft =
            // 108 - 28.95 = 79.05, and headOffset = 55.67, so headLeft = 52.33.
            headLeft = width / 2f - headOffset; stemLeft = width / 2f - stemWidth / 2f;
            // The eleven vertices are four box corners, four stem corners and three arrowhead
            // points, in outline order.
            System.Drawing.PointF[] points = new System.Drawing.PointF[11];
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // Orientations 1 and 4 put the box at the top and the tip at the bottom. Orientations
            // 2 and 3 mirror every y as height - y, which puts the box at the bottom and the tip
            // at the top.
            switch (RenderContext.Orientation)
            {
                case 1:
                case 4:
                    // The outline starts at the top-left corner, runs down the left side through
                    // the stem and arrowhead to the tip, and comes back up the right side.
                    points[0] = new System.Drawing.PointF(left, top);
                    points[1] = new System.Drawing.PointF(left, top + boxDepth);
                    points[2] = new System.Drawing.PointF(left + stemLeft, top + boxDepth);
                    // The stem's left edge runs from the box's lower edge down to the arrowhead's
                    // base at headStart.
                    points[3] = new System.Drawing.PointF(left + stemLeft, top + headStart);
                    points[4] = new System.Drawing.PointF(left + headLeft, top + headStart);
                    // The tip sits at the horizontal centre on the bottom edge of the bounds.
                    points[5] = new System.Drawing.PointF(left + width / 2f, top + height);
                    // The right half mirrors the left about width/2 through width - headLeft and
                    // width - stemLeft, so both branches give a left-right symmetric outline.
                    points[6] = new System.Drawing.PointF(left + width - headLeft, top + headStart);
                    points[7] = new System.Drawing.PointF(left + width - stemLeft, top + headStart);
                    points[8] = new System.Drawing.PointF(left + width - stemLeft, top + boxDepth);
                    // The box spans the full width, so its lower corners sit at x = 0 and x =
                    // width.
                    points[9] = new System.Drawing.PointF(left + width, top + boxDepth);
                    points[10] = new System.Drawing.PointF(left + width, top);
                    break;
                case 2:
                case 3:
                    // Starts at the box's upper-left corner, now height - boxDepth from the top,
                    // and traces the same outline mirrored. headHeight is used directly here
                    // because height - headStart equals headHeight.
                    points[0] = new System.Drawing.PointF(left, top + height - boxDepth);
                    points[1] = new System.Drawing.PointF(left + stemLeft, top + height - boxDepth);
                    points[2] = new System.Drawing.PointF(left + stemLeft, top + headHeight);
                    points[3] = new System.Drawing.PointF(left + headLeft, top + headHeight);
                    // The tip sits at the top centre in this orientation.
                    points[4] = new System.Drawing.PointF(left + width / 2f, top);
                    points[5] = new System.Drawing.PointF(left + width - headLeft, top + headHeight);
                    points[6] = new System.Drawing.PointF(left + width - stemLeft, top + headHeight);
                    points[7] = new System.Drawing.PointF(left + width - stemLeft, top + height - boxDepth);
                    points[8] = new System.Drawing.PointF(left + width, top + height - boxDepth);
                    // The box's lower corners lie on the bottom edge of the bounds, at top +
                    // height.
                    points[9] = new System.Drawing.PointF(left + width, top + height);
                    points[10] = new System.Drawing.PointF(left, top + height);
                    break;
            }
            // AddPolygon joins the last point back to the first, so the box's outer edge is closed
            // without an explicit segment.
            path.AddPolygon(points);
            // The path holds a single closed figure, placed at OffsetX, OffsetY and sized to the
            // render context bounds.
            return path;
        }
    }
}
