/*
 * Lays out one radar series inside a rectangle by placing each data point on a spoke whose length
 * scales with its value between the value axis minimum and maximum. Spokes start at the top and
 * step clockwise. One pass builds the outline or filled polygon, places the markers and collects
 * label records. RenderLabels later unpacks those records, so both methods share the record
 * layout.
 */
namespace RadarSeriesShapes
{
    using System;

    internal struct RadarSeriesRenderer
    {
        internal static System.Collections.ArrayList ComputeLabelPositions(RenderTargets.RenderContext context, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series, System.Drawing.Rectangle bounds, int pointCount)
        {
            ChartAxisModel.Axis2 labelAxis, valueAxis;
            System.Collections.ArrayList labels;
            double centerX, centerY, radius, angleStep;
            int seriesIndex;
            ChartRenderModels.ChartModel area;
            SeriesAxisGroups.AxisGroup axisGroup;
            System.Collections.ArrayList linePoints, polygonPoints;
            SeriesDataPoints.DataPointCollection points;
            double angle;
            int index;

            area = series.G9n8NNPJQ();
            axisGroup = series.method_20();
            // The Primary group takes the area axes from method_1 and method_9, and any other
            // group takes them from method_2 and method_10.
            if (axisGroup == SeriesAxisGroups.AxisGroup.Primary)
            {
                labelAxis = area.method_1();
                valueAxis = area.method_9();
            }
            else
            {
                labelAxis = area.method_2();
                valueAxis = area.method_10();
            }

            labels = new System.Collections.ArrayList();
            centerX = bounds.X + bounds.Width / 2d;
            centerY = bounds.Y + bounds.Height / 2d;
            radius = bounds.Width / 2;
            // The spokes split the full circle evenly, so with pointCount 4 the step is π/2 and
            // the points land top, right, bottom and left.
            angleStep = (2 * System.Math.PI) / pointCount;
            seriesIndex = series.cyd();
            linePoints = new System.Collections.ArrayList();
            polygonPoints = new System.Collections.ArrayList();
            points = series.method_9();
            // Starting at π/2 puts index 0 straight up, and decreasing the angle each pass moves
            // clockwise on screen. Y is subtracted because screen Y grows downward.
            angle = System.Math.PI / 2;
            for (index = 0; index < pointCount; index++)
            {
                // Create slice points for each data point for a radar chart
                ChartDataPoints.DataPoint point = points.dSJN7OMu2(index);
                if (point != null)
                {
                    double offset = System.Math.Abs(point.YValue - valueAxis.MinValue);
                    // Distance scales the value's offset from the axis minimum to the radius. With
                    // bounds 0,0,200,200 the centre is (100,100) and the radius is 100, so a value
                    // of 25 on a 0–50 axis gives distance 50 and the point (100,50).
                    double distance = (radius * offset) / (valueAxis.MaxValue - valueAxis.MinValue);
                    double pointX = centerX + distance * System.Math.Cos(angle);
                    double pointY = centerY - distance * System.Math.Sin(angle);
                    System.Drawing.PointF position = new System.Drawing.PointF((float)pointX, (float)pointY);
                    linePoints.Add(position);
                    polygonPoints.Add(position);

                    series.method_7().EkUTeF2tJ((float)pointX, (float)pointY, series.method_7().MarkerSize);

                    // Labels sit 20% further out along the same spoke, so the example point gets
                    // its label at distance 60, which is (100,40).
                    double labelX = centerX + (distance * 1.2) * System.Math.Cos(angle);
                    double labelY = centerY - (distance * 1.2) * System.Math.Sin(angle);

                    // RenderLabels casts the entries by position, so this order must match its
                    // unpacking.
                    object[] label = { seriesIndex, index, new System.Drawing.PointF((float)labelX, (float)labelY), labelAxis, radius };
                    labels.Add(label);
                }
                else
                {
                    // A missing point leaves a null gap in the outline but pins the filled area to
                    // the centre, so the polygon keeps one vertex per spoke.
                    linePoints.Add(null);
                    polygonPoints.Add(new System.Drawing.PointF((float)centerX, (float)centerY));
                }

                // After the last spoke the first point is appended again so the outline closes
                // back at the top. The polygon list gets no copy because AddPolygon closes the
                // figure itself.
                if (index == pointCount - 1)
                {
                    point = points.dSJN7OMu2(0);
                    if (point != null)
                    {
                        double firstOffset = System.Math.Abs(point.YValue - valueAxis.MinValue);
                        double firstDistance = (radius * firstOffset) / (valueAxis.MaxValue - valueAxis.MinValue);
                        double firstX = centerX + firstDistance * System.Math.Cos(System.Math.PI / 2);
                        double firstY = centerY - firstDistance * System.Math.Sin(System.Math.PI / 2);
                        System.Drawing.PointF closingPoint = new System.Drawing.PointF((float)firstX, (float)firstY);

                        linePoints.Add(closingPoint);
                    }
                    else linePoints.Add(null);
                }
                angle -= angleStep;
            }
            // Radar types other than RadarArea draw only the line, and only when it has more than
            // one entry. RadarArea fills the polygon instead.
            if (series.method_22() != ChartEnums.ChartType2.RadarArea)
            {
                if (linePoints.Count > 1) BarSeriesRendering.BarSeriesRenderer.DrawSeriesLine(context, series, linePoints, bounds);
            }
            else FillRadarPolygon(context, polygonPoints, series);

            return labels;
        }
        internal static void RenderLabels(RenderTargets.RenderContext context, ChartRenderModels.ChartModel area, System.Collections.ArrayList labels)
        {
            for (int index = 0; index < labels.Count; index++)
            {
                object[] label = (object[])labels[index];
                int seriesIndex = (int)label[0];
                int pointIndex = (int)label[1];
                System.Drawing.PointF position = (System.Drawing.PointF)label[2];
                ChartAxisModel.Axis2 axis = (ChartAxisModel.Axis2)label[3];
                // The radius was stored as a double, so Convert.ToInt32 rounds it to an integer
                // here.
                int radius = Convert.ToInt32(label[4]);
                BarSeriesRendering.BarSeriesRenderer.PositionDataLabel(context, axis, seriesIndex, pointIndex, position, radius);
            }
        }
        private static void FillRadarPolygon(RenderTargets.RenderContext context, System.Collections.IList points, K4Ld4pbvwoO4Bpf2Sna.ChartSeries series)
        {
            // Every entry casts to PointF because missing points were replaced with the centre
            // rather than null.
            System.Drawing.PointF[] vertices = new System.Drawing.PointF[points.Count];
            int index;
            for (index = 0; index < points.Count; index++)
            {
                System.Drawing.PointF point = (System.Drawing.PointF)points[index];
                vertices[index] = point;
            }
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddPolygon(vertices);
            series.GetArea().AddPath(path);
            series.method_5().xL6MwJ0e0(path);
        }
    }
}
