/*
 * Draws the horizontal axes of a chart: category axes with their labels, tick marks and extra rows
 * of series categories, time-scale axes, and grouped numeric labels. DrawCategoryAxis draws the
 * axis line at oppYBase and works out the label Y from TickLabelPosition. It then splits the plot
 * width into equal steps and places one label and tick per step, and finally passes any
 * multi-level category rows to DrawSeriesCategoryLabels. Time-scale axes go to DrawValueAxis,
 * which places labels and ticks by counting date units with CountUnits and AddUnits.
 * DrawGroupedAxisLabels maps numeric values linearly between MinValue and MaxValue. All ticks go
 * through DrawMajorTickMark and DrawMinorTickMark, and every method opens with a feature-flag
 * check that can end it early.
 */
using TextMeasurement;
namespace Charting.Axes
{
    #region Using directives

    using System;
    using System.Collections;
    using System.Drawing;

    using RenderTargets;
    using ChartAxisModel;
    using AxisKind;
    using TextAlignments;
    using Data2;
    using AxisLabelStyles;
    using Labels2;
    using ChartLabelFormatting;
    using Text2;
    using TickMarkStyle;
    using DateAxisUnits;
    using Utilities;
    using Resources2;
    using SeriesModel;
    using ChartEnums;
    using ChartAreaLayout;
    using ee;
    using kf;
    using CategoryItem = Trees.DataPoint;
    using ChartArea = ChartRenderModels.ChartModel;
    using LabelHandle = TextRendering.LabelLayout;
    using Series2 = K4Ld4pbvwoO4Bpf2Sna.ChartSeries;
    using ChartDataPoints;

    #endregion

    internal partial struct AxisRenderer
    {
        /// <summary>
        /// Renders a category axis with its labels and tick marks
        /// </summary>
        internal static void DrawCategoryAxis(RenderContext renderer, Axis2 axis, bool isOpposite, Single oppYBase, Rectangle plotRectangle, int valueCount, bool customAreaUsed)
        {
            // Nothing is drawn, not even the axis line, unless this feature flag is enabled.
            if (!FeatureFlags.IsEnabled(10432))
                return;

            // An empty plot rectangle leaves nothing to draw, so the method stops before any line,
            // label or tick.
            if (MathHelper.IsEmptyRectangle(plotRectangle))
                return;

            // Time-scale categories are placed by date units, not by equal category slots, so
            // DrawValueAxis draws the whole axis, including its own line. The return keeps the
            // line and ticks from being drawn twice.
            if (axis.CategoryType == AxisCategoryType.TimeScale)
            {
                DrawValueAxis(renderer, axis, isOpposite, oppYBase, plotRectangle);
                return;
            }

            // The axis line spans the full plot width at oppYBase, the Y where the crossing axis
            // meets this one.
            axis.GetLinePen().DrawLine(plotRectangle.X, oppYBase, plotRectangle.Right, oppYBase);

            Single startPointY = 0;
            TextAlignment rotationAngleType = TextAlignment.Bottom;
            // yPosLocation is the gap between the line or plot edge and the labels: the label
            // offset, plus both tick lengths when TickLabelPosition is nonzero. With offset 2,
            // major length 5 and minor length 3 it is 10.
            Single yPosLocation = axis.GetLabelStyle().GetOffset();
            if (axis.TickLabelPosition != 0)
                yPosLocation += axis.GetMajorTickLength() + axis.GetMinorTickLength();
            Single yPosLabel = 0;
            // Low puts labels below the plot, High above it, and NextToAxis next to
            // the crossing line at oppYBase. Any other value leaves both Y values at 0.
            if (axis.TickLabelPosition == Enums.TickLabelPosition.Low)
            {
                // startPointY is the top of the label box and yPosLabel is the anchor for rotated
                // labels. Below the plot, both are the same.
                startPointY = plotRectangle.Bottom + yPosLocation;
                yPosLabel = plotRectangle.Bottom + yPosLocation;
            }
            else if (axis.TickLabelPosition == Enums.TickLabelPosition.High)
            {
                // Above the plot the box must end yPosLocation above the top edge, so its top
                // moves up by LabelMaxHeight as well. With Y 50, gap 10 and height 20, startPointY
                // is 20 and yPosLabel is 40. The Top alignment is passed on to the series category
                // rows.
                rotationAngleType = TextAlignment.Top;
                startPointY = plotRectangle.Y - yPosLocation - axis.LabelMaxHeight;
                yPosLabel = plotRectangle.Y - yPosLocation;
            }
            else if (axis.TickLabelPosition == Enums.TickLabelPosition.NextToAxis)
            {
                // Next to the axis, an opposite axis puts its labels above the crossing line and
                // any other axis puts them below it, using the same arithmetic as High and Low but
                // from oppYBase.
                if (isOpposite)
                {
                    startPointY = oppYBase - yPosLocation - axis.LabelMaxHeight;
                    yPosLabel = oppYBase - yPosLocation;
                    rotationAngleType = TextAlignment.Top;
                }
                else
                {
                    startPointY = oppYBase + yPosLocation;
                    yPosLabel = oppYBase + yPosLocation;
                }
            }

            ChartArea chartArea = axis.GetChartArea();
            chartArea.GetCategorySource();

            LabelStyle labelStyle = axis.GetLabelStyle();

            ArrayList ValueSource;
            ArrayList[] SeriesValueSource;
            //If category table contains also category titles, then these titles are used
            if ((int)axis.GetValuesSourceTableType() == 0)
            {
                ValueSource = chartArea.GetCategorySource().GetCategoryTitles();
                // SeriesValueSource holds the extra category rows, one list per level. They are
                // drawn after the main loop, below or above the main labels.
                SeriesValueSource = chartArea.GetCategorySource().GetSeriesCategoryTitles();
            }
            else
            {
                ValueSource = chartArea.GetCategorySource().GetSecondaryCategories();
                SeriesValueSource = chartArea.GetCategorySource().GetSeriesCategories();
            }

            CategoryItem dataLabel = null;
            Boolean useCaptions = true;

            // Only the first category item decides this. When it has a null or empty value, the
            // axis has no custom labels and TickLabelSpacing is positive, every label is skipped,
            // but the tick marks are still drawn.
            if (ValueSource != null && ValueSource.Count > 0)
            {
                dataLabel = (CategoryItem)ValueSource[0];
                if (!axis.HasCustomLabels() && axis.TickLabelSpacing > 0)
                    if ((dataLabel.GetValue() == null) || (dataLabel.GetValue().Equals(String.Empty)))
                        useCaptions = false;
            }

            // When this is true, each label takes its number format and percentage flag from its
            // own category item instead of from the label style. Linking the style to the source
            // sets it, and so does the presence of any series category rows.
            Boolean categoryLinkedToNumberFormat = false;
            if (labelStyle.LinkedSource && (ValueSource.Count > 0))
                categoryLinkedToNumberFormat = true;
            if ((SeriesValueSource != null) && (SeriesValueSource.Length > 0) && (ValueSource.Count > 0))
                categoryLinkedToNumberFormat = true;

            Int32 stepCount = 0;
            Int32 newValueCount = valueCount;
            // A manual maximum replaces the passed valueCount as the number of categories,
            // truncated to an integer.
            if (axis.IsMaxValueManual)
                newValueCount = (Int32)axis.MaxValue;
            // When categories sit on the tick marks and no data table is shown, n categories span
            // n - 1 intervals, with a single category forced to one interval. Otherwise each
            // category gets its own slot. For 5 categories on a width of 400, that gives steps of
            // 100 and 80.
            if (!axis.AxisBetweenCategories && !chartArea.IsDataTableShown)
            {
                stepCount = newValueCount - 1;
                if (stepCount == 0)
                    stepCount = 1;
            }
            else
            {
                stepCount = newValueCount;
            }

            Double stepLength = ((Double)plotRectangle.Width / (Double)stepCount);

            SizeF maxLabelSize = new SizeF(axis.CategoryLabelWidth, axis.LabelMaxHeight);

            // These hold the X of the last major and minor tick drawn, so that a tick closer than
            // half the pen width to the previous one is not drawn again. They start at -1.
            Single lastPosX = -1;
            Single lastPosXTM = -1;
            for (Int32 axisCounter = 0; axisCounter < newValueCount; axisCounter++)
            {
                // stepLengthMoveRight is the right end of the current slot. In on-tick mode it
                // moves half a step left, to the category's own tick.
                Double stepLengthMoveRight = (axisCounter + 1) * stepLength;
                if (!axis.AxisBetweenCategories && !axis.GetChartArea().IsDataTableShown)
                    stepLengthMoveRight -= (stepLength / 2);

                Single xPosition;
                Single xPositionOverNext;
                Single xPositionCenterWithinPrev;
                // With stepLength 100 and X 0, category 0 in on-tick mode gives xPosition 100 and
                // xPositionOverNext -50, so the label box centre (-50 + 50) lands on the first
                // tick at 0. In between mode xPositionOverNext is 0 and the centre is 50, the
                // middle of the slot. xPositionCenterWithinPrev is always half a step back from
                // xPosition.
                if (!axis.IsPlotOrderReversed)
                {
                    xPosition = (Single)(plotRectangle.X + (axisCounter + 1) * stepLength);
                    xPositionOverNext = (Single)(plotRectangle.X + stepLengthMoveRight - stepLength);
                    xPositionCenterWithinPrev = (Single)(plotRectangle.X + (axisCounter + 1) * stepLength - stepLength / 2);
                }
                else
                {
                    // With reversed plot order the same offsets are measured leftward from the
                    // right edge of the plot.
                    xPosition = (Single)(plotRectangle.X + plotRectangle.Width - (axisCounter + 1) * stepLength);
                    xPositionOverNext = (Single)(plotRectangle.X + plotRectangle.Width - stepLengthMoveRight);
                    xPositionCenterWithinPrev = (Single)(plotRectangle.X + plotRectangle.Width - (axisCounter + 1) * stepLength + stepLength / 2);
                }

                // A label is drawn only when TickLabelPosition is nonzero, the index is a multiple
                // of TickLabelSpacing, and AxisValues has an entry at that index. With spacing 3,
                // only categories 0, 3, 6 and so on get labels.
                if ((axis.TickLabelPosition != 0) && (axisCounter % axis.TickLabelSpacing == 0) && (axisCounter < axis.AxisValues.Count))
                {
                    //Label
                    if (useCaptions)
                    {
                        String labeltxt = "";
                        Color labelColor = labelStyle.FontColor;
                        if (!categoryLinkedToNumberFormat)
                        {
                            // Without linked formats the axis formats the value itself.
                            // LabelFormatter.GetColor may replace the style's font colour
                            // according to the value and the style's number format.
                            labeltxt = FormatAxisValue(axis, axis.AxisValues[axisCounter]);
                            labelColor = LabelFormatter.GetColor(axis.AxisValues[axisCounter], labelStyle.GetNumberFormat(), labelColor);
                        }
                        else
                        {
                            String tmpFormat = "";
                            Boolean tmpIsPercentage = false;
                            // Categories past the end of ValueSource get an empty format and no
                            // percentage, so AxisValues can be longer than ValueSource.
                            tmpFormat = (axisCounter < ValueSource.Count ? ((CategoryItem)ValueSource[axisCounter]).GetNumberFormat() : "");
                            tmpIsPercentage = (axisCounter < ValueSource.Count ? ((CategoryItem)ValueSource[axisCounter]).IsPercentage() : false);
                            labeltxt = LabelFormatter.Format(chartArea.GetCulture(), axis.AxisValues[axisCounter], tmpFormat, tmpIsPercentage);
                            labelColor = LabelFormatter.GetColor(axis.AxisValues[axisCounter], tmpFormat, labelColor);
                        }
                        // The label height drops to the measured rotated height when that is
                        // smaller, but it never goes above LabelMaxHeight.
                        Single realLabelHeight = axis.LabelMaxHeight;
                        Size realLabelSize = TextMeasurer.MeasureRotatedText(renderer, labeltxt, labelStyle.Rotation, labelStyle.Font, maxLabelSize, TextAlignment.Center, TextAlignment.Center);
                        if (realLabelSize.Height < axis.LabelMaxHeight)
                            realLabelHeight = realLabelSize.Height;

                        // The box is CategoryLabelWidth wide and centred at xPositionOverNext +
                        // stepLength / 2, the category centre worked out above.
                        RectangleF tmpLabelPosition = new RectangleF((Single)(xPositionOverNext + stepLength / 2 - axis.CategoryLabelWidth / 2f), startPointY, axis.CategoryLabelWidth, realLabelHeight);

                        // Angles other than 0 and ±90 are drawn about the point
                        // (xPositionCenterWithinPrev, yPosLabel) through the chart area's render
                        // context. Upright and vertical text goes to DrawLabel with a box.
                        if ((labelStyle.Rotation != 0) && (labelStyle.Rotation != 90) && (labelStyle.Rotation != -90))
                        {
                            DrawRotatedLabel(chartArea.GetRenderContext(), labeltxt, new PointF(xPositionCenterWithinPrev, yPosLabel), new SizeF(axis.CategoryLabelWidth, realLabelHeight), labelStyle.Rotation, labelStyle.Font, labelColor, axis.GetBackdrop());
                        }
                        else
                        {
                            TextAlignment rotationConsideration = TextAlignment.Center;
                            TextAlignment reMeasure = TextAlignment.Center;
                            if ((labelStyle.Rotation != 90) && (labelStyle.Rotation != -90))
                            {
                                DrawLabel(renderer, System.Drawing.Rectangle.Round(tmpLabelPosition), labeltxt, labelStyle.Rotation, labelStyle.Font, labelColor, rotationConsideration, reMeasure);
                            }
                            else
                            {
                                // Vertical text is measured twice: rotated, and wrapped into the
                                // box with width and height swapped, because the text runs along
                                // the box's height. The rotated size gives a box centred on the
                                // category.
                                Size labelSize = TextMeasurer.MeasureRotatedText(renderer, labeltxt, labelStyle.Rotation, labelStyle.Font, tmpLabelPosition.Size, rotationConsideration, reMeasure);
                                SizeF newSize = TextMeasurer.MeasureWrappedText(renderer, labeltxt, labelStyle.Font, new SizeF(tmpLabelPosition.Height, tmpLabelPosition.Width));
                                RectangleF realTmpLabelPosition = new RectangleF((Single)(xPositionOverNext + stepLength / 2 - labelSize.Width / 2), startPointY, (Single)labelSize.Width, (Single)labelSize.Height);
                                // The box moves up by half the difference between the rotated
                                // height and the wrapped width. When it is narrower than the
                                // rotated height, its width becomes the wrapped height plus 1.
                                realTmpLabelPosition.Y -= (labelSize.Height - newSize.Width) / 2;
                                if (realTmpLabelPosition.Width < labelSize.Height)
                                    realTmpLabelPosition.Width = newSize.Height + 1;
                                DrawLabel(renderer, System.Drawing.Rectangle.Round(realTmpLabelPosition), labeltxt, labelStyle.Rotation, labelStyle.Font, labelColor, rotationConsideration, reMeasure);
                            }
                        }
                    }
                }
                //Marker
                if (axisCounter == 0)
                {
                    Single xPos;
                    if (!axis.IsPlotOrderReversed)
                        xPos = plotRectangle.X;
                    else
                        xPos = plotRectangle.Right;
                    if ((xPos >= plotRectangle.X) && (xPos <= plotRectangle.X + plotRectangle.Width))
                        DrawMajorTickMark(renderer, axis, isOpposite, xPos, oppYBase, plotRectangle);
                    Single minorTickMarkPosX = xPos;
                    if (!axis.IsPlotOrderReversed)
                        minorTickMarkPosX -= (Single)(stepLength * axis.TickMarkSpacing / 2);
                    else
                        minorTickMarkPosX += (Single)(stepLength * axis.TickMarkSpacing / 2);
                    if ((minorTickMarkPosX > plotRectangle.X) && (minorTickMarkPosX < plotRectangle.X + plotRectangle.Width))
                        DrawMinorTickMark(renderer, axis, isOpposite, minorTickMarkPosX, oppYBase, plotRectangle);
                }
                //tick marks
                if ((axisCounter + 1) % axis.TickMarkSpacing == 0)
                {
                    // The inclusive bounds allow a major tick on the right edge. The lastPosX test
                    // skips a tick within half the pen width of the one before; with a pen width
                    // of 2, ticks less than 1 unit apart are skipped.
                    if ((xPosition >= plotRectangle.X) && (xPosition <= plotRectangle.X + plotRectangle.Width) && (Math.Abs(lastPosX - xPosition) > axis.GetLinePen().GetWidth() / 2))
                    {
                        DrawMajorTickMark(renderer, axis, isOpposite, xPosition, oppYBase, plotRectangle);
                        lastPosX = xPosition;
                    }
                    Single minorTickMarkPosX = xPosition;
                    if (!axis.IsPlotOrderReversed)
                        minorTickMarkPosX -= (Single)(stepLength * axis.TickMarkSpacing / 2);
                    else
                        minorTickMarkPosX += (Single)(stepLength * axis.TickMarkSpacing / 2);
                    // Minor ticks use strict bounds, so none is drawn on either plot edge. They
                    // keep their own last position, separate from the major ticks.
                    if ((minorTickMarkPosX > plotRectangle.X) && (minorTickMarkPosX < plotRectangle.X + plotRectangle.Width) && (Math.Abs(lastPosXTM - minorTickMarkPosX) > axis.GetLinePen().GetWidth() / 2))
                    {
                        DrawMinorTickMark(renderer, axis, isOpposite, minorTickMarkPosX, oppYBase, plotRectangle);
                        lastPosXTM = minorTickMarkPosX;
                    }
                }
            }
            // The category rows are drawn only when there is at least one row, the main source is
            // non-empty and labels are shown.
            if ((SeriesValueSource != null) && (SeriesValueSource.Length > 0) && (ValueSource.Count > 0) && (axis.TickLabelPosition != 0))
            {
                // Each row gets one yPosLocation gap, plus one extra gap. With 2 rows and a gap of
                // 10, seriesOffset is 30.
                Single seriesOffset = (SeriesValueSource.Length + 1) * yPosLocation;
                // calc positions

                IList secondRow = SeriesValueSource[0];
                // Only the first item of the first row is formatted and measured. Its height
                // adjusts startPointY in the NextToAxis case.
                CategoryItem d = (CategoryItem)secondRow[0];
                String firstLabeltxt = LabelFormatter.Format(chartArea.GetCulture(), d.GetValue(), d.GetNumberFormat(), d.IsPercentage());
                Size firstLabelSize = TextMeasurer.MeasureText(axis.GetChartArea().GetRenderContext(), firstLabeltxt, 0, labelStyle.Font, plotRectangle.Size, TextAlignment.Center, TextAlignment.Center);
                Single seriesLabelStartPointY = 0;
                Boolean seriesLabelAdd = true;

                // Each case sets the outer end of the block of rows, the reference Y it grows
                // from, and the direction: seriesLabelAdd false for rows below the axis, true for
                // rows above. Any other position keeps the startPointY from the main labels and
                // leaves the reference Y at 0.
                switch (axis.TickLabelPosition)
                {
                    case Enums.TickLabelPosition.Low:
                        {
                            startPointY = plotRectangle.Bottom + seriesOffset + axis.AxisHeight;
                            seriesLabelStartPointY = plotRectangle.Bottom;
                            seriesLabelAdd = false;
                            break;
                        }
                    case Enums.TickLabelPosition.High:
                        {
                            startPointY = plotRectangle.Y - seriesOffset - axis.AxisHeight;
                            seriesLabelStartPointY = plotRectangle.Y;
                            seriesLabelAdd = true;
                            break;
                        }
                    case Enums.TickLabelPosition.NextToAxis:
                        {
                            if (isOpposite)
                            {
                                startPointY = oppYBase - seriesOffset - axis.AxisHeight + firstLabelSize.Height;
                                seriesLabelAdd = true;
                            }
                            else
                            {
                                startPointY = oppYBase + seriesOffset + axis.AxisHeight - firstLabelSize.Height;
                                seriesLabelAdd = false;
                            }
                            seriesLabelStartPointY = oppYBase;
                            break;
                        }
                }

                // The rows start at the same edge as the categories: the plot's left, or its right
                // when the order is reversed.
                Single seriesLabelStartPointX;
                if (!axis.IsPlotOrderReversed)
                    seriesLabelStartPointX = plotRectangle.X;
                else
                    seriesLabelStartPointX = plotRectangle.Right;
                DrawSeriesCategoryLabels(renderer, SeriesValueSource, seriesLabelStartPointX, startPointY, yPosLocation, seriesLabelAdd, axis, stepLength, labelStyle, rotationAngleType, seriesLabelStartPointY, plotRectangle, customAreaUsed);
            }
        }

        /// <summary>
        /// Picks which halves of a major tick to draw at cPointX. The left flag draws the segment
        /// ending at startPointY from above (smaller Y), and the right flag draws the segment
        /// starting at startPointY and going down. Cross draws both halves. Inside draws up, or
        /// down on an opposite axis. Outside draws down, or up on an opposite axis. When the
        /// crossing axis crosses at its maximum, Inside and Outside swap sides, and any other tick
        /// kind draws nothing.
        /// </summary>
        private static void DrawMajorTickMark(RenderContext renderer, Axis2 axis, bool isOpposite, Single cPointX, Single startPointY, Rectangle plotRectangle)
        {
            // The tick is skipped when this feature flag is enabled.
            if (FeatureFlags.IsEnabled(10436))
                return;

            // The crossing axis is needed only for its CrossesAtMaximum flag, which mirrors which
            // side counts as inside.
            Axis2 crossingAxis = GetCrossingAxis(axis);
            Boolean AtMajorLeft = false;
            Boolean AtMajorRight = false;
            switch (axis.MajorTickMark)
            {
                case TickMarkKind.Cross:
                    AtMajorLeft = true;
                    AtMajorRight = true;
                    break;
                case TickMarkKind.Inside:
                    AtMajorLeft = true;
                    if (isOpposite)
                    {
                        AtMajorLeft = false;
                        AtMajorRight = true;
                    }
                    if (crossingAxis.CrossesAtMaximum)
                        if (isOpposite)
                        {
                            AtMajorLeft = true;
                            AtMajorRight = false;
                        }
                        else
                        {
                            AtMajorLeft = false;
                            AtMajorRight = true;
                        }
                    break;
                case TickMarkKind.Outside:
                    AtMajorRight = true;
                    if (isOpposite)
                    {
                        AtMajorRight = false;
                        AtMajorLeft = true;
                    }
                    if (crossingAxis.CrossesAtMaximum)
                        if (!isOpposite)
                        {
                            AtMajorLeft = true;
                            AtMajorRight = false;
                        }
                        else
                        {
                            AtMajorLeft = false;
                            AtMajorRight = true;
                        }
                    break;
            }
            if (AtMajorLeft)
                axis.GetLinePen().DrawLine(cPointX, startPointY - axis.GetMajorTickLength(), cPointX, startPointY);
            if (AtMajorRight)
                axis.GetLinePen().DrawLine(cPointX, startPointY, cPointX, startPointY + axis.GetMajorTickLength());
        }

        /// <summary>
        /// Same side rules as DrawMajorTickMark, but using MinorTickMark and the minor tick length.
        /// For example, Outside on a non-opposite axis whose crossing axis crosses at maximum draws
        /// the segment above the line.
        /// </summary>
        private static void DrawMinorTickMark(RenderContext renderer, Axis2 axis, bool isOpposite, Single cPointX, Single startPointY, Rectangle plotRectangle)
        {
            // Minor ticks are drawn only when this feature flag is enabled.
            if (!FeatureFlags.IsEnabled(10440))
                return;

            Axis2 crossingAxis = GetCrossingAxis(axis);
            Boolean AtMinorLeft = false;
            Boolean AtMinorRight = false;
            switch (axis.MinorTickMark)
            {
                case TickMarkKind.Cross:
                    AtMinorLeft = true;
                    AtMinorRight = true;
                    break;
                case TickMarkKind.Inside:
                    AtMinorLeft = true;
                    if (isOpposite)
                    {
                        AtMinorLeft = false;
                        AtMinorRight = true;
                    }
                    if (crossingAxis.CrossesAtMaximum)
                        if (isOpposite)
                        {
                            AtMinorLeft = true;
                            AtMinorRight = false;
                        }
                        else
                        {
                            AtMinorLeft = false;
                            AtMinorRight = true;
                        }
                    break;
                case TickMarkKind.Outside:
                    AtMinorRight = true;
                    if (isOpposite)
                    {
                        AtMinorRight = false;
                        AtMinorLeft = true;
                    }
                    if (crossingAxis.CrossesAtMaximum)
                        if (!isOpposite)
                        {
                            AtMinorLeft = true;
                            AtMinorRight = false;
                        }
                        else
                        {
                            AtMinorLeft = false;
                            AtMinorRight = true;
                        }
                    break;
            }
            if (AtMinorLeft)
                axis.GetLinePen().DrawLine(cPointX, startPointY - axis.GetMinorTickLength(), cPointX, startPointY);
            if (AtMinorRight)
                axis.GetLinePen().DrawLine(cPointX, startPointY, cPointX, startPointY + axis.GetMinorTickLength());
        }

        /// <summary>
        /// Draws a time-scale axis. Positions are counts of BaseUnitScale units from MinValue,
        /// taken from CountUnits with the chart's reference date, and multiplied by a fixed step
        /// length. Labels and major ticks follow AxisValues, and minor ticks follow a separate walk
        /// in MinorUnit steps.
        /// </summary>
        private static void DrawValueAxis(RenderContext renderer, Axis2 axis, bool isOpposite, Single oppYBase, Rectangle plotRectangle)
        {
            if (!FeatureFlags.IsEnabled(10444))
                return;

            ArrayList tmpAxisValues = axis.AxisValues;

            ChartArea renderingEngine = axis.GetChartArea();
            axis.GetLinePen().DrawLine(plotRectangle.X, oppYBase, plotRectangle.Right, oppYBase);

            Single startPointY = 0;
            Single yPosLocation = axis.GetLabelStyle().GetOffset();
            // Unlike the category axis, only the major tick length is added to the label offset.
            if (axis.TickLabelPosition != 0)
                yPosLocation += axis.GetMajorTickLength();
            Single yPosLabel = 0;
            if (axis.TickLabelPosition == Enums.TickLabelPosition.Low)
            {
                startPointY = plotRectangle.Bottom + yPosLocation;
                yPosLabel = plotRectangle.Bottom + yPosLocation;
            }
            else if (axis.TickLabelPosition == Enums.TickLabelPosition.High)
            {
                startPointY = plotRectangle.Y - yPosLocation - axis.LabelMaxHeight;
                yPosLabel = plotRectangle.Y - yPosLocation;
            }
            else if (axis.TickLabelPosition == Enums.TickLabelPosition.NextToAxis)
            {
                if (isOpposite)
                {
                    startPointY = oppYBase - yPosLocation - axis.LabelMaxHeight;
                    yPosLabel = oppYBase - yPosLocation;
                }
                else
                {
                    startPointY = oppYBase + yPosLocation;
                    yPosLabel = oppYBase + yPosLocation;
                }
            }

            LabelStyle labelStyle = axis.GetLabelStyle();

            ArrayList ValueSource;
            ArrayList[] SeriesValueSource;
            if ((int)axis.GetValuesSourceTableType() == 0)
            {
                ValueSource = renderingEngine.GetCategorySource().GetCategoryTitles();
                SeriesValueSource = renderingEngine.GetCategorySource().GetSeriesCategoryTitles();
            }
            else
            {
                ValueSource = renderingEngine.GetCategorySource().GetSecondaryCategories();
                SeriesValueSource = renderingEngine.GetCategorySource().GetSeriesCategories();
            }

            Boolean categoryLinkedToNumberFormat = false;
            if (labelStyle.LinkedSource && (ValueSource.Count > 0))
                categoryLinkedToNumberFormat = true;
            if ((SeriesValueSource != null) && (SeriesValueSource.Length > 0) && (ValueSource.Count > 0))
                categoryLinkedToNumberFormat = true;

            // The step count is CountUnits from MinValue to MaxValue, plus one slot when the chart
            // area's category axis places data between categories or a data table is shown. If
            // that count is 30 and the width is 300, each base unit is 10 wide.
            Int32 stepCount = 0;
            Int32 valueCountAxis = (Int32)axis.MaxValue;
            Int32 valueCountAxisMin = (Int32)axis.MinValue;
            DateAxisUnit newItemScale = axis.BaseUnitScale;
            if (!renderingEngine.GetCategoryAxis().AxisBetweenCategories && !renderingEngine.IsDataTableShown)
            {
                stepCount = CountUnits(newItemScale, valueCountAxis, valueCountAxisMin, axis.GetChartArea().GetReferenceDate());
                if (stepCount == 0)
                    stepCount = 1;
            }
            else
                stepCount = CountUnits(newItemScale, valueCountAxis, valueCountAxisMin, axis.GetChartArea().GetReferenceDate()) + 1;

            Double stepLength = (Double)plotRectangle.Width / (Double)stepCount;
            Single xPositionLabel = 0;
            Single xPositionText = 0;
            Single xPosition1 = 0;
            Single xPosition2 = 0;
            Single xPosition3 = 0;
            // xPosition3 is the running major-tick position. It starts at the start edge and moves
            // by one major unit per axis value.
            if (axis.IsPlotOrderReversed)
                xPosition3 = plotRectangle.X + plotRectangle.Width;
            else
                xPosition3 = plotRectangle.X;

            SizeF maxLabelSize = new SizeF(axis.LabelMaxWidth, axis.LabelMaxHeight);

            Int32 key = 0;

            for (Int32 axisCounter = 0; axisCounter < tmpAxisValues.Count; axisCounter++)
            {
                // Each axis value is an integer key in base units. xPosition1 is its distance from
                // MinValue. xPosition2 is the width of one MajorUnit measured from the key, so the
                // first tick lands one major unit in from the edge.
                key = Convert.ToInt32(axis.AxisValues[axisCounter]);
                valueCountAxis = CountUnits(newItemScale, key, valueCountAxisMin, axis.GetChartArea().GetReferenceDate());

                xPosition1 = (Single)(stepLength * valueCountAxis);

                xPosition2 = (Single)(stepLength * CountUnits(newItemScale, AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (Int32)axis.MajorUnit, key, axis.GetChartArea().GetReferenceDate()), key, axis.GetChartArea().GetReferenceDate()));

                // Between categories or with a data table, labels move half a step to the middle
                // of their unit. This test reads the axis's own flag, not the category axis that
                // chose the step count.
                if ((axis.AxisBetweenCategories) || renderingEngine.IsDataTableShown)
                    xPosition1 += (Single)(stepLength / 2);

                if (axis.IsPlotOrderReversed)
                {
                    xPositionLabel = plotRectangle.X + plotRectangle.Width - xPosition1;
                    xPositionText = xPositionLabel;

                    xPosition3 -= xPosition2;
                }
                else
                {
                    xPositionLabel = plotRectangle.X + xPosition1;
                    xPositionText = xPositionLabel;

                    xPosition3 += xPosition2;
                }
                // Labels follow TickLabelSpacing over AxisValues. No bound against AxisValues is
                // needed because the loop runs over that list.
                if ((axis.TickLabelPosition != 0) && (axisCounter % axis.TickLabelSpacing == 0))
                {
                    //Label
                    String labeltxt = "";
                    Color labelColor = labelStyle.FontColor;
                    if (!categoryLinkedToNumberFormat)
                    {
                        labeltxt = FormatAxisValue(axis, axis.AxisValues[axisCounter]);
                        labelColor = LabelFormatter.GetColor(axis.AxisValues[axisCounter], labelStyle.GetNumberFormat(), labelColor);
                    }
                    else
                    {
                        String tmpFormat = "";
                        Boolean tmpIsPercentage = false;
                        tmpFormat = (axisCounter < ValueSource.Count ? ((CategoryItem)ValueSource[axisCounter]).GetNumberFormat() : "");
                        tmpIsPercentage = (axisCounter < ValueSource.Count ? ((CategoryItem)ValueSource[axisCounter]).IsPercentage() : false);
                        labeltxt = LabelFormatter.Format(renderingEngine.GetCulture(), axis.AxisValues[axisCounter], tmpFormat, tmpIsPercentage);
                        labelColor = LabelFormatter.GetColor(axis.AxisValues[axisCounter], tmpFormat, labelColor);
                    }
                    Single realLabelHeight = axis.LabelMaxHeight;
                    Size realLabelSize = TextMeasurer.MeasureRotatedText(renderer, labeltxt, labelStyle.Rotation, labelStyle.Font, maxLabelSize, TextAlignment.Center, TextAlignment.Center);
                    if (realLabelSize.Height < axis.LabelMaxHeight)
                        realLabelHeight = realLabelSize.Height;

                    // The box is LabelMaxWidth wide and centred on xPositionLabel. The rules for
                    // rotation match those of the category axis, except that vertical text gets no
                    // separate fitting.
                    RectangleF tmpLabelPosition = new RectangleF((Single)(xPositionLabel - axis.LabelMaxWidth / 2f), startPointY, axis.LabelMaxWidth, realLabelHeight);

                    if ((labelStyle.Rotation != 0) && (labelStyle.Rotation != 90) && (labelStyle.Rotation != -90))
                    {
                        DrawRotatedLabel(renderer, labeltxt, new PointF(xPositionText, yPosLabel), new SizeF(axis.LabelMaxWidth, realLabelHeight), labelStyle.Rotation, labelStyle.Font, labelColor, axis.GetBackdrop());
                    }
                    else
                    {
                        DrawLabel(renderer, System.Drawing.Rectangle.Round(tmpLabelPosition), labeltxt, labelStyle.Rotation, labelStyle.Font, labelColor, TextAlignment.Center, TextAlignment.Center);
                    }
                }
                //tick marks
                if ((axisCounter % axis.TickMarkSpacing == 0) && (xPosition3 >= plotRectangle.X) && (xPosition3 <= plotRectangle.X + plotRectangle.Width))
                    DrawMajorTickMark(renderer, axis, isOpposite, xPosition3, oppYBase, plotRectangle);
            }

            // The minor walk starts again from the start edge, separate from the major positions.
            if (axis.IsPlotOrderReversed)
                xPosition3 = plotRectangle.X + plotRectangle.Width;
            else
                xPosition3 = plotRectangle.X;

            // startPoint moves from MinValue in MinorUnit steps while chkValue tracks the next
            // major boundary. With minor 1, major 7 and min 0, chkValue starts at 7 and minor
            // ticks are drawn at 1 to 6. At 7 the minor tick is skipped because a major tick sits
            // there, and chkValue moves on to 14.
            Int32 startPoint = valueCountAxisMin;
            Int32 chkValue = AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (Int32)axis.MajorUnit, valueCountAxisMin, axis.GetChartArea().GetReferenceDate());

            // The walk continues until the running position leaves the plot, or ends after one
            // step when a MinorUnit adds zero units and would never advance the position.
            do
            {
                Boolean drawMinorTickMark = true;
                Int32 nextValue = AddUnits(axis.BaseUnitScale, axis.MinorUnitScale, (Int32)axis.MinorUnit, startPoint, axis.GetChartArea().GetReferenceDate());
                if (nextValue == chkValue)
                {
                    drawMinorTickMark = false;
                    chkValue = AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (Int32)axis.MajorUnit, chkValue, axis.GetChartArea().GetReferenceDate());
                }
                // When a minor step passes the boundary, chkValue moves on one more major unit so
                // later steps compare against an upcoming boundary. Only one unit is added per
                // pass.
                if (nextValue >= chkValue)
                    chkValue = AddUnits(axis.BaseUnitScale, axis.MajorUnitScale, (Int32)axis.MajorUnit, chkValue, axis.GetChartArea().GetReferenceDate());

                // The position advances by the base units between the previous and the new minor
                // value, so uneven date units such as months give uneven spacing.
                Single xPosition3S = (Single)(stepLength * CountUnits(newItemScale, nextValue, startPoint, axis.GetChartArea().GetReferenceDate()));

                if (axis.IsPlotOrderReversed)
                    xPosition3 -= xPosition3S;
                else
                    xPosition3 += xPosition3S;

                if (drawMinorTickMark && (xPosition3 >= plotRectangle.X) && (xPosition3 <= plotRectangle.X + plotRectangle.Width))
                    DrawMinorTickMark(renderer, axis, isOpposite, xPosition3, oppYBase, plotRectangle);

                if (nextValue == startPoint)
                    break;
                startPoint = nextValue;
            }
            while ((xPosition3 >= plotRectangle.X) && (xPosition3 <= plotRectangle.X + plotRectangle.Width));
        }

        /// <summary>
        /// Draws numeric labels and major ticks at their linear positions between MinValue and
        /// MaxValue, then draws minor ticks across the plot and renders the display-unit label
        /// last.
        /// </summary>
        internal static void DrawGroupedAxisLabels(RenderContext renderer, Axis2 axis, bool isOpposite, Single oppYBase, Rectangle plotRectangle, Series2 series)
        {
            // The method does nothing when this feature flag is enabled.
            if (FeatureFlags.IsEnabled(10448))
                return;
            if (MathHelper.IsEmptyRectangle(plotRectangle))
                return;

            ChartType2 chartType = series.GetChartType();
            ChartArea rendererCenter = axis.GetChartArea();
            LabelStyle labelStyle = axis.GetLabelStyle();

            // The first point's format and percentage flag format every label. Without item 0 the
            // format is empty and the flag false.
            DataPoint firstPoint = series.GetPoints().GetItem(0);
            String standardFormatYX = firstPoint != null ? firstPoint.GetNumberFormat() : null;

            Boolean standardtypestyle = firstPoint != null && firstPoint.IsPercentage();

            Boolean categoryLinkedToNumberFormat = false;
            // Linked formatting needs a first point to supply the format. Without one the label
            // style formats the values.
            if (labelStyle.LinkedSource && (firstPoint != null))
                categoryLinkedToNumberFormat = true;

            axis.GetLinePen().DrawLine(plotRectangle.X, oppYBase, plotRectangle.Right, oppYBase);
            // The display-unit label is placed by setting its text box bounds directly. Its Y goes
            // beyond the label band, below or above the axis, and its X aligns it to the plot's
            // right edge. It is rendered at the end.
            LabelHandle _alignment = axis.GetDisplayUnitLabel();
            Single yPosLocation = 0f;
            // Below the axis the labels start two major tick lengths past the line, and that gap
            // is taken off the label box height.
            Single baseLocation = 2 * axis.GetMajorTickLength();
            Single halfLabelWidth = axis.LabelMaxWidth / 2f;
            if (axis.TickLabelPosition == Enums.TickLabelPosition.Low)
            {
                yPosLocation = plotRectangle.Bottom;
                yPosLocation += baseLocation;
                // Below the plot, the unit label sits under the AxisHeight band that holds the
                // value labels.
                _alignment.GetTextBox().Bounds.Y = (Int32)(yPosLocation + axis.AxisHeight);
            }
            else if (axis.TickLabelPosition == Enums.TickLabelPosition.High)
            {
                // Above the plot, the label band starts AxisHeight above the top edge, and the
                // unit label sits just above that band.
                yPosLocation = plotRectangle.Y - axis.AxisHeight;
                _alignment.GetTextBox().Bounds.Y = (Int32)yPosLocation - _alignment.GetTextBox().Height;
            }
            else if (axis.TickLabelPosition == Enums.TickLabelPosition.NextToAxis)
            {
                if (isOpposite)
                {
                    yPosLocation = oppYBase - axis.AxisHeight;
                    _alignment.GetTextBox().Bounds.Y = (Int32)yPosLocation - _alignment.GetTextBox().Height;
                }
                else
                {
                    yPosLocation = oppYBase;
                    yPosLocation += baseLocation;
                    _alignment.GetTextBox().Bounds.Y = (Int32)(yPosLocation + axis.AxisHeight);
                }
            }
            _alignment.GetTextBox().Bounds.X = plotRectangle.Right - _alignment.GetTextBox().Bounds.Width;

            if (!axis.IsPlotOrderReversed)
            {
                // A value is kept only when its distance to a neighbour equals MajorUnit, rounded
                // to the decimal places of the two values. From index 2 on the neighbour is the
                // previous value; indexes 0 and 1 use the next one. With 0, 15, 35 and MajorUnit
                // 20, value 0 is skipped. A single value has no neighbour and is kept.
                for (Int32 axisCounter = 0; axisCounter < axis.AxisValues.Count; axisCounter++)
                {
                    Double currValue = (Double)axis.AxisValues[axisCounter];

                    Int32 currExpo;
                    if ((axisCounter - 1) > 0)
                    {
                        currExpo = MathHelper.GetDecimalPlaces(new Double[] { currValue, (Double)axis.AxisValues[axisCounter - 1] });
                        if (Math.Abs(MathHelper.Subtract(currValue, (Double)axis.AxisValues[axisCounter - 1])) != MathHelper.Round(axis.MajorUnit, currExpo))
                            continue;
                    }
                    else if ((axisCounter + 1) < axis.AxisValues.Count)
                    {
                        currExpo = MathHelper.GetDecimalPlaces(new Double[] { currValue, (Double)axis.AxisValues[axisCounter + 1] });
                        if (Math.Abs(MathHelper.Subtract(currValue, (Double)axis.AxisValues[axisCounter + 1])) != MathHelper.Round(axis.MajorUnit, currExpo))
                            continue;
                    }

                    // With MinValue 0, MaxValue 100, width 400 and X 10, the value 25 maps to 10 +
                    // 0.25 * 400 = 110.
                    Single xPosition = (Single)(plotRectangle.X + (currValue - axis.MinValue) / (axis.MaxValue - axis.MinValue) * plotRectangle.Width);

                    if (axis.TickLabelPosition != 0)
                    {
                        // Date-based chart types divide the value by 100 and switch to a fixed
                        // format string. That format then stays in use for the rest of the loop.
                        if (AxisLayoutHelper.IsDateBasedChartType(chartType))
                        {
                            currValue /= 100d;
                            standardFormatYX = FeatureFlags.GetString(254408);
                        }

                        String labeltxt = "";
                        Color labelColor = labelStyle.FontColor;
                        // The value is scaled by ten to the display unit power before formatting.
                        // A power of -3 turns 5000 into 5.
                        currValue = currValue * Math.Pow(10, (Double)((Int32)axis.GetDisplayUnitLabel().GetDisplayUnitPower()));
                        if (categoryLinkedToNumberFormat)
                        {
                            labeltxt = LabelFormatter.Format(rendererCenter.GetCulture(), (Object)currValue, standardFormatYX, standardtypestyle);
                            labelColor = LabelFormatter.GetColor((Object)currValue, standardFormatYX, labelColor);
                        }
                        else
                        {
                            labeltxt = FormatAxisValue(axis, (Object)currValue);
                            labelColor = LabelFormatter.GetColor((Object)currValue, labelStyle.GetNumberFormat(), labelColor);
                        }

                        // The box is LabelMaxWidth wide, centred on the tick, and starts at
                        // yPosLocation with a height of AxisHeight less the tick gap.
                        // DrawFittedLabel fits the text into it.
                        RectangleF textSize = new RectangleF(xPosition - halfLabelWidth, yPosLocation, axis.LabelMaxWidth, axis.AxisHeight - baseLocation);
                        DrawFittedLabel(renderer, System.Drawing.Rectangle.Round(textSize), labeltxt, labelStyle.Rotation, labelStyle.Font, labelColor, TextAlignment.Center, TextAlignment.Center);
                    }

                    // Every kept value gets a major tick, even when labels are hidden.
                    DrawMajorTickMark(renderer, axis, isOpposite, xPosition, oppYBase, plotRectangle);
                }
            }
            else
            {
                // With reversed order the values are visited from last to first and measured from
                // MaxValue, so MaxValue maps to the plot's left edge. The neighbour filter and
                // labels are the same as in the forward loop.
                for (Int32 axisCounter = axis.AxisValues.Count - 1; axisCounter >= 0; axisCounter--)
                {
                    Double currValue = (Double)axis.AxisValues[axisCounter];

                    Int32 currExpo;
                    if ((axisCounter - 1) > 0)
                    {
                        currExpo = MathHelper.GetDecimalPlaces(new Double[] { currValue, (Double)axis.AxisValues[axisCounter - 1] });
                        if (Math.Abs(MathHelper.Subtract(currValue, (Double)axis.AxisValues[axisCounter - 1])) != MathHelper.Round(axis.MajorUnit, currExpo))
                            continue;
                    }
                    else if ((axisCounter + 1) < axis.AxisValues.Count)
                    {
                        currExpo = MathHelper.GetDecimalPlaces(new Double[] { currValue, (Double)axis.AxisValues[axisCounter + 1] });
                        if (Math.Abs(MathHelper.Subtract(currValue, (Double)axis.AxisValues[axisCounter + 1])) != MathHelper.Round(axis.MajorUnit, currExpo))
                            continue;
                    }

                    // With MinValue 0, MaxValue 100, width 400 and X 10, the value 25 maps to 10 +
                    // 0.75 * 400 = 310.
                    Single xPosition = (Single)(plotRectangle.X + (axis.MaxValue - currValue) / (axis.MaxValue - axis.MinValue) * plotRectangle.Width);

                    if (axis.TickLabelPosition != 0)
                    {
                        if (AxisLayoutHelper.IsDateBasedChartType(chartType))
                        {
                            currValue /= 100d;
                            standardFormatYX = FeatureFlags.GetString(254416);
                        }

                        String labeltxt = "";
                        Color labelColor = labelStyle.FontColor;
                        currValue = currValue * Math.Pow(10, (Double)((Int32)axis.GetDisplayUnitLabel().GetDisplayUnitPower()));
                        if (categoryLinkedToNumberFormat)
                        {
                            labeltxt = LabelFormatter.Format(rendererCenter.GetCulture(), (Object)currValue, standardFormatYX, standardtypestyle);
                            labelColor = LabelFormatter.GetColor((Object)currValue, standardFormatYX, labelColor);
                        }
                        else
                        {
                            labeltxt = FormatAxisValue(axis, (Object)currValue);
                            labelColor = LabelFormatter.GetColor((Object)currValue, labelStyle.GetNumberFormat(), labelColor);
                        }

                        RectangleF textSize = new RectangleF(xPosition - halfLabelWidth, yPosLocation, axis.LabelMaxWidth, axis.AxisHeight - baseLocation);
                        DrawFittedLabel(renderer, System.Drawing.Rectangle.Round(textSize), labeltxt, labelStyle.Rotation, labelStyle.Font, labelColor, TextAlignment.Center, TextAlignment.Center);
                    }

                    DrawMajorTickMark(renderer, axis, isOpposite, xPosition, oppYBase, plotRectangle);
                }
            }
            // Minor ticks are drawn separately across the whole width, from the plot's left edge
            // to its right. The unit label is rendered after every axis label, so it is drawn over
            // them.
            DrawMinorTickMarks(renderer, axis, isOpposite, oppYBase, plotRectangle.X, plotRectangle.Right, plotRectangle);
            _alignment.Render();
        }
    }
}
