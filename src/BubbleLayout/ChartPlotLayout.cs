using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartEnums;
using Charting.Axes;
using ChartAxisModel;
using Data2;
using RenderTargets;
using SeriesModel;
using Utilities;
using ChartArea = ChartRenderModels.ChartModel;
using Charting.BubbleSizing;
using ChartSeriesLists;
using SeriesDataPoints;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using SeriesErrorBars;
using SeriesAxisGroups;
using ChartDataPoints;
namespace BubbleLayout
{
    #region 内部使用的结构体
    internal struct ChartPlotLayout
    {
        #region 绘制气泡及误差线，并返回气泡位置
        /// <summary>
        /// Draws every bubble of one series with its X and Y error bars and returns one entry per
        /// bubble actually drawn. Only the first BaseCount points are visited. Points that are
        /// null, flagged by either check, or outside the axis ranges are skipped and get no entry.
        /// </summary>
        internal static ArrayList LayoutPointLabels(RenderContext chart, Series2 serie
            , System.Drawing.Rectangle area, float YLineHeight, double YMaxTemp, int BaseCount)
        {
            // The graphics state captured here is restored just before returning, so whatever the
            // next two calls change stays local to this series.
            GraphicsState state = chart.SaveState();
            chart.GetClipBounds();
            chart.SetClip(area);
            ChartArea chartArea = serie.G9n8NNPJQ();
            AxisGroup axisGroup = serie.method_20();
            Axis2 xAxis;
            Axis2 yAxis;
            if (axisGroup == AxisGroup.Primary)
            {
                xAxis = chartArea.method_1();
                yAxis = chartArea.method_9();
            }
            else
            {
                xAxis = chartArea.method_2();
                yAxis = chartArea.method_10();
            }
            ChartSeriesList seriesCollection = chartArea.method_7();
            // On logarithmic axes the bounds and YMaxTemp go through ToLogValue before any arithmetic, so
            // every distance below is measured in the same transformed space.
            double yMin = yAxis.IsLogarithmic ? yAxis.ToLogValue(yAxis.MinValue) : yAxis.MinValue;
            double yMax = yAxis.IsLogarithmic ? yAxis.ToLogValue(yAxis.MaxValue) : yAxis.MaxValue;
            YMaxTemp = yAxis.IsLogarithmic ? yAxis.ToLogValue(YMaxTemp) : YMaxTemp;
            double xMin = xAxis.IsLogarithmic ? xAxis.ToLogValue(xAxis.MinValue) : xAxis.MinValue;
            double xMax = xAxis.IsLogarithmic ? xAxis.ToLogValue(xAxis.MaxValue) : xAxis.MaxValue;
            ArrayList positions = new ArrayList();
            // Pixels per X axis unit. For example, a 400 px wide area with X from 0 to 100 gives 4
            // px per unit.
            double xUnit = area.Width / (xMax - xMin);
            // The maximum is taken over every bubble series in the chart area, not just this one,
            // so equal bubble values get equal sizes across series.
            double maxBubbleValue = MaxBubbleValue(seriesCollection, yMin, yMax, xMin, xMax);
            int seriesIndex = serie.cyd();
            DataPointCollection pointCollection = serie.method_9();
            for (int i2 = 0; i2 < BaseCount; i2++)
            {
                DataPoint p = pointCollection.dSJN7OMu2(i2);
                if (p == null || p.IsEmpty() || p.IsXValueMissing())
                    continue;
                // Points outside the axis range are dropped rather than clipped, so a bubble is
                // never drawn centred beyond the plot edge.
                if (p.YValue > yAxis.MaxValue || p.YValue < yAxis.MinValue || p.XValue > xAxis.MaxValue || p.XValue < xAxis.MinValue)
                    continue;

                // Pixel offset from the left edge. When the axis is reversed it is measured back
                // from the right edge instead.
                double dw = (float)xUnit * ((xAxis.IsLogarithmic ? xAxis.ToLogValue(p.XValue) : p.XValue) - xMin);
                if (xAxis.IsPlotOrderReversed)
                    dw = (area.X + area.Width) - dw;
                else
                    dw = area.X + dw;

                double dx = YLineHeight;
                // The vertical offset is measured from YMaxTemp, not from yMin, and YLineHeight is
                // the pixel row that corresponds to it.
                double dy = ((yAxis.IsLogarithmic ? yAxis.ToLogValue(p.YValue) : p.YValue) - YMaxTemp) / (yMax - yMin) * area.Height;
                SeriesErrorBar xErrorBar = serie.GetXErrorBar();
                System.Drawing.PointF center = new System.Drawing.PointF((float)(dw), YLineHeight);

                double minusValue = 0;
                double plusValue = 0;
                float minusLength = 0;
                float plusLength = 0;
                if (xErrorBar != null)
                {
                    switch (xErrorBar.Type)
                    {
                        case ErrorBarKinds.ErrorBarKind.Pixel:
                            // In this mode each point reads its own entry. Points beyond the end
                            // of the minus or plus list get a zero-length arm.
                            double value = xErrorBar.MinusValue.Count > i2 ? xErrorBar.dbe(xErrorBar.MinusValue[i2]) : 0;
                            minusValue = value;
                            value = xErrorBar.PlusValue.Count > i2 ? xErrorBar.dbe(xErrorBar.PlusValue[i2]) : 0;
                            plusValue = value;
                            break;
                        case ErrorBarKinds.ErrorBarKind.Fixed:
                            minusValue = xErrorBar.Amount;
                            plusValue = minusValue;
                            break;
                        case ErrorBarKinds.ErrorBarKind.Percent:
                            // Percent bars scale with the magnitude of X, so negative values still
                            // give a positive length.
                            minusValue = xErrorBar.Amount * Math.Abs(p.XValue) / 100;
                            plusValue = minusValue;
                            break;
                    }
                    // Converts the error amounts from axis units into pixels, using the same scale
                    // as the point position.
                    minusLength = (float)(minusValue / (xMax - xMin) * area.Width);
                    plusLength = (float)(plusValue / (xMax - xMin) * area.Width);
                }
                // The Y shift depends on the direction of the Y axis: upward when normal,
                // downward when reversed.
                if (yAxis.IsPlotOrderReversed == false)
                    center.Y = center.Y - (float)dy;
                else
                    center.Y = center.Y + (float)dy;
                if (xErrorBar != null)
                    xErrorBar.dbd(center, minusLength, plusLength);

                SeriesErrorBar yErrorBar = serie.method_3();
                minusValue = 0;
                plusValue = 0;
                minusLength = 0;
                plusLength = 0;
                if (yErrorBar != null)
                {
                    switch (yErrorBar.Type)
                    {
                        case ErrorBarKinds.ErrorBarKind.Pixel:
                            double value = yErrorBar.MinusValue.Count > i2 ?
                                yErrorBar.dbe(yErrorBar.MinusValue[i2]) : 0;
                            minusValue = value;
                            value = yErrorBar.PlusValue.Count > i2 ?
                                yErrorBar.dbe(yErrorBar.PlusValue[i2]) : 0;
                            plusValue = value;
                            break;
                        case ErrorBarKinds.ErrorBarKind.Fixed:
                            minusValue = yErrorBar.Amount;
                            plusValue = minusValue;
                            break;
                        case ErrorBarKinds.ErrorBarKind.Percent:
                            minusValue = yErrorBar.Amount * Math.Abs(p.YValue) / 100;
                            plusValue = minusValue;
                            break;
                    }
                    // Y error lengths are converted with the area height, mirroring the X
                    // conversion above.
                    minusLength = (float)minusValue / (float)(yMax - yMin) * area.Height;
                    plusLength = (float)plusValue / (float)(yMax - yMin) * area.Height;
                }
                if (yErrorBar != null)
                    yErrorBar.dbd(center, minusLength, plusLength);

                // Same direction rule as the error bar centre, so the bubble and its bars share
                // one centre.
                if (yAxis.IsPlotOrderReversed == false)
                    dx -= dy;
                else
                    dx += dy;

                PointF ptDraw = new System.Drawing.PointF((float)dw, (float)dx);
                float bubbleWidth = 0;
                // The bubble unit comes from the plot area, so bubble sizes follow the size of the
                // area rather than the axis values.
                if (DrawBubble(chart, ptDraw, serie, p, maxBubbleValue, (int)ComputeRectBubbleUnit(area), ref bubbleWidth))
                {
                    // Entry layout: series index, point index, pixel centre, X axis.
                    object[] info = new object[4];
                    info[0] = seriesIndex;
                    info[1] = i2;
                    info[2] = ptDraw;
                    info[3] = xAxis;
                    // The drawn width is stored on the point for later use.
                    p.jmaDj2PpU = bubbleWidth;
                    positions.Add(info);
                }
            }
            chart.RestoreState(state);

            return positions;
        }
        /// <summary>
        /// Returns false, draws nothing and leaves rect unchanged when the size is zero, or when it
        /// is negative and negative bubbles are hidden.
        /// </summary>
        private static bool DrawBubble(RenderContext chart, PointF ptDraw, Series2 serie, DataPoint p, double maxBubbleSize, int bubbleUnit, ref float rect)
        {
            double bubble;
            // BubbleScale is a percentage, so 100 leaves sizes unchanged.
            float bubbleScale = serie.BubbleScale / 100f;
            BubbleSizeMode sizeRep = serie.SizeRepresents;
            bool showNegativeBubbles = serie.ShowNegativeBubbles;

            bubble = p.GetBubbleSize();

            if (bubble == 0) return false;
            if (showNegativeBubbles)
                bubble = Math.Abs(bubble);
            else if (bubble < 0) return false;
            double b = 0;

            //两种代表大小的方法：面积或者宽度
            if (sizeRep == 0)
            {
                // Area mode: the radius is bubbleUnit * sqrt(value / max). With unit 30, max 100
                // and value 25 the radius is 15, so the largest bubble has radius 30.
                b = (Math.PI * Math.Pow(bubbleUnit, 2)) / maxBubbleSize;
                bubble = Math.Sqrt((bubble * b) / Math.PI);
            }
            else
            {
                // Width mode: the radius is value * bubbleUnit / max. With unit 30, max 100 and
                // value 25 the radius is 7.5.
                b = (2 * bubbleUnit) / maxBubbleSize;
                bubble = bubble * b / 2;
            }
            bubble = bubble * bubbleScale;
            RectangleF rectangle = new RectangleF(ptDraw.X - (float)bubble, ptDraw.Y - (float)bubble, (float)MathHelper.T9psCURnb(2f * (float)bubble), (float)MathHelper.T9psCURnb(2f * (float)bubble));
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(rectangle);
            if (p.method_3().Formatting != 0)
            {
                // The raw size is re-read here, so bubbles shown through Math.Abs for negative
                // values get a white fill instead of the point's fill.
                if (p.GetBubbleSize() > 0)
                    p.method_3().AddPath(path);
                else
                {
                    chart.FillEllipse(new SolidBrush(Color.White), rectangle);
                }
            }
            p.method_4().xL6MwJ0e0(path);

            // The full diameter is reported, after BubbleScale has been applied.
            rect = rectangle.Width;
            return true;
        }
        /// <summary>
        /// Largest bubble size over all bubble and 3D bubble series. When a series shows negative
        /// bubbles its magnitudes count. Otherwise negative values never raise the result, which
        /// starts at zero.
        /// </summary>
        private static double MaxBubbleValue(ChartSeriesList seriesCollection, double yMin, double yMax, double xMin, double xMax)
        {
            double maxValue = 0;
            for (int j = 0; j < seriesCollection.Count; j++)
            {
                Series2 series = seriesCollection.GetSeries(j);
                bool showNegativeBubbles = series.ShowNegativeBubbles;
                if (series.Type != ChartType2.Bubble && series.Type != ChartType2.Bubble3D)
                    continue;
                DataPointCollection pointCollection = series.method_9();

                for (int k = 0; k < pointCollection.Count; k++)
                {
                    DataPoint p = pointCollection.dSJN7OMu2(k);
                    if (p != null && p.IsEmpty() == false)
                    {
                        double value = p.GetBubbleSize();
                        if (showNegativeBubbles)
                            value = Math.Abs(value);
                        if (maxValue < value)
                            maxValue = value;
                    }
                }
            }
            return maxValue;
        }

        internal static float ComputeRectBubbleUnit(System.Drawing.Rectangle SeriesArea)
        {
            System.Drawing.RectangleF SeriesAreaF = new System.Drawing.RectangleF(
                (float)SeriesArea.X,
                (float)SeriesArea.Y,
                (float)SeriesArea.Width,
                (float)SeriesArea.Height);
            return ComputeBubbleUnit(SeriesAreaF);
        }

        /// <summary>
        /// One bubble unit is one eighth of the shorter side. For example, 400 x 240 px gives 30.
        /// </summary>
        internal static float ComputeBubbleUnit(RectangleF area)
        {
            float length = area.Width > area.Height ? area.Height : area.Width;
            return length / 8;
        }
        /// <summary>
        /// Widens the primary axes by a tick step when the bubbles nearest an edge would be cut
        /// off, doubles the major step when the tick list grows past eleven entries, and then
        /// re-measures the labels. Only the first series' chart area and the primary axes are used.
        /// </summary>
        internal static void AdjustAxesForSeries(RenderContext chart, ChartSeriesList serie, System.Drawing.Rectangle area, int YDesidedMajorLines,
            bool EnableEndAuto, bool EnableEndAutoMinor, bool ShowMaxTickMarks, bool ShowMinTickMarks,
             bool EnableEndAutoForOne, bool EnableEndAutoMinorForOne, bool ShowMaxTickMarksForOne, bool ShowMinTickMarksForOne)
        {

            ChartArea chartArea = serie.GetSeries(0).G9n8NNPJQ();
            Axis2 xAsix1; //所需轴
            Axis2 yAsix1;

            xAsix1 = chartArea.method_1();
            yAsix1 = chartArea.method_9();

            double yScaleMinValue = yAsix1.MinValue;
            double yScaleMaxValue = yAsix1.MaxValue;
            double yScaleMajorUnit = yAsix1.MajorUnit;

            double xScaleMinValue = xAsix1.MinValue;
            double xScaleMaxValue = xAsix1.MaxValue;
            double xScaleMajorUnit = xAsix1.MajorUnit;

            // These half-span defaults remain only if GetDataRange finds no usable point.
            double maxx = (xScaleMaxValue - xScaleMinValue) / 2;
            double minx = maxx;  //X轴或Y轴正反方向最大的虚拟高度
            double maxy = (yScaleMaxValue - yScaleMinValue) / 2;
            double miny = maxy;

            GetDataRange(serie, YDesidedMajorLines, ref maxx, ref minx, ref maxy, ref miny);

            double XLeff = ComputeRectBubbleUnit(area);

            // One bubble unit converted into axis units. For example, 30 px on a 300 px wide axis
            // spanning 100 gives 10. It is recomputed after every range change.
            double xscale = XLeff * (xScaleMaxValue - xScaleMinValue) / area.Width;  //一个点的宽度
            double yscale = XLeff * (yScaleMaxValue - yScaleMinValue) / area.Height;

            if (yAsix1.IsLogarithmic == false)
            {
                // In this tick list index 0 holds the maximum and the last entry holds the
                // minimum. That is why maxima are inserted at the front and minima are appended.
                System.Collections.ArrayList pp = yAsix1.Values;
                bool dh = false;
                if (ShowMinTickMarksForOne && miny - yscale <= yScaleMinValue)
                {
                    yScaleMinValue = MathHelper.ldu6532wl(yScaleMinValue, yScaleMajorUnit);
                    pp.Add(yScaleMinValue);
                    yscale = XLeff * (yScaleMaxValue - yScaleMinValue) / area.Height;
                    dh = true;
                }
                if (ShowMaxTickMarksForOne && maxy + yscale >= yScaleMaxValue)
                {
                    yScaleMaxValue = MathHelper.iJdgTTEQn(yScaleMaxValue, yScaleMajorUnit);
                    pp.Insert(0, yScaleMaxValue);

                    yscale = XLeff * (yScaleMaxValue - yScaleMinValue) / area.Height;
                    dh = true;
                }

                if (EnableEndAutoForOne && (yAsix1.Values.Count > 11)) //参考EXCEL的自动缩放比例
                {
                    double OrigScaleMinor = yScaleMajorUnit * 0.35; //设定的缩放临界值
                    // Doubling only happens when the data plus one bubble unit comes within 0.35
                    // of a major step of either end tick.
                    if ((((miny - yscale) - (double)pp[pp.Count - 1]) < OrigScaleMinor) || ((double)pp[0] - (maxy + yscale)) < OrigScaleMinor)
                    {
                        dh = true;
                        yScaleMajorUnit *= 2;
                        double newmax = (double)pp[0];
                        double newmin = (double)pp[pp.Count - 1];
                        double majorunit = yScaleMajorUnit;
                        int scale = MathHelper.xL6MwJ0e0(majorunit);
                        // The list is rebuilt from its old ends with the doubled step, rounded to
                        // the digit count of that step.
                        pp.Clear();
                        int i = GetTickFillMode(ShowMaxTickMarksForOne, ShowMinTickMarksForOne, newmax, newmin);

                        if (i == 1)
                        {
                            for (double j = newmax; j > newmin || MathHelper.ldu6532wl(newmin, j) < majorunit; j = j - majorunit)
                            {
                                j = MathHelper.HTaooqeMH(j, scale);

                                pp.Add(j);
                            }
                        }
                        else if (i == 2)
                        {
                            for (double j = newmin; j <= newmax || MathHelper.ldu6532wl(j, newmax) < majorunit; j = j + majorunit)
                            {
                                j = MathHelper.HTaooqeMH(j, scale);

                                pp.Add(j);
                            }
                            pp.Reverse();
                        }
                        else
                        {
                            for (double j = 0; j <= newmax || MathHelper.ldu6532wl(j, newmax) < majorunit; j = j + majorunit)
                            {
                                j = MathHelper.HTaooqeMH(j, scale);

                                pp.Add(j);
                            }
                            pp.Reverse();
                            for (double j = 0; j > newmin || MathHelper.ldu6532wl(newmin, j) < majorunit; j = j - majorunit)
                            {
                                j = MathHelper.HTaooqeMH(j, scale);

                                pp.Add(j);
                            }

                        }
                    }
                }
                if (dh == true)
                {
                    // Axis bounds come from the list ends, so they are only written when at least
                    // two ticks exist.
                    if (pp.Count >= 2)
                    {
                        if (ShowMaxTickMarksForOne == true)
                            yAsix1.MaxValue = (double)pp[0];
                        if (ShowMinTickMarksForOne == true)
                            yAsix1.MinValue = (double)pp[pp.Count - 1];
                        if (EnableEndAutoForOne == true)
                            yAsix1.MajorUnit = yScaleMajorUnit;
                        if (EnableEndAutoMinorForOne == true)
                            yAsix1.MinorUnit = yScaleMajorUnit / 5;  //0.2为默认次要单位与主要单位的比例
                    }
                    // Labels must be measured again after any change so that the layout uses the
                    // new range.
                    AxisRenderer.MeasureTickLabels(chart, yAsix1, serie.GetSeries(0), false);
                }
            }
            if (xAsix1.IsLogarithmic == false)
            {
                System.Collections.ArrayList pp = xAsix1.Values;
                bool dh = false;
                if (ShowMinTickMarks && (minx - xscale <= xScaleMinValue))
                {
                    xScaleMinValue = MathHelper.ldu6532wl(xScaleMinValue, xScaleMajorUnit);
                    pp.Add(xScaleMinValue);
                    xscale = XLeff * (xScaleMaxValue - xScaleMinValue) / area.Width;
                    dh = true;
                }
                if (ShowMaxTickMarks && maxx + xscale >= xScaleMaxValue)
                {
                    xScaleMaxValue = MathHelper.iJdgTTEQn(xScaleMaxValue, xScaleMajorUnit);
                    pp.Insert(0, xScaleMaxValue);
                    xscale = XLeff * (xScaleMaxValue - xScaleMinValue) / area.Width;
                    dh = true;
                }

                if (ShowMinTickMarks)
                {
                    int scale = MathHelper.xL6MwJ0e0(xScaleMajorUnit);
                    // Adds one more step on the left when the bubble-padded data fills more than
                    // 10/10.5 of the distance from the padded maximum to the axis minimum.
                    if ((minx - xscale - (maxx + xscale)) / (xScaleMinValue - (maxx + xscale)) > 10.0 / 10.5)
                    {
                        double newX = MathHelper.HTaooqeMH(xScaleMinValue - xScaleMajorUnit, scale);
                        pp.Add(newX);
                        xScaleMinValue = newX;
                        xscale = XLeff * (xScaleMaxValue - xScaleMinValue) / area.Width;
                        dh = true;
                    }
                }
                if (ShowMaxTickMarks)
                {
                    int scale = MathHelper.xL6MwJ0e0(xScaleMajorUnit);
                    if ((maxx + xscale - (minx - xscale)) / (xScaleMaxValue - (minx - xscale)) > 10.0 / 10.5)
                    {
                        double newX = MathHelper.HTaooqeMH(xScaleMaxValue + xScaleMajorUnit, scale);
                        pp.Insert(0, newX);
                        xScaleMaxValue = newX;
                        xscale = XLeff * (xScaleMaxValue - xScaleMinValue) / area.Width;
                        dh = true;
                    }
                }
                // Unlike the Y branch, the X step is doubled whenever the list passes eleven
                // ticks, without the 0.35 proximity test.
                if (EnableEndAuto && pp.Count > 11) //参考EXCEL的自动缩放比例
                {
                    dh = true;

                    xScaleMajorUnit *= 2;
                    double newmax = (double)pp[0];
                    double newmin = (double)pp[pp.Count - 1];
                    double majorunit = xScaleMajorUnit;
                    int scale = MathHelper.xL6MwJ0e0(majorunit);
                    pp.Clear();
                    int i = GetTickFillMode(ShowMaxTickMarks, ShowMinTickMarks, newmax, newmin);
                    if (i == 1)
                    {
                        for (double j = newmax; j > newmin || MathHelper.ldu6532wl(newmin, j) < majorunit; j = j - majorunit)
                        {
                            j = MathHelper.HTaooqeMH(j, scale);

                            pp.Add(j);
                        }
                    }
                    else if (i == 2)
                    {
                        for (double j = newmin; j <= newmax || MathHelper.ldu6532wl(j, newmax) < majorunit; j = j + majorunit)
                        {
                            j = MathHelper.HTaooqeMH(j, scale);

                            pp.Add(j);
                        }
                        pp.Reverse();
                    }
                    else
                    {
                        for (double j = 0; j <= newmax || MathHelper.ldu6532wl(j, newmax) < majorunit; j = j + majorunit)
                        {
                            j = MathHelper.HTaooqeMH(j, scale);

                            pp.Add(j);
                        }
                        pp.Reverse();
                        for (double j = 0; j > newmin || MathHelper.ldu6532wl(newmin, j) < majorunit; j = j - majorunit)
                        {
                            j = MathHelper.HTaooqeMH(j, scale);

                            pp.Add(j);
                        }
                    }
                }
                if (dh == true)
                {
                    if (pp.Count >= 2)
                    {
                        if (ShowMaxTickMarks == true)
                            xAsix1.MaxValue = (double)pp[0];
                        if (ShowMinTickMarks == true)
                            xAsix1.MinValue = (double)pp[pp.Count - 1];
                        if (EnableEndAuto == true)
                            xAsix1.MajorUnit = xScaleMajorUnit;
                        if (EnableEndAutoMinor == true)
                            xAsix1.MinorUnit = xScaleMajorUnit / 5; //0.2为默认次要单位与主要单位的比例
                    }
                    AxisRenderer.MeasureAxisLabels(chart, xAsix1, area, area, YDesidedMajorLines, false, serie.GetSeries(0));
                }
            }
        }

        /// <summary>
        /// 1 builds the ticks downward from the maximum. 2 builds them upward from the minimum and
        /// reverses the list. 3 builds outward from zero in both directions. When both ends are
        /// shown, a zero minimum takes precedence over a zero maximum.
        /// </summary>
        private static int GetTickFillMode(bool ShowMaxTickMarks, bool ShowMinTickMarks, double tmpmax, double tmpmin)
        {
            int i = 2;
            if (ShowMaxTickMarks && ShowMinTickMarks != false)
            {
                i = 3;
                if (tmpmax == 0)
                    i = 2;
                if (tmpmin == 0)
                    i = 1;
            }
            else if (ShowMaxTickMarks == false && ShowMinTickMarks != false)
                i = 1;
            else if (ShowMaxTickMarks && ShowMinTickMarks == false)
                i = 2;
            else
                i = 2;
            return i;
        }

        /// <summary>
        /// Scans only the first XDesidedMajorLines points of each series. X and Y use separate skip
        /// checks, so one point may count for one axis and not the other. The first usable value
        /// overwrites the incoming defaults.
        /// </summary>
        private static void GetDataRange(ChartSeriesList chart, int XDesidedMajorLines,
            ref double xmax, ref double xmin, ref double ymax, ref double ymin)
        {
            bool flag = false;
            bool flag1 = false;
            for (int j = 0; j < chart.Count; j++)
            {
                DataPointCollection pointCollection = chart.GetSeries(j).method_9();
                for (int k = 0; k < XDesidedMajorLines; k++)
                {
                    if (pointCollection.dSJN7OMu2(k) != null && pointCollection.dSJN7OMu2(k).IsXValueMissing() == false)
                    {
                        if (flag == false)
                        {
                            xmax = pointCollection.dSJN7OMu2(k).XValue;
                            xmin = xmax;
                            flag = true;
                        }
                        else
                        {
                            if (pointCollection.dSJN7OMu2(k).XValue > xmax)
                                xmax = pointCollection.dSJN7OMu2(k).XValue;
                            if (pointCollection.dSJN7OMu2(k).XValue < xmin)
                                xmin = pointCollection.dSJN7OMu2(k).XValue;
                        }
                    }
                    if (pointCollection.dSJN7OMu2(k) != null && pointCollection.dSJN7OMu2(k).IsEmpty() == false)
                    {
                        if (flag1 == false)
                        {
                            ymax = pointCollection.dSJN7OMu2(k).YValue;
                            ymin = ymax;

                            flag1 = true;
                        }
                        else
                        {
                            if (pointCollection.dSJN7OMu2(k).YValue > ymax)
                                ymax = pointCollection.dSJN7OMu2(k).YValue;
                            if (pointCollection.dSJN7OMu2(k).YValue < ymin)
                                ymin = pointCollection.dSJN7OMu2(k).YValue;
                        }
                    }
                }
            }
        }

        #endregion
    }
    #endregion

}
