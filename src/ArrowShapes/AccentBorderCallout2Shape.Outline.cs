/*
 * Builds the outline of an arrow with a notched tail as an eight-point closed polygon inside the
 * given bounds. Adjustment values from the style set how long the head is and how tall the shaft
 * is, and fixed fractions stand in for any value not supplied. The shaft is then centred
 * vertically, and the tail notch is scaled to match. Style.PresetType picks whether the head
 * points right or left.
 */
namespace ArrowShapes {
    internal partial class AccentBorderCallout2Shape : EngineCore.ShapeBase {
        internal override System.Drawing.Drawing2D.GraphicsPath GetGeometryPath(System.Drawing.RectangleF bounds) {
            float left, top, width, height, shaftHeight, headLength, shaftInset;
            System.Drawing.Drawing2D.GraphicsPath path;
            {
                left = bounds.X;
                top = bounds.Y;
                width = bounds.Width;
                height = bounds.Height;
                shaftHeight = 0f;
                headLength = 0f;
                shaftInset = 0f;
            }
            // With two values the slots are taken by position, not by id: value 0 sets the head
            // and value 1 the shaft. For example, value 0 = 16200 gives headLength = width ×
            // 5400/21600 = width/4, and value 1 = 5400 gives shaftHeight = height × 5400/10800 =
            // height/2. Larger values make both smaller.
            if (Style.ShapeAdjustments.Values.Count == 2) {
                headLength = width * (System.Convert.ToSingle(21600 - ((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                shaftHeight = height * System.Convert.ToSingle(10800 - ((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetValue()) / 10800f;
            }
            else {
                if (Style.ShapeAdjustments.Values.Count == 1) {
                    // A single value is read as the head length only when its id is 327. Any other
                    // id is taken as the shaft value, and the missing one falls back to its
                    // default fraction.
                    if (((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetId() == 327) {
                        headLength = width * (System.Convert.ToSingle(21600 - ((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                        shaftHeight = height * 0.46666667f / 1f;
                    }
                    else {
                        headLength = width * 0.23333333f / 1f;
                        shaftHeight = height * System.Convert.ToSingle(10800 - ((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 10800f;
                    }
                }
                else {
                    // No values, or more than two, use both defaults: head 0.2333 of the width and
                    // shaft 0.4667 of the height.
                    headLength = width * 0.23333333f / 1f;
                    shaftHeight = height * 0.46666667f / 1f;
                }
            }
            path = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.PointF[] points = new System.Drawing.PointF[8];
            // shaftInset is the gap above and below the centred shaft. For example, height 60 with
            // the default shaft of 28 gives 16.
            shaftInset = (height - shaftHeight) / 2f;
            // Since shaftInset + shaftHeight/2 is height/2, this equals shaftHeight/height ×
            // headLength. With width 100 and height 60 at the defaults, that is 28/60 × 23.33 ≈
            // 10.89.
            float notchDepth = shaftHeight / 2f / (shaftInset + shaftHeight / 2f) * headLength;
            // Any PresetType other than 1 to 4 matches no case and leaves all eight points at
            // (0,0).
            switch (Style.PresetType) {
                case 2:
                case 1:
                    // Points run from the top-left of the shaft, out to the head's upper barb,
                    // then to the tip at mid-height on the right edge, back along the lower side,
                    // and end at the notch point inset notchDepth from the left edge.
                    points[0] = new System.Drawing.PointF(left, top + shaftInset);
                    points[1] = new System.Drawing.PointF(left + width - headLength, top + shaftInset);
                    points[2] = new System.Drawing.PointF(left + width - headLength, top);
                    points[3] = new System.Drawing.PointF(left + width, top + height / 2f);
                    points[4] = new System.Drawing.PointF(left + width - headLength, top + height);
                    points[5] = new System.Drawing.PointF(left + width - headLength, top + height - shaftInset);
                    points[6] = new System.Drawing.PointF(left, top + height - shaftInset);
                    points[7] = new System.Drawing.PointF(left + notchDepth, top + shaftInset + shaftHeight / 2f);
                    break;
                case 4:
                case 3:
                    // This is the same outline mirrored left to right: the tip sits on the left
                    // edge and the notch is cut into the right end.
                    points[0] = new System.Drawing.PointF(left + width, top + shaftInset);
                    points[1] = new System.Drawing.PointF(left + headLength, top + shaftInset);
                    points[2] = new System.Drawing.PointF(left + headLength, top);
                    points[3] = new System.Drawing.PointF(left, top + height / 2f);
                    points[4] = new System.Drawing.PointF(left + headLength, top + height);
                    points[5] = new System.Drawing.PointF(left + headLength, top + height - shaftInset);
                    points[6] = new System.Drawing.PointF(left + width, top + height - shaftInset);
                    points[7] = new System.Drawing.PointF(left + width - notchDepth, top + shaftInset + shaftHeight / 2f);
                    break;
            }
            path.AddPolygon(points);
            return path;
        }
    }
}
