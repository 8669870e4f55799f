/*
 * Draws the category labels and tick marks of a 3D chart's date/category axis along a wall edge
 * supplied by the layout engine. DrawAxisLabels2 works out how far the value axis crosses above
 * its minimum and draws the axis line. It then splits the edge into equal slots, one per category,
 * and places a label rectangle in each slot. Where that rectangle goes depends on elevation, on
 * the slope of the edge and on the signs of the per-slot steps. Finally it passes the cross offset
 * on to the tick-mark pass. DrawTickMarks walks the same kind of edge slot by slot, drawing major
 * ticks and then minor ticks, and repeats the walk once on an edge shifted up by any positive
 * offset still pending.
 */
using System;
using ChartAxisModel;
using DateAxisUnits;
using AxisLabelStyles;
using DataPoint = Trees.DataPoint;
using ChartRenderModels;
using AxisLayoutMath;
using ChartLabelFormatting;

namespace AxisRendering {
    internal partial struct AxisLabelRenderer {
        /// <summary>
        /// Does nothing unless its feature flag is enabled. value[0] and value[1] are the two ends
        /// of the wall edge, and every label is placed by interpolating between them.
        /// </summary>
        private static void DrawAxisLabels2(RenderTargets.RenderContext graphics, Axis2 axisInfo) {
            if (Resources2.FeatureFlags.IsEnabled(8880)) {
                ChartModel chart = axisInfo.GetChart();
                chart.GetPlotArea();
                System.Drawing.PointF[] value = ChartLayout.ChartLayoutEngine.GetWallCorners(chart);
                bool crossesAtMinimum = false;
                // Records whether the value axis crosses at its minimum. With negative elevation,
                // labels are only placed when this is false.
                if (chart.GetValueAxis().MinValue == chart.GetValueAxis().CrossAt) {
                    crossesAtMinimum = true;
                }
                // The distance from the crossing point to the start of the value axis, measured
                // from the maximum when the plot order is reversed.
                double crossDistance;
                if (chart.GetValueAxis().IsPlotOrderReversed) {
                    crossDistance = chart.GetValueAxis().MaxValue - chart.GetValueAxis().CrossAt;
                }
                else {
                    crossDistance = chart.GetValueAxis().CrossAt - chart.GetValueAxis().MinValue;
                }
                // Converts that distance to pixels as a fraction of the plot-area height,
                // truncated toward zero. Example: Min 0, Max 100, CrossAt 25, height 200 gives 25
                // / 100 * 200 = 50. Reversed, it gives (100 - 25) / 100 * 200 = 150.
                int crossOffset = (int)(crossDistance / (chart.GetValueAxis().MaxValue - chart.GetValueAxis().MinValue) * (double)chart.GetPlotArea().GetHeight());
                // A nonzero offset means the value axis crosses above the edge, so an axis line is
                // drawn that many pixels higher (smaller Y).
                if (crossOffset != 0) {
                    Charting.Pens.PenRenderer.DrawLine(graphics, value[0].X, value[0].Y - crossOffset, value[1].X, value[1].Y - crossOffset, axisInfo.GetPen());
                }
                // At zero or positive elevation the edge itself is drawn as well, so both lines
                // can appear.
                if (chart.Elevation >= 0) {
                    Charting.Pens.PenRenderer.DrawLine(graphics, value[0].X, value[0].Y, value[1].X, value[1].Y, axisInfo.GetPen());
                }
                // Only NextToAxis labels follow the crossed line. For other positions the edge
                // stays at the wall corners.
                if (axisInfo.TickLabelPosition == Enums.TickLabelPosition.NextToAxis) {
                    value[0].Y -= crossOffset;
                    value[1].Y -= crossOffset;
                }
                chart.GetDataSource();
                LabelStyle ticks = axisInfo.GetLabelStyle();
                System.Collections.ArrayList items = chart.GetDataSource().GetPoints();
                // emSize holds the label style's distance and is used throughout as the gap
                // between the edge and the label box.
                float emSize = axisInfo.GetLabelStyle().GetDistance();
                double angle;
                // A vertical edge would divide by zero in the slope, so its angle is set directly
                // to a right angle.
                if (value[1].X == value[0].X) {
                    angle = 1.5707963267948966;
                }
                else {
                    // Taking the absolute slope keeps the angle between 0 and a right angle
                    // whatever direction the edge runs.
                    angle = Math.Atan(System.Math.Abs((value[0].Y - value[1].Y) / (value[1].X - value[0].X)));
                }
                // Example: an edge rising 100 pixels over 100 pixels has slope 1, angle π/4, and
                // rounds to 45 degrees.
                int angleDegrees = AxisMath.RoundToInt(180.0 * angle / 3.1415926535897931);
                bool isFlat = false;
                // At or below the horizontal limit, labels are centred on the slot instead of
                // pushed sideways off a steep edge.
                if (angleDegrees <= AxisMath.HorizontalAngleLimit) {
                    isFlat = true;
                }
                // Axis bounds are truncated to int before being passed to the slot count.
                int maxValue = (int)axisInfo.MaxValue;
                int minValue = (int)axisInfo.MinValue;
                DateAxisUnit baseUnitScale = axisInfo.BaseUnitScale;
                // With categories between ticks, each label sits in the middle of a slot and one
                // extra slot is added. A shown data table forces this mode as well.
                bool betweenCategories = axisInfo.AxisBetweenCategories || chart.IsDataTableShown;
                int slotCount;
                if (betweenCategories) {
                    slotCount = AxisLabelRenderer.GetCategorySlotCount(baseUnitScale, maxValue, minValue, axisInfo.GetChart().UsesDateCategories()) + 1;
                }
                else {
                    // Without between-categories mode, labels sit on slot boundaries. A zero count
                    // is raised to 1 so the division below cannot be by zero. Example: a count of
                    // 4 gives 5 slots in between mode and 4 otherwise.
                    slotCount = AxisLabelRenderer.GetCategorySlotCount(baseUnitScale, maxValue, minValue, axisInfo.GetChart().UsesDateCategories());
                    if (slotCount == 0) {
                        slotCount = 1;
                    }
                }
                // The per-slot steps keep their sign, so they are negative when the edge runs left
                // or upward. The placement branches below use those signs to pick a side. Example:
                // an edge from (100,300) to (400,300) split into 5 slots gives width 60 and height
                // 0.
                float width = (float)(value[1].X - value[0].X) / (float)slotCount;
                float height = (float)(value[1].Y - value[0].Y) / (float)slotCount;
                System.Collections.ArrayList category = axisInfo.Category;
                TextAlignments.TextAlignment tickLabelStaggerOffset = TextAlignments.TextAlignment.Center;
                TextAlignments.TextAlignment categoryLabelStaggerOffset = TextAlignments.TextAlignment.Center;
                // Reversed plot order only changes which category value is read. Slot positions
                // still come from i, so the text order flips along the same slots.
                for (int i = 0; i < category.Count; i++) {
                    int index = i;
                    if (axisInfo.IsPlotOrderReversed) {
                        index = category.Count - 1 - i;
                    }
                    object categoryValue = axisInfo.Category[index];
                    string text = "";
                    System.Drawing.Color color = ticks.FontColor;
                    // The default text and colour come from the axis formatting. These are
                    // overridden below only when a linked data point matches.
                    text = AxisLabelRenderer.FormatCategoryLabel(axisInfo, categoryValue);
                    color = LabelFormatter.GetLabelColor(categoryValue, ticks.GetFormatCode(), color);
                    // With a linked source and loaded data, the first point whose X value maps to
                    // this category index supplies the format code and X-value flag. If no point
                    // matches, the defaults are kept.
                    if (ticks.LinkedSource && chart.GetDataSource().IsLoaded) {
                        string formatCode = "";
                        bool isXValue = false;
                        foreach (DataPoint point in items) {
                            if (ChartLayout.AxisLayout.ToAxisIndex(point.GetXValue(), chart.UsesDateCategories()) == System.Convert.ToInt32(categoryValue)) {
                                formatCode = point.GetFormatCode();
                                isXValue = point.IsXValue();
                                text = LabelFormatter.FormatLinkedLabel(axisInfo.GetChart().GetLabelFormat(), categoryValue, formatCode, isXValue);
                                color = LabelFormatter.GetLabelColor(categoryValue, formatCode, color);
                                break;
                            }
                        }
                    }
                    // With no tick labels, the text is skipped, but the axis lines drawn above
                    // remain.
                    if (axisInfo.TickLabelPosition != Enums.TickLabelPosition.None) {
                        System.Drawing.RectangleF rect = System.Drawing.RectangleF.Empty;
                        // Both alignments are reset for each category so one label's side choice
                        // does not carry into the next.
                        tickLabelStaggerOffset = TextAlignments.TextAlignment.Center;
                        categoryLabelStaggerOffset = TextAlignments.TextAlignment.Center;
                        if (chart.Elevation >= 0) {
                            // On a perfectly horizontal edge, the label is centred under the slot
                            // and dropped by the gap. Example: edge X 100, width 60, i 2, label
                            // width 40 gives 100 + 120 + 30 - 20 = 230. Without between mode it
                            // shifts back 30 to 200, centred on the boundary at 220.
                            if (value[0].Y == value[1].Y) {
                                rect.X = value[0].X + (float)i * width + width / 2f - axisInfo.LabelWidth / 2f;
                                rect.Y = value[0].Y + emSize;
                                categoryLabelStaggerOffset = TextAlignments.TextAlignment.Top;
                                if (!betweenCategories) {
                                    rect.X -= width / 2f;
                                }
                                rect.Width = axisInfo.LabelWidth;
                                rect.Height = axisInfo.LabelHeight;
                            }
                            else {
                                // A shallow but sloped edge centres the label on the slot's point
                                // along the slope, then moves it down by the gap.
                                if (isFlat) {
                                    rect.X = value[0].X + (float)i * width + width / 2f - axisInfo.LabelWidth / 2f;
                                    rect.Y = value[0].Y + (float)i * height + height / 2f;
                                    rect.Y += emSize;
                                    categoryLabelStaggerOffset = TextAlignments.TextAlignment.Top;
                                    rect.Width = axisInfo.LabelWidth;
                                    rect.Height = axisInfo.LabelHeight;
                                }
                                else {
                                    // The horizontal shift that keeps a label of half its height
                                    // clear of a sloped edge, plus the gap converted from
                                    // perpendicular to horizontal by dividing by the sine.
                                    // Example: 45 degrees, height 20, gap 5 gives 10 / 1 + 5 /
                                    // 0.707 ≈ 17.07.
                                    float labelOffset = (float)((double)(axisInfo.LabelHeight / 2f) / Math.Tan(angle) + (double)emSize / System.Math.Sin(angle));
                                    // The signs of the steps pick the side. A rightward, downward
                                    // edge puts the label to the left, right-aligned. Other sign
                                    // pairs mirror this, and zero steps fall to the last branch.
                                    if ((double)width > 0.0 && (double)height > 0.0) {
                                        rect.X = value[0].X + (float)i * width + width / 2f - labelOffset - axisInfo.LabelWidth;
                                        tickLabelStaggerOffset = TextAlignments.TextAlignment.Right;
                                    }
                                    else if ((double)width < 0.0 && (double)height > 0.0) {
                                        rect.X = value[0].X + (float)i * width + width / 2f + labelOffset;
                                        tickLabelStaggerOffset = TextAlignments.TextAlignment.Left;
                                    }
                                    else if ((double)width < 0.0 && (double)height < 0.0) {
                                        rect.X = value[0].X + (float)i * width + width / 2f - labelOffset - axisInfo.LabelWidth;
                                        tickLabelStaggerOffset = TextAlignments.TextAlignment.Right;
                                    }
                                    else {
                                        rect.X = value[0].X + (float)i * width + width / 2f + labelOffset;
                                        tickLabelStaggerOffset = TextAlignments.TextAlignment.Left;
                                    }
                                    rect.Y = value[0].Y + (float)i * height + height / 2f - axisInfo.LabelHeight / 2f;
                                    rect.Width = axisInfo.LabelWidth;
                                    rect.Height = axisInfo.LabelHeight;
                                }
                                // Outside between mode, the label moves back half a slot along
                                // both axes so it sits at the slot boundary rather than the slot
                                // centre.
                                if (!betweenCategories) {
                                    rect.X -= width / 2f;
                                    rect.Y -= height / 2f;
                                }
                            }
                        }
                        else if (chart.Elevation < 0 && !crossesAtMinimum && axisInfo.TickLabelPosition == Enums.TickLabelPosition.NextToAxis) {
                            if (value[0].Y == value[1].Y) {
                                rect.X = value[0].X + (float)i * width + width / 2f - axisInfo.LabelWidth / 2f;
                                // Here the label goes above the line: its bottom edge sits the gap
                                // above the line.
                                rect.Y = value[0].Y - axisInfo.LabelHeight - emSize;
                                if (!betweenCategories) {
                                    rect.X -= width / 2f;
                                }
                                rect.Width = axisInfo.LabelWidth;
                                rect.Height = axisInfo.LabelHeight;
                            }
                            else {
                                if (isFlat) {
                                    rect.X = value[0].X + (float)i * width + width / 2f - axisInfo.LabelWidth / 2f;
                                    rect.Y = value[0].Y + (float)i * height + height / 2f;
                                    rect.Y -= emSize;
                                    rect.Y -= axisInfo.LabelHeight;
                                    categoryLabelStaggerOffset = TextAlignments.TextAlignment.Bottom;
                                    rect.Width = axisInfo.LabelWidth;
                                    rect.Height = axisInfo.LabelHeight;
                                }
                                else {
                                    float labelOffset = (float)((double)(axisInfo.LabelHeight / 2f) / Math.Tan(angle) + (double)emSize / System.Math.Sin(angle));
                                    // These sign tests mirror the positive-elevation branch,
                                    // because the edge is viewed from below. A rightward, upward
                                    // edge now puts the label on the left.
                                    if ((double)width > 0.0 && (double)height < 0.0) {
                                        rect.X = value[0].X + (float)i * width + width / 2f - labelOffset - axisInfo.LabelWidth;
                                        tickLabelStaggerOffset = TextAlignments.TextAlignment.Right;
                                    }
                                    else if ((double)width < 0.0 && (double)height < 0.0) {
                                        rect.X = value[0].X + (float)i * width + width / 2f + labelOffset;
                                        tickLabelStaggerOffset = TextAlignments.TextAlignment.Left;
                                    }
                                    else if ((double)width < 0.0 && (double)height > 0.0) {
                                        rect.X = value[0].X + (float)i * width + width / 2f - labelOffset - axisInfo.LabelWidth;
                                        tickLabelStaggerOffset = TextAlignments.TextAlignment.Right;
                                    }
                                    else {
                                        rect.X = value[0].X + (float)i * width + width / 2f + labelOffset;
                                        tickLabelStaggerOffset = TextAlignments.TextAlignment.Left;
                                    }
                                    rect.Y = value[0].Y + (float)i * height + height / 2f - axisInfo.LabelHeight / 2f;
                                    rect.Width = axisInfo.LabelWidth;
                                    rect.Height = axisInfo.LabelHeight;
                                }
                                if (!betweenCategories) {
                                    rect.X -= width / 2f;
                                    rect.Y -= height / 2f;
                                }
                            }
                        }
                        // Skips labels whose rectangle was never set or came out with no positive
                        // size, for example under negative elevation when the axis crosses at its
                        // minimum.
                        if (!rect.IsEmpty && rect.Width > 0f && rect.Height > 0f) {
                            AxisLabelRenderer.DrawText(graphics, System.Drawing.Rectangle.Round(rect), text, ticks.Rotation, ticks.Font, color, tickLabelStaggerOffset, categoryLabelStaggerOffset);
                        }
                    }
                }
                // Tick marks are drawn after all labels, using the same cross offset that moved
                // the axis line.
                AxisLabelRenderer.DrawTickMarks(graphics, axisInfo, crossOffset);
            }
        }
        /// <summary>
        /// scaleOffset is the pixel shift of a crossed axis line, and tickCount is the number of
        /// tick positions along the edge. Nothing is drawn unless the feature flag is enabled.
        /// </summary>
        private static void DrawTickMarks(RenderTargets.RenderContext graphics, Axis2 axisInfo, int scaleOffset, int tickCount) {
            if (Resources2.FeatureFlags.IsEnabled(8884)) {
                ChartModel chart = axisInfo.GetChart();
                chart.GetPlotArea();
                // Returns at once when both tick kinds are None or the axis pen is invisible,
                // because the && binds before the ||.
                if (axisInfo.MajorTickMark == TickMarkStyle.TickMarkKind.None && axisInfo.MinorTickMark == TickMarkStyle.TickMarkKind.None || !axisInfo.GetPen().IsVisible()) {
                    return;
                }
                bool betweenCategories = axisInfo.AxisBetweenCategories || axisInfo.GetChart().IsDataTableShown;
                System.Drawing.PointF[] array;
                // A depth axis uses the layout engine's axis edge points instead of the wall
                // corners and is always treated as between categories.
                if (axisInfo.GetDirection() == AxisDirection.AxisDirection.Depth) {
                    array = ChartLayout.ChartLayoutEngine.GetAxisEdgePoints(chart);
                    betweenCategories = true;
                }
                else {
                    array = ChartLayout.ChartLayoutEngine.GetWallCorners(chart);
                }
                double angle;
                if (array[1].X == array[0].X) {
                    angle = 1.5707963267948966;
                }
                else {
                    angle = Math.Atan(System.Math.Abs((array[0].Y - array[1].Y) / (array[1].X - array[0].X)));
                }
                int angleDegrees = AxisMath.RoundToInt(180.0 * angle / 3.1415926535897931);
                bool isFlat = false;
                if (angleDegrees <= AxisMath.HorizontalAngleLimit) {
                    isFlat = true;
                }
                int slotCount;
                // Example: tickCount 5 gives 5 slots between categories, or 4 otherwise. A result
                // of 0 is raised to 1 so the step division stays finite.
                if (betweenCategories) {
                    slotCount = tickCount;
                }
                else {
                    slotCount = tickCount - 1;
                    if (slotCount == 0) {
                        slotCount = 1;
                    }
                }
                // Below the chart, the edge is moved up to the crossed line before drawing, and
                // the offset is cleared so the loop makes only that one pass.
                if (chart.Elevation < 0 && scaleOffset > 0) {
                    array[0].Y -= (float)scaleOffset;
                    array[1].Y -= (float)scaleOffset;
                    scaleOffset = 0;
                }
                // Runs at most twice: once on the edge, then once on the edge shifted by a
                // positive offset. The exit is the check at the bottom, or the zero-step return.
                while (true) {
                    // A steep edge gets horizontal ticks drawn left or right of each point. A
                    // nearly flat edge, in the other branch, gets vertical ticks drawn up or down.
                    if (!isFlat) {
                        bool drawMajorLeft = false;
                        bool drawMajorRight = false;
                        switch (axisInfo.MajorTickMark) {
                            case TickMarkStyle.TickMarkKind.Outside: {
                                // For rotations from 90 up to but not including 225, or from 270
                                // upward, outside ticks point right. Otherwise they point left.
                                // Inside ticks use the opposite side, and Cross draws both.
                                if (chart.Rotation >= 90f && (chart.Rotation < 225f || chart.Rotation >= 270f)) {
                                    drawMajorRight = true;
                                }
                                else {
                                    drawMajorLeft = true;
                                }
                                break;
                            }
                            case TickMarkStyle.TickMarkKind.Inside: {
                                if (chart.Rotation >= 90f && (chart.Rotation < 225f || chart.Rotation >= 270f)) {
                                    drawMajorLeft = true;
                                }
                                else {
                                    drawMajorRight = true;
                                }
                                break;
                            }
                            case TickMarkStyle.TickMarkKind.Cross: {
                                drawMajorRight = true;
                                drawMajorLeft = true;
                                break;
                            }
                        }
                        System.Drawing.PointF start;
                        System.Drawing.PointF end;
                        // Reversed plot order walks the edge from its far end, so tick positions
                        // start from the other corner.
                        if (!axisInfo.IsPlotOrderReversed) {
                            start = array[0];
                            end = array[1];
                        }
                        else {
                            start = array[1];
                            end = array[0];
                        }
                        float stepX = (end.X - start.X) / (float)slotCount;
                        float stepY = (end.Y - start.Y) / (float)slotCount;
                        // A zero-length edge has no positions to walk. The method returns, which
                        // also skips any second pass.
                        if (stepX == 0f && stepY == 0f) {
                            return;
                        }
                        float x = start.X;
                        float y = start.Y;
                        // Continues while y lies between the ends in either direction, or rounds
                        // to either end. The rounding terms let the last tick survive float drift
                        // past the end point. Each step moves TickMarkSpacing slots, so a spacing
                        // of 2 ticks every other boundary.
                        while ((start.Y <= y && y <= end.Y) || (start.Y >= y && y >= end.Y) || Math.Round((double)y) == Math.Round((double)start.Y) || Math.Round((double)y) == Math.Round((double)end.Y)) {
                            if (drawMajorRight) {
                                Charting.Pens.PenRenderer.DrawLine(graphics, x, y, x + axisInfo.GetMajorTickLength(), y, axisInfo.GetPen());
                            }
                            if (drawMajorLeft) {
                                Charting.Pens.PenRenderer.DrawLine(graphics, x - axisInfo.GetMajorTickLength(), y, x, y, axisInfo.GetPen());
                            }
                            x += (float)axisInfo.TickMarkSpacing * stepX;
                            y += (float)axisInfo.TickMarkSpacing * stepY;
                        }
                        bool drawMinorLeft = false;
                        bool drawMinorRight = false;
                        switch (axisInfo.MinorTickMark) {
                            case TickMarkStyle.TickMarkKind.Outside: {
                                if (chart.Rotation >= 90f && (chart.Rotation < 225f || chart.Rotation >= 270f)) {
                                    drawMinorRight = true;
                                }
                                else {
                                    drawMinorLeft = true;
                                }
                                break;
                            }
                            case TickMarkStyle.TickMarkKind.Inside: {
                                if (chart.Rotation >= 90f && (chart.Rotation < 225f || chart.Rotation >= 270f)) {
                                    drawMinorLeft = true;
                                }
                                else {
                                    drawMinorRight = true;
                                }
                                break;
                            }
                            case TickMarkStyle.TickMarkKind.Cross: {
                                drawMinorRight = true;
                                drawMinorLeft = true;
                                break;
                            }
                        }
                        // Minor ticks start half a spacing in, so they fall midway between major
                        // positions.
                        x = start.X + (float)axisInfo.TickMarkSpacing * stepX / 2f;
                        y = start.Y + (float)axisInfo.TickMarkSpacing * stepY / 2f;
                        while ((start.Y <= y && y <= end.Y) || (start.Y >= y && y >= end.Y) || Math.Round((double)y) == Math.Round((double)start.Y) || Math.Round((double)y) == Math.Round((double)end.Y)) {
                            if (drawMinorRight) {
                                Charting.Pens.PenRenderer.DrawLine(graphics, x, y, x + axisInfo.GetMinorTickLength(), y, axisInfo.GetPen());
                            }
                            if (drawMinorLeft) {
                                Charting.Pens.PenRenderer.DrawLine(graphics, x - axisInfo.GetMinorTickLength(), y, x, y, axisInfo.GetPen());
                            }
                            // With no major ticks, a minor tick is also drawn half a spacing
                            // further on, at the next major position, if that point is in range.
                            // The position then steps back so the main stride stays aligned.
                            if (axisInfo.MajorTickMark == TickMarkStyle.TickMarkKind.None) {
                                x += (float)axisInfo.TickMarkSpacing * stepX / 2f;
                                y += (float)axisInfo.TickMarkSpacing * stepY / 2f;
                                if (start.Y <= y && y <= end.Y || start.Y >= y && y >= end.Y || Math.Round((double)y) == Math.Round((double)start.Y) || Math.Round((double)y) == Math.Round((double)end.Y)) {
                                    if (drawMinorRight) {
                                        Charting.Pens.PenRenderer.DrawLine(graphics, x, y, x + axisInfo.GetMinorTickLength(), y, axisInfo.GetPen());
                                    }
                                    if (drawMinorLeft) {
                                        Charting.Pens.PenRenderer.DrawLine(graphics, x - axisInfo.GetMinorTickLength(), y, x, y, axisInfo.GetPen());
                                    }
                                }
                                x -= (float)axisInfo.TickMarkSpacing * stepX / 2f;
                                y -= (float)axisInfo.TickMarkSpacing * stepY / 2f;
                            }
                            x += (float)axisInfo.TickMarkSpacing * stepX;
                            y += (float)axisInfo.TickMarkSpacing * stepY;
                        }
                    }
                    else {
                        bool drawMajorUp = false;
                        bool drawMajorDown = false;
                        switch (axisInfo.MajorTickMark) {
                            case TickMarkStyle.TickMarkKind.Outside: {
                                // On a flat edge, elevation decides direction: at zero or positive
                                // elevation outside ticks point down and inside ticks up, and
                                // below the chart this is reversed.
                                if (chart.Elevation >= 0) {
                                    drawMajorDown = true;
                                }
                                else {
                                    drawMajorUp = true;
                                }
                                break;
                            }
                            case TickMarkStyle.TickMarkKind.Inside: {
                                if (chart.Elevation >= 0) {
                                    drawMajorUp = true;
                                }
                                else {
                                    drawMajorDown = true;
                                }
                                break;
                            }
                            case TickMarkStyle.TickMarkKind.Cross: {
                                drawMajorDown = true;
                                drawMajorUp = true;
                                break;
                            }
                        }
                        System.Drawing.PointF pointF3;
                        System.Drawing.PointF pointF4;
                        if (!axisInfo.IsPlotOrderReversed) {
                            pointF3 = array[0];
                            pointF4 = array[1];
                        }
                        else {
                            pointF3 = array[1];
                            pointF4 = array[0];
                        }
                        float stepX = (pointF4.X - pointF3.X) / (float)slotCount;
                        float stepY = (pointF4.Y - pointF3.Y) / (float)slotCount;
                        if (stepX == 0f && stepY == 0f) {
                            return;
                        }
                        float x = pointF3.X;
                        float y = pointF3.Y;
                        // On a flat edge the walk is bounded by x against the ends, with the same
                        // rounding tolerance as the steep case.
                        while ((pointF3.X <= x && x <= pointF4.X) || (pointF3.X >= x && x >= pointF4.X) || Math.Round((double)x) == Math.Round((double)pointF3.X) || Math.Round((double)x) == Math.Round((double)pointF4.X)) {
                            if (drawMajorUp) {
                                Charting.Pens.PenRenderer.DrawLine(graphics, x, y - axisInfo.GetMajorTickLength(), x, y, axisInfo.GetPen());
                            }
                            if (drawMajorDown) {
                                Charting.Pens.PenRenderer.DrawLine(graphics, x, y, x, y + axisInfo.GetMajorTickLength(), axisInfo.GetPen());
                            }
                            x += (float)axisInfo.TickMarkSpacing * stepX;
                            y += (float)axisInfo.TickMarkSpacing * stepY;
                        }
                        bool drawMinorDown = false;
                        bool drawMinorUp = false;
                        switch (axisInfo.MinorTickMark) {
                            case TickMarkStyle.TickMarkKind.Outside: {
                                if (chart.Elevation >= 0) {
                                    drawMinorDown = true;
                                }
                                else {
                                    drawMinorUp = true;
                                }
                                break;
                            }
                            case TickMarkStyle.TickMarkKind.Inside: {
                                if (chart.Elevation >= 0) {
                                    drawMinorUp = true;
                                }
                                else {
                                    drawMinorDown = true;
                                }
                                break;
                            }
                            case TickMarkStyle.TickMarkKind.Cross: {
                                drawMinorUp = true;
                                drawMinorDown = true;
                                break;
                            }
                        }
                        // As in the steep branch, minor ticks begin half a spacing in, between the
                        // major positions.
                        x = pointF3.X + (float)axisInfo.TickMarkSpacing * stepX / 2f;
                        y = pointF3.Y + (float)axisInfo.TickMarkSpacing * stepY / 2f;
                        while ((pointF3.X <= x && x <= pointF4.X) || (pointF3.X >= x && x >= pointF4.X) || Math.Round((double)x) == Math.Round((double)pointF3.X) || Math.Round((double)x) == Math.Round((double)pointF4.X)) {
                            if (drawMinorUp) {
                                Charting.Pens.PenRenderer.DrawLine(graphics, x, y - axisInfo.GetMinorTickLength(), x, y, axisInfo.GetPen());
                            }
                            if (drawMinorDown) {
                                Charting.Pens.PenRenderer.DrawLine(graphics, x, y, x, y + axisInfo.GetMinorTickLength(), axisInfo.GetPen());
                            }
                            // With majors off, the extra minor tick at the following major
                            // position is drawn here too, and then the position is restored.
                            if (axisInfo.MajorTickMark == TickMarkStyle.TickMarkKind.None) {
                                x += (float)axisInfo.TickMarkSpacing * stepX / 2f;
                                y += (float)axisInfo.TickMarkSpacing * stepY / 2f;
                                if (pointF3.Y <= y && y <= pointF4.Y || pointF3.Y >= y && y >= pointF4.Y || Math.Round((double)y) == Math.Round((double)pointF3.Y) || Math.Round((double)y) == Math.Round((double)pointF4.Y)) {
                                    if (drawMinorUp) {
                                        Charting.Pens.PenRenderer.DrawLine(graphics, x, y - axisInfo.GetMinorTickLength(), x, y, axisInfo.GetPen());
                                    }
                                    if (drawMinorDown) {
                                        Charting.Pens.PenRenderer.DrawLine(graphics, x, y, x, y + axisInfo.GetMinorTickLength(), axisInfo.GetPen());
                                    }
                                }
                                x -= (float)axisInfo.TickMarkSpacing * stepX / 2f;
                                y -= (float)axisInfo.TickMarkSpacing * stepY / 2f;
                            }
                            x += (float)axisInfo.TickMarkSpacing * stepX;
                            y += (float)axisInfo.TickMarkSpacing * stepY;
                        }
                    }
                    // After a pass with no offset left the method ends. Otherwise the edge is
                    // raised by the offset and the offset is cleared, so the second pass is the
                    // last.
                    if (scaleOffset <= 0) {
                        return;
                    }
                    array[0].Y -= (float)scaleOffset;
                    array[1].Y -= (float)scaleOffset;
                    scaleOffset = 0;
                }
            }
        }
    }
}
