/*
 * Measures the tick labels of one chart axis and returns the largest label width and height, so
 * that a caller can reserve room for them. The method also changes the axis as it works: it writes
 * LabelWidth, LabelHeight, StartOverhang, EndOverhang and TickLabelSpacing, passes an offset to
 * the label style through method_2, and may change the label style's Rotation. It measures in one
 * of three ways, chosen by the label style. Auto rotation and fixed 0 or ±90 degree rotation both
 * run a loop that re-measures while the box size, the spacing or the angle is adjusted. Any other
 * angle is measured once, and its overhang comes from the label alignment. Stacked multi-level
 * category labels are then added to the result. Except on a time scale, the method does not reset
 * TickLabelSpacing or Rotation first, so a second call starts from whatever the previous call
 * left.
 */
using System;
using System.Collections;
using System.Drawing;
using AxisKind;
using ChartLabelAlignment;
using ChartEnums;
using ChartAxisModel;
using Data2;
using RenderTargets;
using TextAlignments;
using Enums;
using ChartLabelFormatting;
using Labels2;
using Resources2;
using SeriesModel;
using AxisLabelStyles;
using Text2;
using Utilities;
using CategoryItem = Trees.DataPoint;
using ChartArea = ChartRenderModels.ChartModel;
using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
using TextMeasurement;

namespace Charting.Axes
{
    internal partial struct AxisRenderer
    {
        /// <summary>
        /// categoryCount sets the number of slots the axis length is divided into, and isVertical
        /// chooses whether labels are spread along the plot height or the plot width. chartRect is
        /// read only when a horizontal axis uses fixed rotation. series decides the chart-type
        /// checks, the number format and whether method_36 selects the per-value box sizing. The
        /// returned Size equals the final axis.LabelWidth and axis.LabelHeight.
        /// </summary>
        internal static Size MeasureAxisLabels(RenderContext context, Axis2 axis, Rectangle plotRect, Rectangle chartRect, int categoryCount, bool isVertical, Series2 series)
        {
            // A hidden axis, an axis whose tick labels are turned off, or a plot rectangle that
            // MathHelper.Bu1BrvLAh accepts needs no room. The method returns an empty size at once
            // and leaves the axis unchanged.
            if (!axis.IsVisible || axis.TickLabelPosition == TickLabelPosition.None || MathHelper.Bu1BrvLAh(plotRect))
            {
                return new Size(0, 0);
            }
            bool isTimeScale = false;
            // A time scale axis starts from a spacing of 1 and marks its labels as not yet
            // calculated. Because of this, each time scale measurement restarts the spacing search
            // instead of carrying over an earlier result.
            if (axis.CategoryType == AxisCategoryType.TimeScale)
            {
                isTimeScale = true;
                axis.SetLabelsCalculated(false);
                axis.TickLabelSpacing = 1;
            }
            // ArrayList.Clone makes a shallow copy, so putting converted values into this list
            // does not change the entries of axis.Values.
            ArrayList values = (ArrayList)axis.Values.Clone();
            // On a logarithmic axis each stored value is replaced by the result of FromLogValue
            // before any label is formatted. This keeps every later label text built from the
            // converted numbers.
            if (axis.IsLogarithmic)
            {
                for (int p = 0; p < values.Count; p++)
                {
                    values[p] = axis.FromLogValue(Convert.ToDouble(values[p]));
                }
            }
            // areaFlag is only used in the auto-rotation branch, where its negation is passed to
            // the per-label line-width measurement.
            ChartArea chartArea = axis.GetChart();
            bool areaFlag = chartArea.Cf9ZKVHor();
            bool autoFit = false;
            ArrayList categoryItems;
            ArrayList[] multiLevelLabels;
            // A bottom axis reads the primary category lists, and every other position reads the
            // secondary ones. autoFit is true only when that group exists, and it makes the
            // auto-rotation loop measure each label inside its box and allows rotation changes.
            if (axis.GetPosition() == AxisDirection.AxisDirection.Bottom)
            {
                categoryItems = chartArea.method_7().GetPrimaryCategories();
                multiLevelLabels = chartArea.method_7().GetPrimaryCategoryLevels();
                autoFit = chartArea.method_7().HasPrimary;
            }
            else
            {
                categoryItems = chartArea.method_7().GetSecondaryCategories();
                multiLevelLabels = chartArea.method_7().GetSecondaryCategoryLevels();
                autoFit = chartArea.method_7().HasSecondary;
            }
            // A non-empty level array means stacked category labels. It keeps horizontal labels
            // from falling back to 45 degrees, it forces source formatting, and it adds extra rows
            // at the end.
            bool hasMultiLevel = multiLevelLabels != null && multiLevelLabels.Length > 0;
            // minSpacing only affects horizontal box widths: the width uses the larger of
            // minSpacing and the current TickLabelSpacing. For example, a plot width of 600, a
            // slotCount of 12, a spacing of 1 and a minSpacing of 2 give 600 / 12 * 2 = 100.
            int minSpacing = GetLeastLabelSpacing(axis);
            LabelStyle labelStyle = axis.GetLabelStyle();
            // Divisor applied to the label style's Offset when the offset passed to method_2 is
            // computed. A sample width of 60 and an Offset of 100 give 60 * 100 / 300 = 20.
            int offsetScale = 300;
            // The number format and its link flag come from the first element of
            // series.method_9(). Only the scaled numeric label path uses them.
            string numberFormat = series.method_9()[0].GetNumberFormat();
            bool linkedToSource = series.method_9()[0].IsFormatLinked();
            string itemFormat = string.Empty;
            bool itemLinked = false;
            bool useSourceFormat = false;
            // Scatter and bubble charts use source formatting whenever the label style is linked
            // to its source. Other chart types also need at least one category item, and then need
            // either the link or multi-level labels.
            if (series.method_22() == ChartType2.Scatter || series.method_22() == ChartType2.Bubble)
            {
                if (labelStyle.LinkedSource)
                {
                    useSourceFormat = true;
                }
            }
            else
            {
                if (labelStyle.LinkedSource && categoryItems.Count > 0)
                {
                    useSourceFormat = true;
                }
                if (hasMultiLevel && categoryItems.Count > 0)
                {
                    useSourceFormat = true;
                }
            }
            // labelBox is the area one label may occupy. It is reused by every branch and by the
            // multi-level step, and each use overwrites it before it is read.
            SizeF labelBox = new SizeF(0f, 0f);
            int slotCount;
            // slotCount is how many equal parts the axis length is split into. A time scale uses
            // one slot per value, and a category axis counts slots from categoryCount.
            if (!isTimeScale)
            {
                if (!axis.AxisBetweenCategories && !chartArea.IsDataTableShown)
                {
                    // When ticks sit on categories and no data table is shown, labels lie on the
                    // boundaries between categories, so 5 categories give 4 intervals. A single
                    // category would give 0 and is raised to 1, which keeps the later divisions by
                    // slotCount finite.
                    slotCount = categoryCount - 1;
                    if (slotCount == 0)
                    {
                        slotCount = 1;
                    }
                }
                else
                {
                    slotCount = categoryCount;
                }
            }
            else
            {
                slotCount = values.Count;
            }
            // spacingStep is how far TickLabelSpacing moves in one search step. It grows only when
            // slots are thinner than a pixel, so very dense axes do not step through spacing one
            // label at a time.
            int spacingStep = 1;
            if (!series.method_36())
            {
                if (isVertical)
                {
                    // For example, a plot height of 500 with 2000 slots gives 0.25 px per slot, so
                    // the step becomes 10. Since 0.25 * 10 = 2.5 is not below 1, it stays at 10.
                    // With 10000 slots, 0.05 * 10 = 0.5, so the step grows to 100.
                    if ((float)plotRect.Height / slotCount < 1f)
                    {
                        spacingStep *= 10;
                        if ((float)plotRect.Height / slotCount * 10f < 1f)
                        {
                            spacingStep *= 10;
                        }
                    }
                }
                else if ((float)plotRect.Width / slotCount < 1f)
                {
                    spacingStep *= 10;
                    if ((float)plotRect.Width / slotCount * 10f < 1f)
                    {
                        spacingStep *= 10;
                    }
                }
            }
            // These four results are reset at the start of every pass of both loops, and they are
            // read again after the rotation branches. The overhangs hold half of the first and
            // last label's extent along the axis, or the overflow found from the alignment.
            int maxWidth = 0;
            int maxHeight = 0;
            int firstOverhang = 0;
            int lastOverhang = 0;
            // Auto rotation runs a loop that can change three things in turn: the label spacing,
            // the label angle (0, then 45, then 90) and how much of the cross-axis plot size a
            // label box may use. Each change causes a new pass, until the measured labels fit or
            // no rule applies.
            if (labelStyle.IsAutoRotation())
            {
                // Share of the plot size across the axis that a label box may use. It shrinks by a
                // factor of 4/5 while labels fill less than half their box: on a horizontal axis
                // 0.55, 0.44, 0.352, 0.2816, then it stops because the limit is 0.3.
                float sizeRatio = 0.55f;
                // lastWidth, lastHeight and lastExtent record the previous pass that raised the
                // spacing. If a pass repeats them exactly, the spacing stops growing.
                // spacingReduced marks the final pass after the spacing was stepped back once.
                int lastWidth = 0;
                int lastHeight = 0;
                float lastExtent = 0f;
                bool spacingReduced = false;
                // The size of a fixed sample string is the yardstick for deciding whether a slot
                // can hold a label at all.
                Size sampleSize = TextMeasurer.MeasureText(context, FeatureFlags.IUuZohKNx(254432), labelStyle.Font);
                // The pass counter controls caching. Pass 0 formats and measures every label and
                // stores the results in these arrays indexed by value, and later passes read them
                // back instead of formatting and measuring again.
                int pass = 0;
                float[,] textWidths = new float[values.Count, 2];
                Size[] labelSizes = new Size[values.Count];
                string[] labelTexts = new string[values.Count];
                while (true)
                {
                    // Every pass recomputes the maximums from scratch, so the values from a pass
                    // that ended in continue never mix with the next one.
                    maxWidth = 0;
                    maxHeight = 0;
                    firstOverhang = 0;
                    lastOverhang = 0;
                    float slotExtent;
                    if (!series.method_36())
                    {
                        if (isVertical)
                        {
                            // The vertical box covers TickLabelSpacing slots. For example, a
                            // height of 400, 20 slots and a spacing of 2 give 40 px per label.
                            labelBox.Height = (float)plotRect.Height / slotCount * axis.TickLabelSpacing;
                            labelBox.Width = plotRect.Width * sizeRatio;
                            if (axis.IsAutoTickLabelSpacing())
                            {
                                // With automatic spacing, a slot shorter than the sample text
                                // raises the spacing and starts the pass again before any label is
                                // measured. Flat text is compared by its height, and text at 90
                                // degrees by its width, which then lies along the axis. The check
                                // stops once the spacing reaches slotCount.
                                if (Math.Abs(labelStyle.Rotation) == 0 && axis.TickLabelSpacing < slotCount)
                                {
                                    if (labelBox.Height < sampleSize.Height)
                                    {
                                        axis.TickLabelSpacing += spacingStep;
                                        continue;
                                    }
                                }
                                else if (Math.Abs(labelStyle.Rotation) == 90 && labelBox.Height < sampleSize.Width && axis.TickLabelSpacing < slotCount)
                                {
                                    axis.TickLabelSpacing += spacingStep;
                                    continue;
                                }
                            }
                            slotExtent = labelBox.Height;
                        }
                        else
                        {
                            // Horizontal boxes use the larger of minSpacing and the current
                            // spacing, so a minimum spacing set on the axis widens every box even
                            // while the spacing search is still lower.
                            if (minSpacing > axis.TickLabelSpacing)
                            {
                                labelBox.Width = (float)plotRect.Width / slotCount * minSpacing;
                            }
                            else
                            {
                                labelBox.Width = (float)plotRect.Width / slotCount * axis.TickLabelSpacing;
                            }
                            labelBox.Height = plotRect.Height * sizeRatio;
                            if (axis.IsAutoTickLabelSpacing())
                            {
                                if (Math.Abs(labelStyle.Rotation) == 0)
                                {
                                    if (labelBox.Width < sampleSize.Width)
                                    {
                                        axis.TickLabelSpacing += spacingStep;
                                        continue;
                                    }
                                }
                                else if (Math.Abs(labelStyle.Rotation) == 90 && labelBox.Width < sampleSize.Height)
                                {
                                    // On a horizontal axis, a 90-degree label that does not fit
                                    // raises the spacing and also drops the angle to 45.
                                    // Multi-level axes keep 90.
                                    axis.TickLabelSpacing += spacingStep;
                                    if (!hasMultiLevel)
                                    {
                                        labelStyle.Rotation = 45;
                                    }
                                    continue;
                                }
                            }
                            slotExtent = labelBox.Width;
                        }
                    }
                    else
                    {
                        // When series.method_36() is true, every value gets its own slot of the
                        // plot length divided by the value count. The slot is widened by a padding
                        // measured from another sample string and passed through
                        // MathHelper.T9psCURnb. The spacing checks are skipped here.
                        SizeF paddingSize = TextMeasurer.MeasureUnwrappedText(context, FeatureFlags.IUuZohKNx(254438), labelStyle.Font);
                        if (isVertical)
                        {
                            labelBox.Height = (float)plotRect.Height / values.Count;
                            labelBox.Width = plotRect.Width * sizeRatio;
                            labelBox.Height += MathHelper.T9psCURnb(paddingSize.Height);
                            slotExtent = labelBox.Height;
                        }
                        else
                        {
                            labelBox.Width = (float)plotRect.Width / values.Count;
                            labelBox.Height = plotRect.Height * sizeRatio;
                            labelBox.Width += MathHelper.T9psCURnb(paddingSize.Width);
                            slotExtent = labelBox.Width;
                        }
                    }
                    // At 45 degrees each label gets its own box that reaches from its position to
                    // the plot edge, so slotSize holds the length of one slot along the axis.
                    // slotExtent was already recorded above and is not affected by these per-label
                    // boxes.
                    float slotSize = 0f;
                    if (labelStyle.Rotation == 45)
                    {
                        if (series.method_36())
                        {
                            if (isVertical)
                            {
                                // These divisions are done on int values, so the quotient is cut
                                // to a whole number before it is stored. For example, 250 / 4
                                // gives 62.
                                slotSize = plotRect.Height / values.Count;
                            }
                            else
                            {
                                slotSize = plotRect.Width / values.Count;
                            }
                        }
                        else if (isVertical)
                        {
                            slotSize = plotRect.Height / slotCount;
                        }
                        else
                        {
                            slotSize = plotRect.Width / slotCount;
                        }
                    }
                    float maxLineWidth = 0f;
                    float maxTextWidth = 0f;
                    // Every value is measured on each pass, whatever the current spacing. The
                    // spacing only changes the box sizes above.
                    for (int index = 0; index < values.Count; index++)
                    {
                        // The box length is the distance from the label's slot center to the plot
                        // edge on the side the slanted text leans toward. The sign of the rotation
                        // and the reversed plot order choose which end that is. For example, a
                        // width of 400, a slot of 40 and a reverseIndex of 2 give 400 - 80 - 20 =
                        // 300.
                        if (labelStyle.Rotation == 45)
                        {
                            int reverseIndex = values.Count - 1 - index;
                            if (isVertical)
                            {
                                if (axis.IsPlotOrderReversed)
                                {
                                    if (labelStyle.Rotation > 0)
                                    {
                                        labelBox.Width = plotRect.Width * sizeRatio;
                                        labelBox.Height = plotRect.Height - index * slotSize - slotSize / 2f;
                                    }
                                    else
                                    {
                                        labelBox.Width = plotRect.Width * sizeRatio;
                                        labelBox.Height = plotRect.Height - reverseIndex * slotSize - slotSize / 2f;
                                    }
                                }
                                else if (labelStyle.Rotation > 0)
                                {
                                    labelBox.Width = plotRect.Width * sizeRatio;
                                    labelBox.Height = plotRect.Height - reverseIndex * slotSize - slotSize / 2f;
                                }
                                else
                                {
                                    labelBox.Width = plotRect.Width * sizeRatio;
                                    labelBox.Height = plotRect.Height - index * slotSize - slotSize / 2f;
                                }
                            }
                            else if (axis.IsPlotOrderReversed)
                            {
                                if (labelStyle.Rotation > 0)
                                {
                                    labelBox.Width = plotRect.Width - index * slotSize - slotSize / 2f;
                                    labelBox.Height = plotRect.Height * sizeRatio;
                                }
                                else
                                {
                                    labelBox.Width = plotRect.Width - reverseIndex * slotSize - slotSize / 2f;
                                    labelBox.Height = plotRect.Height * sizeRatio;
                                }
                            }
                            else if (labelStyle.Rotation > 0)
                            {
                                labelBox.Width = plotRect.Width - reverseIndex * slotSize - slotSize / 2f;
                                labelBox.Height = plotRect.Height * sizeRatio;
                            }
                            else
                            {
                                labelBox.Width = plotRect.Width - index * slotSize - slotSize / 2f;
                                labelBox.Height = plotRect.Height * sizeRatio;
                            }
                            // Labels near the edge would get a very short box, so both sides are
                            // raised to at least the plot size times sizeRatio.
                            if (labelBox.Width < plotRect.Width * sizeRatio)
                            {
                                labelBox.Width = plotRect.Width * sizeRatio;
                            }
                            if (labelBox.Height < plotRect.Height * sizeRatio)
                            {
                                labelBox.Height = plotRect.Height * sizeRatio;
                            }
                        }
                        // On the first label of the first pass, the label style receives an offset
                        // scaled from the sample width. Later passes and labels do not change it
                        // again.
                        if (index == 0 && pass <= 0)
                        {
                            axis.GetLabelStyle().method_2(sampleSize.Width * axis.GetLabelStyle().Offset / offsetScale);
                        }
                        string label;
                        // Label text is built only on pass 0 and reused afterwards, because the
                        // texts do not depend on the box or the angle.
                        if (pass <= 0)
                        {
                            label = "";
                            if (useSourceFormat)
                            {
                                // With source formatting, the format string comes from the
                                // category item at the same index. An index past the end of the
                                // category list gives an empty format and a false link flag.
                                itemFormat = ((index < categoryItems.Count) ? ((CategoryItem)categoryItems[index]).GetName() : "");
                                itemLinked = ((index < categoryItems.Count) ? ((CategoryItem)categoryItems[index]).IsEnabled() : false);
                                if (series.method_22() != ChartType2.Scatter && series.method_22() != ChartType2.Bubble)
                                {
                                    label = LabelFormatter.EkUTeF2tJ(chartArea.GetFormatSettings(), values[index], itemFormat, itemLinked);
                                }
                                else
                                {
                                    // Scatter and bubble values are scaled by the display unit's
                                    // exponent before formatting. For example, a value of 2.5 with
                                    // an exponent of 3 becomes 2500, which is then formatted with
                                    // the series number format.
                                    label = LabelFormatter.EkUTeF2tJ(chartArea.GetFormatSettings(), Convert.ToDouble(values[index]) * Math.Pow(10.0, (double)axis.GetDisplayUnitLabel().GetUnitExponent()), numberFormat, linkedToSource);
                                }
                            }
                            else
                            {
                                // Without source formatting, the text comes from FormatAxisValue
                                // for the value at this index.
                                label = FormatAxisValue(axis, values[index]);
                            }
                            labelTexts[index] = label;
                        }
                        else
                        {
                            label = labelTexts[index];
                        }
                        float lineWidth;
                        float textWidth;
                        // Both widths are measured once and stored in textWidths: column 0 holds
                        // the MTKHTMhNi line width and column 1 the plain string width.
                        // maxLineWidth is compared with the slot extent below, and maxTextWidth is
                        // used in the 45-degree test.
                        if (pass <= 0)
                        {
                            lineWidth = TextMeasurer.MTKHTMhNi(context, label, labelStyle.Font, !areaFlag);
                            SizeF textSize = TextMeasurer.MeasureString(context, label, labelStyle.Font);
                            textWidth = textSize.Width;
                            textWidths[index, 0] = lineWidth;
                            textWidths[index, 1] = textWidth;
                        }
                        else
                        {
                            lineWidth = textWidths[index, 0];
                            textWidth = textWidths[index, 1];
                        }
                        if (lineWidth > maxLineWidth)
                        {
                            maxLineWidth = lineWidth;
                        }
                        if (textWidth > maxTextWidth)
                        {
                            maxTextWidth = textWidth;
                        }
                        Size labelSize = new Size(0, 0);
                        // With autoFit, each label is measured inside its box at the current angle
                        // on every pass, because both can change. Without it, the unrotated size
                        // is measured once and stored.
                        if (autoFit)
                        {
                            labelSize = TextMeasurer.MeasureText(context, label, labelStyle.Rotation, labelStyle.Font, labelBox, TextAlignment.Center, TextAlignment.Center);
                        }
                        else if (pass <= 0)
                        {
                            labelSize = TextMeasurer.MeasureText(context, label, labelStyle.Font);
                            labelSizes[index] = labelSize;
                        }
                        else
                        {
                            labelSize = labelSizes[index];
                        }
                        if (labelSize.Width > maxWidth)
                        {
                            maxWidth = labelSize.Width;
                        }
                        if (labelSize.Height > maxHeight)
                        {
                            maxHeight = labelSize.Height;
                        }
                        // Half of the first label's extent along the axis is how far it can reach
                        // past the start of the axis, and the same is done for the last label at
                        // the end. Which end is which is settled after the loop.
                        if (index == 0)
                        {
                            if (isVertical)
                            {
                                firstOverhang = labelSize.Height / 2;
                            }
                            else
                            {
                                firstOverhang = labelSize.Width / 2;
                            }
                        }
                        if (index == values.Count - 1)
                        {
                            if (isVertical)
                            {
                                lastOverhang = labelSize.Height / 2;
                            }
                            else
                            {
                                lastOverhang = labelSize.Width / 2;
                            }
                        }
                    }
                    // Raising pass here makes every later pass use the stored texts and widths.
                    pass++;
                    // The axis gets the current maximums on every pass, not only the last one.
                    axis.LabelHeight = maxHeight;
                    axis.LabelWidth = maxWidth;
                    // When the widest label line is longer than its slot, the angle is raised step
                    // by step. Each change starts a new pass, and at 90 degrees nothing more is
                    // tried here, so control goes on to the spacing rules.
                    if (autoFit && maxLineWidth > slotExtent)
                    {
                        if (isVertical)
                        {
                            // A vertical label taller than 1.5 sample heights has wrapped onto
                            // more lines, so it is turned to 45 degrees.
                            if (labelStyle.Rotation == 0 && maxHeight > sampleSize.Height * 1.5f)
                            {
                                labelStyle.Rotation = 45;
                                continue;
                            }
                            if (labelStyle.Rotation == 45)
                            {
                                // At 45 degrees, the slanted extent is maxTextWidth * cos +
                                // sampleHeight * sin. For example, 100 * 0.707 + 14 * 0.707 ≈
                                // 80.6, which is more than a maxWidth of 60, so the angle becomes
                                // 90.
                                double angle = Math.Abs(labelStyle.Rotation) / 180.0 * Math.PI;
                                double rotatedExtent = maxTextWidth * Math.Cos(angle) + sampleSize.Height * Math.Sin(angle);
                                if (rotatedExtent > maxWidth)
                                {
                                    labelStyle.Rotation = 90;
                                    continue;
                                }
                            }
                        }
                        else if (!hasMultiLevel)
                        {
                            // A wrapped horizontal label goes straight to 90 degrees when its slot
                            // is at most 1.4 sample heights (21 px for a height of 15), and to 45
                            // degrees otherwise. A label already at 45 degrees moves to 90 under
                            // the same slot test.
                            if (labelStyle.Rotation == 0 && maxHeight > sampleSize.Height * 1.5f)
                            {
                                if (slotExtent <= sampleSize.Height * 1.4)
                                {
                                    labelStyle.Rotation = 90;
                                    continue;
                                }
                                labelStyle.Rotation = 45;
                                continue;
                            }
                            if (labelStyle.Rotation == 45 && slotExtent <= sampleSize.Height * 1.4)
                            {
                                labelStyle.Rotation = 90;
                                continue;
                            }
                        }
                        else if (labelStyle.Rotation != 90)
                        {
                            // Multi-level horizontal labels never use 45 degrees, so any angle
                            // other than 90 is changed to 90 at once.
                            labelStyle.Rotation = 90;
                            continue;
                        }
                    }
                    else if (isVertical)
                    {
                        // When labels fit in their slots, a vertical box more than twice the label
                        // height shrinks sizeRatio by 4/5. The box width must also stay wider than
                        // the widest line. The vertical limit is 0.2, so 0.55 shrinks to about
                        // 0.18 at most.
                        if (labelBox.Height / maxHeight > 2f && sizeRatio > 0.2 && labelBox.Width * 4f / 5f > maxLineWidth)
                        {
                            sizeRatio = sizeRatio * 4f / 5f;
                            continue;
                        }
                    }
                    else if (labelBox.Width / maxWidth > 2f && sizeRatio > 0.3)
                    {
                        // On a horizontal axis the box shrinks while it is more than twice the
                        // widest label and the ratio is above 0.3.
                        sizeRatio = sizeRatio * 4f / 5f;
                        continue;
                    }
                    // The loop ends here when the spacing is fixed by the user, or when the pass
                    // after the spacing was stepped back has just been measured.
                    if (!axis.IsAutoTickLabelSpacing() || spacingReduced)
                    {
                        break;
                    }
                    if (isVertical)
                    {
                        // The spacing grows while the labels fill their box to within 5 px.
                        // Comparing the sizes and the box length with the previous growth step
                        // stops the loop when raising the spacing no longer changes the result.
                        // The spacing never goes past slotCount.
                        if ((maxWidth != lastWidth || maxHeight != lastHeight || lastExtent != labelBox.Height) && maxHeight > labelBox.Height - 5f && axis.TickLabelSpacing < slotCount)
                        {
                            lastWidth = maxWidth;
                            lastHeight = maxHeight;
                            lastExtent = labelBox.Height;
                            axis.TickLabelSpacing += spacingStep;
                            continue;
                        }
                    }
                    else if ((maxWidth != lastWidth || maxHeight != lastHeight || lastExtent != labelBox.Width) && maxWidth > labelBox.Width - 5f && axis.TickLabelSpacing < slotCount)
                    {
                        lastWidth = maxWidth;
                        lastHeight = maxHeight;
                        lastExtent = labelBox.Width;
                        axis.TickLabelSpacing += spacingStep;
                        continue;
                    }
                    // When the spacing can no longer grow, it is stepped back once and one last
                    // pass is measured with that spacing. A spacing already at 1 ends the loop.
                    // The step can overshoot, for example 5 - 10, so the result is clamped to 1.
                    if (axis.TickLabelSpacing <= 1)
                    {
                        break;
                    }
                    axis.TickLabelSpacing -= spacingStep;
                    if (axis.TickLabelSpacing < 1)
                    {
                        axis.TickLabelSpacing = 1;
                    }
                    spacingReduced = true;
                }
                // With reversed plot order the first value is drawn at the far end of the axis, so
                // the two overhangs trade places.
                if (axis.IsPlotOrderReversed)
                {
                    int swap = firstOverhang;
                    firstOverhang = lastOverhang;
                    lastOverhang = swap;
                }
            }
            else if (labelStyle.Rotation == 0 || labelStyle.Rotation == 90 || labelStyle.Rotation == -90)
            {
                // Fixed 0 or ±90 degree labels run the same kind of loop without any angle change.
                // Here the box may use at most half of the cross-axis size, and only every
                // TickLabelSpacing-th label is measured.
                float sizeRatio = 0.5f;
                int lastWidth = 0;
                int lastHeight = 0;
                bool spacingReduced = false;
                // When IsAutoLayout is false, spacingReduced starts out true. The spacing search is
                // then skipped, and the loop ends after the first pass that the sizeRatio check
                // does not repeat.
                if (!chartArea.method_8().IsAutoLayout())
                {
                    spacingReduced = true;
                }
                // Sample text used by the slot-size checks in this loop.
                Size sampleSize = TextMeasurer.MeasureText(context, FeatureFlags.IUuZohKNx(254456), labelStyle.Font);
                int pass = 0;
                // The label texts are stored as they are built. A null entry means that index has
                // not been formatted yet, which matters because the spacing, and with it the set
                // of measured indices, changes between passes.
                string[] labelTexts = new string[values.Count];
                while (true)
                {
                    maxWidth = 0;
                    maxHeight = 0;
                    firstOverhang = 0;
                    lastOverhang = 0;
                    if (!series.method_36())
                    {
                        if (isVertical)
                        {
                            labelBox.Height = (float)plotRect.Height / slotCount * axis.TickLabelSpacing;
                            labelBox.Width = plotRect.Width * sizeRatio;
                            if (axis.IsAutoTickLabelSpacing())
                            {
                                if (Math.Abs(labelStyle.Rotation) == 0 && axis.TickLabelSpacing < slotCount)
                                {
                                    if (labelBox.Height < sampleSize.Height)
                                    {
                                        axis.TickLabelSpacing += spacingStep;
                                        continue;
                                    }
                                }
                                else if (Math.Abs(labelStyle.Rotation) == 90 && labelBox.Height < sampleSize.Width && axis.TickLabelSpacing < slotCount)
                                {
                                    axis.TickLabelSpacing += spacingStep;
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            if (minSpacing > axis.TickLabelSpacing)
                            {
                                labelBox.Width = (float)plotRect.Width / slotCount * minSpacing;
                            }
                            else
                            {
                                labelBox.Width = (float)plotRect.Width / slotCount * axis.TickLabelSpacing;
                            }
                            // A horizontal box here takes its height from the chart rectangle, not
                            // the plot rectangle. With manual layout, the height is limited to the
                            // room below the plot: a chart height of 300 at 0.5 gives 150, cut to
                            // 40 if only 40 px remain. It is 0 when the plot extends below the
                            // chart.
                            if (chartArea.method_8().IsAutoLayout())
                            {
                                labelBox.Height = chartRect.Height * sizeRatio;
                            }
                            else if (plotRect.Bottom <= chartRect.Bottom)
                            {
                                labelBox.Height = chartRect.Height * sizeRatio;
                                int available = chartRect.Bottom - plotRect.Bottom;
                                if (labelBox.Height > available)
                                {
                                    labelBox.Height = available;
                                }
                            }
                            else
                            {
                                labelBox.Height = 0f;
                            }
                            if (axis.IsAutoTickLabelSpacing())
                            {
                                if (Math.Abs(labelStyle.Rotation) == 0)
                                {
                                    if (labelBox.Width < sampleSize.Width)
                                    {
                                        axis.TickLabelSpacing += spacingStep;
                                        continue;
                                    }
                                }
                                else if (Math.Abs(labelStyle.Rotation) == 90 && labelBox.Width < sampleSize.Height)
                                {
                                    axis.TickLabelSpacing += spacingStep;
                                    continue;
                                }
                            }
                        }
                    }
                    else
                    {
                        SizeF paddingSize = TextMeasurer.MeasureUnwrappedText(context, FeatureFlags.IUuZohKNx(254462), labelStyle.Font);
                        if (isVertical)
                        {
                            labelBox.Height = (float)plotRect.Height / values.Count;
                            labelBox.Width = plotRect.Width * sizeRatio;
                            labelBox.Height += MathHelper.T9psCURnb(paddingSize.Height);
                        }
                        else
                        {
                            labelBox.Width = (float)plotRect.Width / values.Count;
                            labelBox.Height = plotRect.Height * sizeRatio;
                            labelBox.Width += MathHelper.T9psCURnb(paddingSize.Width);
                        }
                    }
                    // Only every TickLabelSpacing-th value is measured. For example, 10 values
                    // with a spacing of 3 give indices 0, 3, 6 and 9. With a spacing of 4 the last
                    // index reached is 8, so lastOverhang stays 0 for that pass.
                    for (int index = 0; index < values.Count; index += axis.TickLabelSpacing)
                    {
                        if (index == 0 && pass <= 0)
                        {
                            // The offset is computed the same way as in the auto-rotation branch
                            // and passed through MathHelper.DuNYBLqfi before method_2 receives it.
                            axis.GetLabelStyle().method_2(MathHelper.DuNYBLqfi(sampleSize.Width * axis.GetLabelStyle().Offset / offsetScale));
                        }
                        string label;
                        if (labelTexts[index] == null)
                        {
                            label = "";
                            if (useSourceFormat)
                            {
                                itemFormat = ((index < categoryItems.Count) ? ((CategoryItem)categoryItems[index]).GetName() : "");
                                itemLinked = ((index < categoryItems.Count) ? ((CategoryItem)categoryItems[index]).IsEnabled() : false);
                                // In this branch the scaled numeric path is chosen by
                                // series.method_36(), not by the scatter and bubble chart-type
                                // test the other branches use.
                                if (series.method_36())
                                {
                                    label = LabelFormatter.EkUTeF2tJ(chartArea.GetFormatSettings(), Convert.ToDouble(values[index]) * Math.Pow(10.0, (double)axis.GetDisplayUnitLabel().GetUnitExponent()), numberFormat, linkedToSource);
                                }
                                else
                                {
                                    label = LabelFormatter.EkUTeF2tJ(chartArea.GetFormatSettings(), values[index], itemFormat, itemLinked);
                                }
                            }
                            else
                            {
                                label = FormatAxisValue(axis, values[index]);
                            }
                            labelTexts[index] = label;
                        }
                        else
                        {
                            label = labelTexts[index];
                        }
                        // Sizes are not stored here: each pass measures the label again at the
                        // current angle, inside the current box.
                        Size labelSize = TextMeasurer.MeasureText(context, label, labelStyle.Rotation, labelStyle.Font, labelBox, TextAlignment.Center, TextAlignment.Center);
                        if (labelSize.Width > maxWidth)
                        {
                            maxWidth = labelSize.Width;
                        }
                        if (labelSize.Height > maxHeight)
                        {
                            maxHeight = labelSize.Height;
                        }
                        if (index == 0)
                        {
                            if (isVertical)
                            {
                                firstOverhang = labelSize.Height / 2;
                            }
                            else
                            {
                                firstOverhang = labelSize.Width / 2;
                            }
                        }
                        if (index == values.Count - 1)
                        {
                            if (isVertical)
                            {
                                lastOverhang = labelSize.Height / 2;
                            }
                            else
                            {
                                lastOverhang = labelSize.Width / 2;
                            }
                        }
                    }
                    pass++;
                    axis.LabelHeight = maxHeight;
                    axis.LabelWidth = maxWidth;
                    // The box shrinks by 4/5 while it is more than twice the label, in either
                    // direction, and the ratio is above 0.3. Starting from 0.5 that gives 0.4,
                    // 0.32 and then 0.256.
                    if (isVertical)
                    {
                        if (labelBox.Height / maxHeight > 2f && sizeRatio > 0.3)
                        {
                            sizeRatio = sizeRatio * 4f / 5f;
                            continue;
                        }
                    }
                    else if (labelBox.Width / maxWidth > 2f && sizeRatio > 0.3)
                    {
                        sizeRatio = sizeRatio * 4f / 5f;
                        continue;
                    }
                    if (!axis.IsAutoTickLabelSpacing() || spacingReduced)
                    {
                        break;
                    }
                    if (isVertical)
                    {
                        // The spacing grows as in the auto-rotation loop, but repeats are detected
                        // only from the label sizes, because the box length is not recorded.
                        if ((maxWidth != lastWidth || maxHeight != lastHeight) && maxHeight > labelBox.Height - 5f && axis.TickLabelSpacing < slotCount)
                        {
                            lastWidth = maxWidth;
                            lastHeight = maxHeight;
                            axis.TickLabelSpacing += spacingStep;
                            continue;
                        }
                    }
                    else if ((maxWidth != lastWidth || maxHeight != lastHeight) && maxWidth > labelBox.Width - 5f && axis.TickLabelSpacing < slotCount)
                    {
                        lastWidth = maxWidth;
                        lastHeight = maxHeight;
                        axis.TickLabelSpacing += spacingStep;
                        continue;
                    }
                    if (axis.TickLabelSpacing <= 1)
                    {
                        break;
                    }
                    // Steps the spacing back once for a final pass and clamps it to 1, as in the
                    // auto-rotation loop.
                    axis.TickLabelSpacing -= spacingStep;
                    if (axis.TickLabelSpacing < 1)
                    {
                        axis.TickLabelSpacing = 1;
                    }
                    spacingReduced = true;
                }
                // Reversed plot order swaps the two overhangs, as in the auto-rotation branch.
                if (axis.IsPlotOrderReversed)
                {
                    int swap = firstOverhang;
                    firstOverhang = lastOverhang;
                    lastOverhang = swap;
                }
            }
            else
            {
                // Any other fixed angle is measured in one pass over every value, with no spacing
                // search. The overhangs come from how far the slanted labels reach past the ends
                // of the axis.
                float sizeRatio = 0.5f;
                float slotSize = 0f;
                if (series.method_36())
                {
                    SizeF paddingSize = TextMeasurer.MeasureUnwrappedText(context, FeatureFlags.IUuZohKNx(254444), labelStyle.Font);
                    if (isVertical)
                    {
                        // The quotient is cut to a whole number before the measured padding is
                        // added. The padding is added as it is, without the MathHelper.T9psCURnb
                        // step the looping branches apply.
                        slotSize = plotRect.Height / values.Count;
                        slotSize += paddingSize.Height;
                    }
                    else
                    {
                        slotSize = plotRect.Width / values.Count;
                        slotSize += paddingSize.Width;
                    }
                }
                else if (isVertical)
                {
                    slotSize = plotRect.Height / slotCount;
                }
                else
                {
                    slotSize = plotRect.Width / slotCount;
                }
                // The sample text is measured when index 0 is reached, and the offset passed to
                // method_2 in this branch is four times the one used by the other branches.
                Size sampleSize = new Size(0, 0);
                // The label boxes are built the same way as the per-label 45-degree boxes above,
                // reaching from each slot center to the plot edge the text leans toward.
                for (int index = 0; index < values.Count; index++)
                {
                    int reverseIndex = values.Count - 1 - index;
                    if (isVertical)
                    {
                        if (axis.IsPlotOrderReversed)
                        {
                            if (labelStyle.Rotation > 0)
                            {
                                labelBox.Width = plotRect.Width * sizeRatio;
                                labelBox.Height = plotRect.Height - index * slotSize - slotSize / 2f;
                            }
                            else
                            {
                                labelBox.Width = plotRect.Width * sizeRatio;
                                labelBox.Height = plotRect.Height - reverseIndex * slotSize - slotSize / 2f;
                            }
                        }
                        else if (labelStyle.Rotation > 0)
                        {
                            labelBox.Width = plotRect.Width * sizeRatio;
                            labelBox.Height = plotRect.Height - reverseIndex * slotSize - slotSize / 2f;
                        }
                        else
                        {
                            labelBox.Width = plotRect.Width * sizeRatio;
                            labelBox.Height = plotRect.Height - index * slotSize - slotSize / 2f;
                        }
                    }
                    else if (axis.IsPlotOrderReversed)
                    {
                        if (labelStyle.Rotation > 0)
                        {
                            labelBox.Width = plotRect.Width - index * slotSize - slotSize / 2f;
                            labelBox.Height = plotRect.Height * sizeRatio;
                        }
                        else
                        {
                            labelBox.Width = plotRect.Width - reverseIndex * slotSize - slotSize / 2f;
                            labelBox.Height = plotRect.Height * sizeRatio;
                        }
                    }
                    else if (labelStyle.Rotation > 0)
                    {
                        labelBox.Width = plotRect.Width - reverseIndex * slotSize - slotSize / 2f;
                        labelBox.Height = plotRect.Height * sizeRatio;
                    }
                    else
                    {
                        labelBox.Width = plotRect.Width - index * slotSize - slotSize / 2f;
                        labelBox.Height = plotRect.Height * sizeRatio;
                    }
                    if (labelBox.Width < plotRect.Width * sizeRatio)
                    {
                        labelBox.Width = plotRect.Width * sizeRatio;
                    }
                    if (labelBox.Height < plotRect.Height * sizeRatio)
                    {
                        labelBox.Height = plotRect.Height * sizeRatio;
                    }
                    if (index == 0)
                    {
                        sampleSize = TextMeasurer.MeasureText(context, FeatureFlags.IUuZohKNx(254450), labelStyle.Font);
                        axis.GetLabelStyle().method_2(sampleSize.Width * axis.GetLabelStyle().Offset / offsetScale * 4);
                    }
                    string label = string.Empty;
                    if (useSourceFormat)
                    {
                        itemFormat = ((index < categoryItems.Count) ? ((CategoryItem)categoryItems[index]).GetName() : "");
                        itemLinked = ((index < categoryItems.Count) ? ((CategoryItem)categoryItems[index]).IsEnabled() : false);
                        if (series.method_22() != ChartType2.Scatter && series.method_22() != ChartType2.Bubble)
                        {
                            label = LabelFormatter.EkUTeF2tJ(chartArea.GetFormatSettings(), values[index], itemFormat, itemLinked);
                        }
                        else
                        {
                            label = LabelFormatter.EkUTeF2tJ(chartArea.GetFormatSettings(), Convert.ToDouble(values[index]) * Math.Pow(10.0, (double)axis.GetDisplayUnitLabel().GetUnitExponent()), numberFormat, linkedToSource);
                        }
                    }
                    else
                    {
                        label = FormatAxisValue(axis, values[index]);
                    }
                    Size labelSize = TextMeasurer.MeasureText(context, label, labelStyle.Rotation, labelStyle.Font, labelBox, TextAlignment.Center, TextAlignment.Center);
                    if (labelSize.Width > maxWidth)
                    {
                        maxWidth = labelSize.Width;
                    }
                    if (labelSize.Height > maxHeight)
                    {
                        maxHeight = labelSize.Height;
                    }
                    // extent is the largest label size measured so far along the cross-axis
                    // direction, not the size of this label alone. Because it can only grow, later
                    // labels test against the biggest earlier one.
                    int extent = maxWidth;
                    if (isVertical)
                    {
                        extent = maxHeight;
                    }
                    // The alignment and the sign of the rotation decide which end of the axis a
                    // slanted label hangs over. Bottom and Left use positive angles for the first
                    // end, and Top and Right use negative angles. Reversed plot order swaps which
                    // index is counted from that end.
                    switch (axis.GetLabelAlignment())
                    {
                        // start is the distance from the axis end to this label's slot center. Any
                        // part of extent beyond it hangs past the axis. For example, a slot of 40
                        // at index 0 gives a start of 20, so an extent of 70 records an overhang
                        // of 50 if that is larger than the current one.
                        case LabelAlignment.Bottom:
                        {
                            if (axis.IsPlotOrderReversed)
                            {
                                if (labelStyle.Rotation > 0)
                                {
                                    float start = reverseIndex * slotSize + slotSize / 2f;
                                    if (extent > start)
                                    {
                                        float overflow = extent - start;
                                        if (overflow > firstOverhang)
                                        {
                                            firstOverhang = (int)overflow;
                                        }
                                    }
                                }
                                else
                                {
                                    float start = index * slotSize + slotSize / 2f;
                                    if (extent > start)
                                    {
                                        float overflow = extent - start;
                                        if (overflow > lastOverhang)
                                        {
                                            lastOverhang = (int)overflow;
                                        }
                                    }
                                }
                            }
                            else if (labelStyle.Rotation > 0)
                            {
                                float start = index * slotSize + slotSize / 2f;
                                if (extent > start)
                                {
                                    float overflow = extent - start;
                                    if (overflow > firstOverhang)
                                    {
                                        firstOverhang = (int)overflow;
                                    }
                                }
                            }
                            else
                            {
                                float start = reverseIndex * slotSize + slotSize / 2f;
                                if (extent > start)
                                {
                                    float overflow = extent - start;
                                    if (overflow > lastOverhang)
                                    {
                                        lastOverhang = (int)overflow;
                                    }
                                }
                            }
                            break;
                        }
                        // Left alignment follows the same rules as Bottom: positive angles hang
                        // over the first end.
                        case LabelAlignment.Left:
                        {
                            if (axis.IsPlotOrderReversed)
                            {
                                if (labelStyle.Rotation > 0)
                                {
                                    float start = reverseIndex * slotSize + slotSize / 2f;
                                    if (extent > start)
                                    {
                                        float overflow = extent - start;
                                        if (overflow > firstOverhang)
                                        {
                                            firstOverhang = (int)overflow;
                                        }
                                    }
                                }
                                else
                                {
                                    float start = index * slotSize + slotSize / 2f;
                                    if (extent > start)
                                    {
                                        float overflow = extent - start;
                                        if (overflow > lastOverhang)
                                        {
                                            lastOverhang = (int)overflow;
                                        }
                                    }
                                }
                            }
                            else if (labelStyle.Rotation > 0)
                            {
                                float start = index * slotSize + slotSize / 2f;
                                if (extent > start)
                                {
                                    float overflow = extent - start;
                                    if (overflow > firstOverhang)
                                    {
                                        firstOverhang = (int)overflow;
                                    }
                                }
                            }
                            else
                            {
                                float start = reverseIndex * slotSize + slotSize / 2f;
                                if (extent > start)
                                {
                                    float overflow = extent - start;
                                    if (overflow > lastOverhang)
                                    {
                                        lastOverhang = (int)overflow;
                                    }
                                }
                            }
                            break;
                        }
                        // Top alignment reverses the angle test: negative angles hang over the
                        // first end, and all others over the last end.
                        case LabelAlignment.Top:
                        {
                            if (axis.IsPlotOrderReversed)
                            {
                                if (labelStyle.Rotation < 0)
                                {
                                    float start = reverseIndex * slotSize + slotSize / 2f;
                                    if (extent > start)
                                    {
                                        float overflow = extent - start;
                                        if (overflow > firstOverhang)
                                        {
                                            firstOverhang = (int)overflow;
                                        }
                                    }
                                }
                                else
                                {
                                    float start = index * slotSize + slotSize / 2f;
                                    if (extent > start)
                                    {
                                        float overflow = extent - start;
                                        if (overflow > lastOverhang)
                                        {
                                            lastOverhang = (int)overflow;
                                        }
                                    }
                                }
                            }
                            else if (labelStyle.Rotation < 0)
                            {
                                float start = index * slotSize + slotSize / 2f;
                                if (extent > start)
                                {
                                    float overflow = extent - start;
                                    if (overflow > firstOverhang)
                                    {
                                        firstOverhang = (int)overflow;
                                    }
                                }
                            }
                            else
                            {
                                float start = reverseIndex * slotSize + slotSize / 2f;
                                if (extent > start)
                                {
                                    float overflow = extent - start;
                                    if (overflow > lastOverhang)
                                    {
                                        lastOverhang = (int)overflow;
                                    }
                                }
                            }
                            break;
                        }
                        // Right alignment follows the same rules as Top.
                        case LabelAlignment.Right:
                        {
                            if (axis.IsPlotOrderReversed)
                            {
                                if (labelStyle.Rotation < 0)
                                {
                                    float start = reverseIndex * slotSize + slotSize / 2f;
                                    if (extent > start)
                                    {
                                        float overflow = extent - start;
                                        if (overflow > firstOverhang)
                                        {
                                            firstOverhang = (int)overflow;
                                        }
                                    }
                                }
                                else
                                {
                                    float start = index * slotSize + slotSize / 2f;
                                    if (extent > start)
                                    {
                                        float overflow = extent - start;
                                        if (overflow > lastOverhang)
                                        {
                                            lastOverhang = (int)overflow;
                                        }
                                    }
                                }
                            }
                            else if (labelStyle.Rotation < 0)
                            {
                                float start = index * slotSize + slotSize / 2f;
                                if (extent > start)
                                {
                                    float overflow = extent - start;
                                    if (overflow > firstOverhang)
                                    {
                                        firstOverhang = (int)overflow;
                                    }
                                }
                            }
                            else
                            {
                                float start = reverseIndex * slotSize + slotSize / 2f;
                                if (extent > start)
                                {
                                    float overflow = extent - start;
                                    if (overflow > lastOverhang)
                                    {
                                        lastOverhang = (int)overflow;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                axis.LabelWidth = maxWidth;
                axis.LabelHeight = maxHeight;
            }
            // Multi-level category labels add one row per level beyond the value labels. The
            // spacing is reset to 1 so every category is labelled.
            if (multiLevelLabels != null && multiLevelLabels.Length > 0 && categoryItems.Count > 0)
            {
                axis.TickLabelSpacing = 1;
                // Level labels stand upright on a vertical axis and lie flat on a horizontal one,
                // whatever angle the value labels use.
                int rotation = 0;
                if (isVertical)
                {
                    rotation = 90;
                }
                for (int level = 0; level < multiLevelLabels.Length; level++)
                {
                    IList levelItems = multiLevelLabels[level];
                    if (isVertical)
                    {
                        // Each level divides the plot length by its own item count and may use
                        // half of the cross-axis size. For example, a width of 600 with 3 items
                        // gives 200 px boxes.
                        labelBox.Height = plotRect.Height / levelItems.Count;
                        labelBox.Width = plotRect.Width * 0.5f;
                    }
                    else
                    {
                        labelBox.Width = plotRect.Width / levelItems.Count;
                        labelBox.Height = plotRect.Height * 0.5f;
                    }
                    Size levelSize = MeasureLevelLabels(context, levelItems, rotation, labelStyle, labelBox);
                    if (isVertical)
                    {
                        // The levels stack outward from the axis, so their sizes add up. For
                        // example, a label height of 30 plus level rows of 18 and 22 gives 70.
                        maxWidth += levelSize.Width;
                    }
                    else
                    {
                        maxHeight += levelSize.Height;
                    }
                }
            }
            // These assignments replace any sizes written during the loops with the final
            // maximums, including the multi-level rows.
            axis.LabelWidth = maxWidth;
            axis.LabelHeight = maxHeight;
            // Centered overhang uses half of the largest label extent at both ends, and edge
            // overhang uses the first and last values computed above. When neither test holds, the
            // axis keeps its earlier overhang values.
            if (HasCenteredOverhang(axis, series))
            {
                if (isVertical)
                {
                    axis.StartOverhang = maxHeight / 2f;
                }
                else
                {
                    axis.StartOverhang = maxWidth / 2f;
                }
                axis.EndOverhang = axis.StartOverhang;
            }
            else if (HasEdgeOverhang(axis, series))
            {
                axis.StartOverhang = firstOverhang;
                axis.EndOverhang = lastOverhang;
            }
            // The returned size matches the axis LabelWidth and LabelHeight just written.
            return new Size(maxWidth, maxHeight);
        }
    }
}
