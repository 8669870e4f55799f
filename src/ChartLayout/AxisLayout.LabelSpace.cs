/*
 * Works out where axis titles and tick labels sit and how much of the plot rectangle they take.
 * Title placement runs in two stages: one carves a slot and stores the label size, and later steps
 * move the label beside or along its axis. Crossing-point methods clamp an axis's CrossAt into its
 * range, write the clamped value back and map it to a pixel offset. ResolveTickLabelMode turns
 * TickLabelPosition into a numeric LabelSide, and the reserve methods switch on that value, so it
 * has to be set before they run. LayoutPlotArea sizes the plot for radar charts and for pie-of-pie
 * or bar-of-pie charts, storing radii and gap on the chart.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ChartAxisModel;
using ChartSeriesLists;
using DateAxisUnits;
using K4Ld4pbvwoO4Bpf2Sna;
using ChartRenderModels;
using AxisLayoutMath;
using AxisCrossTypes;

namespace ChartLayout {
    internal partial class AxisLayout {

        /// <summary>
        /// Carves a title slot out of bounds and records its position and size on the axis title
        /// label. After the Left/Right flip, true puts the slot on the left or right edge and false
        /// on the bottom or top. Primary axes take the left or bottom edge and secondary axes the
        /// right or top. Bounds shrinks by the label size plus TitleGap in that dimension, so
        /// repeated calls stack slots inward.
        /// </summary>
        private static void ArrangeLabelSlot(Axis2 axis, ref System.Drawing.Rectangle bounds, bool vertical, System.Drawing.Size labelSize) {
            System.Drawing.Size size = new System.Drawing.Size(labelSize.Width, labelSize.Height);
            axis.GetChart();
            // Left and Right axes invert the flag, so the same caller value selects the
            // perpendicular edge for them.
            if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
                vertical = !vertical;
            if (vertical) {
                if (axis.IsPrimary) {
                    axis.GetTitle().GetLabel().position.X = bounds.X;
                    // Example: bounds X 0, width 400 and label width 30 give a title at X 0.
                    // Bounds then starts at 30 + TitleGap and is 370 − TitleGap wide.
                    bounds.X += size.Width + TitleGap;
                    bounds.Width -= size.Width + TitleGap;
                }
                else {
                    // The slot is on the right edge, so only the width shrinks and bounds.X stays
                    // put.
                    axis.GetTitle().GetLabel().position.X = bounds.Right - size.Width;
                    bounds.Width -= size.Width + TitleGap;
                }
            }
            else {
                if (axis.IsPrimary) {
                    // The title is anchored to the bottom edge, so only the height shrinks;
                    // bounds.Y is unchanged.
                    axis.GetTitle().GetLabel().position.Y = bounds.Bottom - size.Height;
                    bounds.Height -= size.Height + TitleGap;
                }
                else {
                    axis.GetTitle().GetLabel().position.Y = bounds.Y;
                    bounds.Y += size.Height + TitleGap;
                    bounds.Height -= size.Height + TitleGap;
                }
            }
            // Each branch sets only one coordinate. The size is stored in every case, and the
            // other coordinate is the one CenterLabelOnAxis sets for the same flag value.
            axis.GetTitle().GetLabel().position.Size = size;
        }

        /// <summary>
        /// Places the title just outside the given axis rectangle, using the size already stored on
        /// the label rather than measuring it. It applies the same Left/Right flip as
        /// ArrangeLabelSlot. On the right, bottom and top sides, a movable label that lacks room
        /// between the bounds and the chart edge is pinned ChartMargin inside the chart edge
        /// instead.
        /// </summary>
        private static void PositionLabelAtAxis(Axis2 axis, System.Drawing.Rectangle bounds, bool vertical) {
            System.Drawing.Size size = new System.Drawing.Size(axis.GetTitle().GetLabel().position.Size.Width, axis.GetTitle().GetLabel().position.Size.Height);
            ChartModel chart = axis.GetChart();
            if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
                vertical = !vertical;
            if (vertical) {
                if (axis.IsPrimary) {
                    // A label that cannot move horizontally sits one extra ChartMargin to the left
                    // of the bounds. A movable one sits directly against bounds.X.
                    if (!axis.GetTitle().GetLabel().CanMoveHorizontally()) {
                        axis.GetTitle().GetLabel().position.X = bounds.X - size.Width - ChartMargin;
                        return;
                    }
                    else {
                        if (bounds.X >= size.Width + ChartMargin) {
                            axis.GetTitle().GetLabel().position.X = bounds.X - size.Width;
                            return;
                        }
                        else {
                            axis.GetTitle().GetLabel().position.X = bounds.X - size.Width;
                            return;
                        }
                    }
                }
                else {
                    // Example: chart width 500, bounds.Right 470 and label width 40 leave 30
                    // pixels, which is less than 40 + ChartMargin. A movable label therefore lands
                    // at 460 − ChartMargin.
                    if (chart.Width - bounds.Right < size.Width + ChartMargin && axis.GetTitle().GetLabel().CanMoveHorizontally()) {
                        axis.GetTitle().GetLabel().position.X = chart.Width - size.Width - ChartMargin;
                        return;
                    }
                    else {
                        axis.GetTitle().GetLabel().position.X = bounds.Right;
                        return;
                    }
                }
            }
            else {
                if (axis.IsPrimary) {
                    // Primary horizontal titles go below the bounds, or are pinned ChartMargin
                    // above the chart bottom when the space below is too small and the label may
                    // move.
                    if (chart.Height - bounds.Bottom < size.Height + ChartMargin && axis.GetTitle().GetLabel().CanMoveVertically()) {
                        axis.GetTitle().GetLabel().position.Y = chart.Height - size.Height - ChartMargin;
                        return;
                    }
                    else {
                        axis.GetTitle().GetLabel().position.Y = bounds.Bottom;
                        return;
                    }
                }
                else {
                    // Secondary horizontal titles go above the bounds, or sit at ChartMargin from
                    // the top when less than label height plus margin is available there.
                    if (bounds.Y < size.Height + ChartMargin && axis.GetTitle().GetLabel().CanMoveVertically()) {
                        axis.GetTitle().GetLabel().position.Y = ChartMargin;
                        return;
                    }
                    else {
                        axis.GetTitle().GetLabel().position.Y = bounds.Y - size.Height;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Centres the title along its axis inside the chart's plot area. This sets the coordinate
        /// that ArrangeLabelSlot leaves alone for the same flag value, after the same Left/Right
        /// flip.
        /// </summary>
        private static void CenterLabelOnAxis(Axis2 axis, bool vertical) {
            ChartModel chart = axis.GetChart();
            if (axis.GetDirection() == AxisDirection.AxisDirection.Left || axis.GetDirection() == AxisDirection.AxisDirection.Right)
                vertical = !vertical;
            if (vertical) {
                // Example: plot Y 50, plot height 300 and label height 40 give Y = 50 + 260 / 2 =
                // 180.
                axis.GetTitle().GetLabel().position.Y = chart.GetPlotArea().position.Y + (chart.GetPlotArea().position.Height - axis.GetTitle().GetLabel().position.Height) / 2;
            }
            else {
                axis.GetTitle().GetLabel().position.X = chart.GetPlotArea().position.X + (chart.GetPlotArea().position.Width - axis.GetTitle().GetLabel().position.Width) / 2;
            }
        }

        /// <summary>
        /// Maps the axis CrossAt to a coordinate between start and start + length, and stores the
        /// clamped crossing back on the axis. Logarithmic axes are mapped in log space and
        /// converted back before storing.
        /// </summary>
        internal static float ComputeValueAxisPosition(Axis2 axis, int start, int length, bool vertical) {
            float position = 0;
            // With fromStart true, MinValue maps to start; with false, MaxValue does. Vertical
            // axes use true unless plot order is reversed, and horizontal axes use the opposite
            // rule.
            bool fromStart = default(bool);
            if (vertical) {
                if (axis.IsPlotOrderReversed)
                    fromStart = false;
                else
                    fromStart = true;
            }
            else {
                if (axis.IsPlotOrderReversed)
                    fromStart = true;
                else
                    fromStart = false;
            }
            // CrossAt, MaxValue and MinValue are all converted to log scale together, so the ratio
            // below is linear in log space.
            double crossAt = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.CrossAt) : axis.CrossAt;
            double max = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MaxValue) : axis.MaxValue;
            double min = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MinValue) : axis.MinValue;
            // A Maximum cross type overrides any stored value. The two clamps then keep crossAt
            // within min..max, so the ratio stays between 0 and 1.
            if (axis.CrossType == AxisCrossType.Maximum) {
                crossAt = max;
            }
            if (crossAt > max) {
                crossAt = max;
            }
            if (crossAt < min) {
                crossAt = min;
            }
            // The corrected value replaces the axis's CrossAt, so later readers such as
            // ShrinkRectToValueRange see the clamped crossing.
            axis.CrossAt = axis.IsLogarithmic ? AxisMath.FromLogScale(crossAt) : crossAt;
            if (!fromStart) {
                // Example: min 0, max 100, crossAt 25, start 10 and length 200. Measured from max
                // this gives 10 + 75/100 × 200 = 160; measured from min it gives 10 + 25/100 × 200
                // = 60.
                position = (float)(start + (max - crossAt) / (max - min) * length);
            }
            else {
                position = (float)(start + (crossAt - min) / (max - min) * length);
            }
            return position;
        }

        /// <summary>
        /// Category-axis counterpart with three cases. Time-scale axes count base date units
        /// between min and max. A first series with numeric X values uses the value-axis formula.
        /// Other category axes map positions 1..lastPosition. An empty series list returns 0 and
        /// leaves CrossAt untouched.
        /// </summary>
        internal static float ComputeCategoryAxisPosition(Axis2 axis, int start, int length, bool vertical, ChartSeriesList seriesCollection) {
            if (seriesCollection.Count == 0)
                return 0;
            float position = 0;
            // With fromEnd true, the minimum maps to start + length. Vertical axes use true unless
            // reversed, and horizontal axes use the opposite rule.
            bool fromEnd = default(bool);
            if (vertical) {
                if (axis.IsPlotOrderReversed)
                    fromEnd = false;
                else
                    fromEnd = true;
            }
            else {
                if (axis.IsPlotOrderReversed)
                    fromEnd = true;
                else
                    fromEnd = false;
            }
            ChartModel chart = axis.GetChart();
            if (axis.CategoryType == AxisKind.AxisCategoryType.TimeScale) {
                DateAxisUnit baseUnit = axis.BaseUnitScale;
                int maxUnit = (int)axis.MaxValue;
                int minUnit = (int)axis.MinValue;
                int unitCount = 0;
                // Without between-category spacing or a data table, the span is the unit count
                // from min to max, raised to at least 1 because it is used as a divisor below.
                // Otherwise max is first advanced by one base unit, so the last category gets a
                // full slot.
                if (!axis.AxisBetweenCategories && !chart.IsDataTableShown) {
                    unitCount = AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, maxUnit, minUnit, axis.GetChart().GetDateSystem());
                    if (unitCount == 0) {
                        unitCount = 1;
                    }
                }
                else {
                    maxUnit = AxisRendering.AxisLabelRenderer.AddUnits(baseUnit, baseUnit, 1, maxUnit, chart.GetDateSystem());
                    unitCount = AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, maxUnit, minUnit, axis.GetChart().GetDateSystem());
                }
                // CrossAt is converted into base-unit terms before it is compared with minUnit and
                // maxUnit, and the clamped unit value is written back to the axis.
                int crossUnit = AxisRendering.AxisLabelRenderer.ToUnitValue(baseUnit, (int)axis.CrossAt, chart.GetDateSystem());
                if (axis.CrossType == AxisCrossType.Maximum) {
                    crossUnit = maxUnit;
                }
                if (crossUnit > maxUnit) {
                    crossUnit = maxUnit;
                }
                else {
                    if (crossUnit < minUnit) {
                        crossUnit = minUnit;
                    }
                }
                axis.CrossAt = crossUnit;
                if (fromEnd) {
                    // Example: unitCount 10, crossing 3 units past min, start 0 and length 300.
                    // fromEnd gives 300 − 3/10 × 300 = 210; otherwise the result is 90.
                    position = start + length - (float)AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, crossUnit, minUnit, axis.GetChart().GetDateSystem()) / (float)unitCount * length;
                }
                else {
                    position = start + (float)AxisRendering.AxisLabelRenderer.CountUnits(baseUnit, crossUnit, minUnit, axis.GetChart().GetDateSystem()) / (float)unitCount * length;
                }
            }
            else {
                // Category positions start at 1 and end at pointCount, with one extra slot when
                // the axis sits between categories or a data table is shown.
                int pointCount = GetMaxPointCount(seriesCollection.GetSeriesList());
                int lastPosition = pointCount;
                if (axis.AxisBetweenCategories || chart.IsDataTableShown)
                    lastPosition++;
                int firstPosition = 1;
                // Raising lastPosition to at least 2 keeps lastPosition − firstPosition nonzero
                // for the division below.
                if (lastPosition <= 1)
                    lastPosition = 2;
                double crossAt = axis.CrossAt;
                if (axis.CrossType == AxisCrossType.Maximum) {
                    crossAt = lastPosition;
                }
                if (crossAt > lastPosition) {
                    crossAt = lastPosition;
                }
                else {
                    if (crossAt < firstPosition) {
                        crossAt = firstPosition;
                    }
                }
                // With numeric X values, the category clamp above is discarded. axis.CrossAt is
                // re-read, converted to log scale if needed, clamped to MinValue..MaxValue and
                // stored back.
                if (seriesCollection.GetSeries(0).HasNumericXValues()) {
                    crossAt = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.CrossAt) : axis.CrossAt;
                    double max = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MaxValue) : axis.MaxValue;
                    double min = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MinValue) : axis.MinValue;
                    if (axis.CrossType == AxisCrossType.Maximum) {
                        crossAt = max;
                    }
                    if (crossAt > max) {
                        crossAt = max;
                    }
                    if (crossAt < min) {
                        crossAt = min;
                    }
                    axis.CrossAt = axis.IsLogarithmic ? AxisMath.FromLogScale(crossAt) : crossAt;
                    if (fromEnd) {
                        position = (float)(start + (max - crossAt) / (max - min) * length);
                    }
                    else {
                        position = (float)(start + (crossAt - min) / (max - min) * length);
                    }
                }
                else {
                    // Example: 5 points between categories give lastPosition 6. With crossAt 3,
                    // start 0 and length 500, the result is (3 − 1)/5 × 500 = 200, or (6 − 3)/5 ×
                    // 500 = 300 when fromEnd.
                    axis.CrossAt = crossAt;
                    if (fromEnd) {
                        position = (float)(start + (lastPosition - crossAt) / (lastPosition - firstPosition) * length);
                    }
                    else {
                        position = (float)(start + (crossAt - firstPosition) / (lastPosition - firstPosition) * length);
                    }
                }
            }
            return position;
        }

        /// <summary>
        /// Sets the numeric LabelSide that the reserve methods switch on, based on
        /// TickLabelPosition and the crossing axis's direction, order and crossing point. It reads
        /// series 0, so the list must not be empty. High and Low pick opposite sides and swap them
        /// when the crossing axis is reversed. None sets 0.
        /// </summary>
        private static void ResolveTickLabelMode(Axis2 axis, Axis2 crossAxis, ChartSeriesList seriesCollection, ChartModel chart) {
            ChartEnums.ChartType2 firstType = seriesCollection.GetSeries(0).GetChartType();
            switch (axis.TickLabelPosition) {
                case Enums.TickLabelPosition.High:
                    axis.LabelSide = 2;
                    // High gives 2 and Low gives 1; a reversed crossing axis flips them so the
                    // labels stay on the same visual edge.
                    if (crossAxis.IsPlotOrderReversed) {
                        axis.LabelSide = 1;
                    }
                    break;
                case Enums.TickLabelPosition.Low:
                    axis.LabelSide = 1;
                    if (crossAxis.IsPlotOrderReversed) {
                        axis.LabelSide = 2;
                    }
                    break;
                case Enums.TickLabelPosition.NextToAxis:
                    axis.LabelSide = 3;
                    // NextToAxis starts at 3. A crossing at the maximum moves the axis to the far
                    // end, so labels go to side 2, or to side 1 when the crossing axis is
                    // reversed.
                    if (crossAxis.CrossType == AxisCrossType.Maximum) {
                        if (!crossAxis.IsPlotOrderReversed) {
                            axis.LabelSide = 2;
                        }
                        else {
                            axis.LabelSide = 1;
                        }
                    }
                    else {
                        // Automatic crossing is resolved here by writing the crossing axis's
                        // CrossAt. Left and Right axes get 0. Bottom and Top axes get 0 when
                        // IsNonAxisChartType holds for the first series type, and MinValue
                        // otherwise.
                        if (crossAxis.CrossType == AxisCrossType.Automatic) {
                            if (crossAxis.GetDirection() == AxisDirection.AxisDirection.Left || crossAxis.GetDirection() == AxisDirection.AxisDirection.Right) {
                                crossAxis.CrossAt = 0;
                            }
                            else {
                                if (crossAxis.GetDirection() == AxisDirection.AxisDirection.Bottom || crossAxis.GetDirection() == AxisDirection.AxisDirection.Top) {
                                    if (IsNonAxisChartType(firstType)) {
                                        crossAxis.CrossAt = 0;
                                    }
                                    else {
                                        crossAxis.CrossAt = crossAxis.MinValue;
                                    }
                                }
                            }
                        }
                    }
                    // For Custom crossing on a Bottom or Top category axis that is not time-scale,
                    // with a first series that is neither XYScatter nor Bubble, CrossAt is clamped
                    // to the same 1..lastPosition range as in ComputeCategoryAxisPosition. Here
                    // the clamped value is not written back.
                    if (crossAxis.CrossType == AxisCrossType.Custom) {
                        if (crossAxis.CategoryType != AxisKind.AxisCategoryType.TimeScale
                            && (crossAxis.GetDirection() == AxisDirection.AxisDirection.Bottom || crossAxis.GetDirection() == AxisDirection.AxisDirection.Top)
                            && seriesCollection.GetSeries(0).GetChartType() != ChartEnums.ChartType2.XYScatter
                            && seriesCollection.GetSeries(0).GetChartType() != ChartEnums.ChartType2.Bubble) {
                            int pointCount = GetMaxPointCount(seriesCollection.GetSeriesList());
                            int lastPosition = pointCount;
                            if (crossAxis.AxisBetweenCategories || chart.IsDataTableShown)
                                lastPosition++;
                            int firstPosition = 1;
                            if (lastPosition <= 1)
                                lastPosition = 2;
                            double crossAt = crossAxis.CrossAt;
                            if (crossAt > lastPosition) {
                                crossAt = lastPosition;
                            }
                            else {
                                if (crossAt < firstPosition) {
                                    crossAt = firstPosition;
                                }
                            }
                            // Only a crossing at the first category moves labels to a side: side 1
                            // normally, or side 2 when the crossing axis is reversed. Any other
                            // crossing keeps side 3.
                            if (!crossAxis.IsPlotOrderReversed) {
                                if (crossAt == firstPosition) {
                                    axis.LabelSide = 1;
                                }
                            }
                            else {
                                if (crossAt == firstPosition) {
                                    axis.LabelSide = 2;
                                }
                            }
                        }
                        else {
                            // In every other Custom case, the raw CrossAt is compared with
                            // MinValue without log conversion. At or below the minimum, labels
                            // move to side 1, or to side 2 when reversed.
                            double minimum = crossAxis.MinValue;
                            if (crossAxis.CrossAt <= minimum) {
                                if (!crossAxis.IsPlotOrderReversed) {
                                    axis.LabelSide = 1;
                                }
                                else {
                                    axis.LabelSide = 2;
                                }
                            }
                        }
                    }
                    break;
                case Enums.TickLabelPosition.None:
                    axis.LabelSide = 0;
                    break;
            }
        }

        /// <summary>
        /// Subtracts tick-label and title sizes from plotArea on the side named by LabelSide, then
        /// passes it to AxisMath.ClampRectangle. For a horizontal axis, side 1 takes the strip off
        /// the bottom and side 2 takes it off the top by moving Y down. For a vertical axis, side 1
        /// takes it off the left and side 2 off the right. Side 0 reserves nothing. Side 3 reserves
        /// only a fixed 5 on a horizontal axis with a data table shown.
        /// </summary>
        private static void ReserveLabelSpace(ChartModel chart, RenderTargets.RenderContext context, Axis2 axis, System.Drawing.Size labelSize, System.Drawing.Size titleSize, ref System.Drawing.Rectangle plotArea, bool horizontal) {
            if (horizontal) {
                switch (axis.LabelSide) {
                    case 0:
                        break;
                    case 1:
                        plotArea.Height -= labelSize.Height;
                        plotArea.Height -= titleSize.Height;
                        break;
                    case 2:
                        plotArea.Y += labelSize.Height;
                        plotArea.Height -= labelSize.Height;
                        plotArea.Y += titleSize.Height;
                        plotArea.Height -= titleSize.Height;
                        break;
                    case 3:
                        if (chart.IsDataTableShown) {
                            plotArea.Height -= 5;
                        }
                        break;
                }
            }
            else {
                switch (axis.LabelSide) {
                    case 1:
                        if (!chart.IsDataTableShown) {
                            plotArea.X += labelSize.Width;
                            plotArea.Width -= labelSize.Width;
                            plotArea.X += titleSize.Width;
                            plotArea.Width -= titleSize.Width;
                        }
                        else {
                            // With a data table shown, the table header width is credited against
                            // label plus title. Example: label 40 and title 20 against a header of
                            // 50 move X right by 10 and shrink the width by 10.
                            System.Drawing.Size headerSize = chart.GetDataTable().GetHeaderSize();
                            if (labelSize.Width + titleSize.Width > headerSize.Width) {
                                plotArea.X += labelSize.Width + titleSize.Width - headerSize.Width;
                                plotArea.Width -= labelSize.Width + titleSize.Width - headerSize.Width;
                            }
                        }
                        break;
                    case 2:
                        plotArea.Width -= labelSize.Width;
                        plotArea.Width -= titleSize.Width;
                        break;
                    case 0:
                        break;
                    case 3:
                        break;
                }
            }
            AxisMath.ClampRectangle(ref plotArea);
        }

        /// <summary>
        /// Category-axis counterpart of ReserveLabelSpace. It reserves label size plus tick length
        /// instead of a title. For side 3 it delegates to ShrinkRectToValueRange with the crossing
        /// axis, so only the part of the labels that overflows past the crossing point is taken.
        /// </summary>
        private static void ReserveCategoryLabelSpace(ChartModel chart, RenderTargets.RenderContext context, Axis2 axis, System.Drawing.Size labelSize, int tickLength, ref System.Drawing.Rectangle plotArea, bool vertical) {
            if (vertical) {
                switch (axis.LabelSide) {
                    case 0:
                        break;
                    case 1:
                        if (!chart.IsDataTableShown) {
                            plotArea.X += labelSize.Width + tickLength;
                            plotArea.Width -= labelSize.Width + tickLength;
                        }
                        else {
                            System.Drawing.Size headerSize = chart.GetDataTable().GetHeaderSize();
                            if (labelSize.Width + tickLength > headerSize.Width) {
                                plotArea.X += labelSize.Width + tickLength - headerSize.Width;
                                plotArea.Width -= labelSize.Width + tickLength - headerSize.Width;
                            }
                        }
                        break;
                    case 2:
                        plotArea.Width -= labelSize.Width + tickLength;
                        break;
                    case 3:
                        ShrinkRectToValueRange(AxisRendering.AxisLabelRenderer.GetCrossingAxis(axis), ref plotArea, vertical, labelSize, tickLength);
                        break;
                }
            }
            else {
                // When a data table is shown, a horizontal category axis that is not time-scale
                // has its labels and both tick marks switched off on the axis itself. The change
                // persists on the axis after this call, and the switch below then reserves
                // nothing.
                if (chart.IsDataTableShown && axis.CategoryType != AxisKind.AxisCategoryType.TimeScale) {
                    axis.LabelSide = 0;
                    axis.MajorTickMark = TickMarkStyle.TickMarkKind.None;
                    axis.MinorTickMark = TickMarkStyle.TickMarkKind.None;
                    tickLength = 0;
                }
                switch (axis.LabelSide) {
                    case 1:
                        plotArea.Height -= labelSize.Height + tickLength;
                        break;
                    case 2:
                        // Time-scale axes with a data table take an extra TitleGap of height when
                        // labels are on top. With labels next to the axis they reserve only
                        // TitleGap instead of a crossing-based shrink.
                        if (chart.IsDataTableShown && axis.CategoryType == AxisKind.AxisCategoryType.TimeScale) {
                            plotArea.Y += labelSize.Height + tickLength;
                            plotArea.Height -= labelSize.Height + tickLength + TitleGap;
                        }
                        else {
                            plotArea.Y += labelSize.Height + tickLength;
                            plotArea.Height -= labelSize.Height + tickLength;
                        }
                        break;
                    case 3:
                        if (chart.IsDataTableShown && axis.CategoryType == AxisKind.AxisCategoryType.TimeScale) {
                            plotArea.Height -= TitleGap;
                        }
                        else {
                            ShrinkRectToValueRange(AxisRendering.AxisLabelRenderer.GetCrossingAxis(axis), ref plotArea, vertical, labelSize, tickLength);
                        }
                        break;
                    case 0:
                        break;
                }
            }
            AxisMath.ClampRectangle(ref plotArea);
        }

        /// <summary>
        /// Shrinks bounds just enough for labels plus ticks drawn next to the crossing axis to fit
        /// between the crossing point and the rectangle's min edge. The crossing offset is computed
        /// as in ComputeValueAxisPosition, but CrossAt is not written back. The shortfall is cut
        /// from the side where min lies: left or bottom normally, right or top when the axis is
        /// reversed.
        /// </summary>
        internal static void ShrinkRectToValueRange(Axis2 axis, ref System.Drawing.Rectangle bounds, bool vertical, System.Drawing.Size labelSize, int tickLength) {
            System.Drawing.Size size = new System.Drawing.Size(labelSize.Width, labelSize.Height);
            size.Width += tickLength;
            size.Height += tickLength;
            // When vertical is true the offset is measured across the width of bounds, otherwise
            // across its height; only the matching label dimension is used below.
            float extent = bounds.Height;
            if (vertical) {
                extent = bounds.Width;
            }
            double crossAt = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.CrossAt) : axis.CrossAt;
            double max = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MaxValue) : axis.MaxValue;
            double min = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MinValue) : axis.MinValue;
            if (axis.CrossType == AxisCrossType.Maximum) {
                crossAt = max;
            }
            if (crossAt > max) {
                crossAt = max;
            }
            if (crossAt < min) {
                crossAt = min;
            }
            float offset = (float)((crossAt - min) / (max - min) * extent);
            if (vertical) {
                // Two passes are needed because the cut narrows the rectangle, which moves the
                // crossing point proportionally. The offset is rescaled and the cut is recomputed
                // from the original bounds. Example: width 400, offset 20 and label plus tick 50.
                // Pass one cuts 30, giving width 370 and offset 18.5. Pass two cuts (int)31.5 =
                // 31, leaving width 369.
                int pass = 2;
                System.Drawing.Rectangle original = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                for (; pass > 0; pass--) {
                    bounds = new System.Drawing.Rectangle(original.X, original.Y, original.Width, original.Height);
                    int overflow = (int)(size.Width - offset);
                    if (overflow > 0) {
                        if (axis.IsPlotOrderReversed) {
                            bounds.Width -= overflow;
                        }
                        else {
                            bounds.X += overflow;
                            bounds.Width -= overflow;
                        }
                    }
                    offset = bounds.Width * offset / original.Width;
                }
            }
            else {
                int pass = 2;
                System.Drawing.Rectangle original = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                for (; pass > 0; pass--) {
                    bounds = new System.Drawing.Rectangle(original.X, original.Y, original.Width, original.Height);
                    int overflow = (int)(size.Height - offset);
                    if (overflow > 0) {
                        if (axis.IsPlotOrderReversed) {
                            bounds.Y += overflow;
                            bounds.Height -= overflow;
                        }
                        else {
                            bounds.Height -= overflow;
                        }
                    }
                    offset = bounds.Height * offset / original.Height;
                }
            }
        }

        /// <summary>
        /// Fits plotArea to the chart types of the two series. Non-pie combinations change it only
        /// when one of them is radar. Pie-like types go through PieChartRenderer.AdjustPieBounds.
        /// PieOfPie and BarOfPie then split the width into the primary pie, a gap and the secondary
        /// plot, and store both radii and the gap on the chart for later drawing.
        /// </summary>
        private static void LayoutPlotArea(RenderTargets.RenderContext context, ChartModel chart, ChartSeries firstSeries, ChartSeries secondSeries, ref System.Drawing.Rectangle plotArea) {
            ChartEnums.ChartType2 firstType = firstSeries.Type;
            ChartEnums.ChartType2 secondType = secondSeries.Type;
            if (!firstSeries.IsPieLike() && !secondSeries.IsPieLike()) {
                if (firstSeries.IsRadar() || secondSeries.IsRadar()) {
                    // Labels are measured against a box 30% of the chart width by the full chart
                    // height. That same box is stored as MaxLabelWidth and MaxLabelHeight on each
                    // radar axis whose labels are shown, in both auto and manual layout.
                    System.Drawing.SizeF labelArea = new System.Drawing.SizeF(chart.Width * 0.3f, chart.Height);
                    bool showCategoryLabels = chart.GetCategoryAxis().TickLabelPosition != Enums.TickLabelPosition.None;
                    bool showValueLabels = chart.GetValueAxis().TickLabelPosition != Enums.TickLabelPosition.None;
                    if (chart.GetPlotArea().IsAutoLayout()) {
                        // Auto layout first insets 13 on every side. It then trims by the widest
                        // and tallest rotated label found on either radar axis.
                        plotArea.Inflate(-10 - 3, -10 - 3);
                        int maxLabelWidth = 0;
                        int maxLabelHeight = 0;
                        int categoryPadding = 0;
                        int valuePadding = 0;
                        if (firstSeries.IsRadar()) {
                            if (showCategoryLabels) {
                                // The padding is half the width of a fixed sample string measured
                                // in the category tick-label font, and it is read back through
                                // GetPadding.
                                System.Drawing.Size categoryTitleSize = TextMeasurement.TextMeasurer.MeasureSingleLine(context, "水平轴(X)", chart.GetCategoryAxis().GetTickLabels().Font);
                                chart.GetCategoryAxis().GetTickLabels().SetPadding(categoryTitleSize.Width / 2);
                                categoryPadding = chart.GetCategoryAxis().GetTickLabels().GetPadding();
                                for (int index = 0; index < chart.GetCategoryAxis().Labels.Count; index++) {
                                    string text = chart.GetCategoryAxis().Labels[index].ToString();
                                    System.Drawing.Font font = chart.GetCategoryAxis().GetTickLabels().Font;
                                    int rotation = chart.GetCategoryAxis().GetTickLabels().Rotation;
                                    System.Drawing.Size textSize = TextMeasurement.TextMeasurer.MeasureRotatedText(chart.GetRenderContext(), text, rotation, font, labelArea, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
                                    if (textSize.Width > maxLabelWidth) {
                                        maxLabelWidth = textSize.Width;
                                    }
                                    if (textSize.Height > maxLabelHeight) {
                                        maxLabelHeight = textSize.Height;
                                    }
                                }
                                chart.GetCategoryAxis().MaxLabelWidth = labelArea.Width;
                                chart.GetCategoryAxis().MaxLabelHeight = labelArea.Height;
                            }
                        }
                        if (secondSeries.IsRadar()) {
                            if (showValueLabels) {
                                // Same measurement for the value axis, using a different fixed
                                // sample string in the value tick-label font. Widths and heights
                                // feed the same running maxima as the category labels.
                                System.Drawing.Size valueTitleSize = TextMeasurement.TextMeasurer.MeasureSingleLine(context, "垂直轴(Y)", chart.GetValueAxis().GetTickLabels().Font);
                                chart.GetValueAxis().GetTickLabels().SetPadding(valueTitleSize.Width / 2);
                                valuePadding = chart.GetValueAxis().GetTickLabels().GetPadding();
                                for (int index = 0; index < chart.GetValueAxis().Labels.Count; index++) {
                                    string text = chart.GetValueAxis().Labels[index].ToString();
                                    System.Drawing.Font font = chart.GetValueAxis().GetTickLabels().Font;
                                    int rotation = chart.GetValueAxis().GetTickLabels().Rotation;
                                    System.Drawing.Size textSize = TextMeasurement.TextMeasurer.MeasureRotatedText(chart.GetRenderContext(), text, rotation, font, labelArea, TextAlignments.TextAlignment.Center, TextAlignments.TextAlignment.Center);
                                    if (textSize.Width > maxLabelWidth) {
                                        maxLabelWidth = textSize.Width;
                                    }
                                    if (textSize.Height > maxLabelHeight) {
                                        maxLabelHeight = textSize.Height;
                                    }
                                }
                                chart.GetValueAxis().MaxLabelWidth = labelArea.Width;
                                chart.GetValueAxis().MaxLabelHeight = labelArea.Height;
                            }
                        }
                        // Only the larger of the two paddings is added, only to the height, and
                        // only when some label was measured.
                        if (maxLabelHeight > 0) {
                            if (categoryPadding < valuePadding) {
                                categoryPadding = valuePadding;
                            }
                            maxLabelHeight += categoryPadding;
                        }
                        // Inflate with negative amounts trims both sides. Example: 400 × 300 after
                        // the inset, widest label 60 and tallest 20 plus padding 10 give 280 ×
                        // 240.
                        plotArea.Inflate(-maxLabelWidth, -maxLabelHeight);
                    }
                    else {
                        if (firstSeries.IsRadar()) {
                            if (showCategoryLabels) {
                                chart.GetCategoryAxis().MaxLabelWidth = labelArea.Width;
                                chart.GetCategoryAxis().MaxLabelHeight = labelArea.Height;
                            }
                        }
                        if (secondSeries.IsRadar()) {
                            if (showValueLabels) {
                                chart.GetValueAxis().MaxLabelWidth = labelArea.Width;
                                chart.GetValueAxis().MaxLabelHeight = labelArea.Height;
                            }
                        }
                    }
                    AxisMath.NormalizeRectangle(ref plotArea);
                    // After normalizing, width and height are floored at 15, so even crowded
                    // labels leave a drawable radar.
                    int minSize = 15;
                    if (plotArea.Width < 15) {
                        plotArea.Width = minSize;
                    }
                    if (plotArea.Height < minSize) {
                        plotArea.Height = minSize;
                    }
                }
            }
            else {
                // The defaults are a secondary plot of 75% of the primary radius and a gap of
                // 100%. Whichever series has the split type overrides them, and the second series
                // wins if both do. BarOfPie halves its GapWidth.
                int secondPlotSize = 75;
                int gapWidth = 100;
                Charting.Pie.PieChartRenderer.AdjustPieBounds(chart, ref plotArea, firstSeries);
                Charting.Pie.PieChartRenderer.AdjustPieBounds(chart, ref plotArea, secondSeries);
                // Plain pies stop after AdjustPieBounds and normalization, and no radii are set
                // here.
                if (firstType != ChartEnums.ChartType2.PieOfPie && secondType != ChartEnums.ChartType2.PieOfPie) {
                    if (firstType != ChartEnums.ChartType2.BarOfPie && secondType != ChartEnums.ChartType2.BarOfPie) {
                        AxisMath.NormalizeRectangle(ref plotArea);
                        return;
                    }
                    if (firstType == ChartEnums.ChartType2.BarOfPie) {
                        secondPlotSize = firstSeries.GetSecondPlotSize();
                        gapWidth = firstSeries.GapWidth / 2;
                    }
                    if (secondType == ChartEnums.ChartType2.BarOfPie) {
                        secondPlotSize = secondSeries.GetSecondPlotSize();
                        gapWidth = secondSeries.GapWidth / 2;
                    }
                    // The width budget is expressed in percent of the radius: 200 for the pie
                    // diameter, secondPlotSize for the bar and gapWidth for the gap. Example:
                    // width 600, size 75 and gap 50 give r = 60000 / 325 = 184.
                    int radius = 100 * plotArea.Width / (200 + secondPlotSize + gapWidth);
                    // A secondary plot no larger than the primary lets the primary radius be
                    // capped at half the height. Otherwise the secondary radius is capped first
                    // and the primary radius is derived back from it.
                    if (secondPlotSize <= 100) {
                        if (radius <= plotArea.Height / 2) {
                            chart.SetPrimaryRadius(radius);
                        }
                        else {
                            chart.SetPrimaryRadius(plotArea.Height / 2);
                        }
                        chart.SetSecondaryRadius((int)(chart.GetPrimaryRadius() * secondPlotSize / 100f));
                        chart.SetGap((int)(chart.GetPrimaryRadius() * gapWidth / 100f));
                        // Leftover width and height are trimmed evenly from both sides to centre
                        // the drawing. Continuing the example with height 400: primary 184,
                        // secondary 138, gap 92, width slack 600 − 598 = 2 and height slack 32, so
                        // plotArea loses 1 and 16 per side.
                        int widthSlack = plotArea.Width - (2 * chart.GetPrimaryRadius() + chart.GetGap() + chart.GetSecondaryRadius());
                        int heightSlack = plotArea.Height - 2 * chart.GetPrimaryRadius();
                        plotArea.Inflate(-widthSlack / 2, -heightSlack / 2);
                    }
                    else {
                        int secondRadius = secondPlotSize * radius / 100;
                        if (secondRadius <= plotArea.Height / 2) {
                            chart.SetSecondaryRadius(secondRadius);
                        }
                        else {
                            chart.SetSecondaryRadius(plotArea.Height / 2);
                        }
                        chart.SetPrimaryRadius(chart.GetSecondaryRadius() * 100 / secondPlotSize);
                        chart.SetGap((int)(chart.GetPrimaryRadius() * gapWidth / 100f));
                        int widthSlack = plotArea.Width - (2 * chart.GetPrimaryRadius() + chart.GetGap() + chart.GetSecondaryRadius());
                        int heightSlack = plotArea.Height - 2 * chart.GetSecondaryRadius();
                        plotArea.Inflate(-widthSlack / 2, -heightSlack / 2);
                    }
                }
                else {
                    if (firstType == ChartEnums.ChartType2.PieOfPie) {
                        secondPlotSize = firstSeries.GetSecondPlotSize();
                        gapWidth = firstSeries.GapWidth;
                    }
                    if (secondType == ChartEnums.ChartType2.PieOfPie) {
                        secondPlotSize = secondSeries.GetSecondPlotSize();
                        gapWidth = secondSeries.GapWidth;
                    }
                    // Pie of pie budgets the secondary plot as a full diameter (2 ×
                    // secondPlotSize) and uses the unhalved GapWidth. The width slack below
                    // likewise counts two secondary radii.
                    int radius = 100 * plotArea.Width / (200 + 2 * secondPlotSize + gapWidth);
                    if (secondPlotSize <= 100) {
                        if (radius <= plotArea.Height / 2) {
                            chart.SetPrimaryRadius(radius);
                        }
                        else {
                            chart.SetPrimaryRadius(plotArea.Height / 2);
                        }
                        chart.SetSecondaryRadius((int)(chart.GetPrimaryRadius() * secondPlotSize / 100f));
                        chart.SetGap((int)(chart.GetPrimaryRadius() * gapWidth / 100f));
                        int widthSlack = plotArea.Width - (2 * chart.GetPrimaryRadius() + chart.GetGap() + 2 * chart.GetSecondaryRadius());
                        int heightSlack = plotArea.Height - 2 * chart.GetPrimaryRadius();
                        plotArea.Inflate(-widthSlack / 2, -heightSlack / 2);
                    }
                    else {
                        // With a secondary plot larger than the primary, the height cap applies to
                        // the secondary radius, and the height slack is measured against its
                        // diameter.
                        int secondRadius = secondPlotSize * radius / 100;
                        if (secondRadius <= plotArea.Height / 2) {
                            chart.SetSecondaryRadius(secondRadius);
                        }
                        else {
                            chart.SetSecondaryRadius(plotArea.Height / 2);
                        }
                        chart.SetPrimaryRadius(chart.GetSecondaryRadius() * 100 / secondPlotSize);
                        chart.SetGap((int)(chart.GetPrimaryRadius() * gapWidth / 100f));
                        int widthSlack = plotArea.Width - (2 * chart.GetPrimaryRadius() + chart.GetGap() + 2 * chart.GetSecondaryRadius());
                        int heightSlack = plotArea.Height - 2 * chart.GetSecondaryRadius();
                        plotArea.Inflate(-widthSlack / 2, -heightSlack / 2);
                    }
                }
            }
        }
    }
}
