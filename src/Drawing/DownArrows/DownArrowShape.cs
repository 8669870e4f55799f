namespace Drawing.DownArrows
{
    /// <summary>
    /// Outline of a block down arrow: a centred stem on top and a full-width triangular head down
    /// to the bottom centre. Orientations 2 and 3 give the upward version.
    /// </summary>
    internal class DownArrowShape : EngineCore.ShapeBase
    {
        internal DownArrowShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style) { }
        internal override System.Drawing.Drawing2D.GraphicsPath BuildPath(System.Drawing.RectangleF rect)
        {
            // Adjustment values use a 21600 grid. Id 327 sets the head's start from the top and
            // the other id sets each stem inset.
            float stemWidth = 1, bodyHeight = 1;
            System.Drawing.PointF[] points = default(System.Drawing.PointF[]);
            System.Drawing.Drawing2D.GraphicsPath path = default(System.Drawing.Drawing2D.GraphicsPath);
            points = new System.Drawing.PointF[7];
            path = new System.Drawing.Drawing2D.GraphicsPath();
            switch (RenderContext.ShapeAdjustments.Items.Count)
            {
                // The stock values put the head at about 74.8% of the height and inset the stem by
                // about 24.8% of the width on each side. On a 100-wide box the stem is 100 - 49.7
                // = 50.3 wide.
                default:
                    bodyHeight = rect.Height * 0.74819446f;
                    stemWidth = rect.Width - 2 * (rect.Width * 0.24842593f);
                    break;
                // With one adjustment, id 327 sets the body height and any other id is taken as
                // the stem inset.
                case 1:
                    if (((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327)
                    {
                        bodyHeight = System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600 * rect.Height;
                        stemWidth = rect.Width - 2 * (rect.Width * 0.24842593f);
                    }
                    else
                    {
                        stemWidth = rect.Width - 2 * ((System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600)) * rect.Width;
                        bodyHeight = rect.Height * 0.74819446f;
                    }
                    break;
                // With two adjustments the ids are not checked. Item 0 is the head start and item
                // 1 is the stem inset.
                case 2:
                    stemWidth = rect.Width - 2 * ((System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue()) / 21600)) * rect.Width;
                    bodyHeight = System.Convert.ToSingle(((Adjustments.ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue()) / 21600 * rect.Height;
                    break;
            }
            // The exact float match only happens when the head start equals the full height. With
            // no stem this leaves a bare top line plus a centre line down to the bottom instead of
            // a filled outline.
            if (stemWidth <= 0 && bodyHeight == rect.Height)
            {
                points[0] = new System.Drawing.PointF(rect.X, rect.Y);
                points[1] = new System.Drawing.PointF(rect.X + rect.Width / 2, rect.Y);
                points[2] = new System.Drawing.PointF(rect.Width + rect.X, rect.Y);
                points[3] = new System.Drawing.PointF(rect.Width / 2 + rect.X, rect.Height + rect.Y);
                path.AddLine(points[0], points[1]);
                path.AddLine(points[1], points[2]);
                path.AddLine(points[1], points[3]);
                return path;
            }
            // With no stem and no body the shape is a plain upward triangle. This happens whatever
            // the orientation.
            if (stemWidth <= 0 && bodyHeight <= 0)
            {
                points[0] = new System.Drawing.PointF(rect.Width / 2 + rect.X, rect.Y);
                points[1] = new System.Drawing.PointF(rect.Width + rect.X, rect.Height + rect.Y);
                points[2] = new System.Drawing.PointF(rect.X, rect.Height + rect.Y);
                path.AddLine(points[0], points[1]);
                path.AddLine(points[1], points[2]);
                path.AddLine(points[2], points[0]);
                return path;
            }
            // Orientations 1 and 4 draw the same downward arrow, and 2 and 3 draw the same upward
            // one. Any other value leaves all seven points at the origin.
            switch (RenderContext.Orientation)
            {
                case 1:
                    points[0] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + rect.X, rect.Y);
                    points[1] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + stemWidth + rect.X, rect.Y);
                    points[2] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + stemWidth + rect.X, bodyHeight + rect.Y);
                    points[3] = new System.Drawing.PointF(rect.Width + rect.X, bodyHeight + rect.Y);
                    points[4] = new System.Drawing.PointF(rect.Width / 2 + rect.X, rect.Height + rect.Y);
                    points[5] = new System.Drawing.PointF(rect.X, bodyHeight + rect.Y);
                    points[6] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + rect.X, bodyHeight + rect.Y);
                    break;
                case 2:
                    // For the upward arrow, bodyHeight is measured from the bottom, so the head's
                    // base sits at height - bodyHeight.
                    points[0] = new System.Drawing.PointF(rect.X, rect.Height - bodyHeight + rect.Y);
                    points[1] = new System.Drawing.PointF(rect.Width / 2 + rect.X, rect.Y);
                    points[2] = new System.Drawing.PointF(rect.Width + rect.X, rect.Height - bodyHeight + rect.Y);
                    points[3] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + stemWidth + rect.X, rect.Height - bodyHeight + rect.Y);
                    points[4] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + stemWidth + rect.X, rect.Height + rect.Y);
                    points[5] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + rect.X, rect.Height + rect.Y);
                    points[6] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + rect.X, rect.Height - bodyHeight + rect.Y);
                    break;
                case 3:
                    points[0] = new System.Drawing.PointF(rect.X, rect.Height - bodyHeight + rect.Y);
                    points[1] = new System.Drawing.PointF(rect.Width / 2 + rect.X, rect.Y);
                    points[2] = new System.Drawing.PointF(rect.Width + rect.X, rect.Height - bodyHeight + rect.Y);
                    points[3] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + stemWidth + rect.X, rect.Height - bodyHeight + rect.Y);
                    points[4] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + stemWidth + rect.X, rect.Height + rect.Y);
                    points[5] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + rect.X, rect.Height + rect.Y);
                    points[6] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + rect.X, rect.Height - bodyHeight + rect.Y);
                    break;
                case 4:
                    points[0] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + rect.X, rect.Y);
                    points[1] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + stemWidth + rect.X, rect.Y);
                    points[2] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + stemWidth + rect.X, bodyHeight + rect.Y);
                    points[3] = new System.Drawing.PointF(rect.Width + rect.X, bodyHeight + rect.Y);
                    points[4] = new System.Drawing.PointF(rect.Width / 2 + rect.X, rect.Height + rect.Y);
                    points[5] = new System.Drawing.PointF(rect.X, bodyHeight + rect.Y);
                    points[6] = new System.Drawing.PointF((rect.Width - stemWidth) / 2 + rect.X, bodyHeight + rect.Y);
                    break;
            }
            // The seven points are joined in order, and the last segment returns to point 0 before
            // CloseFigure.
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.AddLine(points[3], points[4]);
            path.AddLine(points[4], points[5]);
            path.AddLine(points[5], points[6]);
            path.AddLine(points[6], points[0]);
            path.CloseFigure();
            return path;
        }
    }
}
