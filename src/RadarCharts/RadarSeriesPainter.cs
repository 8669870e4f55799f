namespace RadarCharts
{
    using ChartDataPoints;
    using Brushes;
    using SeriesRendering;
    using ChartEnums;
    using AreaSeriesDrawing;
    using Charting.DataLabels;
    using Charting.Pens;
    using SeriesDataPoints;
    using RenderTargets;
    using AxisLayoutMath;
    using K4Ld4pbvwoO4Bpf2Sna;
    using System;
    using System.Collections;
    using System.Drawing;
    using ChartRenderModels;
    using YK30tDkiKuk6xm1ypoE;
    using SeriesAxisGroups;
    using ChartAxisModel;

    /// <summary>
    /// Draws one radar series and collects its per-point label records; all members are static, so
    /// the struct holds no state.
    /// </summary>
    internal struct RadarSeriesPainter
    {
        /// <summary>
        /// Places each of the count points on its own spoke, starting straight up and moving
        /// clockwise. It draws a marker for each point, then either a connecting line or a filled
        /// polygon. It returns label records that DrawMarkers consumes afterwards.
        /// </summary>
        internal static ArrayList BuildRadarPoints(RenderContext context, ChartSeries series, Rectangle bounds, int count)
        {
            ChartModel model = series.d459woTNm();
            AxisGroup axisGroup = series.method_21();
            Axis2 labelAxis;
            Axis2 valueAxis;
            // Any group other than Primary takes the second label and value axis pair from the
            // model.
            if (axisGroup == AxisGroup.Primary)
            {
                labelAxis = model.method_1();
                valueAxis = model.method_9();
            }
            else
            {
                labelAxis = model.method_2();
                valueAxis = model.method_10();
            }
            // On a logarithmic axis the limits are transformed here, and point values are
            // transformed the same way below, so distances are measured in the same space.
            double maxValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(valueAxis.MaxValue) : valueAxis.MaxValue;
            double minValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(valueAxis.MinValue) : valueAxis.MinValue;
            ArrayList labels = new ArrayList();
            double centerX = bounds.X + bounds.Width / 2d;
            double centerY = bounds.Y + bounds.Height / 2d;
            // The radius comes from the width alone, and the integer division truncates: a width
            // of 101 gives 50.
            double radius = bounds.Width / 2;
            // With count 4 the step is pi/2, so the angle goes from pi/2 to 0, -pi/2 and -pi,
            // placing points at the top, right, bottom and left.
            double step = (2 * Math.PI) / count;
            int seriesIndex = series.bcJYru7wp();
            Pen pen = null;
            ArrayList linePoints = new ArrayList();
            ArrayList areaPoints = new ArrayList();
            DataPointCollection points = series.method_10();
            double angle = Math.PI / 2;
            for (int index = 0; index < count; index++)
            {
                DataPoint point = points.crj(index);
                // An empty point leaves a null gap in the line but puts the centre into the area
                // list, so the polygon keeps one vertex per spoke.
                if ((point == null) || point.IsEmpty() || point.method_10())
                {
                    linePoints.Add(null);
                    areaPoints.Add(new PointF((float) centerX, (float) centerY));
                }
                else
                {
                    // The pen is replaced at each drawn point, so only the last non-empty point's
                    // pen is left to stroke the line.
                    if (pen != null)
                    {
                        pen.Dispose();
                    }
                    pen = PenRenderer.CreatePen(point.method_4());
                    // The distance is the share of the axis range scaled to the radius. With min
                    // 0, max 100, a value of 25 and radius 50, it is 12.5.
                    double distance = (radius * Math.Abs((valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(point.YValue) : point.YValue) - minValue)) / (maxValue - minValue);
                    double x = centerX + (distance * Math.Cos(angle));
                    double y = centerY - (distance * Math.Sin(angle));
                    PointF location = new PointF((float) x, (float) y);
                    linePoints.Add(location);
                    areaPoints.Add(location);
                    LabelPlacer.DrawMarker(context, (float) x, (float) y, series.method_8(), series.method_8().MarkerSize, false);
                    // DrawMarkers reads this record by position: series index, point index,
                    // location, label axis, radius.
                    object[] label = new object[] { seriesIndex, index, location, labelAxis, radius };
                    labels.Add(label);
                }
                // On the last spoke the first point is added again at the top, which closes the
                // outline. The line list ends with count + 1 entries, while the area list keeps
                // count.
                if (index == (count - 1))
                {
                    DataPoint first = points.crj(0);
                    if ((first != null) && !first.IsEmpty())
                    {
                        double distance = (radius * Math.Abs((valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(first.YValue) : first.YValue) - minValue)) / (maxValue - minValue);
                        double x = centerX + (distance * Math.Cos(Math.PI / 2));
                        double y = centerY - (distance * Math.Sin(Math.PI / 2));
                        linePoints.Add(new PointF((float) x, (float) y));
                    }
                    else
                    {
                        linePoints.Add(null);
                    }
                }
                angle -= step;
            }
            if (series.method_22() != ChartType2.RadarFilled)
            {
                // If every point was empty, no point pen exists, so the series' own pen is used.
                if (pen == null)
                {
                    pen = PenRenderer.CreatePen(series.method_6());
                }
                BarRenderer.DrawSeriesLine(context, series, linePoints, pen, bounds);
            }
            else
            {
                FillRadarArea(context, areaPoints, series);
            }
            if (pen != null)
            {
                pen.Dispose();
            }
            return labels;
        }

        /// <summary>
        /// Draws a data label for each record that BuildRadarPoints returned, so it must run after
        /// that method with its list.
        /// </summary>
        internal static void DrawMarkers(RenderContext context, ChartModel model, ArrayList labels)
        {
            for (int i = 0; i < labels.Count; i++)
            {
                object[] label = (object[]) labels[i];
                int seriesIndex = (int) label[0];
                int pointIndex = (int) label[1];
                PointF location = (PointF) label[2];
                Axis2 axis = (Axis2) label[3];
                // The radius is stored as a double and converted back to an int here.
                int radius = Convert.ToInt32(label[4]);
                LineChartRenderer.DrawDataLabel(context, axis, seriesIndex, pointIndex, location, radius);
            }
        }

        private static void FillRadarArea(RenderContext context, IList points, ChartSeries series)
        {
            PointF[] polygon = new PointF[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                PointF point = (PointF) points[i];
                polygon[i] = point;
            }
            // The fill brush is sized to the polygon's bounding box.
            RectangleF rect = SeriesDrawing.GetPointsBounds(polygon);
            using (Brush brush = BrushFactory.CreateFillBrush(series.GetArea(), rect))
            {
                context.FillPolygon(brush, polygon);
            }
            // The outline is drawn after the fill so it stays visible on top.
            using (Pen pen = PenRenderer.CreatePen(series.method_6()))
            {
                context.DrawPolygon(pen, polygon);
            }
        }
    }
}
