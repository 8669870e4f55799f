using System;
using System.Collections;
using System.Drawing;
using AxisRendering;
using ChartLayout;
using Charting.Pens;
using ChartEnums;
using ChartAxisModel;
using ChartSeriesLists;
using SeriesDataPoints;
using DateAxisUnits;
using RenderTargets;
using ChartLineFormats;
using K4Ld4pbvwoO4Bpf2Sna;
using SeriesErrorBars;
using SeriesAxisGroups;
using ChartDataPoints;
using ChartFrameFormatting;
using ChartRenderModels;
using AxisLayoutMath;
using AxisKind;
using ErrorBarEnds;

namespace SeriesRendering
{

    //图表辅助类
    internal partial struct BarSeriesDrawing
    {
        //处理折线类图表的垂直线、高低点连线和涨跌柱线
        private static System.Collections.ArrayList LayoutBarSeries(RenderContext dlChart, ChartSeries chart, Rectangle rect, float zeroHeight)
        {
            ChartModel model = chart.d459woTNm();
            ChartType2[] types = new ChartType2[2];
            types[0] = ChartType2.Line;
            types[1] = ChartType2.LineMarkers;
            AxisGroup axisGroup = chart.method_21();
            ChartSeriesList seriesColl = model.method_7();

            int seriesCount = seriesColl.Count;
            float gapWidth = chart.GapWidth / 100f; //间距

            //先求出分类轴坐标值
            ArrayList categories = null;
            Axis2 categoryScaling;
            Axis2 valueScaling;
            if (axisGroup == AxisGroup.Primary)
            {
                //主坐标轴
                categoryScaling = model.method_1();
                valueScaling = model.method_9();
                categories = AxisLayout.ToCategoryNumbers(model.method_7().GetPrimaryCategories(), chart.d459woTNm().IsDate1904());
            }
            else
            {
                //次坐标轴
                categoryScaling = model.method_2();
                valueScaling = model.method_10();
                categories = AxisLayout.ToCategoryNumbers(model.method_7().GetSecondaryCategories(), chart.d459woTNm().IsDate1904());
            }

            float baseY = 0;                //数值轴0值的Y坐标
            if (!valueScaling.IsPlotOrderReversed)
                baseY = rect.Y + (float)valueScaling.MaxValue / (float)(valueScaling.MaxValue - valueScaling.MinValue) * rect.Height;
            else
                baseY = rect.Bottom - (float)valueScaling.MaxValue / (float)(valueScaling.MaxValue - valueScaling.MinValue) * rect.Height;

            bool hasDropLines = chart.HasDropLines;

            ChartLineFormat linesStyle = chart.method_13();
            ChartLineFormat upDownStyle = chart.method_14();

            BarFill upBarStyle = chart.method_16();
            BarFill downBarStyle = chart.method_17();

            int canvasCount = categories.Count;    //一组中图形的个数

            DateAxisUnit baseScale = categoryScaling.BaseUnitScale;
            int baseMin = (int)categoryScaling.MinValue;
            int baseMax = (int)categoryScaling.MaxValue;
            int interval = 0;
            if (categoryScaling.AxisBetweenCategories == false && !model.IsDataTableShown)
            {
                //标在文字之上
                interval = AxisLabelRenderer.CountUnits(baseScale, baseMax, baseMin, chart.d459woTNm().IsDate1904());
                // An interval of 0 would make MajorUnit below a division by zero, so at least one
                // slot is kept.
                if (interval == 0)
                    interval = 1;
            }
            else
            {
                //标在间隔之上
                interval = AxisLabelRenderer.CountUnits(baseScale, baseMax, baseMin, chart.d459woTNm().IsDate1904()) + 1;
            }
            // Width of one category slot. For example, width 600 with interval 12 gives 50 px.
            double MajorUnit = (double)rect.Width / (double)interval;  //大刻度长度
            float categoryWidth = 0;        //一组图形的宽度

            ArrayList pts = new ArrayList();   //记录图形中每个点的信息，为绘制连接线和误差线所用

            ArrayList slicedPtsColl = new ArrayList(); //记录每个系列的点，方便绘制高低点连线和涨跌柱线

            ArrayList valueLabelPts = new ArrayList(); //记录当前系列的所有点，方便绘制数据点标记

            IList groupSeries = seriesColl.GetSeriesOfTypes(axisGroup, types);

            for (int seq = 0; seq < groupSeries.Count; seq++)
            {
                ChartSeries oneSeries = (ChartSeries)groupSeries[seq];

                //只处理当前系列，除非需要绘制涨跌柱线或高低点连线
                if (model.method_30() && !oneSeries.Equals(chart) || (!chart.HasUpDownBars && !chart.HasHighLowLines() && !oneSeries.Equals(chart)))
                {
                    continue;
                }

                // foldIndex is this series' position among the group's line series. Only series
                // before it are added into its stacked total.
                int foldIndex = seriesColl.IndexOfSeriesOfType(oneSeries, axisGroup, types);
                int groupIndex = oneSeries.bcJYru7wp();//第几组
                System.Drawing.Pen slicedPen = null;
                ArrayList slicedPts = new ArrayList();
                // Each category adds exactly one entry, or a null placeholder, to slicedPts. That
                // keeps index jj aligned across series for the high-low pass.
                for (int jj = 0; jj < canvasCount; jj++)
                {
                    int index = jj;

                    DataPoint pt = oneSeries.method_10().crj(index);

                    if (pt == null)
                    {
                        //如果该坐标值对应的点不存在，则占位
                        slicedPts.Add(null);

                        if (oneSeries.Equals(chart))
                            valueLabelPts.Add(null);

                        continue;
                    }

                    // Each point creates its own pen, so the previous one is disposed first. Only
                    // the pen of the last non-null point is left for drawing the series line.
                    if (slicedPen != null) slicedPen.Dispose();
                    slicedPen = PenRenderer.CreatePen(pt.method_4());

                    // Category values are stored as objects and parsed back to int. A non-numeric
                    // entry throws here.
                    int baseInterVal = int.Parse(categories[index].ToString());
                    baseInterVal = AxisLabelRenderer.ToUnitValue(baseScale, baseInterVal, chart.d459woTNm().IsDate1904());

                    int interVal = AxisLabelRenderer.CountUnits(baseScale, baseInterVal, baseMin, chart.d459woTNm().IsDate1904());
                    // Pixel offset of this category from the axis start, measured in whole base
                    // units from baseMin.
                    float pt_Temp = (float)(MajorUnit * interVal);
                    categoryWidth = (float)(MajorUnit * AxisLabelRenderer.CountUnits(baseScale, AxisLabelRenderer.AddUnits(categoryScaling.BaseUnitScale, categoryScaling.MajorUnitScale, (int)categoryScaling.MajorUnit, baseInterVal, chart.d459woTNm().IsDate1904()), baseInterVal, chart.d459woTNm().IsDate1904()));

                    // When points sit between ticks or a data table is shown, they move half a
                    // slot to the slot centre.
                    if (categoryScaling.AxisBetweenCategories || model.IsDataTableShown)
                        pt_Temp = pt_Temp + (float)MajorUnit / 2;

                    float x = 0;
                    if (categoryScaling.IsPlotOrderReversed)
                        x = rect.X + rect.Width - pt_Temp;
                    else
                        x = rect.X + pt_Temp;

                    double cur = pt.YValue;

                    double stackedTtl = cur;    //累计高度
                    double positiveOrNegativeTtl = 0;     //全部系列的所有值的绝对值之和


                    //求高度
                    if (cur >= 0)
                    {
                        for (int i = 0; i < foldIndex; i++)
                        {
                            DataPoint temp2 = ((ChartSeries)groupSeries[i]).method_10().crj(index);
                            if (temp2 != null && temp2.YValue > 0)
                                stackedTtl += temp2.YValue;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < foldIndex; i++)
                        {
                            DataPoint temp2 = ((ChartSeries)groupSeries[i]).method_10().crj(index);
                            if (temp2 != null && temp2.YValue <= 0)
                                stackedTtl += temp2.YValue;
                        }
                    }

                    //全部系列的所有值的绝对值之和
                    for (int i = 0; i < groupSeries.Count; i++)
                    {
                        DataPoint temp2 = ((ChartSeries)groupSeries[i]).method_10().crj(index);
                        if (temp2 != null)
                        {
                            double temp = temp2.YValue;
                            positiveOrNegativeTtl += Math.Abs(temp);
                        }
                    }
                    // When every value in the category is zero, the percentage is undefined, so
                    // the category is skipped. In that case slicedPts gets a null placeholder for it.
                    if (positiveOrNegativeTtl == 0)
                    {
                        slicedPts.Add(null);

                        if (oneSeries.Equals(chart))
                            valueLabelPts.Add(null);

                        continue;
                    }

                    //根据数值计算高度
                    float itemPt = (float)Math.Abs(stackedTtl) * 100 / (float)positiveOrNegativeTtl / (float)(valueScaling.MaxValue - valueScaling.MinValue) * rect.Height;

                    SeriesErrorBar errorBar = chart.method_4();
                    // Error bars are drawn only for the given series, never for the other series
                    // read for stacking.
                    if (errorBar != null && errorBar.DisplayType != ErrorBarEndKind.None && oneSeries.Equals(chart))
                    {
                        PointF lineStart = new PointF(x, baseY);

                        //plusValue、minusValue
                        double plus = 0, minus = 0;

                        float plusHeight = 0;
                        float minusHeight = 0;

                        if (!pt.IsEmpty())
                        {
                            switch (errorBar.Type)
                            {
                                case ErrorBarKinds.ErrorBarKind.Custom:
                                    //"自定义"
                                    minus = errorBar.MinusValue.Count > index ? errorBar.DJrZOS3qk(errorBar.MinusValue[index]) : 0;
                                    if (errorBar.PlusValue.Count <= index)
                                    {
                                        plus = 0;
                                    }
                                    else
                                    {
                                        plus = errorBar.DJrZOS3qk(errorBar.PlusValue[index]);
                                    }
                                    break;
                                case ErrorBarKinds.ErrorBarKind.FixedValue:
                                    //"固定值"
                                    minus = errorBar.Amount;
                                    plus = minus;
                                    break;
                                case ErrorBarKinds.ErrorBarKind.Percentage:
                                    //"百分比"
                                    minus = errorBar.Amount * Math.Abs(cur) / 100;
                                    plus = minus;
                                    break;
                            }
                            // Error amounts are scaled by the same category total as the point, so
                            // they share the percentage scale of the bar height.
                            plus = plus * 100 / positiveOrNegativeTtl;
                            minus = minus * 100 / positiveOrNegativeTtl;

                            minusHeight = (float)minus / (float)(valueScaling.MaxValue - valueScaling.MinValue) * rect.Height;
                            plusHeight = (float)plus / (float)(valueScaling.MaxValue - valueScaling.MinValue) * rect.Height;

                            // The error bar starts at the point itself, offset from the zero line
                            // in the same direction as the point below.
                            if (!valueScaling.IsPlotOrderReversed)
                            {
                                if (cur < 0)
                                    lineStart.Y += itemPt;
                                else
                                    lineStart.Y -= itemPt;
                            }
                            else
                            {
                                if (cur < 0)
                                    lineStart.Y -= itemPt;
                                else
                                    lineStart.Y += itemPt;
                            }
                        }

                        if (!pt.IsEmpty())
                        {
                            errorBar.csa(lineStart, minusHeight, plusHeight);
                        }
                    }

                    // itemPt changes from a height to an absolute Y. Negative values go below the
                    // zero line unless the value axis is reversed.
                    if (!valueScaling.IsPlotOrderReversed)
                    {
                        if (cur < 0)
                            itemPt = baseY + itemPt;
                        else
                            itemPt = baseY - itemPt;
                    }
                    else
                    {
                        if (cur < 0)
                            itemPt = baseY - itemPt;
                        else
                            itemPt = baseY + itemPt;
                    }

                    //获取数据点位置
                    PointF end = new PointF(x, itemPt);

                    //X和Y值都有用处
                    if (slicedPts.Count == 0)
                    {
                        slicedPts.Add(end);
                    }
                    else
                    {
                        // After the first point, positions go through InsertSorted, which receives
                        // the category reversal flag.
                        ChartGroupRenderer.InsertSorted(end, slicedPts, categoryScaling.IsPlotOrderReversed);
                    }

                    if (oneSeries.Equals(chart))
                    {
                        // Drop lines run from the point to zeroHeight, which the caller supplies,
                        // not to baseY.
                        if (hasDropLines)
                            PenRenderer.DrawLine(dlChart, x, itemPt, x, zeroHeight, linesStyle);

                        valueLabelPts.Add(end);

                        if (!pt.IsEmpty())
                        {
                            // Entry layout: group index, category index, point position, category
                            // axis. It feeds connector lines and error bars for the given series
                            // only.
                            Object[] temp = new Object[4] { groupIndex, index, end, categoryScaling };
                            pts.Add(temp);
                        }
                    }
                }


                if (oneSeries.Equals(chart))
                {
                    // If every point was null, no pen was created, so the series-level format is
                    // used for the line.
                    if (slicedPen == null)
                        slicedPen = PenRenderer.CreatePen(oneSeries.method_6());

                    //画线
                    BarRenderer.DrawSeriesLine(dlChart, oneSeries, slicedPts, slicedPen, rect);
                }

                if (slicedPen != null)
                    slicedPen.Dispose();

                // One list per processed series, in group order. The high-low pass treats list 0
                // as the first series.
                slicedPtsColl.Add(slicedPts);
            }

            //绘制高低点连线
            for (int jj = 0; jj < canvasCount; jj++)
            {
                // Per category: value1 ends as the largest Y, the lowest on screen, and value2 as
                // the smallest. A line needs at least two series with a point there.
                bool gotFirst = false;
                bool gotSecond = false;
                float value1 = 0, value2 = 0;
                float pixelX = 0;
                bool isFirstPoint = false;
                bool isLastPoint = false;
                float firstValue = 0;
                float lastValue = 0;

                for (int ii = 0; ii < slicedPtsColl.Count; ii++)
                {
                    ArrayList temp = (ArrayList)slicedPtsColl[ii];

                    if (temp.Count > jj && temp[jj] != null)
                    {
                        PointF itemPt = (PointF)temp[jj];
                        pixelX = itemPt.X;
                        if (!gotFirst)
                        {
                            value1 = itemPt.Y;
                            gotFirst = true;
                        }
                        else
                        {
                            if (!gotSecond)
                            { //得到第二个坐标原始y值，比较y值大小
                                if (value1 < itemPt.Y)
                                {
                                    value2 = value1;
                                    value1 = itemPt.Y;

                                    gotSecond = true;
                                }
                                else
                                {
                                    value2 = itemPt.Y;

                                    gotSecond = true;
                                }
                            }
                            else
                            { //比较最大值和最小值
                                if (value1 < itemPt.Y)
                                    value1 = itemPt.Y;
                                if (value2 > itemPt.Y)
                                    value2 = itemPt.Y;
                            }

                        }

                        if (ii == 0)
                        {
                            firstValue = itemPt.Y; //第一个系列中的Y值
                            isFirstPoint = true;
                        }
                        else if (ii == (slicedPtsColl.Count - 1))
                        {
                            lastValue = itemPt.Y;
                            isLastPoint = true;
                        }
                    }
                }

                //画高低点连线
                if (chart.HasHighLowLines())
                {
                    if (gotFirst)
                    {
                        // The line is drawn only after ClampToBounds accepts it. Both ends share
                        // pixelX, from the last series seen.
                        if (gotSecond && LineChartRenderer.ClampToBounds(valueScaling.GetMajorTickLength(), rect, ref pixelX, ref value1, ref pixelX, ref value2))
                            PenRenderer.DrawLine(dlChart, pixelX, value1, pixelX, value2, upDownStyle);
                    }
                }

                if (chart.HasUpDownBars)
                {
                    if (isFirstPoint)
                    {
                        //因为有isFirstPoint，所以最少有两个系列
                        if (isLastPoint)
                        {
                            //可能要绘制的条
                            int outer = (int)(categoryWidth / (1 + gapWidth));
                            RectangleF upDownBarRect = new RectangleF();
                            // Screen Y grows downward. A first value with a smaller or equal Y
                            // means the first series is higher than the last, so the down style is
                            // used. Otherwise the up style is used.
                            if (firstValue <= lastValue)
                            {
                                //递减时，最后一个系列Y值小，第一个系列Y值大
                                upDownBarRect.Width = outer;
                                upDownBarRect.Height = (lastValue - firstValue);
                                upDownBarRect.X = pixelX - upDownBarRect.Width / 2;
                                upDownBarRect.Y = (firstValue);
                                BarRenderer.DrawFilledBox(dlChart, downBarStyle, upDownBarRect);
                            }
                            else
                            {
                                //递增时，最后一个系列Y值大，第一个系列Y值小
                                upDownBarRect.Width = outer;
                                upDownBarRect.Height = (firstValue - lastValue);
                                upDownBarRect.X = pixelX - upDownBarRect.Width / 2;
                                upDownBarRect.Y = (lastValue);
                                BarRenderer.DrawFilledBox(dlChart, upBarStyle, upDownBarRect);
                            }
                        }
                    }
                }
            }

            //画数据点标记
            LineChartRenderer.DrawPointMarkers(dlChart, chart, valueLabelPts, rect);

            // Only the given series' non-empty points are returned. Other series never add to pts.
            return pts;
        }

        //处理簇状条形图和柱形图
        internal static void RenderClusteredBars(RenderContext dlChart, ChartModel chart, float zeroHeight, double baseX, int series)
        {
            ChartSeriesList chartGroups = chart.method_7();
            int chartGroupsCount = chartGroups.Count;   //chart中图形的个数

            Axis2 pointScaling = chart.method_9();
            Axis2 categoryScaling = chart.method_1();
            // Date category axes place bars by elapsed time units instead of by index, so they use
            // a separate path.
            if (categoryScaling.CategoryType == AxisCategoryType.TimeScale)
            {
                //分类轴是日期轴
                RenderDateBars(dlChart, chart, zeroHeight, baseX);
                return;
            }

            System.Collections.ArrayList slicedPts = new ArrayList();

            //一组绘图区，一组中准备画几个图形
            float canvasWidth = chart.method_13().GetBoxWidth() / series;
            //图形宽度
            float sliceWidth = chart.method_13().ComputeBoxBarWidth(false, series, chartGroupsCount);
            //在一个绘图区域中占几份空间
            float sliceProportion = chart.method_13().GetBoxMargin();
            //一组绘图区中图形的间距
            float intraCategorySpacing = sliceWidth * chart.GapWidth / 100f;

            // per is shared by every bar in this call and passed by reference to DrawShapeBars.
            double per = 1;  //正负百分比累计、百分比累计时使用。

            //依分类轴点个数调用
            for (int jj = 0; jj < series; jj++)
            {
                int index = jj;
                // With Rotation above 180, both categories and series are visited from the end.
                // This changes drawing order, which matters where bars overlap.
                if (chart.Rotation > 180)
                    //从右到左的绘图顺序
                    index = series - 1 - jj;

                float guideX = canvasWidth * index + intraCategorySpacing / 2;  //一个绘图区域左侧到图形左侧的距离

                IList chartCol = chartGroups.GetSortedSeries();
                for (int ii = 0; ii < chartCol.Count; ii++)
                {
                    int itemIndex = ii;
                    if (chart.Rotation > 180) //从右到左的绘图顺序
                        itemIndex = chartCol.Count - 1 - ii;

                    ChartSeries oneChart = (ChartSeries)chartCol[itemIndex];
                    int groupIndex = oneChart.bcJYru7wp();

                    // A series' offset in its slot follows its position in the collection, not the
                    // visiting order.
                    float intraCategoryY = itemIndex * sliceWidth;      //图形相对位置
                    float x = guideX + intraCategoryY;
                    x = chart.method_13().GetBoxLeft() + x;

                    DataPointCollection pts = oneChart.method_10();
                    int ptIndex = index;
                    // A reversed category axis maps slot index back to the data index, so the data
                    // read matches the slot drawn.
                    if (categoryScaling.IsPlotOrderReversed)
                        ptIndex = series - 1 - index;
                    DataPoint pt = pts.crj(ptIndex);
                    // Points that are null or fail either flag check get no bar and no label
                    // entry.
                    if (pt != null && !pt.IsEmpty() && !pt.method_10())
                    {
                        double cur = pointScaling.ToAxisValue(pt.YValue);
                        // Bar length in pixels from baseX to the axis-transformed value. Values
                        // below baseX give positive lengths. The sign flips for a reversed value
                        // axis.
                        float itemPt = (float)(baseX - cur) / (float)(pointScaling.MaxValue - pointScaling.MinValue) * chart.method_13().GetBoxHeight();

                        if (pointScaling.IsPlotOrderReversed)
                            itemPt = -itemPt;

                        DrawShapeBars(dlChart, pt, chart, x, sliceWidth, sliceProportion, zeroHeight, itemPt, double.NaN, ref per);

                        PointF end = ComputeEdgeLabelPoint(chart, x, sliceWidth, zeroHeight, itemPt);

                        Object[] temp = new Object[3] { groupIndex, ptIndex, end };
                        slicedPts.Add(temp);
                    }
                }
            }
            // Labels are placed once, after every bar is drawn.
            PositionDataLabels(dlChart, chart, slicedPts);
        }

        private static void RenderDateBars(RenderContext dlChart, ChartModel chart, float zeroHeight, double baseX)
        {
            ChartSeriesList chartGroups = chart.method_7();
            int chartGroupsCount = chartGroups.Count;   //chart组数
            Axis2 pointScaling = chart.method_9();
            Axis2 categoryScaling = chart.method_1();

            System.Collections.ArrayList slicedPts = new ArrayList();

            int maxValue = (int)categoryScaling.MaxValue;
            int minValue = (int)categoryScaling.MinValue;
            DateAxisUnit baseScale = categoryScaling.BaseUnitScale;

            // Slot count covers min to max inclusive. From unit 0 to unit 11 that is 12 slots.
            int series = AxisLabelRenderer.CountUnits(baseScale, maxValue, minValue, chart.IsDate1904()) + 1;
            float canvasWidth = chart.method_13().GetBoxWidth() / series;

            float sliceWidth = chart.method_13().ComputeBoxBarWidth(false, series, chartGroupsCount);
            float sliceProportion = chart.method_13().GetBoxMargin();
            float intraCategorySpacing = sliceWidth * chart.GapWidth / 100f;

            ArrayList categorieValues = AxisLayout.ToCategoryNumbers(chart.method_7().GetPrimaryCategories(), chart.IsDate1904());
            int cateCount = categorieValues.Count;

            for (int ii = 0; ii < cateCount; ii++)
            {
                int index = ii;
                if (chart.Rotation > 180) //从右到左的绘图顺序
                    index = cateCount - 1 - ii;

                int baseInterVal = int.Parse(categorieValues[index].ToString());
                baseInterVal = AxisLabelRenderer.ToUnitValue(baseScale, baseInterVal, chart.IsDate1904());

                // A category's slot is its distance in base units from the axis minimum, so gaps
                // in the dates leave empty slots.
                int interVal = AxisLabelRenderer.CountUnits(baseScale, baseInterVal, (int)categoryScaling.MinValue, chart.IsDate1904());  //后减前
                float pt_Temp = (float)(canvasWidth * interVal);

                float guideY = pt_Temp;                             //图形相对位置
                guideY = chart.method_13().GetBoxLeft() + intraCategorySpacing / 2 + guideY;

                IList chartCol = chartGroups.GetSortedSeries();
                // Unlike the non-date path, the accumulator restarts for every category.
                double per1 = 1; //正负百分比累计、百分比累计时使用。

                for (int jj = 0; jj < chartCol.Count; jj++)
                {
                    int itemIndex = jj;
                    if (chart.Rotation > 180) //从右到左的绘图顺序
                        itemIndex = chartCol.Count - 1 - jj;

                    ChartSeries oneChart = (ChartSeries)chartCol[itemIndex];
                    int groupIndex = oneChart.bcJYru7wp();

                    float intraCategoryY = itemIndex * sliceWidth;      //图形相对位置

                    float y = guideY + intraCategoryY;      //图形矩形顶点

                    DataPointCollection pts = oneChart.method_10();
                    int ptIndex = index;
                    if (categoryScaling.IsPlotOrderReversed)
                        ptIndex = cateCount - 1 - index;
                    DataPoint pt = pts.crj(ptIndex);
                    if (pt != null && !pt.IsEmpty() && !pt.method_10())
                    {
                        double cur = pointScaling.ToAxisValue(pt.YValue);
                        float itemPt = (float)(baseX - cur) / (float)(pointScaling.MaxValue - pointScaling.MinValue) * chart.method_13().GetBoxHeight();

                        if (pointScaling.IsPlotOrderReversed)
                            itemPt = -itemPt;

                        DrawShapeBars(dlChart, pt, chart, y, sliceWidth, sliceProportion, zeroHeight, itemPt, double.NaN, ref per1);

                        PointF end = ComputeEdgeLabelPoint(chart, y, sliceWidth, zeroHeight, itemPt);

                        Object[] temp = new Object[3] { groupIndex, ptIndex, end };
                        slicedPts.Add(temp);
                    }
                }
            }
            PositionDataLabels(dlChart, chart, slicedPts);
        }

        //处理累计类图表
        internal static void RenderStackedBars(RenderContext dlChart, ChartModel chart, double baseX, int series)
        {
            ChartSeriesList chartGroups = chart.method_7();
            Axis2 depScaling = chart.method_9();
            Axis2 indepScaling = chart.method_1();

            ArrayList chartGroupsCol = chartGroups.GetSortedSeries();

            // firstDisplayedIndex 1 stacks from the axis minimum, 2 from the maximum, and any
            // other value from 0.
            int firstDisplayedIndex = AxisLayout.GetStackingMode(chartGroupsCol, depScaling);

            double baseValue = 0;

            if (firstDisplayedIndex == 1)
                baseValue = depScaling.MinValue;
            else if (firstDisplayedIndex == 2)
                baseValue = depScaling.MaxValue;

            float baseY = 0;//数值轴基准值的Y坐标
            // Y of the stacking base, measured up from PkqACBruo by the base's share of the range
            // times QGRegBhs7. A reversed axis measures from the maximum.
            if (chart.method_9().IsPlotOrderReversed)
                baseY = chart.method_13().GetBoxBottom() - (float)Math.Abs((double)(depScaling.MaxValue - baseValue) / (float)(depScaling.MaxValue - depScaling.MinValue)) * chart.method_13().GetBoxHeight();
            else
                baseY = chart.method_13().GetBoxBottom() - (float)Math.Abs((double)(depScaling.MinValue - baseValue) / (float)(depScaling.MaxValue - depScaling.MinValue)) * chart.method_13().GetBoxHeight();

            if (indepScaling.CategoryType == AxisCategoryType.TimeScale)
            {
                //分类轴是日期轴
                RenderDateStackedBars(dlChart, chart, baseY, baseX, firstDisplayedIndex, baseValue);
                return;
            }
            System.Collections.ArrayList slicedPts = new ArrayList();

            //一组绘图区，一组中准备画几个图形
            float canvasWidth = chart.method_13().GetBoxWidth() / series;
            //图形宽度
            float sliceProportion = chart.method_13().ComputeBoxBarWidth(false, series, 1);
            float rateY = chart.method_13().GetBoxMargin();

            float intraCategorySpacing = sliceProportion * chart.GapWidth / 100f;


            for (int jj = 0; jj < series; jj++)
            {
                int index = jj;
                if (chart.Rotation > 180)
                    //从右到左的绘图顺序
                    index = series - 1 - jj;
                float guideX = chart.method_13().GetBoxLeft() + canvasWidth * index + intraCategorySpacing / 2;  //一个绘图区域左侧到图形左侧的距离
                ArrayList forDropLines = new ArrayList();
                for (int ii = 0; ii < chartGroupsCol.Count; ii++)
                {
                    ChartSeries oneChart = (ChartSeries)chartGroupsCol[ii];
                    int groupIndex = oneChart.bcJYru7wp();
                    DataPointCollection pts = oneChart.method_10();
                    //从左往右找出点
                    int ptIndex = index;
                    if (indepScaling.IsPlotOrderReversed)
                        ptIndex = series - 1 - ptIndex;
                    DataPoint pt = pts.crj(ptIndex);

                    int i = ii;  //第几个图形
                    if (pt != null && !pt.IsEmpty() && !pt.method_10())
                    {
                        double cur = pt.YValue;
                        double _value = 0;
                        // Series for which vwbs8tqeS returns false at this point are neither drawn
                        // nor labelled. cur and _value are only meaningful after it returns true.
                        if (AxisMath.vwbs8tqeS(ref cur, out _value, chartGroupsCol, i, ptIndex, depScaling.MaxValue, depScaling.MinValue))
                        {
                            // Only the first series is shifted by the base, because later segments
                            // start where earlier ones end.
                            if (firstDisplayedIndex == 1 && ii == 0)
                                cur = cur - baseValue;
                            else if (firstDisplayedIndex == 2 && ii == 0)
                                cur = cur - baseValue;
                            float ptY = (float)cur / (float)(depScaling.MaxValue - depScaling.MinValue) * chart.method_13().GetBoxHeight();
                            // nextPtY is the top of the stack up to this segment. itemY moves from
                            // the base by the stack below this segment, and ptY is the segment's
                            // own height.
                            float nextPtY = (float)(_value - baseValue) / (float)(depScaling.MaxValue - depScaling.MinValue) * chart.method_13().GetBoxHeight();
                            float itemY;
                            if (depScaling.IsPlotOrderReversed)
                                itemY = (baseY + (nextPtY - ptY));
                            else
                            {
                                itemY = (baseY - (nextPtY - ptY));
                                ptY = -ptY;
                            }

                            float temp_itemY = itemY + ptY;

                            // Both segment ends are clamped into the span from PkqACBruo -
                            // QGRegBhs7 to PkqACBruo. ptY is then recomputed so segments past the
                            // axis range are cut, not moved.
                            if (itemY > chart.method_13().GetBoxBottom())
                                itemY = chart.method_13().GetBoxBottom();
                            if (itemY < (chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight()))
                                itemY = chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight();
                            if (temp_itemY > chart.method_13().GetBoxBottom())
                                temp_itemY = chart.method_13().GetBoxBottom();
                            if (temp_itemY < (chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight()))
                                temp_itemY = chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight();
                            ptY = temp_itemY - itemY;

                            // Entry layout: point, left X, top Y, height, stack value.
                            // DrawShapeBars reads these by position.
                            object[] forTest = new object[5] { pt, guideX, itemY, ptY, _value };
                            // Segments are only collected here. They are drawn after all series of
                            // the category, in the order InsertOrdered builds.
                            InsertOrdered(cur, forTest, forDropLines, depScaling);

                            PointF end = ComputeCenterLabelPoint(chart, guideX, sliceProportion, rateY, itemY, ptY);

                            object[] slice = new object[3] { groupIndex, ptIndex, end };

                            slicedPts.Add(slice);
                        }
                    }
                }

                double value = 1;
                for (int ii = 0; ii < forDropLines.Count; ii++)
                {
                    object[] svalue = (object[])forDropLines[ii];
                    DataPoint pt = (DataPoint)svalue[0];
                    // value starts at 1 for each category and is updated by reference across the
                    // category's segments.
                    DrawShapeBars(dlChart, pt, chart, (float)svalue[1], sliceProportion, rateY, (float)svalue[2], (float)svalue[3], (double)svalue[4], ref value);
                }
                forDropLines.Clear();

                // Labels are placed per category, right after its segments, and the list is
                // cleared so the next category starts empty.
                PositionDataLabels(dlChart, chart, slicedPts);

                slicedPts.Clear();
            }
        }

        private static void RenderDateStackedBars(RenderContext dlChart, ChartModel chart, float zeroHeight, double baseX, int firstDisplayedIndex, double baseValue)
        {
            ChartSeriesList chartGroups = chart.method_7();
            // In this method method_9 gives the value range and method_1 gives the date units, the
            // reverse of the names used above.
            Axis2 categoryScaling = chart.method_9();
            Axis2 pointScaling = chart.method_1();

            System.Collections.ArrayList slicedPts = new ArrayList();

            int maxValue = (int)pointScaling.MaxValue;
            int minValue = (int)pointScaling.MinValue;
            DateAxisUnit baseScale = pointScaling.BaseUnitScale;

            // Slot count from the date axis: unit distance plus one, inclusive of both ends.
            int interval = AxisLabelRenderer.CountUnits(baseScale, maxValue, minValue, chart.IsDate1904()) + 1;
            float canvasWidth = chart.method_13().GetBoxWidth() / interval;

            float sliceProportion = chart.method_13().ComputeBoxBarWidth(false, interval, 1);
            float rateY = chart.method_13().GetBoxMargin();
            float spacing = sliceProportion * chart.GapWidth / 100f;

            ArrayList categorieValues = AxisLayout.ToCategoryNumbers(chart.method_7().GetPrimaryCategories(), chart.IsDate1904());
            int cateCount = categorieValues.Count;

            for (int ii = 0; ii < cateCount; ii++)
            {
                int index = ii;
                if (chart.Rotation > 180)
                    index = cateCount - 1 - ii; //从右到左的绘图顺序

                int baseInterVal = int.Parse(categorieValues[index].ToString());
                baseInterVal = AxisLabelRenderer.ToUnitValue(baseScale, baseInterVal, chart.IsDate1904());

                int interVal = AxisLabelRenderer.CountUnits(baseScale, baseInterVal, (int)pointScaling.MinValue, chart.IsDate1904());
                float pt_Temp = (float)(canvasWidth * interVal);

                //一个绘图区域左侧到图形左侧的距离
                float guideX = chart.method_13().GetBoxLeft() + spacing / 2 + pt_Temp;

                ArrayList forDropLines = new ArrayList();

                IList groupCol = chartGroups.GetSortedSeries();

                for (int jj = 0; jj < groupCol.Count; jj++)
                {
                    ChartSeries oneGroup = (ChartSeries)groupCol[jj];
                    int groupIndex = oneGroup.bcJYru7wp();

                    DataPointCollection points = oneGroup.method_10();
                    int ptIndex = index;
                    if (pointScaling.IsPlotOrderReversed)
                        ptIndex = cateCount - 1 - ptIndex;

                    DataPoint pt = points.crj(ptIndex);
                    int i = jj;  //第几个图形
                    if (pt != null && !pt.IsEmpty() && !pt.method_10())
                    {
                        double cur = pt.YValue;
                        double _value = 0;
                        // Stack values are bounded by the range of method_9, the same range used
                        // to scale heights below.
                        if (AxisMath.vwbs8tqeS(ref cur, out _value, groupCol, i, ptIndex, categoryScaling.MaxValue, categoryScaling.MinValue))
                        {
                            if (firstDisplayedIndex == 1 && jj == 0)
                                cur = cur - baseValue;
                            else if (firstDisplayedIndex == 2 && jj == 0)
                                cur = cur - baseValue;
                            float ptY = (float)cur / (float)(categoryScaling.MaxValue - categoryScaling.MinValue) * chart.method_13().GetBoxHeight();
                            float nextPtY = (float)(_value - baseValue) / (float)(categoryScaling.MaxValue - categoryScaling.MinValue) * chart.method_13().GetBoxHeight();
                            float itemY;
                            if (categoryScaling.IsPlotOrderReversed)
                                itemY = (zeroHeight + (nextPtY - ptY));
                            else
                            {
                                itemY = (zeroHeight - (nextPtY - ptY));
                                ptY = -ptY;
                            }
                            float temp_itemY = itemY + ptY;
                            if (itemY > chart.method_13().GetBoxBottom())
                                itemY = chart.method_13().GetBoxBottom();
                            if (itemY < (chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight()))
                                itemY = chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight();
                            if (temp_itemY > chart.method_13().GetBoxBottom())
                                temp_itemY = chart.method_13().GetBoxBottom();
                            if (temp_itemY < (chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight()))
                                temp_itemY = chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight();
                            ptY = temp_itemY - itemY;

                            object[] forTest = new object[5] { pt, guideX, itemY, ptY, _value };
                            InsertOrdered(cur, forTest, forDropLines, categoryScaling);

                            PointF end = ComputeCenterLabelPoint(chart, guideX, sliceProportion, rateY, itemY, ptY);
                            object[] slice = new object[3] { groupIndex, ptIndex, end };

                            slicedPts.Add(slice);
                        }
                    }
                }

                // The denominator starts again at 1 for each category, as in the non-date stacked
                // path.
                double stackedPercentageDenominator = 1;
                for (int i = 0; i < forDropLines.Count; i++)
                {
                    object[] svalue = (object[])forDropLines[i];
                    DataPoint pt = (DataPoint)svalue[0];
                    DrawShapeBars(dlChart, pt, chart, (float)svalue[1], sliceProportion, rateY, (float)svalue[2], (float)svalue[3], (double)svalue[4], ref stackedPercentageDenominator);
                }

                forDropLines.Clear();

                PositionDataLabels(dlChart, chart, slicedPts);

                slicedPts.Clear();
            }
        }
    }
}
