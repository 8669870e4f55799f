using System;
using System.Collections;
using System.Drawing;
using ChartEnums;
using ChartAxisModel;
using ChartSeriesLists;
using RenderTargets;
using ChartLabelFormatting;
using K4Ld4pbvwoO4Bpf2Sna;
using DataLabelPositions;
using DataLabelSettings;
using ChartRenderModels;
using SeriesAxisGroups;

namespace ChartLayout
{
    /// <summary>
    /// Lays out and draws the horizontal bars of bar charts (clustered, stacked and 100%
    /// stacked): the categories run up the vertical axis and the values along the horizontal one.
    /// </summary>
    /// <remarks>
    /// Each Build method draws the bars of one series and returns one entry per drawn bar for its
    /// data label: series index, point index, bar rectangle, category axis and whether the bar
    /// runs right of its base. DrawShapes places those labels once every bar is drawn.
    /// </remarks>
    internal static class ColumnShapeBuilder
    {
        private static readonly ChartType2[] ClusteredTypes = new ChartType2[] { ChartType2.Bar };

        private static readonly ChartType2[] StackedTypes = new ChartType2[] { ChartType2.BarStacked, ChartType2.StackedBar };

        private static readonly ChartType2[] PercentTypes = new ChartType2[] { ChartType2.Bar100PercentStacked, ChartType2.StackedBar100 };

        /// <summary>
        /// Clustered bars: each series of the group takes its own band in the category, and its bar
        /// runs from valueX (the pixel of crossAt) to the point's value.
        /// </summary>
        internal static ArrayList BuildBars(RenderContext g, ChartModel chart, ChartSeries series, Rectangle plotBounds, float valueX, double crossAt, int pointCount)
        {
            return Build(g, chart, series, plotBounds, valueX, crossAt, pointCount, ClusteredTypes, false, false, null, 0f);
        }

        /// <summary>
        /// Stacked bars: the series of the group share one band; each bar starts where the bars of
        /// the same sign before it end.
        /// </summary>
        internal static ArrayList BuildStackedBars(RenderContext g, ChartModel chart, ChartSeries series, Rectangle plotBounds, int pointCount)
        {
            return Build(g, chart, series, plotBounds, 0f, 0.0, pointCount, StackedTypes, true, false, null, 0f);
        }

        /// <summary>
        /// 100% stacked bars: as stacked bars, on an axis in percent of each category's total.
        /// </summary>
        internal static ArrayList BuildPercentStackedBars(RenderContext g, ChartModel chart, ChartSeries series, Rectangle plotBounds, int pointCount)
        {
            return Build(g, chart, series, plotBounds, 0f, 0.0, pointCount, PercentTypes, true, true, null, 0f);
        }

        /// <summary>
        /// Places and draws the data labels of the bars that the Build methods laid out.
        /// </summary>
        internal static void DrawShapes(RenderContext g, ChartModel chart, Rectangle plotBounds, ArrayList items)
        {
            ChartSeriesList seriesCollection = chart.GetSeriesCollection();
            int maxWidth = (int)(chart.Width * Utilities.MathHelper.czn);
            for (int i = 0; i < items.Count; i++)
            {
                object[] entry = (object[])items[i];
                int seriesIndex = (int)entry[0];
                int pointIndex = (int)entry[1];
                RectangleF bar = (RectangleF)entry[2];
                Axis2 axis = (Axis2)entry[3];
                bool toRight = (bool)entry[4];
                ChartSeries series = seriesCollection.GetSeriesAt(seriesIndex);
                ChartDataPoints.DataPoint point = series.GetPoints().GetPoint(pointIndex);
                if (point == null || point.method_6() == null || !point.method_6().IsShown())
                {
                    continue;
                }
                DataLabel label = point.method_6();
                SizeF size = LabelFormatter.dcz(g, axis, seriesCollection, seriesIndex, pointIndex, maxWidth);
                LabelPosition position = label.GetPosition();
                if (position == LabelPosition.Automatic)
                {
                    position = LabelFormatter.P6PdboCmM(series.Type);
                }
                float y = bar.Y + bar.Height / 2f - size.Height / 2f;
                float x;
                switch (position)
                {
                    case LabelPosition.Center:
                        x = bar.X + bar.Width / 2f - size.Width / 2f;
                        break;
                    case LabelPosition.InsideBase:
                        x = toRight ? bar.X + LabelFormatter.Padding : bar.Right - size.Width - LabelFormatter.Padding;
                        break;
                    case LabelPosition.InsideEnd:
                        x = toRight ? bar.Right - size.Width - LabelFormatter.Padding : bar.X + LabelFormatter.Padding;
                        break;
                    default:
                        x = toRight ? bar.Right + LabelFormatter.Padding : bar.X - size.Width - LabelFormatter.Padding;
                        break;
                }
                label.method_0().cxb = new Rectangle((int)Math.Floor(x), (int)Math.Floor(y), (int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
                label.method_0().fVuKor3XA();
                LabelFormatter.dda(g, axis, seriesCollection, seriesIndex, pointIndex, label.method_0().cxa);
            }
        }

        /// <summary>
        /// 3-D clustered bars: the visible series, each in its own band, drawn as boxes on the
        /// front face of the plot box and receding into its depth.
        /// </summary>
        internal static void DrawClusteredShapes(RenderContext context, ChartModel chart, float horizontalPosition, double crossAt, int categoryCount)
        {
            Draw3D(context, chart, horizontalPosition, crossAt, categoryCount, false, false);
        }

        internal static void DrawStackedShapes(RenderContext context, ChartModel chart, double crossAt, int categoryCount)
        {
            Draw3D(context, chart, 0f, crossAt, categoryCount, true, false);
        }

        internal static void DrawPercentStackedShapes(RenderContext context, ChartModel chart, double crossAt, int categoryCount)
        {
            Draw3D(context, chart, 0f, crossAt, categoryCount, true, true);
        }

        private static void Draw3D(RenderContext context, ChartModel chart, float valueX, double crossAt, int categoryCount, bool stacked, bool percent)
        {
            ChartGeometry.AxisExtent box = chart.GetPlotArea();
            Rectangle plotBounds = new Rectangle((int)box.GetLeft(), (int)(box.GetBottom() - box.GetHeight()), (int)box.GetWidth(), (int)box.GetHeight());
            IList visible = chart.GetSeriesCollection().GetVisibleSeries();
            ArrayList items = new ArrayList();
            // Nearer series are drawn last, so they cover the ones behind them.
            for (int i = visible.Count - 1; i >= 0; i--)
            {
                ChartSeries series = (ChartSeries)visible[i];
                items.AddRange(Build(context, chart, series, plotBounds, valueX, crossAt, categoryCount, null, stacked, percent, visible, box.GetDepth()));
            }
            DrawShapes(context, chart, plotBounds, items);
        }

        private static ArrayList Build(RenderContext g, ChartModel chart, ChartSeries series, Rectangle plotBounds, float valueX, double crossAt, int pointCount, ChartType2[] types, bool stacked, bool percent, IList seriesList, float boxDepth)
        {
            ArrayList items = new ArrayList();
            ChartSeriesList seriesCollection = chart.GetSeriesCollection();
            AxisGroup group = series.GetAxisGroup();
            Axis2 categoryAxis = group == AxisGroup.Primary ? chart.GetCategoryAxis() : chart.GetSecondaryCategoryAxis();
            Axis2 valueAxis = group == AxisGroup.Primary ? chart.GetValueAxis() : chart.GetSecondaryValueAxis();
            IList groupSeries = seriesList ?? seriesCollection.GetSeriesByAxisAndTypes(group, types);
            int position = seriesList != null ? seriesList.IndexOf(series) : seriesCollection.IndexOfSeries(series, group, types);
            if (position < 0 || pointCount <= 0 || plotBounds.Width <= 0 || plotBounds.Height <= 0)
            {
                return items;
            }
            double max = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MaxValue) : valueAxis.MaxValue;
            double min = valueAxis.IsLogarithmic ? valueAxis.ToLogValue(valueAxis.MinValue) : valueAxis.MinValue;
            if (max == min)
            {
                return items;
            }
            // The first series of the group sets the gap and the overlap, in percent of a bar.
            ChartSeries first = (ChartSeries)groupSeries[0];
            float gapWidth = first.GapWidth / 100f;
            float overlap = stacked ? 1f : first.Overlap / 100f;
            int bands = stacked ? 1 : groupSeries.Count;
            int slots = pointCount;
            if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown && slots > 1)
            {
                slots--;
            }
            float categoryHeight = (float)plotBounds.Height / slots;
            float thickness = categoryHeight / (bands - overlap * (bands - 1) + gapWidth);
            float gap = thickness * gapWidth;
            float bandOffset = stacked ? 0f : position * (thickness - thickness * overlap);
            float pixelsPerUnit = (float)(plotBounds.Width / (max - min));
            float zeroX = stacked
                ? (float)(valueAxis.IsPlotOrderReversed ? plotBounds.Right - (0.0 - min) * pixelsPerUnit : plotBounds.X + (0.0 - min) * pixelsPerUnit)
                : valueX;
            double baseValue = stacked ? 0.0 : (valueAxis.IsLogarithmic ? valueAxis.ToLogValue(crossAt) : crossAt);
            ChartDataPoints.DataPoint point;
            for (int i = 0; i < series.GetPoints().Count; i++)
            {
                point = series.GetPoints().GetPoint(i);
                if (point == null || point.IsEmpty() || point.IsHidden())
                {
                    continue;
                }
                // Categories run upwards from the bottom of the plot, or downwards when the
                // category axis is reversed; the first band of a category is nearest its start.
                float along = categoryHeight * i + gap / 2f + bandOffset;
                if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown)
                {
                    along -= categoryHeight / 2f;
                }
                float top = categoryAxis.IsPlotOrderReversed ? plotBounds.Y + along : plotBounds.Bottom - along - thickness;
                double start = baseValue;
                double end = valueAxis.IsLogarithmic && point.YValue > 0 ? valueAxis.ToLogValue(point.YValue) : point.YValue;
                if (stacked)
                {
                    double value = point.YValue;
                    double stackEnd;
                    double sum = percent ? AxisLayoutMath.AxisMath.SumAt(groupSeries, i) : 0.0;
                    bool inside = percent
                        ? AxisLayoutMath.AxisMath.GetStackRange(ref value, out stackEnd, groupSeries, position, i, valueAxis, sum)
                        : AxisLayoutMath.AxisMath.vwbs8tqeS(ref value, out stackEnd, groupSeries, position, i, max, min);
                    if (!inside)
                    {
                        continue;
                    }
                    start = stackEnd - value;
                    end = stackEnd;
                    if (percent)
                    {
                        start = sum == 0.0 ? 0.0 : start / sum * 100.0;
                        end = sum == 0.0 ? 0.0 : end / sum * 100.0;
                    }
                    start = Math.Max(min, Math.Min(max, start));
                    end = Math.Max(min, Math.Min(max, end));
                }
                float startX = ToPixel(start, baseValue, stacked ? zeroX : valueX, pixelsPerUnit, valueAxis.IsPlotOrderReversed);
                float endX = ToPixel(end, baseValue, stacked ? zeroX : valueX, pixelsPerUnit, valueAxis.IsPlotOrderReversed);
                RectangleF bar = RectangleF.FromLTRB(Math.Min(startX, endX), top, Math.Max(startX, endX), top + thickness);
                RectangleF shown = RectangleF.Intersect(bar, plotBounds);
                if (shown.Height <= 0f)
                {
                    continue;
                }
                if (shown.Width > 0f && seriesList == null)
                {
                    BarSeriesRendering.BarSeriesRenderer.LayoutDataLabel(g, point, shown, stacked ? zeroX : valueX, valueAxis, plotBounds);
                }
                else if (shown.Width > 0f)
                {
                    DrawBox(g, chart, point, shown, categoryHeight, boxDepth);
                }
                items.Add(new object[] { series.GetIndex(), i, bar, categoryAxis, endX >= startX });
            }
            return items;
        }

        /// <summary>
        /// Draws a bar as a box: its front face is the rectangle, set back into the plot box by
        /// half of the depth that the box leaves beside it, and it recedes by its own depth (the
        /// chart's depth percent of the category, less the gap depth) along the view's slant.
        /// </summary>
        private static void DrawBox(RenderContext g, ChartModel chart, ChartDataPoints.DataPoint point, RectangleF face, float categoryHeight, float boxDepth)
        {
            float depth = categoryHeight * chart.DepthPercent / 100f / (1f + chart.GapDepth / 100f);
            float setBack = Math.Max(0f, (boxDepth - depth) / 2f);
            float slantX = (float)Math.Sin((chart.Rotation % 90) * Math.PI / 180.0);
            float slantY = -(float)Math.Sin(chart.Elevation * Math.PI / 180.0);
            PointF front = new PointF(setBack * slantX, setBack * slantY);
            PointF back = new PointF((setBack + depth) * slantX, (setBack + depth) * slantY);
            PointF[] corners = new PointF[]
            {
                new PointF(face.Left + front.X, face.Top + front.Y),
                new PointF(face.Right + front.X, face.Top + front.Y),
                new PointF(face.Right + front.X, face.Bottom + front.Y),
                new PointF(face.Left + front.X, face.Bottom + front.Y),
                new PointF(face.Left + back.X, face.Top + back.Y),
                new PointF(face.Right + back.X, face.Top + back.Y),
                new PointF(face.Right + back.X, face.Bottom + back.Y),
                new PointF(face.Left + back.X, face.Bottom + back.Y)
            };
            BarSeriesRendering.BarSeriesRenderer.DrawPrism(g, chart, point, corners, depth);
        }

        /// <summary>
        /// The pixel of a value on the horizontal value axis, measured from the pixel of the base
        /// value.
        /// </summary>
        private static float ToPixel(double value, double baseValue, float baseX, float pixelsPerUnit, bool reversed)
        {
            float offset = (float)((value - baseValue) * pixelsPerUnit);
            return reversed ? baseX - offset : baseX + offset;
        }
    }
}
