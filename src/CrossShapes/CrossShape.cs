/*
 * Computes a twelve-vertex polygon inside the given bounds from three adjustment fractions. Each
 * fraction is applied to the width for x and to the height for y, so the outline stretches with
 * the bounds' aspect ratio. Values in the style replace defaults by position, according to how
 * many are present. The vertices are then placed from those fractions and returned as a
 * GraphicsPath.
 */
namespace CrossShapes {
    internal class CrossShape : EngineCore.ShapeBase {
        internal override System.Drawing.Drawing2D.GraphicsPath GetGeometryPath(System.Drawing.RectangleF bounds) {
            float left, top, width, height, adjustX1, adjustX2;
            {
                left = bounds.X;
                top = bounds.Y;
                width = bounds.Width;
                height = bounds.Height;
                adjustX1 = 0f;
                adjustX2 = 0f;
            }
            float adjustX3, adjustY1, adjustY2, adjustY3;
            adjustX3 = 0f;
            adjustY1 = 0f;
            adjustY2 = 0f;
            adjustY3 = 0f;
            // Three values are taken in order with no id check. Each is divided by 21600 and used
            // on both axes, so a value of 10800 places a coordinate at half the width and half the
            // height.
            if (Style.ShapeAdjustments.Values.Count == 3) {
                adjustX1 = width * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                adjustX2 = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                adjustX3 = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
                adjustY1 = height * (System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f);
                adjustY2 = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                adjustY3 = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[2]).GetValue()) / 21600f;
            }
            else {
                // Two values fill the second and third fractions, and the first keeps its default
                // of 9146/21600 (about 0.4234).
                if (Style.ShapeAdjustments.Values.Count == 2) {
                    adjustX1 = width * 9146f / 21600f;
                    adjustX2 = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                    adjustX3 = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                    adjustY1 = height * 9146f / 21600f;
                    adjustY2 = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                    adjustY3 = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[1]).GetValue()) / 21600f;
                }
                else {
                    // A single value fills the first fraction, and the other two keep 18486/21600
                    // and 6314/21600. Counts of zero or above three use all three defaults.
                    if (Style.ShapeAdjustments.Values.Count == 1) {
                        adjustX1 = width * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                        adjustX2 = width * 18486f / 21600f;
                        adjustX3 = width * 6314f / 21600f;
                        adjustY1 = height * System.Convert.ToSingle(((Adjustments.ShapeAdjustment)Style.ShapeAdjustments.Values[0]).GetValue()) / 21600f;
                        adjustY2 = height * 18486f / 21600f;
                        adjustY3 = height * 6314f / 21600f;
                    }
                    else {
                        adjustX1 = width * 9146f / 21600f;
                        adjustX2 = width * 18486f / 21600f;
                        adjustX3 = width * 6314f / 21600f;
                        adjustY1 = height * 9146f / 21600f;
                        adjustY2 = height * 18486f / 21600f;
                        adjustY3 = height * 6314f / 21600f;
                    }
                }
            }
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.PointF[] points = new System.Drawing.PointF[12];
            // With bounds 0,0,21600,21600 and the defaults, the vertices come out as (0,15373),
            // (6314,9146), (6314,12260), (12260,12260), (12260,6314), (9146,6314), (15373,0),
            // (21600,6314), (18486,6314), (18486,18486), (6314,18486) and (6314,21600).
            points[0] = new System.Drawing.PointF(left, top + (height - adjustY1) / 2f + adjustY1);
            points[1] = new System.Drawing.PointF(left + adjustX3, top + adjustY1);
            points[2] = new System.Drawing.PointF(left + adjustX3, top + (height - adjustY2) + adjustY1);
            // width - adjustX2 is the space to the right of the second fraction. Adding it to
            // adjustX1 gives 9146 + 3114 = 12260 at the defaults, and the vertex above uses the
            // same sum on the y axis.
            points[3] = new System.Drawing.PointF(left + adjustX1 + (width - adjustX2), top + (height - adjustY2) + adjustY1);
            points[4] = new System.Drawing.PointF(left + adjustX1 + (width - adjustX2), top + adjustY3);
            points[5] = new System.Drawing.PointF(left + adjustX1, top + adjustY3);
            // The only vertex on the top edge sits midway between adjustX1 and the right edge.
            points[6] = new System.Drawing.PointF(left + adjustX1 + (width - adjustX1) / 2f, top);
            points[7] = new System.Drawing.PointF(left + width, top + adjustY3);
            points[8] = new System.Drawing.PointF(left + adjustX2, top + adjustY3);
            points[9] = new System.Drawing.PointF(left + adjustX2, top + adjustY2);
            points[10] = new System.Drawing.PointF(left + adjustX3, top + adjustY2);
            points[11] = new System.Drawing.PointF(left + adjustX3, top + height);
            // AddPolygon closes the figure, so the last vertex joins back to the first without an
            // extra point.
            path.AddPolygon(points);
            return path;
        }
    }
}
