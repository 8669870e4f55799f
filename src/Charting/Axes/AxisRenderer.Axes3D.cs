/*
 * Measures and draws the value axis and the category axis of a chart area, and their tick marks
 * and tick labels. MeasureTickLabels stores the largest label width and height on the axis as
 * LabelWidth and LabelHeight. DrawValueAxis and DrawCategoryAxis read those two sizes to build
 * label rectangles, so measuring has to run before drawing. DrawValueAxis maps each axis value to
 * a vertical pixel position in the plot box, then adds labels, major ticks and minor ticks.
 * DrawCategoryAxis finds where the value axis crosses and spreads category labels along the line
 * between two corner points. It then draws tick marks and multi-level category labels.
 */
using System;
using System.Collections;
using System.Drawing;
using AxisKind;
using ChartEnums;
using ChartAreaLayout;
using PlotAreaLayout;
using ChartAxisModel;
using Data2;
using RenderTargets;
using TextAlignments;
using ekbfOXvzMe2XskcwbaC;
using Enums;
using ChartLabelFormatting;
using kf;
using Labels2;
using Resources2;
using SeriesModel;
using AxisLabelStyles;
using Text2;
using TickMarkStyle;
using Utilities;
using CategoryItem = Trees.DataPoint;
using ChartArea = ChartRenderModels.ChartModel;
using Charting.AreaBounds;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using ChartDataPoints;
using TextMeasurement;

namespace Charting.Axes
{
    internal partial struct AxisRenderer
    {
        /// <summary>
        /// Returns an empty size when labels are hidden or the list is empty. Otherwise it measures
        /// every formatted value against a common limit box and returns the largest width and the
        /// largest height found. These are not the size of any single label.
        /// </summary>
        internal static Size MeasureTickLabels(RenderContext a, Axis2 b, ArrayList c, Rectangle e)
        {
            if (b.TickLabelPosition == TickLabelPosition.None || c.Count == 0)
            {
                return new Size(0, 0);
            }
            LabelStyle tickLabels = b.GetLabelStyle();
            // Used below as an integer divisor. For example, a measured width of 40 and an Offset
            // of 100 give 4000 / 250 = 16, which is passed to method_2 of the label style.
            int num = 250;
            SizeF sizeF = new SizeF(0f, 0f);
            b.GetChart();
            int count = c.Count;
            // The integer division runs before the multiply. For example, a width of 500, 7 values
            // and a spacing of 2 give 71 * 2 = 142 pixels of width per label. The height limit is
            // half the rectangle's height.
            sizeF.Width = (float)(e.Width / count * b.TickLabelSpacing);
            sizeF.Height = (float)e.Height * 0.5f;
            int num2 = 0;
            int num3 = 0;
            int i = 0;
            // Keeps a running maximum of the measured width and height over every value.
            while (i < c.Count)
            {
                string text = FeatureFlags.IUuZohKNx(254543);
                text = AxisRenderer.FormatAxisValue(b, b.Values[i]);
                Size size = TextMeasurer.MeasureText(a, text, tickLabels.Rotation, tickLabels.Font, sizeF, TextAlignment.Center, TextAlignment.Center);
                if (size.Width > num2)
                {
                    num2 = size.Width;
                }
                if (size.Height > num3)
                {
                    num3 = size.Height;
                }
                // Runs only on the first pass. It measures a fixed string against the whole
                // rectangle and derives the label style's method_2 argument from that width and
                // Offset.
                if (i == 0)
                {
                    Size size2 = TextMeasurer.clOuVUoK8(b.GetChart().GetRenderContext(), FeatureFlags.IUuZohKNx(254572), tickLabels.Rotation, tickLabels.Font, e.Size, TextAlignment.Center, TextAlignment.Center);
                    b.GetLabelStyle().method_2(size2.Width * b.GetLabelStyle().Offset / num);
                }
                i++;
            }
            // These stored sizes become the label box size in DrawValueAxis and DrawCategoryAxis.
            b.LabelWidth = num2;
            b.LabelHeight = num3;
            return new Size(num2, num3);
        }

        internal static void DrawValueAxis(RenderContext a, Axis2 b)
        {
            string value = FeatureFlags.IUuZohKNx(254518);
            ArrayList arrayList = b.Values;
            // The whole axis is skipped when the check on method_8 of the chart returns true.
            if (b.GetChart().method_8().bUlamrWO2())
            {
                return;
            }
            ChartArea chartArea = b.GetChart();
            ChartType2 type = chartArea.Type;
            ChartAreaMetrics metrics = chartArea.method_13();
            PointF pointF = PlotLayout.GetAnchorPoint(chartArea);
            // The axis line runs from the anchor point straight up by the box height. Screen Y
            // grows downward, so the top of the box is anchor Y minus the height.
            b.GetLineFormat().T9psCURnb(pointF.X, pointF.Y, pointF.X, pointF.Y - metrics.GetBoxHeight());
            LabelStyle labelStyle = b.GetLabelStyle();
            // The first point of the first series is read here. A missing series or point leaves
            // the name empty and the link flag false.
            Series2 series = chartArea.method_7().GetSeries(0);
            DataPoint dataPoint = series?.method_9().dSJN7OMu2(0);
            string name = dataPoint?.GetNumberFormat();
            bool linked = dataPoint != null && dataPoint.IsFormatLinked();
            bool sourceLinked = false;
            if (labelStyle.LinkedSource && dataPoint != null)
            {
                sourceLinked = true;
            }
            float num = 0f;
            TextAlignment horizontalAlignment = TextAlignment.Left;
            // When the axis sits right of the box center, labels go on its right, starting one
            // major tick length past the axis. Otherwise they end one tick length before it. For
            // example, an axis X of 60, a LabelWidth of 30 and a tick of 5 give a left edge of 25.
            if (pointF.X > chartArea.method_13().GetBoxCenterX())
            {
                horizontalAlignment = TextAlignment.Right;
                num = pointF.X;
                num += (float)b.GetMajorTickLength();
            }
            else
            {
                num = pointF.X - (float)b.LabelWidth;
                num -= (float)b.GetMajorTickLength();
            }
            // On a logarithmic axis, the limits and the major unit are passed through ToLogValue before
            // they are compared and scaled.
            double num3 = b.IsLogarithmic ? b.ToLogValue(b.MaxValue) : b.MaxValue;
            double num4 = b.IsLogarithmic ? b.ToLogValue(b.MinValue) : b.MinValue;
            double num5 = b.IsLogarithmic ? b.ToLogValue(b.MajorUnit) : b.MajorUnit;
            for (int i = 0; i < b.Values.Count; i++)
            {
                double num6 = (double)b.Values[i];
                double num7 = b.IsLogarithmic ? b.FromLogValue(num6) : num6;
                // A value is drawn only when its absolute difference from a neighbour, taken
                // through ldu6532wl, equals the major unit exactly. From the third value on, the
                // neighbour is the previous value. The first two values compare with the next one,
                // and a value with no next one passes.
                if ((i - 1 > 0) ? (Math.Abs(MathHelper.ldu6532wl(num6, Convert.ToDouble(arrayList[i - 1]))) == num5) : (i + 1 >= arrayList.Count || Math.Abs(MathHelper.ldu6532wl(num6, Convert.ToDouble(arrayList[i + 1]))) == num5))
                {
                    // The value's share of the range, scaled to the box height. For example, a
                    // range of 0 to 100, a value of 25 and a height of 200 give 50 pixels. That is
                    // 50 above the anchor normally, or 50 below the box top when the order is
                    // reversed.
                    float num8 = (float)((num6 - num4) / (num3 - num4) * (double)chartArea.method_13().GetBoxHeight());
                    if (!b.IsPlotOrderReversed)
                    {
                        num8 = pointF.Y - num8;
                    }
                    else
                    {
                        num8 = pointF.Y - metrics.GetBoxHeight() + num8;
                    }
                    if (b.TickLabelPosition != TickLabelPosition.None)
                    {
                        // For date-based chart types the value is divided by 100 and formatted
                        // with a fixed format name instead of the first point's format.
                        if (AxisLayoutHelper.IsDateBasedChartType(type))
                        {
                            num7 /= 100.0;
                            name = FeatureFlags.IUuZohKNx(254578);
                        }
                        string text = value;
                        // On a linear axis, the label value is multiplied by ten to the power
                        // returned by GetDisplayUnitLabel's GetUnitExponent. Log values are not scaled.
                        num7 = (b.IsLogarithmic ? num7 : (num7 * Math.Pow(10.0, (double)(int)b.GetDisplayUnitLabel().GetUnitExponent())));
                        Color color = labelStyle.FontColor;
                        // A linked source formats with the first data point's number format and
                        // link flag. Otherwise the axis's own number format is used. The color is
                        // chosen by ddc from the value and the same format.
                        if (sourceLinked)
                        {
                            text = LabelFormatter.EkUTeF2tJ(chartArea.GetFormatSettings(), num7, name, linked);
                            color = LabelFormatter.ddc(num7, name, color);
                        }
                        else
                        {
                            text = AxisRenderer.FormatAxisValue(b, num7);
                            color = LabelFormatter.ddc(num7, labelStyle.GetNumberFormat(), color);
                        }
                        // The box is LabelWidth by LabelHeight, centered vertically on the tick's
                        // Y.
                        RectangleF rect = new RectangleF(num, num8 - (float)b.LabelHeight / 2f, (float)b.LabelWidth, (float)b.LabelHeight);
                        AxisRenderer.DrawLabel(a, Rectangle.Round(rect), text, labelStyle.Rotation, labelStyle.Font, color, horizontalAlignment, TextAlignment.Center);
                    }
                    // Major ticks are drawn for every accepted value, even when labels are hidden.
                    AxisRenderer.DrawMajorTicks(a, b, pointF.X, num8);
                }
            }
            // Minor ticks span from the box top down to the anchor Y.
            AxisRenderer.DrawMinorTicks(a, b, pointF.X, pointF.Y - metrics.GetBoxHeight(), pointF.Y);
        }

        /// <summary>
        /// The axis X is c and the tick Y is e. Cross draws on both sides. Inside draws toward the
        /// box center, which means to the right unless the axis lies right of center. Outside draws
        /// away from the center. Other mark kinds draw nothing. Nothing is drawn unless ZHq0kgJmR
        /// on the line format returns true.
        /// </summary>
        private static void DrawMajorTicks(RenderContext a, Axis2 b, float c, float e)
        {
            if (b.MajorTickMark != TickMarkKind.None && b.GetLineFormat().ZHq0kgJmR())
            {
                ChartArea chartArea = b.GetChart();
                chartArea.method_13();
                bool flag = false;
                bool flag2 = false;
                switch (b.MajorTickMark)
                {
                    case TickMarkKind.Cross:
                        flag = true;
                        flag2 = true;
                        break;
                    case TickMarkKind.Inside:
                        flag = true;
                        if (c > chartArea.method_13().GetBoxCenterX())
                        {
                            flag = false;
                            flag2 = true;
                        }
                        break;
                    case TickMarkKind.Outside:
                        flag2 = true;
                        if (c > chartArea.method_13().GetBoxCenterX())
                        {
                            flag2 = false;
                            flag = true;
                        }
                        break;
                }
                if (flag)
                {
                    // This segment runs to the right of the axis.
                    b.GetLineFormat().T9psCURnb(c, e, c + (float)b.GetMajorTickLength(), e);
                }
                if (flag2)
                {
                    // This segment runs to the left of the axis.
                    b.GetLineFormat().T9psCURnb(c - (float)b.GetMajorTickLength(), e, c, e);
                }
            }
        }

        /// <summary>
        /// The top Y is e and the bottom Y is g. The side rules match DrawMajorTicks. The step is
        /// taken from the raw MinValue, MaxValue and MinorUnit, with no log conversion.
        /// </summary>
        private static void DrawMinorTicks(RenderContext a, Axis2 b, float c, float e, float g)
        {
            if (b.MinorTickMark != TickMarkKind.None && b.GetLineFormat().ZHq0kgJmR())
            {
                ChartArea chartArea = b.GetChart();
                chartArea.method_13();
                bool flag = false;
                bool flag2 = false;
                switch (b.MinorTickMark)
                {
                    case TickMarkKind.Cross:
                        flag = true;
                        flag2 = true;
                        break;
                    case TickMarkKind.Inside:
                        flag = true;
                        if (c > chartArea.method_13().GetBoxCenterX())
                        {
                            flag = false;
                            flag2 = true;
                        }
                        break;
                    case TickMarkKind.Outside:
                        flag2 = true;
                        if (c > chartArea.method_13().GetBoxCenterX())
                        {
                            flag2 = false;
                            flag = true;
                        }
                        break;
                }
                // For example, a minor unit of 5 over a range of 0 to 100 on 200 pixels gives a
                // step of 10. If MinorUnit is 0 the step is 0, and only the starting tick is
                // drawn.
                float num = (float)(b.MinorUnit / (b.MaxValue - b.MinValue) * (double)(g - e));
                float num2;
                // In normal order the ticks start at the bottom and step upward with a negative
                // step. In reversed order they start at the top and step down.
                if (!b.IsPlotOrderReversed)
                {
                    num2 = g;
                    num = -num;
                }
                else
                {
                    num2 = e;
                }
                float num3 = num2;
                // The do-while always draws the first tick. It stops once the position leaves the
                // range from e to g.
                do
                {
                    if (flag)
                    {
                        b.GetLineFormat().T9psCURnb(c, num3, c + (float)b.GetMinorTickLength(), num3);
                    }
                    if (flag2)
                    {
                        b.GetLineFormat().T9psCURnb(c - (float)b.GetMinorTickLength(), num3, c, num3);
                    }
                    num3 += num;
                }
                while (num != 0f && e <= num3 && num3 <= g);
            }
        }

        /// <summary>
        /// The category count is c. The rectangle e limits text measuring, and g is only passed on
        /// to DrawSeriesCategoryLabels.
        /// </summary>
        internal static void DrawCategoryAxis(RenderContext a, Axis2 b, int c, Rectangle e, bool g)
        {
            string text = FeatureFlags.IUuZohKNx(254516);
            if (b.GetChart().method_8().bUlamrWO2())
            {
                return;
            }
            // Category-scale axes are drawn entirely by DrawAxisLabels.
            if (b.CategoryType == AxisCategoryType.CategoryScale)
            {
                AxisRenderer.DrawAxisLabels(a, b);
                return;
            }
            ChartArea chartArea = b.GetChart();
            chartArea.method_13();
            // The first two corner points are the two ends of the category baseline. Labels and
            // steps are measured from array[0].
            PointF[] array = PlotLayout.GetCornerPoints(chartArea);
            Axis2 valueAxis = chartArea.method_9();
            double num = valueAxis.GetMaxValue();
            double num2 = valueAxis.GetMinValue();
            double num3 = valueAxis.GetCrossValue();
            bool flag = false;
            // The flag is set when the value axis minimum equals CrossAt. It blocks label drawing
            // for negative elevation.
            if (valueAxis.MinValue == valueAxis.CrossAt)
            {
                flag = true;
            }
            // This finds the distance of the crossing from the bottom of the value range. In
            // reversed order the distance is measured down from the maximum.
            if (valueAxis.IsPlotOrderReversed)
            {
                num3 = num - num3;
            }
            else
            {
                num3 -= num2;
            }
            // For example, a max of 100, a min of 0, a cross value of 25 and a box height of 200
            // give 50 pixels. A nonzero offset draws a second line raised by that amount.
            int num4 = (int)(num3 / (num - num2) * (double)chartArea.method_13().GetBoxHeight());
            if (num4 != 0)
            {
                b.GetLineFormat().T9psCURnb(array[0].X, array[0].Y - (float)num4, array[1].X, array[1].Y - (float)num4);
            }
            // The baseline itself is drawn only when elevation is zero or positive.
            if (chartArea.Elevation >= 0)
            {
                b.GetLineFormat().T9psCURnb(array[0].X, array[0].Y, array[1].X, array[1].Y);
            }
            // High moves both corners up to the crossing line, so all later label placement starts
            // from there.
            if (b.TickLabelPosition == TickLabelPosition.High)
            {
                array[0].Y -= (float)num4;
                array[1].Y -= (float)num4;
            }
            chartArea.method_7();
            LabelStyle labelStyle = b.GetLabelStyle();
            ArrayList arrayList = chartArea.method_7().GetPrimaryCategories();
            // This is the gap between the line and the labels. When labels are shown, both tick
            // lengths are added to the style's method_1 value.
            float num5 = (float)b.GetLabelStyle().method_1();
            if (b.TickLabelPosition != TickLabelPosition.None)
            {
                num5 += (float)(b.GetMajorTickLength() + b.GetMinorTickLength());
            }
            // Between-category placement, or a shown data table, splits the span into c slots.
            // Otherwise it uses c - 1 intervals between tick points, and 1 for a single category
            // so the division below never uses zero.
            bool flag2 = b.AxisBetweenCategories || chartArea.IsDataTableShown;
            bool flag3 = flag2;
            int num6;
            if (flag2)
            {
                num6 = c;
            }
            else
            {
                num6 = c - 1;
                if (num6 == 0)
                {
                    num6 = 1;
                }
            }
            // This is the baseline's angle from horizontal, in radians. A vertical baseline gives
            // pi/2. Angles up to pi/4 are treated as mostly horizontal in the branches below.
            double num7 = (array[1].X == array[0].X) ? 1.5707963267948966 : Math.Atan((double)Math.Abs((array[0].Y - array[1].Y) / (array[1].X - array[0].X)));
            // These are the step per category in X and in Y. For example, corners at (100,300) and
            // (400,300) with 3 slots give steps of 100 and 0.
            float num8 = (float)(array[1].X - array[0].X) / (float)num6;
            float num9 = (float)(array[1].Y - array[0].Y) / (float)num6;
            PointF empty = PointF.Empty;
            for (int i = 0; i < c; i++)
            {
                int num10 = i;
                // Reversed order takes data from the end, while the position i still walks from
                // array[0]. Label spacing and value lookup use the data index.
                if (b.IsPlotOrderReversed)
                {
                    num10 = c - 1 - i;
                }
                string text2 = text;
                Color fontColor = labelStyle.FontColor;
                // An index past the axis values keeps the fixed default text and the style's font
                // color.
                if (num10 < b.Values.Count)
                {
                    text2 = AxisRenderer.FormatAxisValue(b, b.Values[num10]);
                    fontColor = LabelFormatter.ddc(b.Values[num10], labelStyle.GetNumberFormat(), fontColor);
                    // With a linked source, the category's name becomes the format name and
                    // IsEnabled becomes the link flag. An index past the categories falls back to
                    // the default text with no link.
                    if (labelStyle.LinkedSource && arrayList.Count > 0)
                    {
                        string text3 = text;
                        bool linked = false;
                        if (num10 < arrayList.Count)
                        {
                            text3 = ((CategoryItem)arrayList[num10]).GetName();
                            linked = ((CategoryItem)arrayList[num10]).IsEnabled();
                        }
                        else
                        {
                            text3 = text;
                            linked = false;
                        }
                        text2 = LabelFormatter.EkUTeF2tJ(chartArea.GetFormatSettings(), b.Values[num10], text3, linked);
                        fontColor = LabelFormatter.ddc(b.Values[num10], text3, fontColor);
                    }
                }
                // Only every TickLabelSpacing-th data index gets a label. For example, a spacing
                // of 2 labels indices 0, 2 and 4.
                if (b.TickLabelPosition != TickLabelPosition.None && num10 % b.TickLabelSpacing == 0)
                {
                    RectangleF rectangleF = new RectangleF(0f, 0f, 0f, 0f);
                    bool flag4 = false;
                    if (flag3)
                    {
                        if (chartArea.Elevation >= 0)
                        {
                            if (array[0].Y == array[1].Y)
                            {
                                // On a horizontal baseline each label fills its slot. With a
                                // negative step the slot's left edge is at i + 1 steps. For
                                // example, a step of 100 and i = 1 give an X of 200 from a start
                                // of 0, with a center of 250. That center and flag4 feed the
                                // rotated-label path.
                                rectangleF.X = ((num8 < 0f) ? (array[0].X + (float)(i + 1) * num8) : (array[0].X + (float)i * num8));
                                rectangleF.Y = array[0].Y + num5;
                                rectangleF.Width = Math.Abs(num8);
                                rectangleF.Height = b.LabelHeight;
                                flag4 = true;
                                empty.X = ((num8 < 0f) ? (rectangleF.X - num8 / 2f) : (rectangleF.X + num8 / 2f));
                                empty.Y = rectangleF.Y;
                            }
                            else if (num7 <= 0.7853981633974483)
                            {
                                // Up to 45 degrees, the box is one slot wide. It is placed at the
                                // slot end with the smaller X and the larger Y.
                                rectangleF.X = ((num8 < 0f) ? (array[0].X + (float)(i + 1) * num8) : (array[0].X + (float)i * num8));
                                rectangleF.Y = ((num9 > 0f) ? (array[0].Y + (float)(i + 1) * num9) : (array[0].Y + (float)i * num9));
                                rectangleF.Width = Math.Abs(num8);
                                rectangleF.Height = b.LabelHeight;
                            }
                            else
                            {
                                // Steeper than 45 degrees, the box is LabelWidth wide and pushed
                                // sideways by gap times sin(angle). It goes to the right when the
                                // steps have opposite signs. Otherwise it goes to the left by the
                                // gap plus LabelWidth. Y is centered within the slot's height.
                                rectangleF.X = ((num9 > 0f) ? (array[0].X + (float)i * num8) : (array[0].X + (float)(i + 1) * num8));
                                rectangleF.X = ((num8 * num9 <= 0f) ? (rectangleF.X + num5 * (float)Math.Sin(num7)) : (rectangleF.X - num5 * (float)Math.Sin(num7) - b.LabelWidth));
                                rectangleF.Y = ((num9 > 0f) ? (array[0].Y + (float)i * num9) : (array[0].Y + (float)(i + 1) * num9));
                                rectangleF.Y += (Math.Abs(num9) - b.LabelHeight) * (float)Math.Sin(num7) / 2f;
                                rectangleF.Width = b.LabelWidth;
                                rectangleF.Height = b.LabelHeight;
                            }
                        }
                        else if (chartArea.Elevation < 0 && !flag && b.TickLabelPosition == TickLabelPosition.High)
                        {
                            // With negative elevation, labels are placed only for High position
                            // when the minimum is not the crossing. They go above the line by
                            // LabelHeight plus the gap. Any other negative-elevation case keeps a
                            // zero rectangle.
                            if (array[0].Y == array[1].Y)
                            {
                                rectangleF.X = ((num8 > 0f) ? (array[0].X + (float)i * num8) : (array[0].X + (float)(i + 1) * num8));
                                rectangleF.Y = array[0].Y - b.LabelHeight - num5;
                                rectangleF.Width = Math.Abs(num8);
                                rectangleF.Height = b.LabelHeight;
                            }
                            else if (num7 <= 0.7853981633974483)
                            {
                                rectangleF.X = ((num8 < 0f) ? (array[0].X + (float)(i + 1) * num8) : (array[0].X + (float)i * num8));
                                rectangleF.Y = ((num9 < 0f) ? (array[0].Y + (float)(i + 1) * num9) : (array[0].Y + (float)i * num9));
                                rectangleF.Y -= b.LabelHeight;
                                rectangleF.Width = Math.Abs(num8);
                                rectangleF.Height = b.LabelHeight;
                            }
                            else
                            {
                                // This mirrors the steep case for positive elevation, with the
                                // sign tests flipped and the box raised by its height.
                                rectangleF.X = ((num9 < 0f) ? (array[0].X + (float)i * num8) : (array[0].X + (float)(i + 1) * num8));
                                rectangleF.X = ((num8 * num9 >= 0f) ? (rectangleF.X + num5 * (float)Math.Sin(num7)) : (rectangleF.X - num5 * (float)Math.Sin(num7) - b.LabelWidth));
                                rectangleF.Y = ((num9 < 0f) ? (array[0].Y + (float)i * num9) : (array[0].Y + (float)(i + 1) * num9));
                                rectangleF.Y -= (Math.Abs(num9) - b.LabelHeight) * (float)Math.Sin(num7) / 2f;
                                rectangleF.Y -= b.LabelHeight;
                                rectangleF.Width = b.LabelWidth;
                                rectangleF.Height = b.LabelHeight;
                            }
                        }
                    }
                    else if (chartArea.Elevation >= 0)
                    {
                        // Without between-category placement, labels are centered on tick points.
                        // For example, a start X of 100 and a step of 100 put label 0 at X 50 with
                        // a width of 100, centered on 100.
                        if (array[0].Y == array[1].Y)
                        {
                            rectangleF.X = ((num8 < 0f) ? (array[0].X + (float)i * num8 + num8 / 2f) : (array[0].X + (float)i * num8 - num8 / 2f));
                            rectangleF.Y = array[0].Y + num5;
                            rectangleF.Width = Math.Abs(num8);
                            rectangleF.Height = b.LabelHeight;
                        }
                        else if (num7 <= 0.7853981633974483)
                        {
                            // A shallow slope centers the box horizontally on point i and places
                            // it one gap below that point.
                            rectangleF.X = array[0].X + (float)i * num8 - Math.Abs(num8) / 2f;
                            rectangleF.Y = array[0].Y + (float)i * num9 + num5;
                            rectangleF.Width = Math.Abs(num8);
                            rectangleF.Height = b.LabelHeight;
                        }
                        else
                        {
                            // On a steep slope the box is centered vertically on point i and set
                            // beside the line by the gap.
                            rectangleF.X = array[0].X + (float)i * num8;
                            rectangleF.X = ((num8 * num9 <= 0f) ? (rectangleF.X + num5 * (float)Math.Sin(num7)) : (rectangleF.X - num5 * (float)Math.Sin(num7) - b.LabelWidth));
                            rectangleF.Y = array[0].Y + (float)i * num9 - b.LabelHeight / 2f;
                            rectangleF.Width = b.LabelWidth;
                            rectangleF.Height = b.LabelHeight;
                        }
                    }
                    else if (chartArea.Elevation < 0 && !flag && b.TickLabelPosition == TickLabelPosition.High)
                    {
                        if (array[0].Y == array[1].Y)
                        {
                            // This mirrors the centered placement above the line, for negative
                            // elevation with High position.
                            rectangleF.X = ((num8 > 0f) ? (array[0].X + (float)i * num8 - num8 / 2f) : (array[0].X + (float)i * num8 + num8 / 2f));
                            rectangleF.Y = array[0].Y - b.LabelHeight - num5;
                            rectangleF.Width = Math.Abs(num8);
                            rectangleF.Height = b.LabelHeight;
                        }
                        else if (num7 <= 0.7853981633974483)
                        {
                            rectangleF.X = array[0].X + (float)i * num8 - Math.Abs(num8) / 2f;
                            rectangleF.Y = array[0].Y + (float)i * num9;
                            rectangleF.Y -= b.LabelHeight + num5;
                            rectangleF.Width = Math.Abs(num8);
                            rectangleF.Height = b.LabelHeight;
                        }
                        else
                        {
                            rectangleF.X = ((num9 < 0f) ? (array[0].X + (float)i * num8) : (array[0].X + (float)i * num8));
                            rectangleF.X = ((num8 * num9 >= 0f) ? (rectangleF.X + num5 * (float)Math.Sin(num7)) : (rectangleF.X - num5 * (float)Math.Sin(num7) - b.LabelWidth));
                            rectangleF.Y = array[0].Y + (float)i * num9 - b.LabelHeight / 2f;
                            rectangleF.Width = b.LabelWidth;
                            rectangleF.Height = b.LabelHeight;
                        }
                    }
                    // The rotated path is used only for labels placed on a horizontal baseline
                    // between categories, and only when the angle is not 0, 90 or -90. The label
                    // is drawn around the slot center at the stored label size.
                    if (labelStyle.Rotation != 0 && labelStyle.Rotation != 90 && labelStyle.Rotation != -90 && flag4 != false)
                    {
                        AxisRenderer.DrawRotatedLabel(a, text2, empty, new SizeF(b.LabelWidth, b.LabelHeight), labelStyle.Rotation, labelStyle.Font, fontColor, b.GetLabelAlignment());
                    }
                    else
                    {
                        // The box keeps its top and width, but its height becomes the measured
                        // height of the rotated text.
                        Size size2 = TextMeasurer.MeasureText(a, text2, labelStyle.Rotation, labelStyle.Font, rectangleF.Size, TextAlignment.Center, TextAlignment.Center);
                        TextMeasurer.MeasureWrappedText(a, text2, labelStyle.Font, new SizeF(rectangleF.Height, rectangleF.Width));
                        rectangleF.Height = (float)size2.Height;
                        AxisRenderer.DrawLabel(a, Rectangle.Round(rectangleF), text2, labelStyle.Rotation, labelStyle.Font, fontColor, TextAlignment.Center, TextAlignment.Center);
                    }
                }
            }
            // Tick marks get the crossing offset and the category count.
            AxisRenderer.DrawTickMarks(a, b, num4, c);
            ArrayList[] array2 = chartArea.method_7().GetPrimaryCategoryLevels();
            _ = chartArea.method_9().IsPlotOrderReversed;
            float y = array[0].Y;
            TextAlignment alignment = TextAlignment.Top;
            // Multi-level labels need levels, categories and visible labels. They are drawn only
            // when the baseline is horizontal.
            if (array2 != null && array2.Length > 0 && arrayList.Count > 0 && b.TickLabelPosition != TickLabelPosition.None)
            {
                IList list = array2[0];
                CategoryItem categoryItem = (CategoryItem)list[0];
                string text3 = LabelFormatter.EkUTeF2tJ(chartArea.GetFormatSettings(), categoryItem.GetValue(), categoryItem.GetName(), categoryItem.IsEnabled());
                TextMeasurer.MeasureText(b.GetChart().GetRenderContext(), text3, 0, labelStyle.Font, new SizeF((float)e.Width, (float)e.Height), TextAlignment.Center, TextAlignment.Center);
                float num12;
                // The run starts at the first corner, or at the second corner when the order is
                // reversed.
                if (!b.IsPlotOrderReversed)
                {
                    num12 = array[0].X;
                }
                else
                {
                    num12 = array[1].X;
                }
                // The Y for these labels sits below the baseline. For example, a Y of 300, a gap
                // of 10, 2 levels and a LabelHeight of 15 give 300 + 30 + 15 = 345.
                float num13 = y + num5 * (float)(array2.Length + 1) + (float)b.LabelHeight;
                float num14 = y;
                bool flag5 = false;
                if (array[0].Y == array[1].Y)
                {
                    AxisRenderer.DrawSeriesCategoryLabels(a, array2, num12, num13, num5, flag5, b, num8, labelStyle, alignment, num14, e, g);
                }
            }
        }
    }
}
