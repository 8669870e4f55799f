namespace PentagonTags {
    /// <summary>
    /// Pentagon tag: a rectangle with a triangular tip on one side.
    /// </summary>
    internal class PentagonShape : EngineCore.ShapeBase {
        internal PentagonShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style) { }
        internal override System.Drawing.Drawing2D.GraphicsPath GetGeometryPath(System.Drawing.RectangleF bounds) {
            float left, top, width, height, tipLength;
            System.Drawing.Drawing2D.GraphicsPath path;
            {
                left = bounds.X;
                top = bounds.Y;
                width = bounds.Width;
                height = bounds.Height;
                tipLength = 0f;
            }
            if (Style.ShapeAdjustments.Values.Count > 0) {
                // The adjustment is the x of the tip's base out of 21600, so tipLength is the part
                // of the width after it. The default 0.73583335 leaves 26.42 of a width of 100.
                tipLength = width - width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
            }
            else {
                tipLength = width - width * 0.73583335f;
            }
            path = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.PointF[] points = new System.Drawing.PointF[5];
            // Any flip value other than 1 to 4 leaves the path empty.
            switch (Style.PresetType) {
                case 2:
                case 1:
                    points[0] = new System.Drawing.PointF(left, top);
                    points[1] = new System.Drawing.PointF(left + width - tipLength, top);
                    points[2] = new System.Drawing.PointF(left + width, top + height / 2f);
                    points[3] = new System.Drawing.PointF(left + width - tipLength, top + height);
                    points[4] = new System.Drawing.PointF(left, top + height);
                    path.AddPolygon(points);
                    break;
                case 4:
                case 3:
                    points[0] = new System.Drawing.PointF(left + width, top);
                    points[1] = new System.Drawing.PointF(left + tipLength, top);
                    points[2] = new System.Drawing.PointF(left, top + height / 2f);
                    points[3] = new System.Drawing.PointF(left + tipLength, top + height);
                    points[4] = new System.Drawing.PointF(left + width, top + height);
                    // The mirrored case builds the outline from separate line segments and is not
                    // explicitly closed, unlike the AddPolygon branch.
                    path.AddLine(points[0], points[1]);
                    path.AddLine(points[1], points[2]);
                    path.AddLine(points[2], points[3]);
                    path.AddLine(points[3], points[4]);
                    path.AddLine(points[4], points[0]);
                    break;
            }
            return path;
        }
        internal override void Paint() {
            Canvas.ResetTransform();
            System.Drawing.RectangleF rectTextBoundings = Style.GetBounds();
            // When IsNone returns false, the text box shrinks by half the value from GetWidth
            // on every side, so text stays inside that edge.
            if (!(Style.GetLine().IsNone())) {
                rectTextBoundings.Inflate(-(Style.GetLine().GetWidth() / 2f), -(Style.GetLine().GetWidth() / 2f));
            }
            float padding = 0f;
            float left = ChartGraphics.GraphicsHelper.GetQuarterFontSize(Style.GetFont());
            // Left and Justify alignment push the text start right by a quarter of the font size.
            // Center and Right alignment trim the same amount from the width instead, so text
            // keeps clear of the tip.
            if (Style.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Left || Style.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Justify) {
                rectTextBoundings.X += (left + padding);
            }
            else if (Style.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Center || Style.GetHorizontalAlignment() == ShapeKind.LabelAlignment.Right) {
                rectTextBoundings.Width -= (left + padding);
            }
            // The text box is shifted down by a fixed 11 units only when GetRotation() returns 270.
            if (Style.GetRotation() == 270) {
                rectTextBoundings.Y += 11;
            }
            ChartGraphics.GraphicsHelper.DrawLabel(Canvas, Style, rectTextBoundings, Style.GetText(), Style.GetTextDirection(), Style.GetFont(), Style.GetTextColor(), Style.GetHorizontalAlignment(), Style.GetVerticalAlignment());
        }
    }
}
