using System;
using System.Collections;
using System.Drawing;

using aBJuhFtwpjtRUgjlpcw;
using AxisRendering;
using ChartDataPoints;
using ChartLayout;
using DateAxisUnits;
using SeriesDataPoints;
using RenderTargets;
using AxisLayoutMath;
using GEAs0xkz3cwaYb2JOEg;
using K4Ld4pbvwoO4Bpf2Sna;
using mnuX5qtiU3hsUsdCJG8;
using DataLabelSettings;
using ChartRenderModels;
using YK30tDkiKuk6xm1ypoE;
using ChartAxisModel;
using ChartSeriesLists;
using ChartLabelFormatting;

namespace SeriesRendering
{
    internal partial struct BarSeriesDrawing
    {
        /// <summary>
        /// 绘制条形基础类型柱图
        /// </summary>
        /// <param name="g"></param>
        /// <param name="myFocus"></param>
        /// <param name="sysX"></param>
        /// <param name="maxVal"></param>
        internal static void LayoutBars(RenderContext g,
                                        ChartModel myFocus,
                                        float sysX,
                                        double maxVal)
        {
            ChartSeriesList seriesCollection;
            Axis2 valueAxis;
            Axis2 categoryAxis;
            Axis2 seriesAxis;
            float depthRatio;
            float gapRatio;
            ArrayList labels;
            DateAxisUnit baseUnit;
            int minCategory;
            int maxCategory;
            int categorySlots;
            bool betweenCategories;
            float categoryWidth;
            float barWidth;
            ArrayList points;
            IList seriesItems;
            ArrayList categories;
            int categoryCount;

            #region    获取属性

            seriesCollection = myFocus.method_7();

            valueAxis = myFocus.method_9();
            categoryAxis = myFocus.method_1();
            seriesAxis = myFocus.method_11();

            depthRatio = myFocus.DepthPercent / 100f;
            gapRatio = myFocus.GapDepth / 100f;

            labels = new ArrayList();

            #endregion

            baseUnit = categoryAxis.BaseUnitScale;
            minCategory = (int)categoryAxis.MinValue;
            maxCategory = (int)categoryAxis.MaxValue;
            categorySlots = 0;
            betweenCategories = categoryAxis.AxisBetweenCategories || myFocus.IsDataTableShown;

            // When bars sit between category ticks, every category needs its own slot, so the tick
            // span is one more than the difference from the axis helper.
            if (betweenCategories)
                categorySlots = AxisLabelRenderer.CountUnits(baseUnit, maxCategory, minCategory, myFocus.IsDate1904()) + 1;
            else
            {
                categorySlots = AxisLabelRenderer.CountUnits(baseUnit, maxCategory, minCategory, myFocus.IsDate1904());
                // A single-category axis can yield zero slots, and zero would make the division
                // for categoryWidth produce infinity. It is clamped to one.
                if (categorySlots == 0)
                    categorySlots = 1;
            }

            // categoryWidth is the share of the plot extent given to one category slot. Every bar
            // position below is a multiple of it.
            categoryWidth = myFocus.method_13().GetBoxWidth() / categorySlots;
            // Bar thickness is the category slot scaled by DepthPercent and shrunk by GapDepth.
            // For example, a 60-pixel slot with DepthPercent 100 and GapDepth 150 gives 60 * 1 /
            // 2.5 = 24.
            barWidth = categoryWidth * depthRatio / (1f + gapRatio);

            points = new ArrayList();//保存某系列在某类别上的一组点

            seriesItems = seriesCollection.GetSortedSeries();
            categories = AxisLayout.ToCategoryNumbers(myFocus.method_7().GetPrimaryCategories(), myFocus.IsDate1904());
            categoryCount = categories.Count;

            #region    绘制柱体

            // Rotation is split into quadrant pairs so that bars are drawn from back to front. In
            // 0–90 and 180–270, series are walked from the last index down. The 180–270 range
            // reverses this again, and so does a reversed series axis.
            if (myFocus.Rotation >= 0 && myFocus.Rotation < 90 ||
                myFocus.Rotation >= 180 && myFocus.Rotation < 270)
            {
                for (int pass = 0; pass < seriesItems.Count; pass++)
                {
                    // On pass 0 this picks the last series. Each reversal below mirrors the index
                    // with count - 1 - index, so two reversals cancel out.
                    int seriesIndex = seriesItems.Count - 1 - pass;
                    if (myFocus.Rotation >= 180 && myFocus.Rotation < 270)
                        seriesIndex = seriesItems.Count - 1 - seriesIndex;
                    if (seriesAxis.IsPlotOrderReversed)
                        seriesIndex = seriesItems.Count - 1 - seriesIndex;
                    ChartSeries serie = (ChartSeries)seriesItems[seriesIndex];
                    int serieRank = serie.bcJYru7wp();
                    DataPointCollection serieItems = serie.method_10();

                    for (int step = 0; step < categoryCount; step++)
                    {
                        int categoryPos = step;
                        // Facing away (180–270), categories are also walked from the far end so
                        // nearer bars paint over farther ones.
                        if (myFocus.Rotation >= 180 && myFocus.Rotation < 270)
                            categoryPos = categoryCount - 1 - categoryPos;

                        // Category entries are stored as objects whose text must parse as an
                        // integer. Anything else makes int.Parse throw.
                        int categoryValue = int.Parse(categories[categoryPos].ToString());
                        categoryValue = AxisLabelRenderer.ToUnitValue(baseUnit, categoryValue, myFocus.IsDate1904());

                        // The tick index counts base units from the axis minimum. Multiplying it
                        // by categoryWidth places the bar along the category axis.
                        int tickIndex = AxisLabelRenderer.CountUnits(baseUnit, categoryValue, (int)categoryAxis.MinValue, myFocus.IsDate1904());
                        float tickOffset = categoryWidth * tickIndex;
                        float yTick = myFocus.method_13().GetBoxLeft() + tickOffset;
                        // Between-category placement moves the bar to the middle of its slot
                        // rather than onto the tick.
                        if (betweenCategories)
                            yTick += categoryWidth / 2;

                        // The data point index is mirrored for a reversed category axis, while
                        // categoryPos still drives the drawing order.
                        int pointIndex = categoryPos;
                        if (categoryAxis.IsPlotOrderReversed)
                            pointIndex = categoryCount - 1 - categoryPos;

                        DataPoint item = serieItems.crj(pointIndex);
                        // Missing points, and points the item check rejects, produce no shape or
                        // label. In this quadrant a null placeholder keeps the list aligned with
                        // categories.
                        if (item != null && !item.IsEmpty())
                        {
                            double value = valueAxis.ToAxisValue(item.YValue);
                            // yDepth is the distance from maxVal down to the value, scaled to the
                            // plot height. For example, maxVal 100, value 25, axis 0..100 and
                            // height 200 give 75 / 100 * 200 = 150.
                            float yDepth = (float)(maxVal - value) / (float)(valueAxis.MaxValue - valueAxis.MinValue) * myFocus.method_13().GetBoxHeight();
                            // A reversed value axis flips the direction the bar grows.
                            if (valueAxis.IsPlotOrderReversed)
                                yDepth = -yDepth;

                            object[] pair = new object[2];
                            pair[0] = item;
                            // Series rank is passed one-based, because the segment math compares
                            // it against seriesCount / 2.
                            pair[1] = ComputeSegmentPoints(g, myFocus, sysX, yDepth, yTick, barWidth, serieRank + 1, seriesItems.Count);
                            points.Add(pair);

                            // Viewed from behind (90–270), the label is anchored on the second
                            // segment point instead of the first.
                            int labelCorner = 0;
                            if (myFocus.Rotation >= 90 && myFocus.Rotation < 270)
                                labelCorner = 1;

                            // A label entry holds {series rank, point index, anchor}, which is the
                            // layout PositionDataLabels reads back.
                            labels.Add(new object[3] { serieRank, pointIndex,
                                ((PointF[])pair[1])[labelCorner] });
                        }
                        else
                            points.Add(null);
                    }

                    // Shapes and labels are flushed after each series, so both lists only ever
                    // hold one series at a time. Clearing them is required, or the next series
                    // would redraw these points.
                    DrawLineRibbons(g, myFocus, points);
                    points.Clear();

                    PositionDataLabels(g, myFocus, labels);
                    labels.Clear();
                }
            }
            // This is the mirror pair of quadrants (90–180, 270–360), where series are walked from
            // the first index up.
            if (myFocus.Rotation >= 90 && myFocus.Rotation < 180 ||
                myFocus.Rotation >= 270 && myFocus.Rotation < 360)
            {
                for (int pass = 0; pass < seriesItems.Count; pass++)
                {
                    int seriesIndex = pass;
                    if (myFocus.Rotation >= 270 && myFocus.Rotation < 360)
                        seriesIndex = seriesItems.Count - 1 - seriesIndex;
                    if (seriesAxis.IsPlotOrderReversed)
                        seriesIndex = seriesItems.Count - 1 - seriesIndex;
                    ChartSeries serie = (ChartSeries)seriesItems[seriesIndex];
                    int serieRank = serie.bcJYru7wp();
                    DataPointCollection serieItems = serie.method_10();

                    for (int step = 0; step < categoryCount; step++)
                    {
                        int categoryPos = step;
                        if (myFocus.Rotation >= 270 && myFocus.Rotation < 360)
                            categoryPos = categoryCount - 1 - categoryPos;

                        int categoryValue = int.Parse(categories[categoryPos].ToString());
                        categoryValue = AxisLabelRenderer.ToUnitValue(baseUnit, categoryValue, myFocus.IsDate1904());
                        int tickIndex = AxisLabelRenderer.CountUnits(baseUnit, categoryValue, (int)categoryAxis.MinValue, myFocus.IsDate1904());
                        float tickOffset = categoryWidth * tickIndex;
                        float yTick = myFocus.method_13().GetBoxLeft() + tickOffset;
                        if (betweenCategories)
                            yTick += categoryWidth / 2;

                        int pointIndex = categoryPos;
                        if (categoryAxis.IsPlotOrderReversed)
                            pointIndex = categoryCount - 1 - categoryPos;

                        DataPoint item = serieItems.crj(pointIndex);
                        if (item != null && !item.IsEmpty())
                        {
                            double value = valueAxis.ToAxisValue(item.YValue);
                            float yDepth = (float)(maxVal - value) / (float)(valueAxis.MaxValue - valueAxis.MinValue) * myFocus.method_13().GetBoxHeight();
                            if (valueAxis.IsPlotOrderReversed)
                                yDepth = -yDepth;

                            object[] pair = new object[2];
                            pair[0] = item;
                            pair[1] = ComputeSegmentPoints(g, myFocus, sysX, yDepth, yTick, barWidth, serieRank + 1, seriesItems.Count);
                            points.Add(pair);

                            int labelCorner = 0;
                            if (myFocus.Rotation >= 90 && myFocus.Rotation < 270)
                                labelCorner = 1;

                            labels.Add(new object[3] { serieRank, pointIndex,
                                ((PointF[])pair[1])[labelCorner] });
                        }
                    }

                    DrawLineRibbons(g, myFocus, points);
                    points.Clear();

                    PositionDataLabels(g, myFocus, labels);
                    labels.Clear();
                }
            }

            #endregion
        }

        internal static void InsertOrdered(double value,
                                    object[] entry,
                                    ArrayList list,
                                    Axis2 axis)
        {
            ChartModel model;
            int entryPos;
            int compare;
            object[] current;
            int currentPos;

            model = axis.GetChart();

            // The sort key is fields 2 and 3 summed and rounded half-up. For example, 10.3 + 4.4 =
            // 14.7, which becomes 15. Items that round to the same key are treated as overlapping.
            entryPos = (int)((float)entry[2] + (float)entry[3] + 0.5);

            // An empty list simply takes the entry. The loop below only handles inserting relative
            // to existing items.
            if (list.Count == 0)
            {
                list.Add(entry);
                return;
            }

            for (int k = 0; k < list.Count; k++)
            {
                current = (object[])list[k];

                currentPos = (int)((float)current[2] + (float)current[3] + 0.5);

                compare = entryPos.CompareTo(currentPos);

                // With elevation at or above zero, larger keys go first; below zero, the order is
                // ascending. On equal keys, the sign of value and the axis reversal decide whether
                // the entry goes before or after the current item.
                if (model.Elevation >= 0)
                {
                    if (compare == 0)
                    {
                        if (axis.IsPlotOrderReversed)
                        {
                            if (value > 0)
                                list.Insert(k, entry);
                            else
                                list.Insert(k + 1, entry);
                        }
                        else
                        {
                            if (value < 0)
                                list.Insert(k, entry);
                            else
                                list.Insert(k + 1, entry);
                        }

                        // Every branch inserts at most once and then breaks, so an entry is never
                        // added twice.
                        break;
                    }
                    else if (compare > 0 || entryPos > currentPos)
                    {
                        list.Insert(k, entry);
                        break;
                    }
                    else if (k == list.Count - 1)
                    {
                        list.Add(entry);
                        break;
                    }
                }
                else
                {
                    if (compare == 0)
                    {
                        if (axis.IsPlotOrderReversed)
                        {
                            if (value < 0)
                                list.Insert(k, entry);
                            else
                                list.Insert(k + 1, entry);
                        }
                        else
                        {
                            if (value > 0)
                                list.Insert(k, entry);
                            else
                                list.Insert(k + 1, entry);
                        }

                        break;
                    }
                    else if (compare < 0 || entryPos < currentPos)
                    {
                        list.Insert(k, entry);
                        break;
                    }
                    else if (k == list.Count - 1)
                    {
                        list.Add(entry);
                        break;
                    }
                }
            }
        }

        internal static PointF ComputeEdgeLabelPoint(ChartModel myFocus, float yTick, float barWidth, float sysX, float yDepth)
        {
            float offset;

            // Rotation / 45 gives an octant from 0 to 8, where 360 lands in 8. Any other value
            // falls to the default with no offset.
            switch (myFocus.Rotation / 45)
            {
                case 0:
                    offset = barWidth / 2;

                    break;
                case 1:
                    offset = barWidth;
                    // In side-facing octants the anchor moves to the far edge of the bar and
                    // halfway down its length.
                    yDepth /= 2;

                    break;
                case 2:
                    offset = barWidth;
                    yDepth /= 2;

                    break;
                case 3:
                    offset = barWidth / 2;

                    break;
                case 4:
                    offset = barWidth / 2;

                    break;
                case 5:
                    offset = 0;

                    yDepth /= 2;

                    break;
                case 6:
                    offset = 0;

                    yDepth /= 2;

                    break;
                case 7:
                    offset = barWidth / 2;

                    break;
                case 8:
                    offset = barWidth / 2;

                    break;
                default:
                    offset = 0;
                    break;
            }

            float maxExtend, width;
            maxExtend = myFocus.method_13().GetBoxCenterX();

            yTick += offset;

            // ComputeShapeVertex centres a width on the plot middle, so the distance from the
            // middle is doubled to reach the wanted edge. For example, maxExtend 100 and yTick 70
            // give a width of 60, with its corner 30 short of the middle.
            if (yTick <= maxExtend)
            {
                width = 2 * (maxExtend - yTick);

                // Corner 0 is taken left of the middle and corner 1 right of it, matching how
                // ComputeSegmentPoints picks corners.
                return ComputeShapeVertex(myFocus, sysX + yDepth, width, 0, 0);
            }
            else
            {
                width = 2 * (yTick - maxExtend);

                return ComputeShapeVertex(myFocus, sysX + yDepth, width, 0, 1);
            }
        }
        internal static PointF ComputeCenterLabelPoint(ChartModel myFocus,
                                    float yTick,
                                    float barWidth,
                                    float zPos,
                                    float sysX,
                                    float yDepth)
        {
            float offset, maxExtend;
            int octant, side;

            octant = myFocus.Rotation / 45;

            offset = 0;
            side = 0;
            switch (octant)
            {
                case 0:
                    offset = barWidth / 2;
                    break;
                case 1:
                    offset = barWidth;
                    // In side-facing octants the depth position is zeroed, so the label sits on
                    // the front plane.
                    zPos = 0;

                    break;
                case 2:
                    offset = barWidth;
                    zPos = 0;

                    break;
                case 3:
                    offset = barWidth / 2;
                    // Octants 3 and 4 use the back corners (3 or 2) instead of 0 or 1.
                    side = 1;

                    break;
                case 4:
                    offset = barWidth / 2;
                    side = 2;

                    break;
                case 5:
                    offset = 0;
                    zPos = 0;

                    break;
                case 6:
                    offset = 0;
                    zPos = 0;

                    break;
                case 7:
                    offset = barWidth / 2;

                    break;
                case 8:
                    offset = barWidth / 2;

                    break;
                default:
                    break;
            }

            maxExtend = myFocus.method_13().GetBoxCenterX();

            yTick += offset;

            if (yTick <= maxExtend)
            {
                float width;
                int corner;

                width = 2 * (maxExtend - yTick);
                if (side == 0)
                    corner = 0;
                else
                    corner = 3;

                // The vertical position is halfway along the bar, placing the label at the bar's
                // centre.
                return ComputeShapeVertex(myFocus, sysX + yDepth / 2, width, zPos, corner);
            }
            else
            {
                float width;
                int corner;

                width = 2 * (yTick - maxExtend);
                if (side == 0)
                    corner = 1;
                else
                    corner = 2;

                return ComputeShapeVertex(myFocus, sysX + yDepth / 2, width, zPos, corner);
            }
        }
        /// <summary>
        /// 设置数据点的标签属性
        /// </summary>
        /// <param name="g"></param>
        /// <param name="myFocus"></param>
        /// <param name="vals"></param>
        internal static void PositionDataLabels(RenderContext g,
                    ChartModel myFocus,
                    ArrayList vals)
        {
            ChartSeriesList seriesCollection;
            object[] entry;
            int serieIndex;
            int categoryIndex;
            PointF anchor;
            DataLabel label;
            SizeF size;
            float left, top;

            seriesCollection = myFocus.method_7();
            for (int k = 0; k < vals.Count; k++)
            {
                entry = (object[])vals[k];

                serieIndex = (int)entry[0]; //该标签所属的系列
                categoryIndex = (int)entry[1]; //该标签所属的类别（X方向）

                anchor = (PointF)entry[2];

                // Each entry indexes the series collection and its point collection directly. The
                // rank and index must therefore match what LayoutBars stored.
                label = seriesCollection.GetSeries(serieIndex).method_10().crj(categoryIndex).method_6();

                size = LabelFormatter.XQrNkJRlr(g, myFocus.method_1(), seriesCollection, serieIndex, categoryIndex, (int)myFocus.method_13().GetBoxWidth());

                // The label rectangle is centred on the anchor point.
                left = anchor.X - size.Width / 2;
                top = anchor.Y - size.Height / 2;
                label.method_0().m0byxV08j = new Rectangle(AxisMath.cpy(left),
                                                        AxisMath.cpy(top),
                                                        AxisMath.bU66OPhsW(size.Width),
                                                        AxisMath.bU66OPhsW(size.Height));
                // The label box is assigned first, so the call that follows works with the new
                // bounds.
                label.method_0().FDNLu3M7d();

                LabelFormatter.ctq(g, myFocus.method_1(), seriesCollection, serieIndex, categoryIndex, label.method_0().vFeUCb7BW);
            }
        }

        internal static void DrawShapeBars(RenderContext g,
                                    DataPoint myItem,
                                    ChartModel myFocus,
                                    float midExtend,
                                    float lineEnd,
                                    float midLine,
                                    float yDepth,
                                    float yTick,
                                    double baseValue,
                                    ref double lastRatio)
        {
            ChartSeries mySer;
            // By default both ratios are 1, meaning an untapered shape. Each branch only overrides
            // them for the shapes that narrow.
            double startRatio = 1, endRatio = 1;

            mySer = myItem.method_1().method_0();

            switch (mySer.BarShape)
            {
                case BarShapeKind.Cylinder:
                    DrawClusteredRoundColumn(g, myItem, myFocus, midExtend, lineEnd, midLine, yDepth, yTick, (float)startRatio, (float)endRatio);
                    break;
                case BarShapeKind.Cone:
                    if (mySer.method_30() || mySer.method_32())
                    {
                        double positiveMax, negativeMax;

                        GetPercentStackExtremes(mySer.FDNLu3M7d(), myItem.cri(), out positiveMax, out negativeMax);

                        // A zero value reuses the previous point's ratio, so an empty segment does
                        // not change the taper.
                        if (myItem.YValue == 0)
                        {
                            startRatio = lastRatio;
                            endRatio = lastRatio;
                        }
                        else if (myItem.YValue > 0)
                        {
                            // For stacked series the ratios place the segment inside a taper that
                            // spans the stack maximum. For example, positiveMax 100, baseValue 60
                            // and YValue 20 give start (100-60)/100 = 0.4 and end (100-40)/100 =
                            // 0.6. A maximum of 0 falls back to 1 to avoid dividing by zero.
                            startRatio = (positiveMax == 0 ? 1 : (positiveMax - baseValue) / positiveMax);
                            endRatio = (positiveMax == 0 ? 1 : (positiveMax - (baseValue - myItem.YValue)) / positiveMax);
                        }
                        else
                        {
                            startRatio = (negativeMax == 0 ? 1 : (negativeMax - baseValue) / negativeMax);
                            endRatio = (negativeMax == 0 ? 1 : (negativeMax - (baseValue - myItem.YValue)) / negativeMax);
                        }
                    }
                    else
                        startRatio = 0;

                    // lastRatio is a ref parameter, so this value carries over to the next point
                    // drawn by the caller.
                    lastRatio = startRatio;

                    DrawClusteredRoundColumn(g, myItem, myFocus, midExtend, lineEnd, midLine, yDepth, yTick, (float)startRatio, (float)endRatio);
                    break;
                case BarShapeKind.Pyramid:
                    if (mySer.method_30())
                    {
                        double positiveMax, negativeMax;

                        GetStackExtremes(mySer.FDNLu3M7d(), myItem.cri(), out positiveMax, out negativeMax);

                        if (myItem.YValue == 0)
                        {
                            startRatio = lastRatio;
                            endRatio = lastRatio;
                        }
                        else if (myItem.YValue > 0)
                        {
                            startRatio = (positiveMax == 0 ? 1 : (positiveMax - baseValue) / positiveMax);
                            endRatio = (positiveMax == 0 ? 1 : (positiveMax - (baseValue - myItem.YValue)) / positiveMax);
                        }
                        else
                        {
                            startRatio = (negativeMax == 0 ? 1 : (negativeMax - baseValue) / negativeMax);
                            endRatio = (negativeMax == 0 ? 1 : (negativeMax - (baseValue - myItem.YValue)) / negativeMax);
                        }
                    }
                    else if (mySer.method_32())
                    {
                        double positiveMax, negativeMax;

                        GetPercentStackExtremes(mySer.FDNLu3M7d(), myItem.cri(), out positiveMax, out negativeMax);

                        if (myItem.YValue == 0)
                        {
                            startRatio = lastRatio;
                            endRatio = lastRatio;
                        }
                        else if (myItem.YValue > 0)
                        {
                            startRatio = (positiveMax == 0 ? 1 : (positiveMax - baseValue) / positiveMax);
                            endRatio = (positiveMax == 0 ? 1 : (positiveMax - (baseValue - myItem.YValue)) / positiveMax);
                        }
                        else
                        {
                            startRatio = (negativeMax == 0 ? 1 : (negativeMax - baseValue) / negativeMax);
                            endRatio = (negativeMax == 0 ? 1 : (negativeMax - (baseValue - myItem.YValue)) / negativeMax);
                        }
                    }
                    else
                    {
                        // An unstacked pyramid takes its start ratio from the point itself and
                        // always ends at 1.
                        startRatio = (float)GetTopWidthRatio(myItem);
                        endRatio = 1;
                    }

                    lastRatio = startRatio;

                    DrawClusteredRoundColumn(g, myItem, myFocus, midExtend, lineEnd, midLine, yDepth, yTick, (float)startRatio, (float)endRatio);
                    break;
                case BarShapeKind.Rectangle:
                    {
                        // A rectangle keeps both ratios at 1, and lastRatio is still updated so
                        // following zero values inherit 1.
                        lastRatio = startRatio;
                        DrawClusteredBoxColumn(g, myItem, myFocus, midExtend, lineEnd, midLine, yDepth, yTick, (float)startRatio, (float)endRatio);
                    }
                    break;
                case BarShapeKind.CylinderEx:
                    if (mySer.method_30() || mySer.method_32())
                    {
                        double positiveMax, negativeMax;

                        GetPercentStackExtremes(mySer.FDNLu3M7d(), myItem.cri(), out positiveMax, out negativeMax);

                        if (myItem.YValue == 0)
                        {
                            startRatio = lastRatio;
                            endRatio = lastRatio;
                        }
                        else if (myItem.YValue > 0)
                        {
                            startRatio = (positiveMax == 0 ? 1 : (positiveMax - baseValue) / positiveMax);
                            endRatio = (positiveMax == 0 ? 1 : (positiveMax - (baseValue - myItem.YValue)) / positiveMax);
                        }
                        else
                        {
                            startRatio = (negativeMax == 0 ? 1 : (negativeMax - baseValue) / negativeMax);
                            endRatio = (negativeMax == 0 ? 1 : (negativeMax - (baseValue - myItem.YValue)) / negativeMax);
                        }
                    }
                    else
                        startRatio = 0;

                    lastRatio = startRatio;

                    DrawClusteredBoxColumn(g, myItem, myFocus, midExtend, lineEnd, midLine, yDepth, yTick, (float)startRatio, (float)endRatio);
                    break;
                case BarShapeKind.PyramidEx:
                    if (mySer.method_30())
                    {
                        double positiveMax, negativeMax;
                        GetStackExtremes(mySer.FDNLu3M7d(), myItem.cri(), out positiveMax, out negativeMax);

                        if (myItem.YValue == 0)
                        {
                            startRatio = lastRatio;
                            endRatio = lastRatio;
                        }
                        else if (myItem.YValue > 0)
                        {
                            startRatio = (positiveMax == 0 ? 1 : (positiveMax - baseValue) / positiveMax);
                            endRatio = (positiveMax == 0 ? 1 : (positiveMax - (baseValue - myItem.YValue)) / positiveMax);
                        }
                        else
                        {
                            startRatio = (negativeMax == 0 ? 1 : (negativeMax - baseValue) / negativeMax);
                            endRatio = (negativeMax == 0 ? 1 : (negativeMax - (baseValue - myItem.YValue)) / negativeMax);
                        }
                    }
                    else if (mySer.method_32())
                    {
                        double positiveMax, negativeMax;

                        GetPercentStackExtremes(mySer.FDNLu3M7d(), myItem.cri(), out positiveMax, out negativeMax);

                        if (myItem.YValue == 0)
                        {
                            startRatio = lastRatio;
                            endRatio = lastRatio;
                        }
                        else if (myItem.YValue > 0)
                        {
                            startRatio = (positiveMax == 0 ? 1 : (positiveMax - baseValue) / positiveMax);
                            endRatio = (positiveMax == 0 ? 1 : (positiveMax - (baseValue - myItem.YValue)) / positiveMax);
                        }
                        else
                        {
                            startRatio = (negativeMax == 0 ? 1 : (negativeMax - baseValue) / negativeMax);
                            endRatio = (negativeMax == 0 ? 1 : (negativeMax - (baseValue - myItem.YValue)) / negativeMax);
                        }
                    }
                    else
                    {
                        startRatio = (float)GetTopWidthRatio(myItem);
                        endRatio = 1;
                    }

                    lastRatio = startRatio;

                    DrawClusteredBoxColumn(g, myItem, myFocus, midExtend, lineEnd, midLine, yDepth, yTick, (float)startRatio, (float)endRatio);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This returns one of the four corners of the rotated footprint. The footprint is centred
        /// on the plot middle, has the given width and depth, and sits at yPos. The corner index
        /// must be 0–3.
        /// </summary>
        internal static PointF ComputeShapeVertex(ChartModel myFocus, float yPos, float width, float depth, int corner)
        {
            PointF center;
            float depthSide;
            float frontSide, skewX, skewY;
            PointF[] corners;

            center = new PointF(myFocus.method_13().GetBoxLeft()
                + myFocus.method_13().GetBoxWidth() / 2, yPos);

            int angle, octant;
            // The rotation is folded into 0–45 within each quarter. For example, 100 becomes 10
            // and 60 becomes 30. That keeps the skew below the 45-degree diagonal.
            angle = myFocus.Rotation % 90;

            if (angle >= 45)
                angle = 90 - angle;

            octant = myFocus.Rotation / 45;

            // In octants 1, 2, 5 and 6 the view is turned more sideways than frontal, so width and
            // depth swap the roles of front edge and receding edge.
            switch (octant)
            {
                case 0:
                case 3:
                case 4:
                case 7:
                case 8:
                    depthSide = depth;
                    frontSide = width;
                    break;
                case 1:
                case 2:
                case 5:
                case 6:
                    frontSide = depth;
                    depthSide = width;
                    break;
                default:
                    frontSide = depth;
                    depthSide = width;
                    break;
            }

            // The receding edge is shortened horizontally by the rotation and vertically by the
            // elevation. For example, depthSide 40 at angle 30 gives skewX = 20.
            skewX = depthSide * (float)Math.Sin(angle * Math.PI / 180);
            skewY = depthSide * (float)Math.Sin(myFocus.Elevation * Math.PI / 180);

            corners = new PointF[4];

            // Each octant orders the corners so that indices 0–3 keep the same meaning relative to
            // the viewer. Callers depend on that when they pick 0/1 for one side and 2/3 for the
            // other.
            switch (octant)
            {
                case 1:
                    corners[0].X = center.X - (frontSide + skewX) / 2;
                    corners[1].X = corners[0].X + skewX;
                    corners[2].X = corners[1].X + frontSide;
                    corners[3].X = corners[0].X + frontSide;

                    corners[0].Y = center.Y - skewY / 2;
                    corners[1].Y = corners[0].Y + skewY;
                    corners[2].Y = corners[1].Y;
                    corners[3].Y = corners[0].Y;

                    break;
                case 2:
                    corners[1].X = center.X - (frontSide + skewX) / 2;
                    corners[0].X = corners[1].X + skewX;
                    corners[2].X = corners[1].X + frontSide;
                    corners[3].X = corners[0].X + frontSide;

                    corners[0].Y = center.Y - skewY / 2;
                    corners[1].Y = corners[0].Y + skewY;
                    corners[2].Y = corners[1].Y;
                    corners[3].Y = corners[0].Y;

                    break;
                case 3:
                    corners[1].X = center.X - (frontSide + skewX) / 2;
                    corners[0].X = corners[1].X + frontSide;
                    corners[2].X = corners[1].X + skewX;
                    corners[3].X = corners[2].X + frontSide;

                    corners[0].Y = center.Y - skewY / 2;
                    corners[1].Y = corners[0].Y;
                    corners[2].Y = corners[1].Y + skewY;
                    corners[3].Y = corners[2].Y;
                    break;
                case 4:
                    corners[0].X = center.X + (frontSide + skewX) / 2;
                    corners[1].X = corners[0].X - frontSide;
                    corners[2].X = corners[1].X - skewX;
                    corners[3].X = corners[2].X + frontSide;
                    corners[0].Y = center.Y - skewY / 2;
                    corners[1].Y = corners[0].Y;
                    corners[2].Y = corners[1].Y + skewY;
                    corners[3].Y = corners[2].Y;
                    break;
                case 5:
                    corners[0].X = center.X + (frontSide + skewX) / 2;
                    corners[1].X = corners[0].X - skewX;
                    corners[2].X = corners[1].X - frontSide;
                    corners[3].X = corners[0].X - frontSide;

                    corners[0].Y = center.Y + skewY / 2;
                    corners[1].Y = corners[0].Y - skewY;
                    corners[2].Y = corners[1].Y;
                    corners[3].Y = corners[0].Y;
                    break;
                case 6:
                    corners[1].X = center.X + (frontSide + skewX) / 2;
                    corners[0].X = corners[1].X - skewX;
                    corners[2].X = corners[1].X - frontSide;
                    corners[3].X = corners[0].X - frontSide;

                    corners[0].Y = center.Y + skewY / 2;
                    corners[1].Y = corners[0].Y - skewY;
                    corners[2].Y = corners[1].Y;
                    corners[3].Y = corners[0].Y;
                    break;
                case 7:
                    corners[1].X = center.X + (frontSide + skewX) / 2;
                    corners[0].X = corners[1].X - frontSide;
                    corners[2].X = corners[1].X - skewX;
                    corners[3].X = corners[2].X - frontSide;

                    corners[0].Y = center.Y + skewY / 2;
                    corners[1].Y = corners[0].Y;
                    corners[2].Y = corners[1].Y - skewY;
                    corners[3].Y = corners[2].Y;
                    break;
                case 0:
                case 8:
                    corners[0].X = center.X - (frontSide + skewX) / 2;
                    corners[1].X = corners[0].X + frontSide;
                    corners[2].X = corners[1].X + skewX;
                    corners[3].X = corners[0].X + skewX;

                    corners[0].Y = center.Y + skewY / 2;
                    corners[1].Y = corners[0].Y;
                    corners[2].Y = corners[1].Y - skewY;
                    corners[3].Y = corners[2].Y;
                    break;
                // An octant outside 0–8 leaves every corner at (0,0).
                default:
                    break;
            }

            return corners[corner];
        }
        /// <summary>
        /// A rounded shape (cylinder, cone) of a 3-D column chart whose series sit side by side:
        /// left is the bar's left edge, barWidth its width, margin how far it is set back into the
        /// plot box, baseY the pixel of its base and length its signed length (negative upwards);
        /// startRatio and endRatio scale its cross-section at the value end and at the base.
        /// </summary>
        private static void DrawClusteredRoundColumn(RenderContext g, DataPoint item, ChartModel myFocus, float left, float barWidth, float margin, float baseY, float length, float startRatio, float endRatio)
        {
            float depth = Math.Max(0f, myFocus.method_13().GetBoxDepth() - 2f * margin);
            DrawShape(g, item, myFocus, left, barWidth, baseY + length, baseY, margin, depth, startRatio, endRatio, true);
        }

        /// <summary>
        /// The box (or pyramid, where the ratios narrow it) of a 3-D column chart whose series sit
        /// side by side; the parameters are those of DrawClusteredRoundColumn.
        /// </summary>
        private static void DrawClusteredBoxColumn(RenderContext g, DataPoint item, ChartModel myFocus, float left, float barWidth, float margin, float baseY, float length, float startRatio, float endRatio)
        {
            float depth = Math.Max(0f, myFocus.method_13().GetBoxDepth() - 2f * margin);
            DrawShape(g, item, myFocus, left, barWidth, baseY + length, baseY, margin, depth, startRatio, endRatio, false);
        }

        /// <summary>
        /// The box (ratio 1) or pyramid (ratio 0) of a 3-D column chart whose series stand one
        /// behind another: baseY and length as for DrawClusteredRoundColumn, left and barWidth the bar's left
        /// edge and width, seriesDepth the depth of its bar in the row of series rankMarker of
        /// rankSer (counted from 1, front first).
        /// </summary>
        private static void DrawDepthBoxColumn(RenderContext g, DataPoint item, ChartModel myFocus, float baseY, float length, float left, float barWidth, float seriesDepth, int rankMarker, int rankSer, float ratio)
        {
            float row = myFocus.method_13().GetBoxDepth() / Math.Max(1, rankSer);
            float setBack = row * (rankMarker - 1) + Math.Max(0f, row - seriesDepth) / 2f;
            DrawShape(g, item, myFocus, left, barWidth, baseY + length, baseY, setBack, Math.Min(seriesDepth, row), ratio, 1f, false);
        }

        /// <summary>
        /// The cylinder (ratio 1) or cone (ratio 0) of a 3-D column chart whose series stand one
        /// behind another; the parameters are those of DrawDepthBoxColumn.
        /// </summary>
        private static void DrawDepthRoundColumn(RenderContext g, DataPoint item, ChartModel myFocus, float baseY, float length, float left, float barWidth, float seriesDepth, int rankMarker, int rankSer, float ratio)
        {
            float row = myFocus.method_13().GetBoxDepth() / Math.Max(1, rankSer);
            float setBack = row * (rankMarker - 1) + Math.Max(0f, row - seriesDepth) / 2f;
            DrawShape(g, item, myFocus, left, barWidth, baseY + length, baseY, setBack, Math.Min(seriesDepth, row), ratio, 1f, true);
        }

        /// <summary>
        /// Draws a column shape between the pixel rows valueY (its value end) and baseY, on the
        /// band left..left+width, set back setBack into the plot box and depth deep. Depth goes
        /// to the screen along the view's slant: sideways by the sine of the rotation (folded into
        /// 0-45 degrees, as ComputeShapeVertex folds it) and upwards by the sine of the elevation.
        /// The cross-section is scaled by startRatio at the value end and endRatio at the base; a
        /// rounded shape has elliptic ends, else square ones.
        /// </summary>
        private static void DrawShape(RenderContext g, DataPoint item, ChartModel myFocus, float left, float width, float valueY, float baseY, float setBack, float depth, float startRatio, float endRatio, bool round)
        {
            if (width <= 0f || valueY == baseY)
                return;
            int angle = myFocus.Rotation % 90;
            if (angle >= 45)
                angle = 90 - angle;
            float slantX = (float)Math.Sin(angle * Math.PI / 180);
            float slantY = -(float)Math.Sin(myFocus.Elevation * Math.PI / 180);
            float centreX = left + width / 2f;
            float centreZ = setBack + depth / 2f;
            PointF[] corners = new PointF[8];
            float[] ratios = new float[] { startRatio, startRatio, endRatio, endRatio };
            float[] ys = new float[] { valueY, valueY, baseY, baseY };
            float[] sides = new float[] { -1f, 1f, 1f, -1f };
            for (int k = 0; k < 4; k++)
            {
                float halfWidth = width * ratios[k] / 2f;
                float halfDepth = depth * ratios[k] / 2f;
                float front = centreZ - halfDepth;
                float back = centreZ + halfDepth;
                corners[k] = new PointF(centreX + sides[k] * halfWidth + front * slantX, ys[k] + front * slantY);
                corners[k + 4] = new PointF(centreX + sides[k] * halfWidth + back * slantX, ys[k] + back * slantY);
            }
            if (!round)
            {
                BarSeriesRendering.BarSeriesRenderer.DrawPrism(g, myFocus, item, corners, depth);
                return;
            }
            // A rounded shape: the two end ellipses, joined by their outer tangents.
            using (System.Drawing.Drawing2D.GraphicsPath side = new System.Drawing.Drawing2D.GraphicsPath())
            {
                RectangleF top = EndEllipse(centreX + centreZ * slantX, valueY + centreZ * slantY, width * startRatio, depth * startRatio * Math.Abs(slantY));
                RectangleF bottom = EndEllipse(centreX + centreZ * slantX, baseY + centreZ * slantY, width * endRatio, depth * endRatio * Math.Abs(slantY));
                side.AddLine(top.Left, top.Top + top.Height / 2f, bottom.Left, bottom.Top + bottom.Height / 2f);
                if (bottom.Width > 0f && bottom.Height > 0f)
                    side.AddArc(bottom, 180f, -180f);
                side.AddLine(bottom.Right, bottom.Top + bottom.Height / 2f, top.Right, top.Top + top.Height / 2f);
                if (top.Width > 0f && top.Height > 0f)
                    side.AddArc(top, 0f, 180f);
                side.CloseFigure();
                RectangleF bounds = side.GetBounds();
                DataPointFormatting.DataPointFormat fill = item.GetFill();
                bool filled = fill != null && fill.Formatting != ChartFormattingModes.FormattingMode.None;
                if (filled)
                {
                    using (Brush brush = Brushes.BrushFactory.CreateFillBrush(fill, bounds))
                        g.FillPath(brush, side);
                }
                RectangleF cap = valueY < baseY ? top : bottom;
                if (filled && cap.Width > 0f && cap.Height > 0f)
                {
                    using (Brush brush = Brushes.BrushFactory.CreateFillBrush(fill, cap))
                        g.FillEllipse(brush, cap);
                }
                if (item.GetBorder() != null && item.GetBorder().IsVisible())
                {
                    using (Pen pen = Charting.Pens.PenRenderer.CreatePen(item.GetBorder()))
                    {
                        g.DrawPath(pen, side);
                        if (cap.Width > 0f && cap.Height > 0f)
                            g.DrawEllipse(pen, cap);
                    }
                }
            }
        }

        private static RectangleF EndEllipse(float centreX, float centreY, float width, float height)
        {
            return new RectangleF(centreX - width / 2f, centreY - height / 2f, width, height);
        }

        /// <summary>
        /// The stack extremes at a category of a stacked chart: the sum of the positive values and
        /// the sum of the negative values of every series in the collection at that point.
        /// </summary>
        private static void GetStackExtremes(ChartSeriesList collection, int pointIndex, out double positiveMax, out double negativeMax)
        {
            positiveMax = 0;
            negativeMax = 0;
            for (int i = 0; i < collection.Count; i++)
            {
                DataPoint point = collection.GetSeries(i).method_10().crj(pointIndex);
                if (point == null || point.IsEmpty())
                    continue;
                if (point.YValue > 0)
                    positiveMax += point.YValue;
                else
                    negativeMax += point.YValue;
            }
        }

        /// <summary>
        /// The stack extremes at a category of a 100% stacked chart: the positive and negative
        /// sums as percentages of the sum of the absolute values.
        /// </summary>
        private static void GetPercentStackExtremes(ChartSeriesList collection, int pointIndex, out double positiveMax, out double negativeMax)
        {
            GetStackExtremes(collection, pointIndex, out positiveMax, out negativeMax);
            double total = positiveMax - negativeMax;
            if (total == 0)
                return;
            positiveMax = positiveMax / total * 100.0;
            negativeMax = negativeMax / total * 100.0;
        }

        /// <summary>
        /// The width ratio at the top of an unstacked shape that narrows to the value axis' end:
        /// the share of the axis left above the value (1 where the axis end is 0).
        /// </summary>
        private static double GetTopWidthRatio(DataPoint item)
        {
            ChartSeries series = item.method_1().method_0();
            ChartModel chart = series.GetModel();
            Axis2 axis = series.PlotOnSecondAxis ? chart.method_10() : chart.method_9();
            double limit = item.YValue >= 0 ? axis.MaxValue : axis.MinValue;
            if (limit == 0)
                return 1;
            return (limit - item.YValue) / limit;
        }

        /// <summary>
        /// Draws the ribbons of a 3-D line: each pair [DataPoint, PointF[2] from
        /// ComputeSegmentPoints] is joined to the next by a band filled with the point's fill and
        /// outlined with its line; a null entry breaks the line.
        /// </summary>
        internal static void DrawLineRibbons(RenderContext g, ChartModel myFocus, ArrayList points)
        {
            for (int k = 1; k < points.Count; k++)
            {
                object[] previous = (object[])points[k - 1];
                object[] current = (object[])points[k];
                if (previous == null || current == null)
                    continue;
                PointF[] start = (PointF[])previous[1];
                PointF[] end = (PointF[])current[1];
                DataPoint item = (DataPoint)current[0];
                PointF[] band = new PointF[] { start[0], end[0], end[1], start[1] };
                RectangleF bounds = RectangleF.FromLTRB(
                    Math.Min(Math.Min(band[0].X, band[1].X), Math.Min(band[2].X, band[3].X)),
                    Math.Min(Math.Min(band[0].Y, band[1].Y), Math.Min(band[2].Y, band[3].Y)),
                    Math.Max(Math.Max(band[0].X, band[1].X), Math.Max(band[2].X, band[3].X)),
                    Math.Max(Math.Max(band[0].Y, band[1].Y), Math.Max(band[2].Y, band[3].Y)));
                if (item.GetFill() != null && item.GetFill().Formatting != ChartFormattingModes.FormattingMode.None)
                {
                    using (Brush brush = Brushes.BrushFactory.CreateFillBrush(item.GetFill(), bounds))
                    {
                        g.FillPolygon(brush, band);
                    }
                }
                if (item.GetBorder() != null && item.GetBorder().IsVisible())
                {
                    using (Pen pen = Charting.Pens.PenRenderer.CreatePen(item.GetBorder()))
                    {
                        g.DrawPolygon(pen, band);
                    }
                }
            }
        }

        /// <summary>
        /// The label anchor of a 3-D column: the middle of the top edge that ComputeSegmentPoints
        /// gives the series' slot along depth (the depth share per series is worked out there from
        /// the series count).
        /// </summary>
        internal static PointF ComputeBarLabelPoint(ChartModel myFocus,
                                    float sysX,
                                    float yDepth,
                                    float yTick,
                                    float barWidth,
                                    float seriesDepth,
                                    int rankSer,
                                    int seriesCount)
        {
            PointF[] ends = ComputeSegmentPoints(myFocus.GetRenderContext(), myFocus, sysX, yDepth, yTick, barWidth, rankSer, seriesCount);
            return new PointF((ends[0].X + ends[1].X) / 2f, (ends[0].Y + ends[1].Y) / 2f);
        }

        internal static PointF[] ComputeSegmentPoints(RenderContext g,
                                    ChartModel myFocus,
                                    float sysX,
                                    float yDepth,
                                    float yTick,
                                    float barWidth,
                                    int rankSer,
                                    int seriesCount)
        {
            float maxWidthAndGapWidth, midLinePos;
            PointF[] points;

            float maxExtend, zLinePos, w1, w2;
            float zLengthPerSeries;

            Axis2 myShaft = myFocus.method_11();
            // This is the gap depth as a fraction of barWidth, added between neighbouring series
            // along depth.
            maxWidthAndGapWidth = barWidth * myFocus.GapDepth / 100f;//本系列的最大宽度

            points = new PointF[2];

            maxExtend = myFocus.method_13().GetBoxCenterX();
            // Each series gets an equal share of the depth extent. For example, 4 series over 200
            // gives 50 each.
            zLengthPerSeries = myFocus.method_13().GetBoxDepth() / seriesCount;//每个系列在Z轴上占的长度
            // Series are split around the middle of the depth axis. With 4 series the middle is 2,
            // so ranks 1–2 go to one side and ranks 3–4 to the other.
            midLinePos = seriesCount / 2f;

            // A reversed series axis mirrors the one-based rank. For example, with 4 series, rank
            // 1 becomes 4.
            if (myShaft.IsPlotOrderReversed)
                rankSer = seriesCount + 1 - rankSer;

            //当前系列映射的线上的若干段
            if (rankSer <= midLinePos && !myShaft.IsPlotOrderReversed)
            {
                // The distance is doubled because ComputeShapeVertex centres the depth. For
                // example, rank 1 of 4 with share 50, gap 12 and bar 24 gives ((2-1)*50 + 6 + 24)
                // * 2 = 160.
                zLinePos = ((midLinePos - rankSer) * zLengthPerSeries
                            + maxWidthAndGapWidth / 2 + barWidth) * 2;

                if (yTick <= maxExtend)
                {
                    w1 = 2 * (maxExtend - yTick); //用yTick做偏移

                    points[0] = ComputeShapeVertex(myFocus, sysX + yDepth, w1, zLinePos, 0);
                    // The second point sits one bar width closer to the middle, so the two points
                    // bound this series' bar along depth.
                    zLinePos -= (barWidth * 2);
                    points[1] = ComputeShapeVertex(myFocus, sysX + yDepth, w1, zLinePos, 0);
                }
                else
                {
                    w1 = 2 * (yTick - maxExtend); //用yTick做偏移

                    points[0] = ComputeShapeVertex(myFocus, sysX + yDepth, w1, zLinePos, 1);
                    zLinePos -= (barWidth * 2);
                    points[1] = ComputeShapeVertex(myFocus, sysX + yDepth, w1, zLinePos, 1);
                }
            }
            else
            {
                // Ranks past the middle are measured the other way and use the back corners 3 and
                // 2, stepping away from the middle by one bar width.
                zLinePos = ((rankSer - midLinePos) * zLengthPerSeries
                            - maxWidthAndGapWidth / 2 - barWidth)* 2;

                if (yTick <= maxExtend)
                {
                    w2 = 2 * (maxExtend - yTick); //用yTick做偏移

                    points[0] = ComputeShapeVertex(myFocus, sysX + yDepth, w2, zLinePos, 3);
                    zLinePos += (barWidth * 2);
                    points[1] = ComputeShapeVertex(myFocus, sysX + yDepth, w2, zLinePos, 3);
                }
                else
                {
                    w2 = 2 * (yTick - maxExtend); //用yTick做偏移

                    points[0] = ComputeShapeVertex(myFocus, sysX + yDepth, w2, zLinePos, 2);
                    zLinePos += (barWidth * 2);
                    points[1] = ComputeShapeVertex(myFocus, sysX + yDepth, w2, zLinePos, 2);
                }
            }

            return points;
        }
        internal static void RenderBarShapes(RenderContext g,
                                   DataPoint myItem,
                                   ChartModel myFocus,
                                   float midExtend,
                                   float lineEnd,
                                   float midLine,
                                   float yDepth,
                                   float yTick,
                                   int rankMarker,
                                   int rankSer)
        {
            ChartSeries mySer;
            mySer = myItem.method_1().method_0();

            // Cylinder and rectangle pass a ratio of 1 (no taper), while cone and CylinderEx pass
            // 0. Any other shape draws nothing here.
            switch (mySer.BarShape)
            {
                case BarShapeKind.Cylinder:
                    DrawDepthRoundColumn(g, myItem, myFocus, midExtend, lineEnd, midLine, yDepth, yTick, rankMarker, rankSer, 1f);
                    return;
                case BarShapeKind.Cone:
                    DrawDepthRoundColumn(g, myItem, myFocus, midExtend, lineEnd, midLine, yDepth, yTick, rankMarker, rankSer, 0f);
                    return;
                case BarShapeKind.Rectangle:
                    DrawDepthBoxColumn(g, myItem, myFocus, midExtend, lineEnd, midLine, yDepth, yTick, rankMarker, rankSer, 1f);
                    return;
                case BarShapeKind.CylinderEx:
                    DrawDepthBoxColumn(g, myItem, myFocus, midExtend, lineEnd, midLine, yDepth, yTick, rankMarker, rankSer, 0f);
                    return;
                default:
                    return;
            }
        }
    }
}
