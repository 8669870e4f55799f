using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using AjrOBOr0f1AoA56E2P;
using AxisRendering;
using ChartDataPoints;
using bk;
using Brushes;
using ChartLayout;
using Charting.Pens;
using DateAxisUnits;
using SeriesDataPoints;
using AxisLayoutMath;
using GEAs0xkz3cwaYb2JOEg;
using ErrorBarEnds;
using K4Ld4pbvwoO4Bpf2Sna;
using kiJHktbcnkl9NIYsyeG;
using DataLabelPositions;
using mnuX5qtiU3hsUsdCJG8;
using PQgEpWNGkbkY4GTM1Z9N;
using ChartFrameFormatting;
using DataLabelSettings;
using ChartRenderModels;
using SeriesErrorBars;
using YK30tDkiKuk6xm1ypoE;
using SeriesAxisGroups;
using ChartEnums;
using ChartAxisModel;
using ChartSeriesLists;
using RenderTargets;
using AxisKind;
using ChartLabelFormatting;
using FormattingMode = ChartFormattingModes.FormattingMode;

namespace SeriesRendering
{
    internal partial struct BarRenderer
    {
        internal static ArrayList CalculateBarLayout(RenderContext context, ChartSeries series, Rectangle plotArea, float baseline, double baseValue, int categoryCount)
        {
            ArrayList layouts;
            layouts = new ArrayList();
            ChartModel chart;
            chart = series.d459woTNm();
            ChartSeriesList seriesCollection;
            seriesCollection = chart.method_7();
            AxisGroup axisGroup;
            axisGroup = series.method_21();
            Axis2 categoryAxis;
            Axis2 valueAxis;
            int groupSeriesCount;
            if (axisGroup == AxisGroup.PrimaryOrAuto)
            {
                categoryAxis = chart.method_1();
                valueAxis = chart.method_9();
                groupSeriesCount = seriesCollection.CountVisibleSeries(AxisGroup.PrimaryOrAuto);
            }
            else
            {
                categoryAxis = chart.method_2();
                valueAxis = chart.method_10();
                groupSeriesCount = seriesCollection.CountVisibleSeries(AxisGroup.Secondary);
            }
            // Date axes place bars by date value rather than by point index, so the time-based
            // layout takes over.
            if (categoryAxis.CategoryType == AxisCategoryType.Time) return CalculatePointLayout(context, series, plotArea, baseline, baseValue);
            double maxValue;
            double minValue;
            // On a logarithmic axis the range limits and the base value are mapped through the
            // same conversion, so heights below are fractions of the converted range.
            maxValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(valueAxis.MaxValue) : valueAxis.MaxValue;
            minValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(valueAxis.MinValue) : valueAxis.MinValue;
            baseValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(baseValue) : baseValue;
            float overlap, gapWidth;
            overlap = 0f;
            gapWidth = 1.5f;
            ChartSeries groupSeries;
            groupSeries = chart.method_7().FindFirstVisibleSeries(axisGroup);
            if (groupSeries != null)
            {
                overlap = groupSeries.Overlap / 100f;
                gapWidth = groupSeries.GapWidth / 100f;
            }
            int slotCount;
            int count;
            count = categoryCount;
            if (categoryAxis.HasMixedSeries) count = (int)categoryAxis.MaxValue;
            if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown)
            {
                // When the value axis crosses on the categories, points sit on the tick marks, so
                // n categories need only n - 1 slots. A single category still gets one slot, which
                // keeps the division below from being by zero.
                slotCount = count - 1;
                if (slotCount == 0) slotCount = 1;
            }
            else slotCount = count;
            double categoryWidth;
            // Width of one category in pixels, e.g. a 300-pixel plot with 4 slots gives 75.
            categoryWidth = (double)plotArea.Width / (double)slotCount;
            int barIndex;
            // Position of this series among the bar series of its axis group, not counting stock
            // volume series. This sets its offset inside each category.
            barIndex = seriesCollection.IndexOfSeriesOfType(series, axisGroup, new ChartType2[] { ChartType2.Stock_Volume });
            // -1 means the series is not one of the group's bars, so it gets no layouts.
            if (barIndex == -1) return layouts;
            int seriesIndex;
            seriesIndex = series.bcJYru7wp();
            DataPointCollection points;
            points = series.method_10();
            for (int pointIndex = 0; pointIndex < points.Count; pointIndex++)
            {
                DataPoint point;
                point = points.crj(pointIndex);
                float barWidth;
                // Each category holds the group's bars, with neighbours sharing the overlap, plus
                // one gap measured in bar widths. For example, a 90-pixel category with 3 series,
                // overlap 0 and gap 1.5 gives 90 / (3 + 1.5) = 20 pixels per bar and a 30-pixel
                // gap. Half of the gap goes on each side, so the bars start at 15, 35 and 55.
                barWidth = (float)categoryWidth / (groupSeriesCount - overlap * (groupSeriesCount - 1) + gapWidth);
                float overlapWidth;
                float gapSpace;
                overlapWidth = barWidth * overlap;
                gapSpace = barWidth * gapWidth;
                float barOffset;
                // A positive overlap pulls each later bar back over the one before it by overlap *
                // barWidth.
                barOffset = barIndex * (barWidth - overlapWidth);
                float barX;
                barX = (float)categoryWidth * pointIndex + gapSpace / 2 + barOffset;
                // When points sit on tick marks, the category is centred on the tick, so
                // everything moves back by half a category.
                if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown) barX -= (float)(categoryWidth / 2d);
                // A reversed category axis mirrors the bar inside the plot area, which is why the
                // bar width is subtracted as well.
                if (categoryAxis.IsPlotOrderReversed) barX = plotArea.X + plotArea.Width - barX - barWidth;
                else barX = plotArea.X + barX;
                // The position is worked out before this check, but null or hidden points are
                // skipped without a layout entry, so later entries keep their own point index.
                if (point == null || point.IsEmpty()) continue;
                double value;
                value = point.YValue;
                float barHeight;
                bool isZero;
                // Positive when the value lies below the base value, because screen Y grows
                // downward. With a value range of 0..100 on a 200-pixel plot and a base of 0, a
                // value of 25 gives -50, that is, 50 pixels upward.
                barHeight = (float)(baseValue - value) / (float)(maxValue - minValue) * plotArea.Height;
                isZero = false;
                // A zero-height bar still gets a layout entry, so its data label is placed, but it
                // is not drawn.
                if (barHeight == 0) isZero = true;
                SeriesErrorBar errorBar;
                errorBar = series.method_4();
                if (errorBar != null && errorBar.DisplayType != ErrorBarEndKind.NotShown)
                {
                    PointF origin;
                    // The error bar starts at the horizontal centre of the bar, at the baseline,
                    // before it is moved to the bar's end.
                    origin = new PointF(barX + barWidth / 2f, baseline);
                    double minus;
                    double plus;
                    minus = 0d;
                    plus = 0d;
                    float minusLength;
                    float plusLength;
                    double amount;
                    switch (errorBar.Type)
                    {
                        case ErrorBarKinds.ErrorBarKind.Custom:
                            // With custom amounts, a point beyond the end of the minus or plus
                            // list counts as zero on that side.
                            amount = errorBar.MinusValue.Count > pointIndex ? errorBar.DJrZOS3qk(errorBar.MinusValue[pointIndex]) : 0d;
                            minus = amount;
                            amount = errorBar.PlusValue.Count > pointIndex ? errorBar.DJrZOS3qk(errorBar.PlusValue[pointIndex]) : 0d;
                            plus = amount;
                            break;
                        case ErrorBarKinds.ErrorBarKind.Fixed:
                            minus = errorBar.Amount;
                            plus = minus;
                            break;
                        case ErrorBarKinds.ErrorBarKind.Percentage:
                            // The percentage uses the absolute value, so negative bars get
                            // symmetric, non-negative amounts. For example, 10 % of -40 gives 4 on
                            // each side.
                            minus = errorBar.Amount * Math.Abs(value) / 100d;
                            plus = minus;
                            break;
                    }
                    // Error amounts are scaled by the same pixels-per-unit as the bar height.
                    minusLength = (float)minus / (float)(maxValue - minValue) * plotArea.Height;
                    plusLength = (float)plus / (float)(maxValue - minValue) * plotArea.Height;
                    // Moves the origin from the baseline to the free end of the bar, taking
                    // account of which way the value axis runs.
                    if (!valueAxis.IsPlotOrderReversed) origin.Y += barHeight;
                    else origin.Y -= barHeight;
                    errorBar.csa(origin, minusLength, plusLength);
                }
                float barTop;
                barTop = baseline;
                // Normalises the height so it is never negative and barTop is the upper edge on
                // screen, whether the axis runs normally or reversed.
                if (!valueAxis.IsPlotOrderReversed)
                {
                    if (barHeight < 0)
                    {
                        barHeight = -barHeight;
                        barTop -= barHeight;
                    }
                }
                else if (barHeight < 0) barHeight = -barHeight;
                else barTop -= barHeight;
                RectangleF rect;
                // The extra pixel lets the bar reach the baseline line itself.
                rect = new RectangleF(barX, barTop, barWidth, (float)barHeight + 1);
                // Clips the bar vertically to the plot area, with one pixel of slack at the bottom
                // to match the extra pixel above.
                if (rect.Y < plotArea.Y)
                {
                    rect.Height -= plotArea.Y - rect.Y;
                    rect.Y = (float)plotArea.Y;
                }
                if (rect.Bottom > plotArea.Bottom + 1) rect.Height -= rect.Bottom - plotArea.Bottom;
                // Bars that lie wholly outside the plot horizontally get no layout and no drawing.
                if (rect.Right >= plotArea.X && rect.Left <= plotArea.Right)
                {
                    if (rect.X < plotArea.X)
                    {
                        rect.Width -= plotArea.X - rect.X;
                        rect.X = (float)plotArea.X;
                    }
                    else if (rect.Right > plotArea.Right) rect.Width -= rect.Right - plotArea.Right;
                    // A bar that clipping has cut to less than about a third of its width is
                    // dropped entirely.
                    if (rect.Width + 1f >= (barWidth - 1f) / 3f)
                    {
                        if (!isZero) DrawBar(context, point, rect, chart.lrNZ70LIH(series.UsesStyleColors()).ZksNttDJC(seriesIndex), baseline, valueAxis);
                        // The layout entry is ordered as series index, point index, rectangle,
                        // category axis, label-above flag. DrawBars reads it back by these
                        // positions. A label goes above when the bar rises from the baseline, or
                        // when the value is zero on a non-reversed axis.
                        layouts.Add(new object[] { seriesIndex, pointIndex, rect, categoryAxis, (rect.Y < baseline) || (value == 0 && !valueAxis.IsPlotOrderReversed) });
                    }
                }
            }
            return layouts;
        }
        /// <summary>
        /// Lays out bars on a date axis. Each point goes into the time slot of its category value,
        /// counted from the axis minimum in base units, not into the slot of its index.
        /// </summary>
        static ArrayList CalculatePointLayout(RenderContext context, ChartSeries series, Rectangle plotArea, float baseline, double baseValue)
        {
            ArrayList layouts;
            ChartModel chart;
            chart = series.d459woTNm();
            ChartSeriesList seriesCollection;
            seriesCollection = chart.method_7();
            AxisGroup axisGroup;
            axisGroup = series.method_21();
            float overlap, gapWidth;
            overlap = 0f; gapWidth = 1.5f;
            ChartSeries groupSeries;
            groupSeries = chart.method_7().FindFirstVisibleSeries(axisGroup);
            if (groupSeries != null)
            {
                overlap = groupSeries.Overlap / 100f;
                gapWidth = groupSeries.GapWidth / 100f;
            }
            Axis2 categoryAxis;
            Axis2 valueAxis;
            int groupSeriesCount;
            ArrayList categoryValues;
            if (axisGroup == AxisGroup.PrimaryOrAuto)
            {
                categoryAxis = chart.method_1();
                valueAxis = chart.method_9();
                groupSeriesCount = seriesCollection.CountVisibleSeries(AxisGroup.PrimaryOrAuto);
                categoryValues = AxisLayout.ToCategoryNumbers(chart.method_7().GetPrimaryCategories(), series.d459woTNm().IsDate1904());
            }
            else
            {
                categoryAxis = chart.method_2();
                valueAxis = chart.method_10();
                groupSeriesCount = seriesCollection.CountVisibleSeries(AxisGroup.Secondary);
                categoryValues = AxisLayout.ToCategoryNumbers(chart.method_7().GetSecondaryCategories(), series.d459woTNm().IsDate1904());
            }
            double maxValue, minValue;
            maxValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(valueAxis.MaxValue) : valueAxis.MaxValue;
            minValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(valueAxis.MinValue) : valueAxis.MinValue;
            baseValue = valueAxis.IsLogarithmic ? AxisMath.EsGO2c6q5(baseValue) : baseValue;
            layouts = new ArrayList();
            int pointCount;
            pointCount = categoryValues.Count;
            DateAxisUnit baseUnit;
            baseUnit = categoryAxis.BaseUnitScale;
            int minCategory, maxCategory;
            minCategory = (int)categoryAxis.MinValue;
            maxCategory = (int)categoryAxis.MaxValue;
            int slotCount;
            if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown)
            {
                slotCount = AxisLabelRenderer.CountUnits(baseUnit, maxCategory, minCategory, series.d459woTNm().IsDate1904());
                if (slotCount == 0) slotCount = 1;
            }
            else slotCount = AxisLabelRenderer.CountUnits(baseUnit, maxCategory, minCategory, series.d459woTNm().IsDate1904()) + 1;
            double slotWidth;
            slotWidth = (double)plotArea.Width / (double)slotCount;
            for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                DataPoint point;
                point = series.method_10().crj(pointIndex);
                float barWidth;
                barWidth = (float)(slotWidth / (groupSeriesCount - overlap * (groupSeriesCount - 1) + gapWidth));
                float overlapWidth;
                float gapSpace;
                overlapWidth = barWidth * overlap;
                gapSpace = barWidth * gapWidth;
                int categoryValue;
                // Category values are expected to be integer text. Anything else makes int.Parse
                // throw.
                categoryValue = int.Parse(categoryValues[pointIndex].ToString());
                // Rounds the date to the base unit before its slot is counted from the axis
                // minimum.
                categoryValue = AxisLabelRenderer.ToUnitValue(baseUnit, categoryValue, series.d459woTNm().IsDate1904());
                int slotIndex;
                slotIndex = AxisLabelRenderer.CountUnits(baseUnit, categoryValue, minCategory, series.d459woTNm().IsDate1904());
                float slotX;
                slotX = (float)(slotWidth * slotIndex);
                if (!categoryAxis.AxisBetweenCategories && !chart.IsDataTableShown) slotX -= (float)(slotWidth / 2d);
                float barX;
                // The pixel nudge inward differs in sign for the two directions, so mirrored bars
                // do not touch the edge.
                if (categoryAxis.IsPlotOrderReversed) barX = plotArea.X + plotArea.Width - slotX - gapSpace / 2 - barWidth - 1;
                else barX = plotArea.X + slotX + gapSpace / 2 + 1;
                int barIndex;
                barIndex = seriesCollection.IndexOfSeriesOfType(series, axisGroup, new ChartType2[] { ChartType2.Stock_Volume });
                // Returns the layouts built so far, which for a non-bar series is an empty list.
                if (barIndex == -1) return layouts;
                int seriesIndex;
                seriesIndex = series.bcJYru7wp();
                if (categoryAxis.IsPlotOrderReversed) barX -= barIndex * (barWidth - overlapWidth);
                else barX += barIndex * (barWidth - overlapWidth);
                if (point == null || point.IsEmpty()) continue;
                double value;
                value = point.YValue;
                float barHeight;
                bool isZero;
                barHeight = (float)(baseValue - value) / (float)(maxValue - minValue) * plotArea.Height;
                isZero = false;
                if (barHeight == 0) isZero = true;
                SeriesErrorBar errorBar;
                errorBar = series.method_4();
                if (errorBar != null && errorBar.DisplayType != ErrorBarEndKind.NotShown)
                {
                    PointF origin;
                    origin = new PointF(barX + barWidth / 2, baseline);
                    double minus;
                    double plus;
                    minus = 0d;
                    plus = 0d;
                    float minusLength;
                    float plusLength;
                    double amount;
                    switch (errorBar.Type)
                    {
                        case ErrorBarKinds.ErrorBarKind.Custom:
                            amount = errorBar.MinusValue.Count > pointIndex ? errorBar.DJrZOS3qk(errorBar.MinusValue[pointIndex]) : 0d;
                            minus = amount;
                            amount = errorBar.PlusValue.Count > pointIndex ? errorBar.DJrZOS3qk(errorBar.PlusValue[pointIndex]) : 0d;
                            plus = amount;
                            break;
                        case ErrorBarKinds.ErrorBarKind.Fixed:
                            minus = errorBar.Amount;
                            plus = minus;
                            break;
                        case ErrorBarKinds.ErrorBarKind.Percentage:
                            minus = errorBar.Amount * Math.Abs(value) / 100d;
                            plus = minus;
                            break;
                    }
                    minusLength = (float)minus / (float)(maxValue - minValue) * plotArea.Height;
                    plusLength = (float)plus / (float)(maxValue - minValue) * plotArea.Height;
                    if (!valueAxis.IsPlotOrderReversed) origin.Y += barHeight;
                    else origin.Y -= barHeight;
                    errorBar.csa(origin, minusLength, plusLength);
                }
                float barTop;
                barTop = baseline;
                if (!valueAxis.IsPlotOrderReversed)
                {
                    if (barHeight < 0)
                    {
                        barHeight = -barHeight;
                        barTop -= barHeight;
                    }
                }
                else if (barHeight < 0) barHeight = -barHeight;
                else barTop -= barHeight;
                RectangleF rect;
                rect = new RectangleF(barX, barTop, barWidth, barHeight + 1);
                if (rect.Y < plotArea.Y)
                {
                    rect.Height -= plotArea.Y - rect.Y;
                    rect.Y = (float)plotArea.Y;
                }
                if (rect.Bottom > plotArea.Bottom + 1) rect.Height -= rect.Bottom - plotArea.Bottom;
                if (rect.Right >= plotArea.X && rect.Left <= plotArea.Right)
                {
                    if (rect.X < plotArea.X)
                    {
                        rect.Width -= plotArea.X - rect.X;
                        rect.X = (float)plotArea.X;
                    }
                    else if (rect.Right > plotArea.Right) rect.Width -= rect.Right - plotArea.Right;
                    if (rect.Width + 1f >= (barWidth - 1f) / 3f)
                    {
                        if (!isZero) DrawBar(context, point, rect, chart.lrNZ70LIH(series.UsesStyleColors()).ZksNttDJC(seriesIndex), baseline, valueAxis);
                        layouts.Add(new object[] { seriesIndex, pointIndex, rect, categoryAxis, (rect.Y < baseline) || (value == 0 && !valueAxis.IsPlotOrderReversed) });
                    }
                }
            }
            return layouts;
        }
        internal static void DrawBar(RenderContext context, DataPoint point, RectangleF rect, Color color, float baseline, Axis2 valueAxis)
        {
            if (FeatureFlags.iew(8936))
            {
                if (point.method_3().Formatting != FormattingMode.None || point.method_4().BNfuvV6Za()) point.method_12(new RectangleF(rect.X, rect.Y, rect.Width, rect.Height));
                // Narrow bars are snapped to a whole pixel so that adjacent thin bars do not blur
                // together.
                if (rect.Width < 10) rect.X = (int)rect.X;
                bool invertIfNegative;
                // The series-level invert setting applies unless the point has its own fill
                // setting.
                invertIfNegative = point.method_1().method_0().GetArea().InvertIfNegative;
                if (!point.method_3().InheritsInvertIfNegative) invertIfNegative = point.method_3().InvertIfNegative;
                bool inverted;
                inverted = false;
                // A bar counts as negative when it extends more than 2 pixels past the baseline in
                // the axis's negative direction. Only then, and only with invert enabled, is the
                // inverted fill used.
                if ((rect.Bottom - 2) > baseline && invertIfNegative && !valueAxis.IsPlotOrderReversed || (rect.Y + 2) < baseline && invertIfNegative && valueAxis.IsPlotOrderReversed) inverted = true;
                if (point.method_3().Formatting != FormattingMode.None)
                {
                    using (Brush brush = BrushFactory.CreateBrush(point.method_3(), rect, inverted))
                    {
                        // The fill is raised by half a pixel to line up with the outline drawn
                        // afterwards.
                        rect.Y -= 0.5f;
                        context.FillRectangle(brush, rect);
                    }
                }
                // Shrinks the outline rectangle by half the pen width so the stroke stays within
                // the filled area.
                if (rect.Width > point.method_4().LineStyle.Width / 2d) rect.Width -= (float)(point.method_4().LineStyle.Width / 2d);
                if (rect.Height > point.method_4().LineStyle.Width / 2d) rect.Height -= (float)point.method_4().LineStyle.Width / 2;
                PenRenderer.DrawRectangleF(context, rect, point.method_4());
                bool atBaseline;
                atBaseline = false;
                // True when the bar's bottom lies above the baseline. The bottom shadow edge is
                // then left out because it would lie along the axis.
                if ((rect.Bottom - 2f) < baseline) atBaseline = true;
                if (point.HasShadow()) if (point.method_3().Formatting != FormattingMode.None || point.method_4().Formatting != FormattingMode.None)
                    {
                        using (Pen shadowPen = new Pen(Color.Black, 2))
                        {
                            int offsetX;
                            int offsetY;
                            offsetX = 2;
                            offsetY = 1;
                            GraphicsPath shadowPath = new GraphicsPath();
                            // The shadow is 2 pixels wide and runs along the right edge and, when
                            // drawn, the bottom edge, offset down and to the right.
                            shadowPath.AddLine(rect.Right + 1, rect.Y + 2, rect.Right + 1, rect.Bottom + 1);
                            if (!atBaseline) shadowPath.AddLine(rect.X + offsetX, rect.Bottom + offsetY, rect.Right + offsetY, rect.Bottom + offsetY);
                            context.DrawPath(shadowPen, shadowPath);
                        }
                    }
            }
        }
        internal static void DrawFilledBox(RenderContext context, BarFill fill, RectangleF rect)
        {
            if (FeatureFlags.iew(8940))
            {
                if (fill.GetFill().Formatting != FormattingMode.None)
                {
                    using (Brush brush = BrushFactory.CreateFillBrush(fill.GetFill(), rect))
                    {
                        context.FillRectangle(brush, rect);
                    }
                }
                if (fill.method_2().BNfuvV6Za())
                {
                    if (rect.Width > fill.method_2().LineStyle.Width / 2d) rect.Width -= (float)fill.method_2().LineStyle.Width / 2;
                    // Keeps at least one pixel of height so the outline of an empty box still
                    // shows.
                    if (rect.Height < 1) rect.Height = 1;
                    PenRenderer.DrawRectangleF(context, rect, fill.method_2());
                }
            }
        }
        internal static void DrawBars(RenderContext context, ChartModel chart, ArrayList layouts)
        {
            if (FeatureFlags.iew(8944))
            {
                for (int index = 0; index < layouts.Count; index++)
                {
                    object[] layout = (object[])layouts[index];
                    int seriesIndex = (int)layout[0];
                    int pointIndex = (int)layout[1];
                    RectangleF rect = (RectangleF)layout[2];
                    Axis2 axis = (Axis2)layout[3];
                    bool above = (bool)layout[4];
                    // The label width limit is a fixed fraction of the chart width.
                    int maxLabelWidth = (int)(chart.Width * AxisMath.cpu);
                    DrawDataLabel(context, axis, seriesIndex, pointIndex, rect, above, maxLabelWidth);
                }
            }
        }
        static void DrawDataLabel(RenderContext context, Axis2 axis, int seriesIndex, int pointIndex, RectangleF rect, bool above, int maxLabelWidth)
        {
            if (FeatureFlags.iew(8948))
            {
                ChartSeriesList seriesCollection;
                seriesCollection = axis.GetChart().method_7();
                DataLabel label;
                label = seriesCollection.GetSeries(seriesIndex).method_10().crj(pointIndex).method_6();
                SizeF size;
                size = LabelFormatter.XQrNkJRlr(context, axis, seriesCollection, seriesIndex, pointIndex, maxLabelWidth);
                float left;
                left = rect.X + rect.Width / 2 - size.Width / 2;
                float top;
                top = 0;
                LabelPosition position;
                position = label.GetPosition();
                // Custom positions fall back to the default for the series' chart type.
                if (position == LabelPosition.Custom) position = LabelFormatter.pSLA7Wdp2(seriesCollection[seriesIndex].Type);
                switch (position)
                {
                    default:
                        if (above)
                        {
                            top = rect.Y - size.Height;
                            // Labels above a bar sit 1 pixel clear of it. Labels below it or
                            // inside it get a 5-pixel margin.
                            top += -1;
                        }
                        else
                        {
                            top = rect.Y + rect.Height;
                            top += 5;
                        }
                        break;

                    case LabelPosition.Center:
                        top = rect.Y + rect.Height / 2 - size.Height / 2;
                        break;

                    case LabelPosition.InsideOut:
                        if (above)
                        {
                            top = rect.Y + rect.Height - size.Height;
                            top += -1;
                        }
                        else
                        {
                            top = rect.Y;
                            top += 5;
                        }
                        break;

                    case LabelPosition.InsideIn:
                        if (above)
                        {
                            top = rect.Y;
                            top += 5;
                        }
                        else
                        {
                            top = rect.Y + rect.Height - size.Height;
                            top += -1;
                        }
                        break;

                }
                // For stock volume bars the label is pushed back inside the bar's vertical extent.
                if (seriesCollection.GetSeries(seriesIndex).BNfuvV6Za(new ChartType2[] { ChartType2.Stock_Volume }))
                {
                    if (above)
                    {
                        if (top + LabelFormatter.ctp + size.Height > rect.Bottom) top -= top + LabelFormatter.ctp + size.Height - rect.Bottom;
                    }
                    else if (top < rect.Y) top += rect.Y - top;
                }
                // The label bounds are stored rounded to whole pixels before the label is laid out
                // and drawn.
                label.method_0().m0byxV08j = new Rectangle(AxisMath.cpy(left), AxisMath.cpy(top), AxisMath.bU66OPhsW(size.Width), AxisMath.bU66OPhsW(size.Height));
                label.method_0().FDNLu3M7d();
                LabelFormatter.ctq(context, axis, seriesCollection, seriesIndex, pointIndex, label.method_0().vFeUCb7BW);
            }
        }
        internal static void DrawSeriesLine(RenderContext context, ChartSeries series, IList points, Pen pen, Rectangle clip)
        {
            if (FeatureFlags.iew(8952))
            {
                GraphicsState state;
                // The graphics state is saved before clipping and restored at the end, so the clip
                // does not leak to later drawing.
                state = context.SaveState();
                RectangleF bounds;
                bounds = context.GetClipBounds();
                context.SetClip(clip);
                bool stacked;
                stacked = false;
                if (series.Type == ChartType2.Line_MarkersStacked100Percent
                    || series.Type == ChartType2.Line_MarkersStacked
                    || series.Type == ChartType2.LineStacked100Percent
                    || series.Type == ChartType2.LineStacked) stacked = true;
                for (int index = 0; index < points.Count; index++) if (points[index] != null)
                    {
                        PointF location;
                        location = (PointF)points[index];
                        // Point coordinates are held at ten times the scale of the bounds, so they
                        // are divided by 10 for this test. Points outside are set to null, which
                        // breaks the line there.
                        if (PenRenderer.IsPointOutside(new PointF(location.X / 10, location.Y / 10), bounds)) points[index] = null;
                    }
                if (series.Smooth)
                {
                    if (points.Count > 1)
                    {
                        ArrayList segment;
                        segment = new ArrayList();
                        int segmentStart;
                        segmentStart = 0;
                        ArrayList skipped;
                        skipped = new ArrayList();
                        for (int index = 0; index < points.Count; index++)
                        {
                            DataPoint point;
                            point = series.method_10().crj(index);
                            // Area line types close the shape, so the last position takes the
                            // style and visibility of the first point.
                            if (index == points.Count - 1) if (series.Type == ChartType2.Area_Line || series.Type == ChartType2.Area_Line_Markers) point = series.method_10().crj(0);
                            if (point == null)
                            {
                                // A missing point ends the current smoothed segment. Only segments
                                // with at least two points are drawn.
                                if (segment.Count > 1) LineChartRenderer.DrawLineSeries(context, pen, segment, clip, segmentStart, index, skipped, series);
                                segment.Clear();
                                skipped.Clear();
                            }
                            else
                            {
                                // Hidden or blank points are skipped without breaking the segment
                                // and are passed on as skipped indices. Stacked lines never skip
                                // points.
                                if (point != null && !stacked) if (point.IsNull() || point.method_10() || point.IsBlank())
                                        {
                                            skipped.Add(index);
                                            continue;
                                        }
                                if (points[index] != null)
                                {
                                    PointF location;
                                    location = (PointF)points[index];
                                    segment.Add(location);
                                    if (segment.Count == 1) segmentStart = index;
                                }
                                else
                                {
                                    if (segment.Count > 1) LineChartRenderer.DrawLineSeries(context, pen, segment, clip, segmentStart, index, skipped, series);
                                    segment.Clear();
                                    skipped.Clear();
                                }
                            }
                        }
                        if (segment.Count > 1) LineChartRenderer.DrawLineSeries(context, pen, segment, clip, segmentStart, points.Count - 1, skipped, series);
                    }
                }
                else if (points.Count > 1)
                {
                    ArrayList polyline;
                    polyline = new ArrayList();
                    DataPoint lastPoint;
                    lastPoint = null;
                    // Finds the first point that is not skipped and takes its style, and its
                    // position if it has one, as the start of the polyline.
                    for (int first = 0; first < points.Count; first++)
                    {
                        DataPoint candidate;
                        candidate = series.method_10().crj(first);
                        if (candidate == null || stacked || (!candidate.IsNull() && !candidate.method_10() && !candidate.IsBlank()))
                        {
                            object start;
                            start = points[first];
                            lastPoint = candidate;
                            if (start != null) polyline.Add(start);
                            break;
                        }
                    }
                    for (int index = 1; index < points.Count; index++)
                    {
                        object location;
                        location = points[index];
                        DataPoint point;
                        point = series.method_10().crj(index);
                        if (index == points.Count - 1) if (series.Type == ChartType2.Area_Line || series.Type == ChartType2.Area_Line_Markers) point = series.method_10().crj(0);
                        if (point == null || stacked || (!point.IsNull() && !point.method_10() && !point.IsBlank())) if (point != null && location != null)
                            {
                                // A change of line format between neighbours flushes the polyline
                                // drawn so far in the old style. The new polyline starts at the
                                // shared joint so the line stays continuous.
                                if (polyline.Count > 1 && !lastPoint.method_4().lrNZ70LIH(point.method_4()))
                                {
                                    PointF[] line;
                                    line = LineChartRenderer.ToPointArray(polyline);
                                    LineChartRenderer.DrawPolyline(context, line, lastPoint);
                                    lastPoint = point;
                                    PointF joint;
                                    joint = (PointF)polyline[polyline.Count - 1];
                                    polyline.Clear();
                                    if (location != null)
                                    {
                                        polyline.Add(joint);
                                        polyline.Add(location);
                                        continue;
                                    }
                                }
                                if (location != null) polyline.Add(location);
                                lastPoint = point;
                            }
                            else
                            {
                                // A skipped or missing point ends the polyline. What has been
                                // gathered is drawn if it holds at least two points.
                                if (polyline.Count > 1)
                                {
                                    PointF[] line;
                                    line = LineChartRenderer.ToPointArray(polyline);
                                    LineChartRenderer.DrawPolyline(context, line, lastPoint);
                                }
                                polyline.Clear();
                                lastPoint = point;
                            }
                    }
                    if (polyline.Count > 1)
                    {
                        PointF[] line;
                        line = LineChartRenderer.ToPointArray(polyline);
                        LineChartRenderer.DrawPolyline(context, line, lastPoint);
                    }
                }
                context.RestoreState(state);
            }
        }
    }
}
