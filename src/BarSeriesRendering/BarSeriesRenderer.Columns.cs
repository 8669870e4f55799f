using System;
using System.Collections;
using System.Drawing;
using RenderTargets;
using Data2;
using ChartAxisModel;
using ruhKUAvXuIhl8SdWKAH;
using kf;
using AxisKind;
using Charting.Axes;
using SeriesModel;
using ChartAreaLayout;
using QPnO57SgJ41YUuLso4j;
using Utilities;
using DateAxisUnits;
using Resources2;
using ChartArea = ChartRenderModels.ChartModel;
using ChartSeriesLists;
using SeriesDataPoints;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using ChartDataPoints;
namespace BarSeriesRendering
{
    internal partial struct BarSeriesRenderer
    {
        /// <summary>
        /// 绘制堆积条形
        /// </summary>
        /// <param name="context">绘制上下文环境</param>
        /// <param name="chartArea">图表区域</param>
        /// <param name="max">刻度的最大值</param>
        /// <param name="categoryCount">当坐标轴互相平行时，分类的总个数</param>
        internal static void RenderClusteredBars(RenderContext context, ChartArea chartArea, double max, int categoryCount)
        {
            if (FeatureFlags.iew(10708))
            {
                ChartSeriesList seriesCol = chartArea.method_7();

                int serCount = seriesCol.Count;

                Axis2 yAxis = chartArea.method_9();
                Axis2 xAxis = chartArea.method_1();

                // Baseline where bar values of zero sit, placed by the share of the axis range
                // above zero. Example: MaxValue 100, MinValue -50 and cxn() 300 give 100/150*300 =
                // 200, so the baseline is 200 down from the top edge DuNYBLqfi() - cxn(), or 200
                // up from DuNYBLqfi() when the value axis is reversed.
                float y = 0;

                //在正负值分布时，设置Y轴对应的基线位置
                if (chartArea.method_9().IsPlotOrderReversed)
                    y = chartArea.method_13().GetBoxBottom() - (float)Math.Abs(yAxis.MaxValue / (float)(yAxis.MaxValue - yAxis.MinValue)) * chartArea.method_13().GetBoxHeight();
                else
                    y = chartArea.method_13().GetBoxBottom() - chartArea.method_13().GetBoxHeight() + (float)Math.Abs(yAxis.MaxValue / (float)(yAxis.MaxValue - yAxis.MinValue)) * chartArea.method_13().GetBoxHeight();

                //判断是否是数值轴
                if (xAxis.CategoryType == AxisCategoryType.TimeScale)
                {
                    // Date category axes are drawn by a separate method with the same stacking
                    // rules and return here.
                    RenderDateAxisBars(context, chartArea, y, max);
                    return;
                }

                ArrayList aryCol = new ArrayList();

                // Width of one category slot. Example: a width of 600 over 12 categories gives 50
                // per slot.
                float len = chartArea.method_13().GetBoxWidth() / categoryCount;

                float heightDelta = chartArea.method_13().ComputeBoxBarWidth(false, categoryCount, 1);

                float maxHeight = chartArea.method_13().GetBoxMargin();

                // Bar thickness is GapWidth percent of heightDelta. Example: heightDelta 20 and
                // GapWidth 150 give 30. Half of it is added to x below.
                float barWidth = heightDelta * chartArea.GapWidth / 100.0f;

                IList list = seriesCol.GetDataSeries();
                for (int i = 0; i < categoryCount; i++)
                {
                    int iPosition = i;

                    // Rotation above 180 mirrors the slot order, so i = 0 takes the last slot
                    // (categoryCount - 1).
                    if (chartArea.Rotation > 180)
                        iPosition = categoryCount - 1 - i;

                    float x = chartArea.method_13().GetBoxLeft() + len * iPosition + barWidth / 2.0f;

                    ArrayList tmpValues = new ArrayList();
                    for (int iseries = 0; iseries < list.Count; iseries++)
                    {
                        Series2 series = (Series2)list[iseries];

                        int colorIdx = series.cyd();
                        //列排列方式的集合
                        DataPointCollection vals = series.method_9();
                        //根据当前排列反序pos
                        int pos = iPosition;
                        // The slot reversal above and the category-axis reversal are independent.
                        // With both active, pos ends up equal to i again. pos selects the data
                        // point, while iPosition selects the screen slot.
                        if (xAxis.IsPlotOrderReversed)
                            pos = categoryCount - 1 - iPosition;

                        DataPoint val = vals.dSJN7OMu2(pos);
                        int idx = iseries;
                        if ((val != null) && !val.IsEmpty())
                        {
                            double sum = Utilities.MathHelper.c45xfdcPF(list, pos);

                            // A zero category total would divide by zero in the percent formula
                            // below, so that category's point is skipped for this series.
                            if (sum == 0)//如果总和为0
                                continue;

                            double ySrc = val.YValue;
                            double yAxisY = ySrc;

                            // Points are skipped when this returns false. It may also rewrite
                            // ySrc, which is why ySrc is passed by reference before the pixel
                            // positions are computed.
                            if (!Utilities.MathHelper.ZHq0kgJmR(ref ySrc, out yAxisY, list, idx, pos, yAxis, sum))
                            {
                                continue;
                            }

                            //计算出此点处的起始值Y
                            float yStartPointer = (float)ySrc * 100.0f / (float)sum / (float)(yAxis.MaxValue - yAxis.MinValue) * chartArea.method_13().GetBoxHeight();
                            float yEndPointer = (float)yAxisY * 100.0f / (float)sum / (float)(yAxis.MaxValue - yAxis.MinValue) * chartArea.method_13().GetBoxHeight();

                            float yBar;
                            if (yAxis.IsPlotOrderReversed)
                                yBar = y + (yEndPointer - yStartPointer);
                            else
                            {
                                // Screen y grows downward, so a normal axis moves the bar up by
                                // subtracting the length. Negating the start keeps yBar +
                                // yStartPointer at the far end of the segment in both
                                // orientations.
                                yBar = y - (yEndPointer - yStartPointer);
                                yStartPointer = -yStartPointer;
                            }

                            float yEndPointer1 = yBar + yStartPointer;

                            //判断边界值
                            if (yBar > chartArea.method_13().GetBoxBottom())
                                yBar = chartArea.method_13().GetBoxBottom();
                            if (yBar < chartArea.method_13().GetBoxBottom() - chartArea.method_13().GetBoxHeight())
                                yBar = chartArea.method_13().GetBoxBottom() - chartArea.method_13().GetBoxHeight();
                            if (yEndPointer1 > chartArea.method_13().GetBoxBottom())
                                yEndPointer1 = chartArea.method_13().GetBoxBottom();
                            if (yEndPointer1 < chartArea.method_13().GetBoxBottom() - chartArea.method_13().GetBoxHeight())
                                yEndPointer1 = chartArea.method_13().GetBoxBottom() - chartArea.method_13().GetBoxHeight();

                            // The length is recomputed from the clamped ends. Keeping the
                            // unclamped length here would push the far end back out of the band.
                            yStartPointer = yEndPointer1 - yBar;

                            object[] passValue = new object[]{
                                                                val,
                                                                x,
                                                                yBar,
                                                                yStartPointer,
                                                                yAxisY
                                                              };
                            // The element order in passValue is a contract with the unpacking loop
                            // below: DataPoint, float x, float yBar, float length, double yAxisY.
                            // The casts there unbox, so each element must keep exactly that type
                            // or the cast throws InvalidCastException.
                            SeriesRendering.BarSeriesDrawing.InsertOrdered(ySrc, passValue, aryCol, yAxis);
                            PointF location = SeriesRendering.BarSeriesDrawing.ComputeCenterLabelPoint(chartArea, x, heightDelta, maxHeight, yBar, yStartPointer);

                            // Layout [color index, data position, location] is what PositionDataLabels
                            // reads to place the data labels of this category.
                            object[] pos0Arr = new object[3];
                            pos0Arr[0] = colorIdx;
                            pos0Arr[1] = pos;
                            pos0Arr[2] = location;

                            tmpValues.Add(pos0Arr);
                        }
                    }

                    // scaleX starts at 1 for each category and is passed by reference, so every
                    // bar drawn for the same category shares and can update it.
                    double scaleX = 1;

                    for (int ival = 0; ival < aryCol.Count; ival++)
                    {
                        object[] passValue = (object[])aryCol[ival];

                        DataPoint val = (DataPoint)passValue[0];

                        SeriesRendering.BarSeriesDrawing.DrawShapeBars(context, val, chartArea, (float)passValue[1],
                            heightDelta, maxHeight,
                            (float)passValue[2],
                            (float)passValue[3],
                            (double)passValue[4],
                          ref scaleX);
                    }

                    // aryCol is filled per category and must be emptied here. Otherwise the bars
                    // of the previous category would be drawn again.
                    aryCol.Clear();

                    //给各个数据点设置位置索引
                    SeriesRendering.BarSeriesDrawing.PositionDataLabels(context, chartArea, tmpValues);
                    // Labels are recorded once per category, after every series of that category
                    // has been drawn.
                    tmpValues.Clear();
                }
            }
        }


        /// <summary>
        /// 绘制数值轴的堆积图，分类轴使用数值型数据
        /// </summary>
        private static void RenderDateAxisBars(RenderContext context, ChartArea chartArea, float middle, double max)
        {
            if (FeatureFlags.iew(10712))
                return;
            ChartSeriesList seriesCol = chartArea.method_7();

            int serCount = seriesCol.Count;

            Axis2 yAxis = chartArea.method_9();
            Axis2 xAxis = chartArea.method_1();

            ArrayList points = new ArrayList();

            // Axis bounds are truncated to int before the tick count is computed, so fractional
            // bounds lose their fraction.
            int scaledMax = (int)(xAxis.MaxValue);
            int scaledMin = (int)(xAxis.MinValue);

            DateAxisUnit scale = xAxis.BaseUnitScale;

            //获取刻度单位为bUnit的情况下刻度值的总个数
            int tickCount = (AxisRenderer.CountUnits(scale, scaledMax, scaledMin, chartArea.IsDate1904()) + 1);

            float len = chartArea.method_13().GetBoxWidth() / tickCount;

            float heightDelta = chartArea.method_13().ComputeBoxBarWidth(false, tickCount, 1);

            float maxHeight = chartArea.method_13().GetBoxMargin();

            float barWidth = heightDelta * chartArea.GapWidth / 100.0f;

            ArrayList aryTick = ChartAreaLayout.AxisLayoutHelper.ConvertToIntList(chartArea.method_7().GetPrimaryCategories(), chartArea.IsDate1904());

            int tickCount1 = aryTick.Count;

            for (int i = 0; i < tickCount1; i++)
            {
                int iPosition = i;

                if (chartArea.Rotation > 180)
                    iPosition = tickCount1 - 1 - i;

                // Tick values are parsed back from text. An entry that is not an integer string
                // throws FormatException.
                int value = int.Parse(aryTick[iPosition].ToString());
                value = AxisRenderer.AlignToUnit(scale, value, chartArea.IsDate1904());
                int iscale = AxisRenderer.CountUnits(scale, value, (int)xAxis.MinValue, chartArea.IsDate1904());

                // x comes from the tick's unit distance to MinValue, not from the loop index. Gaps
                // between dates therefore leave empty slots.
                float x1 = (float)(len * iscale);

                float x = chartArea.method_13().GetBoxLeft() + barWidth / 2.0f + x1;

                ArrayList tmpValues = new ArrayList();

                IList list = seriesCol.GetDataSeries();
                for (int iseries = 0; iseries < list.Count; iseries++)
                {
                    Series2 series = (Series2)list[iseries];

                    int colorIdx = series.cyd();
                    //列排列方式的集合
                    DataPointCollection vals = series.method_9();
                    //根据当前排列反序pos
                    int pos = iPosition;
                    if (xAxis.IsPlotOrderReversed)
                        pos = tickCount1 - 1 - iPosition;

                    DataPoint val = vals.dSJN7OMu2(pos);

                    int idx = iseries;

                    if ((val != null) && !val.IsEmpty())
                    {
                        double sum = Utilities.MathHelper.c45xfdcPF(list, pos);

                        if (sum == 0)//如果总和为0
                            continue;

                        double ySrc = val.YValue;
                        double yAxisY = ySrc;

                        if (!Utilities.MathHelper.ZHq0kgJmR(ref ySrc, out yAxisY, list, idx, pos, yAxis, sum))
                        {
                            continue;
                        }

                        //计算出此点处的起始值Y
                        float yStartPointer = (float)ySrc * 100.0f / (float)sum / (float)(yAxis.MaxValue - yAxis.MinValue) * chartArea.method_13().GetBoxHeight();
                        float yEndPointer = (float)yAxisY * 100.0f / (float)sum / (float)(yAxis.MaxValue - yAxis.MinValue) * chartArea.method_13().GetBoxHeight();

                        float yBar;
                        if (yAxis.IsPlotOrderReversed)
                            yBar = middle + (yEndPointer - yStartPointer);
                        else
                        {
                            yBar = middle - (yEndPointer - yStartPointer);
                            yStartPointer = -yStartPointer;
                        }

                        float yEndPointer1 = yBar + yStartPointer;
                        //判断边界值
                        if (yBar > chartArea.method_13().GetBoxBottom())
                            yBar = chartArea.method_13().GetBoxBottom();
                        if (yBar < chartArea.method_13().GetBoxBottom() - chartArea.method_13().GetBoxHeight())
                            yBar = chartArea.method_13().GetBoxBottom() - chartArea.method_13().GetBoxHeight();

                        if (yEndPointer1 > chartArea.method_13().GetBoxBottom())
                            yEndPointer1 = chartArea.method_13().GetBoxBottom();
                        if (yEndPointer1 < chartArea.method_13().GetBoxBottom() - chartArea.method_13().GetBoxHeight())
                            yEndPointer1 = chartArea.method_13().GetBoxBottom() - chartArea.method_13().GetBoxHeight();

                        yStartPointer = yEndPointer1 - yBar;

                        object[] passValue = new object[]{
                                                                val,
                                                                x,
                                                                yBar,
                                                                yStartPointer,
                                                                yAxisY
                                                              };
                        // tmpValues collects the draw requests for this tick only. points collects
                        // the label entries and is emptied after the labels are set.
                        SeriesRendering.BarSeriesDrawing.InsertOrdered(ySrc, passValue, tmpValues, yAxis);

                        PointF location = SeriesRendering.BarSeriesDrawing.ComputeCenterLabelPoint(chartArea, x, heightDelta, maxHeight, yBar, yStartPointer);

                        object[] pos0Arr = new object[3];
                        pos0Arr[0] = colorIdx;
                        pos0Arr[1] = pos;
                        pos0Arr[2] = location;

                        points.Add(pos0Arr);
                    }
                }

                // scaleX is reset for each tick and shared by reference among the bars at that
                // tick.
                double scaleX = 1;

                for (int ival = 0; ival < tmpValues.Count; ival++)
                {
                    object[] passValue = (object[])tmpValues[ival];

                    DataPoint val = (DataPoint)passValue[0];

                    SeriesRendering.BarSeriesDrawing.DrawShapeBars(context, val, chartArea, (float)passValue[1],
                        heightDelta, maxHeight,
                        (float)passValue[2],
                        (float)passValue[3],
                        (double)passValue[4],
                      ref scaleX);
                }

                // Cleared per tick so that each bar is drawn only once.
                tmpValues.Clear();

                //给各个数据点设置位置索引
                SeriesRendering.BarSeriesDrawing.PositionDataLabels(context, chartArea, points);
                points.Clear();
            }
        }

        /// <summary>
        /// 绘制圆柱图
        /// </summary>
        /// <param name="context">绘制上下文环境</param>
        /// <param name="chartArea">图表区域</param>
        /// <param name="max">刻度的最大值</param>
        /// <param name="middle">刻度的中间值，即绘制坐标轴的点</param>
        /// <param name="categoryCount">当坐标轴互相平行时，分类的总个数</param>
        internal static void RenderBars3D(RenderContext context, ChartArea chartArea, float middle, double max, int categoryCount)
        {
            if (FeatureFlags.iew(10716))
                return;
            ChartSeriesList seriesCol = chartArea.method_7();

            int serCount = seriesCol.Count;

            Axis2 yAxis = chartArea.method_9();
            Axis2 xAxis = chartArea.method_1();

            if (xAxis.CategoryType == AxisCategoryType.TimeScale)
            {
                // Date category axes use the tick-based 3D variant.
                RenderDateAxisBars3D(context, chartArea, middle, max);
                return;
            }
            //获取系列格间距
            float gap = (float)(chartArea.GapDepth / 100.0f);
            //获取系列厚度
            float width = (float)(chartArea.DepthPercent / 100.0f);
            //获取分类间距
            float gapWidth = chartArea.GapWidth / 100.0f;
            //获取每一个分类的大小
            ArrayList points = new ArrayList();

            float len = chartArea.method_13().GetBoxWidth() / categoryCount;

            //计算出其高度
            float height = len / (1.0f + gapWidth);

            //计算出其单元间隔
            float spaceLen = height * gapWidth;

            //计算出其单元的厚度
            float heightDelta = len * width / (1.0f + gap);

            IList list = seriesCol.GetDataSeries();

            //当为横平放置时，分类的x坐标即为固定坐标，顺时针方向时需将iColumn序号反序
            if ((chartArea.Rotation >= 0 && chartArea.Rotation < 90) || (chartArea.Rotation >= 180 && chartArea.Rotation < 270))
            {
                for (int iColumn = 0; iColumn < list.Count; iColumn++)
                {
                    // Series start from the last one. The 180–270 quadrant undoes that, and a
                    // reversed series axis flips the order once more. Two flips restore the order.
                    int iSel = list.Count - 1 - iColumn;

                    if ((chartArea.Rotation >= 180 && chartArea.Rotation < 270))
                        iSel = list.Count - 1 - iSel;

                    if (chartArea.method_11().IsPlotOrderReversed)
                        iSel = list.Count - 1 - iSel;

                    Series2 series = (Series2)list[iSel];

                    int seriesColorIdx = series.cyd();

                    DataPointCollection vals = series.method_9();

                    for (int i = 0; i < categoryCount; i++)
                    {
                        int iPosition = i;

                        // In the 180–270 quadrant the category slots are mirrored as well.
                        if ((chartArea.Rotation >= 180 && chartArea.Rotation < 270))
                            iPosition = categoryCount - 1 - iPosition;

                        //第i个分类开始绘制圆柱
                        float x = (float)(len * iPosition + spaceLen / 2);

                        //加上偏移
                        x = chartArea.method_13().GetBoxLeft() + x;

                        int iDataPosition = iPosition;
                        if (xAxis.IsPlotOrderReversed)
                            iDataPosition = categoryCount - 1 - iPosition;

                        DataPoint sVal = vals.dSJN7OMu2(iDataPosition);

                        if ((sVal != null) && !sVal.IsEmpty())
                        {
                            double len1 = yAxis.ToAxisValue(sVal.YValue);
                            //单元实际大小
                            float widthDelta = (float)Utilities.MathHelper.ldu6532wl(max, len1) / (float)(yAxis.MaxValue - yAxis.MinValue) * chartArea.method_13().GetBoxHeight();

                            // A reversed value axis grows bars the other way, so the signed length
                            // flips.
                            if (yAxis.IsPlotOrderReversed)
                                widthDelta = -widthDelta;

                            SeriesRendering.BarSeriesDrawing.RenderBarShapes(context, sVal, chartArea, middle, widthDelta,
                                x, height, heightDelta, seriesColorIdx + 1, list.Count);

                            // bNegative records the growth direction from the signed length. It is
                            // stored with the label entry so the label can sit on the correct end.
                            bool bNegative = false;
                            //判断是正方向增长还是负方向增长
                            if (Utilities.MathHelper.ldu6532wl(widthDelta, 0) < 0)
                                bNegative = true;
                            else
                                bNegative = false;

                            PointF location = SeriesRendering.BarSeriesDrawing.ComputeBarLabelPoint(chartArea, middle, widthDelta, x, height, heightDelta, seriesColorIdx + 1, list.Count);

                            // Labels are recorded one bar at a time: the list is emptied and holds
                            // a single four-element entry [color index, data position, location,
                            // bNegative].
                            points.Clear();

                            object[] pos0Arr = new object[4];
                            pos0Arr[0] = seriesColorIdx;
                            pos0Arr[1] = iDataPosition;
                            pos0Arr[2] = location;
                            pos0Arr[3] = bNegative;

                            points.Add(pos0Arr);

                            SeriesRendering.BarSeriesDrawing.PositionDataLabels(context, chartArea, points);
                        }
                    }
                }

                return;
            }

            if ((chartArea.Rotation >= 90 && chartArea.Rotation < 180) || (chartArea.Rotation >= 270 && chartArea.Rotation < 360))
            {
                for (int i = 0; i < categoryCount; i++)
                {
                    int iPosition = i;

                    // In the 270–360 quadrant both the category order and the series order are
                    // mirrored.
                    if ((chartArea.Rotation >= 270 && chartArea.Rotation < 360))
                        iPosition = categoryCount - 1 - iPosition;

                    for (int iColumnP = 0; iColumnP < list.Count; iColumnP++)
                    {
                        int iColumn = iColumnP;

                        if ((chartArea.Rotation >= 270 && chartArea.Rotation < 360))
                            iColumn = list.Count - 1 - iColumn;

                        // A reversed series axis flips the series order after the quadrant flip.
                        // When both apply, the original order is restored.
                        if (chartArea.method_11().IsPlotOrderReversed)
                            iColumn = list.Count - 1 - iColumn;


                        Series2 series = (Series2)list[iColumn];

                        int seriesColorIdx = series.cyd();

                        //第i个分类开始绘制圆柱
                        float x = (float)(len * iPosition + spaceLen / 2);
                        x = chartArea.method_13().GetBoxLeft() + x;

                        //列排列方式的集合
                        DataPointCollection vals = series.method_9();

                        //根据当前排列反序i2
                        int i2 = iPosition;
                        if (xAxis.IsPlotOrderReversed)
                            i2 = categoryCount - 1 - iPosition;

                        DataPoint sVal = vals.dSJN7OMu2(i2);

                        if ((sVal != null) && !sVal.IsEmpty())
                        {
                            double len1 = yAxis.ToAxisValue(sVal.YValue);
                            //单元实际大小
                            float widthDelta = (float)Utilities.MathHelper.ldu6532wl(max, len1) / (float)(yAxis.MaxValue - yAxis.MinValue) * chartArea.method_13().GetBoxHeight();

                            if (yAxis.IsPlotOrderReversed)
                                widthDelta = -widthDelta;

                            SeriesRendering.BarSeriesDrawing.RenderBarShapes(context, sVal, chartArea, middle, widthDelta,
                                x, height, heightDelta, seriesColorIdx + 1, list.Count);

                            bool bNegative = false;
                            //判断是正方向增长还是负方向增长
                            if (Utilities.MathHelper.ldu6532wl(widthDelta, 0) < 0)
                                bNegative = true;
                            else
                                bNegative = false;

                            //记录位置信息，为数据标志提供信息
                            PointF location = SeriesRendering.BarSeriesDrawing.ComputeBarLabelPoint(chartArea, middle, widthDelta, x, height, heightDelta, seriesColorIdx + 1, list.Count);

                            points.Clear();

                            object[] pos0Arr = new object[4];
                            pos0Arr[0] = seriesColorIdx;
                            pos0Arr[1] = i2;
                            pos0Arr[2] = location;
                            pos0Arr[3] = bNegative;

                            points.Add(pos0Arr);
                            SeriesRendering.BarSeriesDrawing.PositionDataLabels(context, chartArea, points);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘制数值轴的圆柱图，分类轴使用数值型数据
        /// </summary>
        private static void RenderDateAxisBars3D(RenderContext context, ChartArea chartArea, float middle, double max)
        {
            if (FeatureFlags.iew(10720))
                return;

            ChartSeriesList seriesCol = chartArea.method_7();

            int serCount = seriesCol.Count;

            Axis2 yAxis = chartArea.method_9();
            Axis2 xAxis = chartArea.method_1();

            //获取系列格间距
            float gap = (float)(chartArea.GapDepth / 100.0f);
            //获取系列厚度
            float width = (float)(chartArea.DepthPercent / 100.0f);
            //获取分类间距
            float gapWidth = chartArea.GapWidth / 100.0f;

            ArrayList points = new ArrayList();

            int maxScale = (int)xAxis.MaxValue;
            int minScale = (int)xAxis.MinValue;
            DateAxisUnit scale = xAxis.BaseUnitScale;
            //获取以bUnit为刻度单位的情况下刻度标的总个数
            int tickCount = (AxisRenderer.CountUnits(scale, maxScale, minScale, chartArea.IsDate1904()) + 1);

            float len = chartArea.method_13().GetBoxWidth() / tickCount;

            //计算出其高度
            float height = len / (1.0f + gapWidth);

            //计算出其单元间隔
            float spaceLen = height * gapWidth;

            //计算出其单元的厚度
            float heightDelta = len * width / (1.0f + gap);

            IList list = seriesCol.GetDataSeries();

            ArrayList tickList = ChartAreaLayout.AxisLayoutHelper.ConvertToIntList(chartArea.method_7().GetPrimaryCategories(), chartArea.IsDate1904());

            int tickCount1 = tickList.Count;

            //当为横平放置时，分类的x坐标即为固定坐标，顺时针方向时需将iColumn序号反序
            if ((chartArea.Rotation >= 0 && chartArea.Rotation < 90) || (chartArea.Rotation >= 180 && chartArea.Rotation < 270))
            {
                for (int iColumn = 0; iColumn < list.Count; iColumn++)
                {
                    int iSel = list.Count - 1 - iColumn;

                    if ((chartArea.Rotation >= 180 && chartArea.Rotation < 270))
                        iSel = list.Count - 1 - iSel;

                    if (chartArea.method_11().IsPlotOrderReversed)
                        iSel = list.Count - 1 - iSel;

                    Series2 series = (Series2)list[iSel];

                    int seriesColorIdx = series.cyd();

                    DataPointCollection vals = series.method_9();

                    for (int i = 0; i < tickCount1; i++)
                    {
                        int iPosition = i;

                        if ((chartArea.Rotation >= 180 && chartArea.Rotation < 270))
                            iPosition = tickCount1 - 1 - iPosition;

                        // Tick values are parsed from text. A non-integer entry throws
                        // FormatException.
                        int value = int.Parse(tickList[iPosition].ToString());

                        value = AxisRenderer.AlignToUnit(scale, value, chartArea.IsDate1904());
                        // The slot comes from the tick's unit distance to the axis minimum, so
                        // empty dates keep their space.
                        int iscale = AxisRenderer.CountUnits(scale, value, (int)xAxis.MinValue, chartArea.IsDate1904());

                        //第i个分类开始绘制圆柱
                        float x1 = (float)(len * iscale);

                        float x = chartArea.method_13().GetBoxLeft() + x1 + spaceLen / 2;

                        int iDataPosition = iPosition;
                        if (xAxis.IsPlotOrderReversed)
                            iDataPosition = tickCount1 - 1 - iPosition;

                        DataPoint sVal = vals.dSJN7OMu2(iDataPosition);

                        if ((sVal != null) && !sVal.IsEmpty())
                        {
                            double len1 = yAxis.ToAxisValue(sVal.YValue);
                            //单元实际大小
                            float widthDelta = (float)Utilities.MathHelper.ldu6532wl(max, len1) / (float)(yAxis.MaxValue - yAxis.MinValue) * chartArea.method_13().GetBoxHeight();

                            if (yAxis.IsPlotOrderReversed)
                                widthDelta = -widthDelta;

                            SeriesRendering.BarSeriesDrawing.RenderBarShapes(context, sVal, chartArea, middle, widthDelta, x, height, heightDelta, seriesColorIdx + 1, list.Count);

                            bool bNegative = false;
                            //判断是正方向增长还是负方向增长
                            if (Utilities.MathHelper.ldu6532wl(widthDelta, 0) < 0)
                                bNegative = true;
                            else
                                bNegative = false;

                            PointF location = SeriesRendering.BarSeriesDrawing.ComputeBarLabelPoint(chartArea, middle, widthDelta, x, height, heightDelta, seriesColorIdx + 1, list.Count);

                            points.Clear();

                            object[] pos0Arr = new object[4];
                            pos0Arr[0] = seriesColorIdx;
                            pos0Arr[1] = iDataPosition;
                            pos0Arr[2] = location;
                            pos0Arr[3] = bNegative;

                            points.Add(pos0Arr);

                            SeriesRendering.BarSeriesDrawing.PositionDataLabels(context, chartArea, points);
                        }
                    }
                }

                return;
            }

            if ((chartArea.Rotation >= 90 && chartArea.Rotation < 180) || (chartArea.Rotation >= 270 && chartArea.Rotation < 360))
            {
                for (int i = 0; i < tickCount1; i++)
                {
                    int iPosition = i;

                    if ((chartArea.Rotation >= 270 && chartArea.Rotation < 360))
                        iPosition = tickCount1 - 1 - iPosition;

                    int value = int.Parse(tickList[iPosition].ToString());

                    value = AxisRenderer.AlignToUnit(scale, value, chartArea.IsDate1904());
                    // Slot x is computed once per tick and shared by every series drawn at that
                    // tick.
                    int iscale = AxisRenderer.CountUnits(scale, value, (int)xAxis.MinValue, chartArea.IsDate1904());
                    //第i个分类开始绘制圆柱
                    float x1 = (float)(len * iscale);
                    float x = chartArea.method_13().GetBoxLeft() + x1 + spaceLen / 2;

                    for (int iColumnP = 0; iColumnP < list.Count; iColumnP++)
                    {
                        int iColumn = iColumnP;

                        if ((chartArea.Rotation >= 270 && chartArea.Rotation < 360))
                            iColumn = list.Count - 1 - iColumn;

                        if (chartArea.method_11().IsPlotOrderReversed)
                            iColumn = list.Count - 1 - iColumn;

                        Series2 series = (Series2)list[iColumn];

                        int seriesColorIdx = series.cyd();

                        //列排列方式的集合
                        DataPointCollection vals = series.method_9();

                        //根据当前排列反序i2
                        int i2 = iPosition;
                        if (xAxis.IsPlotOrderReversed)
                            i2 = tickCount1 - 1 - iPosition;

                        DataPoint sVal = vals.dSJN7OMu2(i2);

                        if ((sVal != null) && !sVal.IsEmpty())
                        {
                            double len1 = yAxis.ToAxisValue(sVal.YValue);
                            //单元实际大小
                            float widthDelta = (float)Utilities.MathHelper.ldu6532wl(max, len1) / (float)(yAxis.MaxValue - yAxis.MinValue) * chartArea.method_13().GetBoxHeight();

                            if (yAxis.IsPlotOrderReversed)
                                widthDelta = -widthDelta;

                            SeriesRendering.BarSeriesDrawing.RenderBarShapes(context, sVal, chartArea, middle, widthDelta, x, height, heightDelta, seriesColorIdx + 1, list.Count);

                            bool bNegative = false;
                            //判断是正方向增长还是负方向增长
                            if (Utilities.MathHelper.ldu6532wl(widthDelta, 0) < 0)
                                bNegative = true;
                            else
                                bNegative = false;

                            //记录位置信息，为数据标志提供信息
                            PointF location = SeriesRendering.BarSeriesDrawing.ComputeBarLabelPoint(chartArea, middle, widthDelta, x, height, heightDelta, seriesColorIdx + 1, list.Count);

                            points.Clear();

                            object[] pos0Arr = new object[4];
                            pos0Arr[0] = seriesColorIdx;
                            pos0Arr[1] = i2;
                            pos0Arr[2] = location;
                            pos0Arr[3] = bNegative;

                            points.Add(pos0Arr);

                            SeriesRendering.BarSeriesDrawing.PositionDataLabels(context, chartArea, points);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘制面积图
        /// </summary>
        /// <param name="context">绘制环境</param>
        /// <param name="chartArea">图表区域</param>
        /// <param name="max">刻度的最大值</param>
        /// <param name="middle">非堆积面积图时绘制刻度的位置</param>
        /// <param name="categoryCount">拥有分类的总个数</param>
        internal static void RenderLineMarkers(RenderContext context, ChartArea chartArea, float middle, double max, int categoryCount)
        {
            if (FeatureFlags.iew(10724))
                return;
            ChartSeriesList seriesCol = chartArea.method_7();

            int column = seriesCol.Count;

            Axis2 yAxis = chartArea.method_9();
            Axis2 xAxis = chartArea.method_1();

            if (xAxis.CategoryType == AxisCategoryType.TimeScale)
            {
                // Date category axes are handled by the 3-D line layout of the other copy.
                SeriesRendering.BarSeriesDrawing.LayoutBars(context, chartArea, middle, max);
                return;
            }

            //获取系列格间距
            float gap = chartArea.GapDepth / 100.0f;
            //获取系列厚度
            float width = chartArea.DepthPercent / 100.0f;

            ArrayList points = new ArrayList();
            // A logarithmic axis is mapped through ToLogValue() for both bounds and for max, so the pixel
            // scale below works in the converted space.
            double oScale = yAxis.IsLogarithmic ? yAxis.ToLogValue(yAxis.MaxValue) : yAxis.MaxValue;
            double tScale = yAxis.IsLogarithmic ? yAxis.ToLogValue(yAxis.MinValue) : yAxis.MinValue;
            max = yAxis.IsLogarithmic ? yAxis.ToLogValue(max) : max;

            int tickCount = 0;

            // With the axis between categories, or a data table shown, each category gets a full
            // slot and its point sits in the middle. Otherwise the points lie on the slot edges.
            bool bBetweenCategories = (xAxis.AxisBetweenCategories || chartArea.IsDataTableShown);

            if (bBetweenCategories)
                tickCount = categoryCount;
            else
            {

                // Edge-placed points need one interval fewer than there are categories. Example: 5
                // categories give 4 intervals. A single category would give 0 and divide by zero,
                // so it is raised to 1.
                tickCount = categoryCount - 1;

                if (tickCount == 0)
                    tickCount = 1;
            }

            // Slot width. Example: a width of 400 with 4 intervals gives 100.
            float len = chartArea.method_13().GetBoxWidth() / tickCount;

            //计算出其单元的厚度
            float heightDelta = len * width / (1.0f + gap);

            ArrayList aryTick = new ArrayList();

            IList list = seriesCol.GetDataSeries();

            //为横平放置或垂直放置且是顺时针摆放时需要反序
            if ((chartArea.Rotation >= 0 && chartArea.Rotation < 90) || (chartArea.Rotation >= 180 && chartArea.Rotation < 270))
            {
                for (int iColumn = 0; iColumn < list.Count; iColumn++)
                {
                    int iSel = list.Count - 1 - iColumn;

                    if ((chartArea.Rotation >= 180 && chartArea.Rotation < 270))
                        iSel = list.Count - 1 - iSel;

                    if (chartArea.method_11().IsPlotOrderReversed)
                        iSel = list.Count - 1 - iSel;

                    Series2 series = (Series2)list[iSel];

                    int seriesColorIdx = series.cyd();

                    DataPointCollection vals = series.method_9();

                    for (int i = 0; i < categoryCount; i++)
                    {
                        int iPosition = i;

                        if ((chartArea.Rotation >= 180 && chartArea.Rotation < 270))
                            iPosition = categoryCount - 1 - iPosition;

                        float x = (float)(len * iPosition);

                        //加上偏移
                        x = chartArea.method_13().GetBoxLeft() + x;

                        // The half-slot shift centres the point in its slot when points sit
                        // between the ticks.
                        if (bBetweenCategories)
                            x += len / 2;

                        //列排列方式的集合
                        DataPointCollection tmpVals;

                        //根据当前排列进行反序i2
                        int i2 = iPosition;
                        if (xAxis.IsPlotOrderReversed)
                            i2 = categoryCount - 1 - iPosition;

                        tmpVals = vals;

                        DataPoint sVal = tmpVals.dSJN7OMu2(i2);

                        if ((sVal != null) && !sVal.IsEmpty())
                        {
                            double len1 = yAxis.ToAxisValue(sVal.YValue);
                            //单元实际大小
                            float widthDelta = (float)(max - len1) / (float)(oScale - tScale) * chartArea.method_13().GetBoxHeight();

                            if (yAxis.IsPlotOrderReversed)
                                widthDelta = -widthDelta;

                            int metaIdx = 0;
                            // The rotation decides which point of the returned array is used as
                            // the label anchor: index 1 for 90 up to 270, otherwise index 0.
                            if (chartArea.Rotation >= 90 && chartArea.Rotation < 270)
                                metaIdx = 1;

                            // Pair [DataPoint, points returned by ComputeSegmentPoints] that DrawLineRibbons reads
                            // when drawing the area.
                            object[] pointLoc = new object[2];
                            pointLoc[0] = sVal;
                            pointLoc[1] = SeriesRendering.BarSeriesDrawing.ComputeSegmentPoints(context, chartArea, middle, widthDelta, x, heightDelta, seriesColorIdx + 1, list.Count);

                            aryTick.Add(pointLoc);

                            object[] pos1Arr = new object[3];
                            pos1Arr[0] = seriesColorIdx;
                            pos1Arr[1] = i2;
                            pos1Arr[2] = ((PointF[])pointLoc[1])[metaIdx];//位置

                            points.Add(pos1Arr);
                        }
                        else
                            aryTick.Add(null);
                    }

                    // The area is drawn once per series, from all its collected points, and then
                    // the list is emptied for the next series.
                    SeriesRendering.BarSeriesDrawing.DrawLineRibbons(context, chartArea, aryTick);
                    aryTick.Clear();

                    // Labels are recorded per series after its area is drawn, then the list is
                    // emptied.
                    SeriesRendering.BarSeriesDrawing.PositionDataLabels(context, chartArea, points);
                    points.Clear();
                }
                return;
            }

            //判断是否需要反序
            if ((chartArea.Rotation >= 90 && chartArea.Rotation < 180) || (chartArea.Rotation >= 270 && chartArea.Rotation < 360))
            {
                for (int iColumnP = 0; iColumnP < list.Count; iColumnP++)
                {
                    int iColumn = iColumnP;

                    // In the 270–360 quadrant the series order is mirrored. A reversed series axis
                    // flips it again.
                    if ((chartArea.Rotation >= 270 && chartArea.Rotation < 360))
                        iColumn = list.Count - 1 - iColumn;

                    if (chartArea.method_11().IsPlotOrderReversed)
                        iColumn = list.Count - 1 - iColumn;

                    Series2 series = (Series2)list[iColumn];

                    int seriesColorIdx = series.cyd();

                    DataPointCollection vals = series.method_9();

                    for (int i = 0; i < categoryCount; i++)
                    {
                        int iPosition = i;

                        // In the 270–360 quadrant the category order is mirrored as well.
                        if ((chartArea.Rotation >= 270 && chartArea.Rotation < 360))
                            iPosition = categoryCount - 1 - iPosition;

                        float x = (float)(len * iPosition);

                        //加上偏移
                        x = chartArea.method_13().GetBoxLeft() + x;

                        if (bBetweenCategories)
                            x += len / 2;

                        //列排列方式的集合
                        DataPointCollection tmpVals;

                        //根据当前排列进行反序i2
                        int i2 = iPosition;
                        if (xAxis.IsPlotOrderReversed)
                            i2 = categoryCount - 1 - iPosition;

                        tmpVals = vals;

                        DataPoint sVal = tmpVals.dSJN7OMu2(i2);

                        if ((sVal != null) && !sVal.IsEmpty())
                        {
                            double len1 = yAxis.ToAxisValue(sVal.YValue);
                            //单元实际大小
                            float widthDelta = (float)(max - len1) / (float)(oScale - tScale) * chartArea.method_13().GetBoxHeight();

                            if (yAxis.IsPlotOrderReversed)
                                widthDelta = -widthDelta;

                            int metaIdx = 0;
                            if (chartArea.Rotation >= 90 && chartArea.Rotation < 270)
                                metaIdx = 1;

                            object[] pointLoc = new object[2];
                            pointLoc[0] = sVal;
                            pointLoc[1] = SeriesRendering.BarSeriesDrawing.ComputeSegmentPoints(context, chartArea, middle, widthDelta, x, heightDelta, seriesColorIdx + 1, list.Count);

                            aryTick.Add(pointLoc);

                            object[] pos1Arr = new object[3];
                            pos1Arr[0] = seriesColorIdx;
                            pos1Arr[1] = i2;
                            pos1Arr[2] = ((PointF[])pointLoc[1])[metaIdx];//位置

                            points.Add(pos1Arr);
                        }
                        else
                            aryTick.Add(null);
                    }

                    // The area is drawn once per series from the collected points.
                    SeriesRendering.BarSeriesDrawing.DrawLineRibbons(context, chartArea, aryTick);
                    aryTick.Clear();

                    // Labels for the series are recorded after its area is drawn.
                    SeriesRendering.BarSeriesDrawing.PositionDataLabels(context, chartArea, points);
                    points.Clear();
                }
            }
        }
    }
}
