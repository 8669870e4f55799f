/*
 * Measures how much room an axis's tick labels need when the axis runs between two projected
 * corner points, and returns the widest and tallest label box. It first derives the number of
 * label slots along the axis, the size of one slot and the axis angle. Labels are then measured in
 * one of three ways: an automatic-rotation loop, a fixed 0 or ±90 degree loop, or a single pass
 * for other angles that also computes how far labels spill past each end. Along the way it writes
 * back to the axis: tick label spacing, rotation, offset distance, maximum label sizes, label area
 * and end overhangs. GetMaxLabelWidth supplies the longest unrotated label width that the loops
 * use as a fit threshold.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ChartAxisModel;
using DataPoint = Trees.DataPoint;
using DateAxisUnits;
using K4Ld4pbvwoO4Bpf2Sna;
using AxisLabelStyles;
using ChartRenderModels;
using AxisLayoutMath;
using ChartLabelFormatting;
namespace AxisRendering {
    internal partial struct AxisLabelRenderer {
        /// <summary>
        /// Returns the largest label width and height, or 0 by 0 when nothing is drawn. Callers
        /// should expect the axis and its label style to be changed as a side effect, including
        /// TickLabelSpacing, rotation and overhangs.
        /// </summary>
        internal static Size MeasureAxisLabels(
            RenderTargets.RenderContext context,
            Axis2 axis,
            Rectangle bounds,
            int categoryCount,
            bool isVertical,
            ChartSeries series) {
            // Works on a shallow copy of the label list, so the loops iterate over a fixed
            // snapshot of LabelValues.
            ArrayList labelValues = (ArrayList)axis.LabelValues.Clone();
            LabelStyle labelStyle = axis.GetLabelStyle();
            // Hidden axes, axes with no tick labels, empty label lists and empty bounds all fall
            // through to the 0 by 0 result at the end.
            if (axis.IsVisible && axis.TickLabelPosition != Enums.TickLabelPosition.None && labelValues.Count != 0 && !AxisMath.IsEmptyRectangle(bounds)) {
                ChartModel chart = axis.GetChart();
                // The value axis is the cross axis here; whether it crosses at its own minimum
                // matters when the chart is viewed from below.
                Axis2 crossAxis = chart.GetValueAxis();
                bool crossesAtMinimum = false;
                if (crossAxis.MinValue == crossAxis.CrossAt) crossesAtMinimum = true;
                // With a negative elevation, labels are measured only when the value axis does not
                // cross at its minimum and the tick labels are set to Low; every other case
                // reserves no space.
                if (chart.Elevation < 0) if (chart.Elevation >= 0 || crossesAtMinimum || axis.TickLabelPosition !=
                                 Enums.TickLabelPosition.Low) return new Size(0, 0);
                bool isCategoryAxis = true;
                PointF[] edgePoints;
                // Category axes take their direction from the wall corners, other axes from the
                // axis edge points. In both cases only points 0 and 1 are used, as the start and
                // end of the axis run.
                if (axis.GetAxisType() == Resources2.AxisType.Category) edgePoints = ChartLayout.ChartLayoutEngine.GetWallCorners(chart); else {
                    edgePoints = ChartLayout.ChartLayoutEngine.GetAxisEdgePoints(chart);
                    isCategoryAxis = false;
                }
                bool isTimeScale = false;
                // A time-scale category axis turns automatic spacing off and labels every unit, so
                // the spacing loops below never widen its step.
                if (isCategoryAxis && axis.CategoryType == AxisKind.AxisCategoryType.TimeScale) {
                    isTimeScale = true;
                    axis.SetAutoTickLabelSpacing(false);
                    axis.TickLabelSpacing = 1;
                }
                bool isHorizontal = false;
                // The axis counts as horizontal on screen only when both end points share exactly
                // the same Y.
                if (edgePoints[0].Y == edgePoints[1].Y) isHorizontal = true;
                int slotCount = 0;
                // slotCount is the number of equal divisions of the axis run, and it divides the
                // axis length below, so each category branch keeps it at least 1.
                if (isCategoryAxis) {
                    // Showing a data table forces between-categories placement, which adds one
                    // slot compared with on-tick placement.
                    bool betweenCategories = axis.AxisBetweenCategories || chart.IsDataTableShown;
                    if (isTimeScale) {
                        // The category axis limits are truncated to int before counting time units
                        // between them.
                        int maxValue = (int)chart.GetCategoryAxis().MaxValue;
                        int minValue = (int)chart.GetCategoryAxis().MinValue;
                        DateAxisUnit baseUnit =
                        axis.BaseUnitScale;
                        // Example: if CountTimeUnits returns 11 months between minimum and
                        // maximum, labels between categories need 12 slots, while labels on tick
                        // marks use the 11 gaps.
                        if (betweenCategories) slotCount = CountTimeUnits(baseUnit, maxValue, minValue,
                                     axis.GetChart().UsesDate1904()) + 1; else {
                            slotCount = CountTimeUnits(baseUnit, maxValue, minValue,
                                 axis.GetChart().UsesDate1904());
                            if (slotCount == 0) slotCount = 1;
                        }
                    } else if (betweenCategories) slotCount = categoryCount; else {
                        slotCount = categoryCount - 1;
                        if (slotCount == 0) slotCount = 1;
                    }
                } else slotCount = labelValues.Count;
                // Slot size is the axis run split evenly along each screen direction. Example: end
                // points at X 40 and X 440 with 8 slots give a slot width of 50.
                float slotWidth = (float)Math.Abs((edgePoints[1].X - edgePoints[0].X) / slotCount);
                float slotHeight = (float)Math.Abs((edgePoints[1].Y - edgePoints[0].Y) / slotCount);
                if (isCategoryAxis) {
                    // A vertical category axis spaces labels by plot-area height instead of by the
                    // projected run, and has no horizontal slot width.
                    if (isVertical) {
                        slotWidth = 0f;
                        slotHeight = (float)(chart.GetPlotArea().GetHeight() / slotCount);
                    }
                }
                // Angle of the axis above the horizontal, folded into 0 to 90 degrees. Example: a
                // run 100 wide and 50 high gives atan(0.5), about 26.57 degrees, which rounds to
                // 27.
                double angle = edgePoints[1].X == edgePoints[0].X ? Math.PI / 2 : Math.Atan((double)Math.Abs((edgePoints[0].Y - edgePoints[1].Y)
                / (edgePoints[1].X - edgePoints[0].X)));
                int angleDegrees = AxisMath.RoundToInt(angle * 180 / Math.PI);
                bool isShallow = false;
                // isShallow marks an axis that is closer to horizontal than
                // AxisMath.MaxHorizontalAngle; steeper axes are treated like vertical runs when
                // sizing label boxes.
                if (angleDegrees <= AxisMath.MaxHorizontalAngle) isShallow = true;
                if (isCategoryAxis) {
                    // Automatic rotation is switched off, with rotation reset to 0, for category
                    // axes that are exactly horizontal or steep, and for any steep non-category
                    // axis; only the remaining cases enter the automatic-rotation loop.
                    if (labelStyle.IsAutoRotation() && (isHorizontal || !isShallow)) {
                        labelStyle.SetAutoRotation(false);
                        labelStyle.Rotation = 0;
                    }
                } else if (labelStyle.IsAutoRotation() && !isShallow) {
                    labelStyle.SetAutoRotation(false);
                    labelStyle.Rotation = 0;
                }
                // When the tick-mark spacing exceeds the label spacing, the larger tick step sizes
                // each label box in the horizontal-layout branches.
                int tickMarkSpacing = GetTickMarkSpacing(axis);
                ArrayList categories = chart.GetCategoryData().GetCategories();
                ArrayList[] categoryLevels = chart.GetCategoryData().GetCategoryLevels();
                bool hasDateCategories = chart.GetCategoryData().HasDateCategories;
                bool hasMultiLevel = false;
                // Multi-level categories exist only on category axes with both level lists and
                // category points; their extra rows are added after the main measurement.
                if (isCategoryAxis && categoryLevels != null && categoryLevels.Length > 0 && categories.Count > 0) hasMultiLevel = true;
                // Scale factor used only to turn the sample text width and the style offset into
                // the label offset distance.
                float scale = AxisMath.GetScaleFactor(chart, isVertical);
                string numberFormat = "";
                bool formatLinked = false;
                bool useSourceFormat = false;
                // Category axes format labels with each category's own number format when the
                // style is linked to the source or when category levels are present.
                if (isCategoryAxis) {
                    if (labelStyle.LinkedSource && categories.Count > 0) useSourceFormat = true;
                    if (categoryLevels != null && categoryLevels.Length > 0 && categories.Count > 0) useSourceFormat = true;
                }
                SizeF available = new SizeF(0, 0);
                int maxWidth = 0;
                int maxHeight = 0;
                int startOverhang = 0;
                int endOverhang = 0;
                // Automatic rotation: a loop that grows TickLabelSpacing or switches rotation
                // until labels fit, then shrinks sizeRatio while labels leave plenty of room.
                // Every continue restarts the pass with the maxima and overhangs reset.
                if (labelStyle.IsAutoRotation()) {
                    float sizeRatio = 0.55f;
                    // The height of this sample text is the minimum room one unrotated text line
                    // needs; its width sets the label offset distance.
                    Size sampleSize = TextMeasurement.TextMeasurer.MeasureSingleLine(context, Resources2.FeatureFlags.GetString(250046), labelStyle.Font);
                    // Computed once before the loop, so it stays the same even after rotation is
                    // switched to 90 below.
                    float longestLabelWidth = GetMaxLabelWidth(context, axis, series);
                    while (true) {
                        maxWidth = 0;
                        maxHeight = 0;
                        startOverhang = 0;
                        endOverhang = 0;
                        if (isVertical) {
                            // Example: slot height 12 and spacing 2 give 24 units of height per
                            // label; the label box width is a share of the bounds width set by
                            // sizeRatio.
                            available.Height = slotHeight * axis.TickLabelSpacing;
                            available.Width = bounds.Width * sizeRatio;
                            if (axis.IsAutoTickLabelSpacing()) {
                                if (Math.Abs(labelStyle.Rotation) == 0) {
                                    // Unrotated labels on a vertical axis need one text line of
                                    // height; if that does not fit, every second, third and so on
                                    // label is shown instead.
                                    if (available.Height < sampleSize.Height) {
                                        axis.TickLabelSpacing += 1;
                                        continue;
                                    }
                                } else if (Math.Abs(labelStyle.Rotation) == 90) {
                                    // At 90 degrees the text runs along the axis, so the longest
                                    // label width has to fit in the slot height.
                                    if (available.Height < longestLabelWidth) {
                                        axis.TickLabelSpacing += 1;
                                        continue;
                                    }
                                }
                            }
                        } else {
                            // Example: slot width 20, tick-mark spacing 3 and label spacing 1 give
                            // a box 60 wide, so labels are sized to the tick step rather than the
                            // label step.
                            if (tickMarkSpacing > axis.TickLabelSpacing) if (isHorizontal) {
                                    available.Width = (float)slotWidth * tickMarkSpacing;
                                    available.Height = bounds.Height * sizeRatio;
                                } else if (isShallow) {
                                    available.Width = (float)slotWidth * tickMarkSpacing;
                                    available.Height = bounds.Height * sizeRatio;
                                } else {
                                    // Steep axes give labels half the bounds width and measure
                                    // room along the axis in slot heights.
                                    available.Width = bounds.Width * 0.5f;
                                    available.Height = (float)slotHeight * tickMarkSpacing;
                                } else if (isHorizontal) {
                                available.Width = (float)slotWidth * axis.TickLabelSpacing;
                                available.Height = bounds.Height * sizeRatio;
                            } else if (isShallow) {
                                available.Width = (float)slotWidth * axis.TickLabelSpacing;
                                available.Height = bounds.Height * sizeRatio;
                            } else {
                                available.Width = bounds.Width * 0.5f;
                                available.Height = (float)slotHeight * axis.TickLabelSpacing;
                            }
                            if (axis.IsAutoTickLabelSpacing()) {
                                if (Math.Abs(labelStyle.Rotation) == 0) {
                                    if (isHorizontal) {
                                        // Unrotated labels on a horizontal axis must fit their
                                        // longest width into one box width.
                                        if (available.Width < longestLabelWidth) {
                                            // Category axes respond by skipping labels; other axes
                                            // first try vertical text instead.
                                            if (isCategoryAxis) {
                                                axis.TickLabelSpacing += 1;
                                                continue;
                                            } else {
                                                // After switching to 90 degrees, the pass reruns at
                                                // the same spacing unless even one line height is
                                                // wider than the box, in which case spacing also
                                                // grows.
                                                labelStyle.Rotation = 90;
                                                if (available.Width <
                                                sampleSize.Height) {
                                                    axis.TickLabelSpacing += 1;
                                                    continue;
                                                }
                                            }
                                            continue;
                                        }
                                    } else if (isShallow) {
                                        if (available.Width < longestLabelWidth) {
                                            // Shallow axes switch to vertical text when the
                                            // longest label is wider than the box, and also widen
                                            // spacing if one line height still does not fit.
                                            labelStyle.Rotation = 90;
                                            if (available.Width < sampleSize.Height) {
                                                axis.TickLabelSpacing += 1;
                                                continue;
                                            }
                                            continue;
                                        }
                                    } else if (available.Height < sampleSize.Height) {
                                        axis.TickLabelSpacing += 1;
                                        continue;
                                    }
                                } else if (Math.Abs(labelStyle.Rotation) == 90 && available.Width < sampleSize.Height) {
                                    axis.TickLabelSpacing += 1;
                                    continue;
                                }
                            }
                        }
                        // Measurement pass: each label is formatted and measured inside the
                        // current box, keeping the largest width and height and the half-sizes of
                        // the first and last labels.
                        for (int index = 0; index < labelValues.Count; index++) {
                            // The offset distance is set once per pass from the sample width times
                            // the style offset, divided by the chart scale.
                            if (index == 0) axis.GetLabelStyle().SetOffsetDistance(AxisMath.ToInt(sampleSize.Width * axis.GetLabelStyle().Offset / scale));
                            string text = "";
                            // FormatLabel supplies the default text; source-formatted category
                            // labels replace it below.
                            text = FormatLabel(axis, labelValues[index]);
                            if (isCategoryAxis) {
                                // On a time-scale axis with date categories, a label takes the
                                // format of the category whose date maps to the same axis index.
                                // If no category matches, the FormatLabel text is kept.
                                if (useSourceFormat) if (isTimeScale && hasDateCategories != false) {
                                        foreach (DataPoint point in categories) {
                                            if
                                            (ChartLayout.AxisLayout.ToAxisIndex(point.GetCategoryValue(),
                                            chart.UsesDate1904()) == Convert.ToInt32(labelValues[index])) {
                                                numberFormat = point.GetNumberFormat();
                                                formatLinked = point.IsFormatLinked();
                                                text = LabelFormatter.FormatValue(axis.GetChart().GetFormatSettings(), labelValues[index], numberFormat, formatLinked);
                                                break;
                                            }
                                        }
                                    } else {
                                        // Otherwise the format comes from the category at the same
                                        // position; positions beyond the category list use an
                                        // empty, unlinked format.
                                        numberFormat = index < categories.Count ? ((DataPoint)categories[index]).GetNumberFormat() : "";
                                        formatLinked = index < categories.Count ? ((DataPoint)categories[index]).IsFormatLinked() : false;
                                        text = LabelFormatter.FormatValue(axis.GetChart().GetFormatSettings(), labelValues[index], numberFormat, formatLinked);
                                    }
                            }
                            Size textSize = new Size(0, 0);
                            // Multi-level unrotated horizontal labels get one extra unit of box
                            // width before measuring.
                            if (hasMultiLevel && labelStyle.Rotation == 0 && !isVertical) available.Width += 1;
                            textSize = TextMeasurement.TextMeasurer.MeasureRotatedText(context, text, labelStyle.Rotation, labelStyle.Font, available, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
                            if (textSize.Width > maxWidth) maxWidth = textSize.Width;
                            if (textSize.Height > maxHeight) maxHeight = textSize.Height;
                            // The first label's half-extent along the axis, its height on vertical
                            // axes and its width otherwise, is how far it can reach past the
                            // start.
                            if (index == 0) if (isVertical) startOverhang = textSize.Height / 2; else startOverhang = textSize.Width / 2;
                            if (index == labelValues.Count - 1) if (isVertical) endOverhang = textSize.Height / 2; else endOverhang = textSize.Width / 2;
                            // For multi-level unrotated horizontal labels only the first label is
                            // measured, since the level rows are measured separately afterwards.
                            if (hasMultiLevel && index == 0 && labelStyle.Rotation == 0 && !isVertical) break;
                        }
                        // Maxima are written to the axis after every pass, so the values left
                        // behind are from the final pass.
                        axis.MaxLabelHeight = maxHeight;
                        axis.MaxLabelWidth = maxWidth;
                        if (isVertical) {
                            // The box shrinks by a fifth while it is more than twice the tallest
                            // label and still wider than the longest label. Example: 0.55 falls to
                            // 0.44, 0.352, 0.2816, 0.2253 and 0.1802; the last value fails the 0.2
                            // limit, so there are at most five shrinks.
                            if (available.Height / maxHeight > 2 && sizeRatio > 0.2 && available.Width * 4 / 5 > longestLabelWidth) {
                                sizeRatio = sizeRatio * 4 / 5;
                            } else break;
                        } else if (isHorizontal) {
                            // Horizontal axes keep the first box size that fits and never shrink
                            // the ratio.
                            break;
                        } else if (isShallow) {
                            if (available.Width / maxWidth > 2 && sizeRatio > 0.2) {
                                sizeRatio = sizeRatio * 4 / 5;
                            } else break;
                        } else if (available.Height / maxHeight > 2 && sizeRatio > 0.2) {
                            sizeRatio = sizeRatio * 4 / 5;
                        } else break;
                    }
                    // With plot order reversed, the first label sits at the far end, so the two
                    // overhangs trade places.
                    if (axis.IsPlotOrderReversed) {
                        int swap = startOverhang;
                        startOverhang = endOverhang;
                        endOverhang = swap;
                    }
                } else {
                    // Fixed rotation of 0 or ±90 degrees: the same fitting loop as above, but
                    // rotation is never changed and only the spacing grows.
                    if (labelStyle.Rotation == 0 || Math.Abs(labelStyle.Rotation) == 90) {
                        float sizeRatio = 0.55f;
                        // A different sample text is measured here; only its height and width are
                        // used, as in the automatic branch.
                        Size sampleSize = TextMeasurement.TextMeasurer.MeasureSingleLine(context, Resources2.FeatureFlags.GetString(250058), labelStyle.Font);
                        float longestLabelWidth = GetMaxLabelWidth(context, axis, series);
                        while (true) {
                            maxWidth = 0;
                            maxHeight = 0;
                            startOverhang = 0;
                            endOverhang = 0;
                            if (isVertical) {
                                available.Height = slotHeight * axis.TickLabelSpacing;
                                available.Width = bounds.Width * sizeRatio;
                                if (axis.IsAutoTickLabelSpacing()) {
                                    if (Math.Abs(labelStyle.Rotation) == 0) {
                                        if (available.Height < sampleSize.Height) {
                                            axis.TickLabelSpacing += 1;
                                            continue;
                                        }
                                    } else if (Math.Abs(labelStyle.Rotation) == 90) {
                                        if (available.Height < longestLabelWidth) {
                                            axis.TickLabelSpacing += 1;
                                            continue;
                                        }
                                    }
                                }
                            } else {
                                if (tickMarkSpacing > axis.TickLabelSpacing) if (isHorizontal) {
                                        available.Width = (float)slotWidth * tickMarkSpacing;
                                        available.Height = bounds.Height * sizeRatio;
                                    } else if (isShallow) {
                                        available.Width = (float)slotWidth * tickMarkSpacing;
                                        available.Height = bounds.Height * sizeRatio;
                                    } else {
                                        available.Width = bounds.Width * 0.5f;
                                        available.Height = (float)slotHeight * tickMarkSpacing;
                                    } else if (isHorizontal) {
                                    available.Width = (float)slotWidth * axis.TickLabelSpacing;
                                    available.Height = bounds.Height * sizeRatio;
                                } else if (isShallow) {
                                    available.Width = (float)slotWidth * axis.TickLabelSpacing;
                                    available.Height = bounds.Height * sizeRatio;
                                } else {
                                    available.Width = bounds.Width * 0.5f;
                                    available.Height = (float)slotHeight * axis.TickLabelSpacing;
                                }
                                if (axis.IsAutoTickLabelSpacing()) {
                                    if (Math.Abs(labelStyle.Rotation) == 0) {
                                        if (isHorizontal) {
                                            // Unlike the automatic branch, horizontal and shallow
                                            // axes both skip labels rather than rotate when the
                                            // longest label is too wide.
                                            if (available.Width < longestLabelWidth) {
                                                axis.TickLabelSpacing += 1;
                                                continue;
                                            }
                                        } else if (isShallow) {
                                            if (available.Width < longestLabelWidth) {
                                                axis.TickLabelSpacing += 1;
                                                continue;
                                            }
                                        } else if (available.Height < sampleSize.Height) {
                                            axis.TickLabelSpacing += 1;
                                            continue;
                                        }
                                    } else if (Math.Abs(labelStyle.Rotation) == 90) {
                                        // At 90 degrees every layout requires the box width to
                                        // hold one line height before the pass is accepted.
                                        if (isHorizontal) {
                                            if (available.Width < sampleSize.Height) {
                                                axis.TickLabelSpacing += 1;
                                                continue;
                                            }
                                        } else if (isShallow) {
                                            if (available.Width < sampleSize.Height) {
                                                axis.TickLabelSpacing += 1;
                                                continue;
                                            }
                                        } else if (available.Width < sampleSize.Height) {
                                            axis.TickLabelSpacing += 1;
                                            continue;
                                        }
                                    }
                                }
                            }
                            // Measurement pass, the same as the automatic branch except that
                            // multi-level labels are all measured here.
                            for (int index = 0; index < labelValues.Count; index++) {
                                if (index == 0) axis.GetLabelStyle().SetOffsetDistance(AxisMath.ToInt(sampleSize.Width * axis.GetLabelStyle().Offset / scale));
                                string text = "";
                                text = FormatLabel(axis, labelValues[index]);
                                if (isCategoryAxis) {
                                    if (useSourceFormat) if (isTimeScale && hasDateCategories != false) {
                                            foreach (DataPoint point in categories) {
                                                if
                                                (ChartLayout.AxisLayout.ToAxisIndex(point.GetCategoryValue(),
                                                chart.UsesDate1904()) == Convert.ToInt32(labelValues[index])) {
                                                    numberFormat = point.GetNumberFormat();
                                                    formatLinked = point.IsFormatLinked();
                                                    text = LabelFormatter.FormatValue(axis.GetChart().GetFormatSettings(), labelValues[index], numberFormat, formatLinked);
                                                    break;
                                                }
                                            }
                                        } else {
                                            numberFormat = index < categories.Count ? ((DataPoint)categories[index]).GetNumberFormat() : "";
                                            formatLinked = index < categories.Count ? ((DataPoint)categories[index]).IsFormatLinked() : false;
                                            text = LabelFormatter.FormatValue(axis.GetChart().GetFormatSettings(), labelValues[index], numberFormat, formatLinked);
                                        }
                                }
                                Size textSize = new Size(0, 0);
                                // The one-unit widening for multi-level unrotated horizontal
                                // labels is kept here too.
                                if (hasMultiLevel && labelStyle.Rotation == 0 && !isVertical) available.Width += 1;
                                textSize = TextMeasurement.TextMeasurer.MeasureRotatedText(context, text, labelStyle.Rotation, labelStyle.Font, available, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
                                if (textSize.Width > maxWidth) maxWidth = textSize.Width;
                                if (textSize.Height > maxHeight) maxHeight = textSize.Height;
                                if (index == 0) if (isVertical) startOverhang = textSize.Height / 2; else startOverhang = textSize.Width / 2;
                                if (index == labelValues.Count - 1) if (isVertical) endOverhang = textSize.Height / 2; else endOverhang = textSize.Width / 2;
                            }
                            axis.MaxLabelHeight = maxHeight;
                            axis.MaxLabelWidth = maxWidth;
                            // The same shrink rule as the automatic branch, stopping once
                            // sizeRatio is 0.2 or below.
                            if (isVertical) {
                                if (available.Height / maxHeight > 2 && sizeRatio > 0.2 && available.Width * 4 / 5 > longestLabelWidth) {
                                    sizeRatio = sizeRatio * 4 / 5;
                                } else break;
                            } else if (isHorizontal) {
                                break;
                            } else if (isShallow) {
                                if (available.Width / maxWidth > 2 && sizeRatio > 0.2) {
                                    sizeRatio = sizeRatio * 4 / 5;
                                } else break;
                            } else if (available.Height / maxHeight > 2 && sizeRatio > 0.2) {
                                sizeRatio = sizeRatio * 4 / 5;
                            } else break;
                        }
                        // Reversed plot order swaps the overhangs so they match the drawn ends.
                        if (axis.IsPlotOrderReversed) {
                            int swap = startOverhang;
                            startOverhang = endOverhang;
                            endOverhang = swap;
                        }
                    } else {
                        // Other fixed angles: a single pass with no spacing changes. Each label's
                        // box runs from its slot centre to the plot-area edge its slant leans
                        // towards, and the overhang is how far the label reaches past an axis end.
                        float minRatio = 0.5f;
                        float slotSize = 0f;
                        if (isVertical) slotSize = slotHeight; else slotSize = slotWidth;
                        Size sampleSize = new Size(0, 0);
                        for (int index = 0; index < labelValues.Count; index++) {
                            // reverseIndex counts slots from the opposite end, so the room left
                            // toward either end can be computed from the label's position.
                            int reverseIndex = labelValues.Count - 1 - index;
                            // Which end the room is measured toward depends on the rotation sign
                            // and on reversed plot order. Example: plot height 300, slot size 30
                            // and index 2 give 300 - 60 - 15 = 225 of height.
                            if (isVertical) if (axis.IsPlotOrderReversed) if (labelStyle.Rotation > 0) {
                                        available.Width = bounds.Width * minRatio;
                                        available.Height = chart.GetPlotArea().GetHeight() - index * slotSize - slotSize / 2;
                                    } else {
                                        available.Width = bounds.Width * minRatio;
                                        available.Height = chart.GetPlotArea().GetHeight() - reverseIndex * slotSize - slotSize / 2;
                                    } else if (labelStyle.Rotation > 0) {
                                        available.Width = bounds.Width * minRatio;
                                        available.Height = chart.GetPlotArea().GetHeight() - reverseIndex * slotSize - slotSize / 2;
                                    } else {
                                        available.Width = bounds.Width * minRatio;
                                        available.Height = chart.GetPlotArea().GetHeight() - index * slotSize - slotSize / 2;
                                    } else if (axis.IsPlotOrderReversed) if (labelStyle.Rotation > 0) {
                                        available.Width = chart.GetPlotArea().GetWidth() - index * slotSize - slotSize / 2;
                                        available.Height = bounds.Height * minRatio;
                                    } else {
                                        available.Width = chart.GetPlotArea().GetWidth() - reverseIndex * slotSize - slotSize / 2;
                                        available.Height = bounds.Height * minRatio;
                                    } else if (labelStyle.Rotation > 0) {
                                        available.Width = chart.GetPlotArea().GetWidth() - reverseIndex * slotSize - slotSize / 2;
                                        available.Height = bounds.Height * minRatio;
                                    } else {
                                        available.Width = chart.GetPlotArea().GetWidth() - index * slotSize - slotSize / 2;
                                        available.Height = bounds.Height * minRatio;
                                    }
                            // Boxes are never narrower or shorter than half the bounds, which
                            // matters for labels near the end they lean toward.
                            if (available.Width < bounds.Width * minRatio) available.Width = bounds.Width * minRatio;
                            if (available.Height < bounds.Height * minRatio) available.Height = bounds.Height * minRatio;
                            // The sample text is measured once, on the first label, and sets the
                            // offset distance for the whole pass.
                            if (index == 0) {
                                sampleSize = TextMeasurement.TextMeasurer.MeasureSingleLine(context, Resources2.FeatureFlags.GetString(250052), labelStyle.Font);
                                axis.GetLabelStyle().SetOffsetDistance(AxisMath.ToInt(sampleSize.Width *
                                axis.GetLabelStyle().Offset / scale));
                            }
                            string text = "";
                            text = FormatLabel(axis, labelValues[index]);
                            if (isCategoryAxis) {
                                if (useSourceFormat) if (isTimeScale && hasDateCategories != false) {
                                        foreach (DataPoint point in categories) {
                                            if
                                            (ChartLayout.AxisLayout.ToAxisIndex(point.GetCategoryValue(),
                                            chart.UsesDate1904()) == Convert.ToInt32(labelValues[index])) {
                                                numberFormat = point.GetNumberFormat();
                                                formatLinked = point.IsFormatLinked();
                                                text = LabelFormatter.FormatValue(axis.GetChart().GetFormatSettings(), labelValues[index], numberFormat, formatLinked);
                                                break;
                                            }
                                        }
                                    } else {
                                        numberFormat = index < categories.Count ? ((DataPoint)categories[index]).GetNumberFormat() : "";
                                        formatLinked = index < categories.Count ? ((DataPoint)categories[index]).IsFormatLinked() : false;
                                        text = LabelFormatter.FormatValue(axis.GetChart().GetFormatSettings(), labelValues[index], numberFormat, formatLinked);
                                    }
                            }
                            // Rotated labels are measured inside their own box, so later labels
                            // can get different room than earlier ones.
                            Size textSize = TextMeasurement.TextMeasurer.MeasureRotatedText(context, text, labelStyle.Rotation, labelStyle.Font, available, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
                            if (textSize.Width > maxWidth) maxWidth = textSize.Width;
                            if (textSize.Height > maxHeight) maxHeight = textSize.Height;
                            // extent is the running maximum size along the axis so far, height on
                            // vertical axes and width otherwise, not only this label's size.
                            int extent = maxWidth;
                            if (isVertical) extent = maxHeight;
                            // The alignment chooses which end a label's overflow is charged to.
                            // Overflow is extent minus the distance from that end to the slot
                            // centre. Example: extent 80, slot size 30 and distance index 1 give
                            // 80 - 45 = 35, which replaces a smaller overhang.
                            switch (axis.GetLabelAlignment()) {
                                // Centered labels with positive rotation push the start end;
                                // others push the far end. A continue here moves on to the next
                                // label.
                                case ChartLabelAlignment.LabelAlignment.Center:
                                    if (axis.IsPlotOrderReversed) {
                                        if (labelStyle.Rotation > 0) {
                                            float offset = reverseIndex * slotSize + slotSize / 2;
                                            if (extent > offset) {
                                                float overflow = extent - offset;
                                                if (overflow > startOverhang) {
                                                    startOverhang = (int)overflow;
                                                    continue;
                                                }
                                            }
                                            continue;
                                        } else {
                                            float offset = index * slotSize + slotSize / 2;
                                            if (extent > offset) {
                                                float overflow = extent - offset;
                                                if (overflow > endOverhang) {
                                                    endOverhang = (int)overflow;
                                                    continue;
                                                }
                                            }
                                            continue;
                                        }
                                    }
                                    if (labelStyle.Rotation > 0) {
                                        float offset = index * slotSize + slotSize / 2;
                                        if (extent > offset) {
                                            float overflow = extent - offset;
                                            if (overflow > startOverhang) {
                                                startOverhang = (int)overflow;
                                                continue;
                                            }
                                        }
                                        continue;
                                    } else {
                                        float offset = reverseIndex * slotSize + slotSize / 2;
                                        if (extent > offset) {
                                            float overflow = extent - offset;
                                            if (overflow > endOverhang) {
                                                endOverhang = (int)overflow;
                                                continue;
                                            }
                                        }
                                        continue;
                                    }
                                // Left alignment uses the same rule as center: positive rotation
                                // charges the start, anything else the far end.
                                case ChartLabelAlignment.LabelAlignment.Left:
                                    if (axis.IsPlotOrderReversed) {
                                        if (labelStyle.Rotation > 0) {
                                            float offset = reverseIndex * slotSize + slotSize / 2;
                                            if (extent > offset) {
                                                float overflow = extent - offset;
                                                if (overflow > startOverhang) {
                                                    startOverhang = (int)overflow;
                                                    continue;
                                                }
                                            }
                                            continue;
                                        } else {
                                            float offset = index * slotSize + slotSize / 2;
                                            if (extent > offset) {
                                                float overflow = extent - offset;
                                                if (overflow > endOverhang) {
                                                    endOverhang = (int)overflow;
                                                    continue;
                                                }
                                            }
                                            continue;
                                        }
                                    }
                                    if (labelStyle.Rotation > 0) {
                                        float offset = index * slotSize + slotSize / 2;
                                        if (extent > offset) {
                                            float overflow = extent - offset;
                                            if (overflow > startOverhang) {
                                                startOverhang = (int)overflow;
                                                continue;
                                            }
                                        }
                                        continue;
                                    } else {
                                        float offset = reverseIndex * slotSize + slotSize / 2;
                                        if (extent > offset) {
                                            float overflow = extent - offset;
                                            if (overflow > endOverhang) {
                                                endOverhang = (int)overflow;
                                                continue;
                                            }
                                        }
                                        continue;
                                    }
                                // Right alignment flips the sign test, so negative rotation
                                // charges the start end.
                                case ChartLabelAlignment.LabelAlignment.Right:
                                    if (axis.IsPlotOrderReversed) {
                                        if (labelStyle.Rotation < 0) {
                                            float offset = reverseIndex * slotSize + slotSize / 2;
                                            if (extent > offset) {
                                                float overflow = extent - offset;
                                                if (overflow > startOverhang) {
                                                    startOverhang = (int)overflow;
                                                    continue;
                                                }
                                            }
                                            continue;
                                        } else {
                                            float offset = index * slotSize + slotSize / 2;
                                            if (extent > offset) {
                                                float overflow = extent - offset;
                                                if (overflow > endOverhang) {
                                                    endOverhang = (int)overflow;
                                                    continue;
                                                }
                                            }
                                            continue;
                                        }
                                    }
                                    if (labelStyle.Rotation < 0) {
                                        float offset = index * slotSize + slotSize / 2;
                                        if (extent > offset) {
                                            float overflow = extent - offset;
                                            if (overflow > startOverhang) {
                                                startOverhang = (int)overflow;
                                                continue;
                                            }
                                        }
                                        continue;
                                    } else {
                                        float offset = reverseIndex * slotSize + slotSize / 2;
                                        if (extent > offset) {
                                            float overflow = extent - offset;
                                            if (overflow > endOverhang) {
                                                endOverhang = (int)overflow;
                                                continue;
                                            }
                                        }
                                        continue;
                                    }
                                // Distributed alignment leaves the switch and uses the code below,
                                // which follows the same rule as right alignment.
                                case ChartLabelAlignment.LabelAlignment.Distributed:
                                    break;
                                // Any other alignment adds no overhang for this label.
                                default:
                                    continue;
                            }
                            if (axis.IsPlotOrderReversed) if (labelStyle.Rotation < 0) {
                                        float offset = reverseIndex * slotSize + slotSize / 2;
                                        if (extent > offset) {
                                            float overflow = extent - offset;
                                            if (overflow > startOverhang) startOverhang = (int)overflow;
                                        }
                                    } else {
                                        float offset = index * slotSize + slotSize / 2;
                                        if (extent > offset) {
                                            float overflow = extent - offset;
                                            if (overflow > endOverhang) endOverhang = (int)overflow;
                                        }
                                    } else if (labelStyle.Rotation < 0) {
                                    float offset = index * slotSize + slotSize / 2;
                                    if (extent > offset) {
                                        float overflow = extent - offset;
                                        if (overflow > startOverhang) startOverhang = (int)overflow;
                                    }
                                } else {
                                    float offset = reverseIndex * slotSize + slotSize / 2;
                                    if (extent > offset) {
                                        float overflow = extent - offset;
                                        if (overflow > endOverhang) endOverhang = (int)overflow;
                                    }
                                }
                        }
                        // Maxima from the single pass are published to the axis.
                        axis.MaxLabelWidth = maxWidth;
                        axis.MaxLabelHeight = maxHeight;
                    }
                }
                // Multi-level categories reset spacing to 1 and stack one extra row per level onto
                // the label area: widths add up on vertical axes, heights on others.
                if (isCategoryAxis && categoryLevels != null && categoryLevels.Length > 0 && categories.Count > 0) {
                    axis.TickLabelSpacing = 1;
                    int levelRotation = 0;
                    // Level rows are measured unrotated on horizontal axes and at 90 degrees on
                    // vertical ones.
                    if (isVertical) levelRotation = 90;
                    for (int level = 0; level < categoryLevels.Length; level++) {
                        IList levelLabels = categoryLevels[level];
                        if (isVertical) {
                            // Integer division splits the bounds among the level's labels.
                            // Example: a height of 100 across 3 labels gives 33 each.
                            available.Height = (float)(bounds.Height / levelLabels.Count);
                            available.Width = bounds.Width * 0.5f;
                        } else {
                            available.Width = (float)(bounds.Width / levelLabels.Count);
                            available.Height = bounds.Height * 0.5f;
                        }
                        // Only the matching dimension of each level's measured size is added to
                        // the total; the other one is left as is.
                        Size levelSize = MeasureLevelLabels(context, levelLabels, levelRotation, labelStyle, available);
                        if (isVertical) maxWidth += levelSize.Width; else maxHeight += levelSize.Height;
                    }
                }
                // The label area includes any level rows, while MaxLabelWidth and MaxLabelHeight
                // hold only the main labels.
                axis.LabelAreaWidth = maxWidth;
                axis.LabelAreaHeight = maxHeight;
                // Centered overhang puts half the along-axis size at both ends; edge overhang uses
                // the measured start and end values. If neither applies, the axis overhangs are
                // left unchanged.
                if (HasCenteredOverhang(axis, series)) {
                    if (isVertical) axis.StartOverhang = maxHeight / 2f; else axis.StartOverhang = maxWidth / 2f;
                    axis.EndOverhang = axis.StartOverhang;
                } else if (HasEdgeOverhang(axis, series)) {
                    axis.StartOverhang = startOverhang;
                    axis.EndOverhang = endOverhang;
                }
                // The returned size matches the label area just stored on the axis.
                return new Size(maxWidth, maxHeight);
            }
            return new Size(0, 0);
        }

        /// <summary>
        /// Returns the widest unrotated label in the axis's current label values. The loops use it
        /// to decide whether labels fit along a slot.
        /// </summary>
        private static float GetMaxLabelWidth(
            RenderTargets.RenderContext context,
            Axis2 axis,
            ChartSeries series) {
            ChartModel chart = axis.GetChart();
            // Reads the axis's live label list, not the copy taken by MeasureAxisLabels.
            ArrayList labelValues = axis.LabelValues;
            LabelStyle labelStyle = axis.GetLabelStyle();
            string numberFormat = "";
            bool formatLinked = false;
            bool useSourceFormat = false;
            ArrayList categories = chart.GetCategoryData().GetCategories();
            ArrayList[] categoryLevels = chart.GetCategoryData().GetCategoryLevels();
            // Source formatting is chosen by the same two rules as in MeasureAxisLabels, but the
            // axis type is checked per label below.
            if (labelStyle.LinkedSource && categories.Count > 0) useSourceFormat = true;
            if (categoryLevels != null && categoryLevels.Length > 0 && categories.Count > 0) useSourceFormat = true;
            float maxWidth = 0;
            for (int index = 0; index < labelValues.Count; index++) {
                string text = "";
                // Category labels use the format of the category at the same position, with no
                // time-scale date lookup; other axes use FormatLabel.
                if (axis.GetAxisType() == Resources2.AxisType.Category) if (useSourceFormat) {
                        numberFormat = index < categories.Count ? ((DataPoint)categories[index]).GetNumberFormat() : "";
                        formatLinked = index < categories.Count ? ((DataPoint)categories[index]).IsFormatLinked() : false;
                        text = LabelFormatter.FormatValue(axis.GetChart().GetFormatSettings(), labelValues[index], numberFormat, formatLinked);
                    } else text = FormatLabel(axis, labelValues[index]);
                else text = FormatLabel(axis, labelValues[index]);
                // The width comes from MeasureLongestLine, which takes no rotation or box, so it
                // is the same whatever rotation the loops later choose.
                float width = TextMeasurement.TextMeasurer.MeasureLongestLine(context, text, labelStyle.Font);
                if (width > maxWidth) maxWidth = width;
            }
            // An empty label list gives 0, which lets any box width pass the longest-label checks.
            return maxWidth;
        }
    }
}
