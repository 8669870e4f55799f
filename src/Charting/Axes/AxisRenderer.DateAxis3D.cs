/*
 * Draws the category axis of a chart whose plot area is projected with elevation and rotation,
 * where categories are laid out in base units counted by GetUnitCount with the chart's 1904 date
 * flag. DrawAxisLabels works out how far the value axis's CrossAt sits from the base edge in
 * pixels, draws the axis line, places one label per category value, and then hands that same pixel
 * offset to DrawScaleTicks. Both tick methods walk from one axis end toward the other in fixed
 * screen steps. They may make two passes: first along the base edge, then along the edge shifted
 * up by the offset. DrawTickMarks does the same walk but takes the offset and the point count from
 * its caller instead of deriving them from date units.
 */
using System;
using System.Collections;
using System.Drawing;
using PlotAreaLayout;
using ChartAxisModel;
using Data2;
using RenderTargets;
using TextAlignments;
using Enums;
using ChartLabelFormatting;
using Labels2;
using AxisLabelStyles;
using TickMarkStyle;
using CategoryItem = Trees.DataPoint;
using ChartArea = ChartRenderModels.ChartModel;

namespace Charting.Axes
{
    internal partial struct AxisRenderer
    {
        /// <summary>
        /// Draws the axis line, then computes a screen rectangle for every entry in
        /// axis.CategoryValues and draws its formatted text there. It finishes by drawing the scale
        /// ticks with the same crossing offset. The rectangle's shape depends on whether labels
        /// fill the slot between two ticks or sit centred on a tick, on whether elevation is
        /// negative, and on how steep the projected axis is.
        /// </summary>
        private static void DrawAxisLabels(RenderContext context,
            Axis2 axis)
        {
            ChartArea area =
                axis.GetChartArea();
            area.GetPlotArea();
            // The rest of the method reads points[0] and points[1] as the two ends of the
            // projected axis line, and later shifts their Y values in place.
            PointF[] points = PlotLayout.GetCornerPoints(area);

            // This is how far CrossAt lies from the value axis's starting end, in axis units. When
            // the value axis is reversed it is measured from MaxValue rather than from MinValue.
            double crossOffset = area.GetValueAxis().IsPlotOrderReversed ?
                area.GetValueAxis().MaxValue - area.GetValueAxis().CrossAt : area.GetValueAxis().CrossAt - area.GetValueAxis().MinValue;
            // Scales that distance to plot-area pixels, truncating toward zero. For example,
            // MinValue 0, MaxValue 100, CrossAt 25 and a plot height of 200 give 25 / 100 * 200 =
            // 50, so the crossing line lies 50 pixels above the base edge.
            int i = (int) (crossOffset / (area.GetValueAxis().MaxValue - area.GetValueAxis().MinValue) * area.GetPlotArea().GetHeight());

            // A non-zero offset means the value axis crosses away from the base edge, so a second
            // axis line is drawn that many pixels higher.
            if (i !=  0)
            {
                axis.GetLineFormat().DrawLine(points[0].X, 
                    points[0].Y - i, points[1].X, points[1].Y - i);
            }
            
            // The base-edge line is drawn only when the view is not tilted below the horizon.
            if (area.Elevation >=  0)
            {
                axis.GetLineFormat().DrawLine(points[0].X, 
                    points[0].Y, points[1].X, points[1].Y);
            }

            // With NextToAxis the label anchor points move up to the crossing line. With any other
            // position they stay on the base edge.
            if (axis.TickLabelPosition ==  
                TickLabelPosition.NextToAxis)
            {
                points[0].Y = points[0].Y - i;
                points[1].Y = points[1].Y - i;
            }
            
            area.GetCategoryData();

            LabelStyle labelStyle =
                axis.GetLabelStyle();

            System.Collections.ArrayList categoryItems =
                area.GetCategoryData().GetItems();

            // Gap between the axis line and its labels.
            float labelOffset = axis.GetLabelStyle().GetOffset();
            
            // Whenever labels are shown, both tick lengths are added to the gap so labels sit
            // clear of the tick marks. This happens whatever tick kinds are set.
            if (axis.TickLabelPosition !=  TickLabelPosition.None)
            {
                labelOffset = labelOffset + axis.GetMajorTickLength() + axis.GetMinorTickLength();
            }

            // Slope of the projected axis in radians, from 0 for a horizontal line to PI/2 for a
            // vertical one. A run of 100 with a rise of 100 gives PI/4. That value is where
            // placement switches from "below the line" to "beside the line".
            double angle = points[1].X - points[0].X ==  0 ? Math.PI / 2 : Math.Atan(Math.Abs((points[0].Y - points[1].Y) / (points[1].X - points[0].X)));
            
            // The axis range is truncated to whole numbers before units are counted between the
            // two ends.
            int autoMax = (int) axis.MaxValue;
            int autoMin = (int) axis.MinValue;
            
            var baseUnit = axis.BaseUnitScale;

            int numPoints;
            // Between-category mode, or a shown data table, needs one slot more than the unit
            // count, so each value owns a band between two ticks. A unit count of 4 gives 5 slots.
            if (  axis.AxisBetweenCategories ||
                area.IsDataTableShown)
            {
                numPoints = GetUnitCount(
                    baseUnit, autoMax,
                    autoMin, axis.GetChartArea().IsDate1904()) + 1;
            }
            else
            {
                numPoints = GetUnitCount(
                    baseUnit, autoMax,
                    autoMin, axis.GetChartArea().IsDate1904());
                // When minimum and maximum fall in the same unit, one slot is kept so the step
                // division below has a non-zero divisor.
                if (numPoints == 0)
                {
                    numPoints = 1;
                }
            }

            // Screen distance per slot along each coordinate. Either value is negative when the
            // axis runs leftward or upward on screen, and the placement ternaries below use those
            // signs.
            float stepX = (float) ((points[1].X - points[0].X) / (float) (numPoints)); 
            float stepY =  (float) ((points[1].Y - points[0].Y) / (float) (numPoints));
                   
            System.Collections.ArrayList values =  axis.CategoryValues; 

            // i1 is the screen slot being filled. j is the category whose text goes into it.
            for (int i1 = 0; i1 < values.Count; i1++)
            {
                int j =  i1; 
                // With reversed plot order the text comes from the end of the list while the slots
                // still run from points[0]. The labels therefore read backwards along the same
                // positions.
                if (axis.IsPlotOrderReversed)
                {
                    j =  values.Count - 1 - i1;
                }

                int categoryValue = Convert.ToInt32(axis.CategoryValues[i1]);

                GetUnitCount(baseUnit, categoryValue,
                    autoMin, axis.GetChartArea().IsDate1904());

                string labelText = "";
                System.Drawing.Color labelColor =  labelStyle.FontColor;

                if (j < axis.CategoryValues.Count)
                {
                    // Default text and colour come from the axis's own number format.
                    labelText =  FormatCategoryLabel(axis, axis.CategoryValues[j]);
                    labelColor = LabelFormatter.ResolveColor( 
                        axis.CategoryValues[j], labelStyle.GetNumberFormat(), labelColor); 
                        // When labels are linked to the source data, each category's own format
                        // code and link flag override the axis format. Categories beyond the end
                        // of the data-point list get an empty format code and are treated as
                        // unlinked.
                        if (labelStyle.LinkedSource  &&  categoryItems.Count > 0)
                        {
                            string formatCode =  "";
                            bool sourceLinked = false;
                            if (j < categoryItems.Count)
                            {
                                formatCode = ((CategoryItem) 
                                    categoryItems[j]).GetFormatCode();
                                sourceLinked =  ((
                                    CategoryItem)categoryItems[j]).IsSourceLinked();
                            }
                            else
                            {
                                formatCode = "";
                                sourceLinked = false;
                            }

                            labelText =  LabelFormatter.FormatValue( 
                                    area.GetFormatProvider(), axis.CategoryValues[j], formatCode, sourceLinked);
                            labelColor = LabelFormatter.ResolveColor( axis.CategoryValues[j],
                                formatCode, labelColor); 
                        }
                }

                // Rectangles are built and text is drawn only when labels are shown at all. Cases
                // not matched below leave bounds as the empty rectangle it starts as.
                if (axis.TickLabelPosition !=  TickLabelPosition.None)
                {
                    RectangleF bounds =  new RectangleF(0, 0, 0, 0);
                    // In this branch a label fills the band between tick i1 and tick i1 + 1.
                    if (axis.AxisBetweenCategories || area.IsDataTableShown)
                    {
                        if (area.Elevation >=  0)
                        {
                            // Horizontal axis: the band's left edge is at tick i1, or at tick i1 +
                            // 1 when the axis runs leftward. For example, points[0].X = 300, stepX
                            // = -50 and i1 = 0 give X = 250 with width 50, covering 250..300.
                            if (points[0].Y ==  points[1].Y)
                            {
                                bounds.X = stepX < 0 ? points[0].X + (i1 + 1) * stepX : points[0].X + i1 * stepX;
                                bounds.Y = points[0].Y + labelOffset;
                                bounds.Width = Math.Abs(stepX);
                                bounds.Height = axis.LabelHeight;

                            }
                            else if (angle <=  (Math.PI / 4))
                            {
                                // Shallow slope: the rectangle is anchored at the band's top-left
                                // corner, choosing between tick i1 and tick i1 + 1 by the sign of
                                // each step, and uses the axis's label size.
                                bounds.X =  stepX < 0 ? points[0].X + (i1 + 1) * stepX : points[0].X + i1 * stepX;
                                bounds.Y =  stepY > 0 ? points[0].Y + (i1 + 1) * stepY : points[0].Y + i1 * stepY;
                                bounds.Width =  axis.LabelWidth;
                                bounds.Height =  axis.LabelHeight;
                            }
                            else
                            {
                                // Steep slope: labels go beside the line, pushed sideways by
                                // labelOffset * sin(angle). When stepX * stepY <= 0 they go to the
                                // right; otherwise they go to the left, moved a further LabelWidth
                                // so the text ends at the gap.
                                bounds.X =  stepY > 0 ? points[0].X + i1 * stepX : points[0].X + (i1 + 1) * stepX;
                                bounds.X =  stepX*stepY <= 0 ? bounds.X + labelOffset * ((float)
                                    Math.Sin(angle)) : bounds.X - labelOffset * ((float) Math.Sin(angle)) - axis.LabelWidth;
                                bounds.Y =  stepY > 0 ? points[0].Y + i1 * stepY :  points[0].Y + (i1 + 1) * stepY;
                                // Centres the label vertically in its band. With stepY = 40,
                                // LabelHeight = 20 and angle = PI/2, Y moves down by (40 - 20) * 1
                                // / 2 = 10.
                                bounds.Y += ((Math.Abs(stepY) - (float) axis.LabelHeight) * (float) Math.Sin(angle))/2;
                                bounds.Width = axis.LabelWidth;
                                bounds.Height = axis.LabelHeight;

                            }
                        }
                        else if (area.Elevation < 0  &&  crossOffset != 0 &&
                            axis.TickLabelPosition ==  TickLabelPosition.NextToAxis)
                        {
                            if (points[0].Y ==  points[1].Y)
                            {

                                bounds.X =  stepX > 0 ? points[0].X + i1 * stepX : points[0].X + (i1 + 1) * stepX; 
                                // The label's bottom edge sits labelOffset above the line.
                                bounds.Y = points[0].Y - axis.LabelHeight - labelOffset;
                                bounds.Width = axis.LabelWidth;
                                bounds.Height =axis.LabelHeight;

                            }
                            else if (angle <=  (Math.PI/4)) 
                            {
                                bounds.X =  stepX < 0 ? points[0].X + (i1 + 1) * stepX : points[0].X + i1 * stepX; 
                                bounds.Y =  stepY < 0 ? points[0].Y + (i1 + 1) * stepY : points[0].Y + i1 * stepY; 
                                bounds.Y -= axis.LabelHeight;
                                bounds.Width = axis.LabelWidth;
                                bounds.Height = axis.LabelHeight;

                            }
                            else
                            {
                                // Mirror of the steep case above for a downward-tilted view. The
                                // start tick and the side test use the opposite signs, and the
                                // label is then lifted by its own height.
                                bounds.X =  stepY < 0 ? points[0].X + i1 * stepX : points[0].X + (i1 + 1) * stepX;
                                bounds.X =  stepX*stepY >= 0 ? bounds.X + labelOffset * ((float)Math.Sin(angle)) : 
                                    bounds.X - labelOffset * ((float)Math.Sin(angle)) - axis.LabelWidth;
                                bounds.Y =  stepY < 0 ? points[0].Y + i1 * stepY :  points[0].Y + (i1 + 1) * stepY;
                                bounds.Y -= ((Math.Abs(stepY) - (float) axis.LabelHeight) * (float) Math.Sin(angle))/2;

                                bounds.Y -= axis.LabelHeight;
                                bounds.Width = axis.LabelWidth;
                                bounds.Height = axis.LabelHeight;
                            }
                        }
                    }
                    else
                    {
                        // In this branch the axis has one fewer slot, and each label is centred on
                        // tick i1 instead of filling a band.
                        if (area.Elevation >=  0)
                        {
                            if (points[0].Y ==  points[1].Y)
                            {
                                // Shifting by half a step centres the band on the tick. For
                                // example, points[0].X = 100, stepX = 50 and i1 = 2 give X = 175
                                // with width 50, centred on tick 2 at 200.
                                bounds.X = stepX < 0 ? points[0].X + i1 * stepX + stepX/ 2 : points[0].X + i1 * stepX - stepX/ 2;
                                bounds.Y = points[0].Y + labelOffset;
                                bounds.Width = Math.Abs(stepX);
                                bounds.Height = axis.LabelHeight;

                            }
                            else if (angle <=  (Math.PI / 4))
                            {
                                // Shallow slope: a band one step wide, centred on the tick
                                // horizontally and placed labelOffset below it.
                                bounds.X =  points[0].X + i1 * stepX - System.Math.Abs(stepX) / 2;
                                bounds.Y =  points[0].Y + i1 * stepY + labelOffset;
                                bounds.Width = System.Math.Abs(stepX);
                                bounds.Height =axis.LabelHeight;
                            }
                            else
                            {
                                // Steep slope: same sideways rule as in between-category mode. The
                                // label's middle is level with tick i1 because half the label
                                // height is subtracted.
                                bounds.X =  points[0].X + i1 * stepX;
                                bounds.X =  stepX*stepY <= 0 ? bounds.X + labelOffset * ((float)Math.Sin(angle)) : bounds.X - 
                                    labelOffset * ((float)Math.Sin(angle)) - axis.LabelWidth;
                                bounds.Y =  points[0].Y + i1 * stepY - axis.LabelHeight/2f;
                                bounds.Width = axis.LabelWidth;
                                bounds.Height = axis.LabelHeight;

                            }
                        }
                        else if (area.Elevation < 0  &&  crossOffset != 0 && 
                            axis.TickLabelPosition ==  TickLabelPosition.NextToAxis)
                        {
                            if (points[0].Y ==  points[1].Y)
                            {

                                // Below the horizon the centred band sits above the line, with its
                                // bottom edge labelOffset above it.
                                bounds.X =  stepX > 0 ? points[0].X + i1 * stepX - stepX/ 2 : points[0].X + i1 * stepX + stepX/ 2; 
                                bounds.Y = points[0].Y - axis.LabelHeight - labelOffset;
                                bounds.Width = System.Math.Abs(stepX);
                                bounds.Height =axis.LabelHeight;
                            }
                            else if (angle <=  (Math.PI/4)) 
                            {
                                // Shallow downward-tilted case: centred on the tick and lifted by
                                // the label height plus the gap.
                                bounds.X =  points[0].X + i1 * stepX - System.Math.Abs(stepX) / 2; 
                                bounds.Y =  points[0].Y + i1 * stepY; 
                                bounds.Y -=  axis.LabelHeight + labelOffset;
                                bounds.Width = System.Math.Abs(stepX);
                                bounds.Height =axis.LabelHeight;
                            }
                            else
                            {
                                bounds.X =  stepX < 0 ? points[0].X + i1 * stepX : points[0].X + i1 * stepX; 
                                // The sideways test is inverted compared with the upward view, so
                                // labels switch sides when elevation is negative.
                                bounds.X =  stepX*stepY >= 0 ? bounds.X + labelOffset * ((float)Math.Sin(angle)) : 
                                    bounds.X - labelOffset * ((float)Math.Sin(angle)) - axis.LabelWidth;
                                bounds.Y =  points[0].Y + i1 * stepY - axis.LabelHeight/2f;
                                bounds.Width = axis.LabelWidth;
                                bounds.Height =axis.LabelHeight;
                            }
                        }
                    }
                    // The rectangle is rounded to whole pixels. Text is centred both ways inside
                    // it and uses the style's rotation and font.
                    DrawLabel(context, Rectangle.Round(bounds), labelText,
                        labelStyle.Rotation,
                        labelStyle.Font,
                        labelColor, TextAlignment.Center, TextAlignment.Center);
                }
            }
            
            
            // Ticks are drawn after the labels and receive the same pixel offset, so they also
            // appear on the crossing line.
            DrawScaleTicks(context, axis, i);
            return;
        }

        /// <summary>
        /// Draws major and minor tick marks at evenly spaced points between the axis ends. i is the
        /// pixel offset of a crossing line, and j is the point count supplied by the caller. Minor
        /// ticks fall midway between major ones.
        /// </summary>
        private static void DrawTickMarks(RenderContext context,
            Axis2 axis, int i, int j)
        {
            ChartArea area =
                axis.GetChartArea();
            area.GetPlotArea();
            
            // Nothing is drawn when both tick kinds are None or the axis line is hidden.
            if (axis.MajorTickMark ==  TickMarkKind.None &&
                axis.MinorTickMark ==  TickMarkKind.None || !axis.GetLineFormat().IsVisible())
            {
                return;
            }

            bool bs =  axis.AxisBetweenCategories || axis.GetChartArea().IsDataTableShown;
            PointF[] points;
            // A depth axis is measured along the plot's edge points rather than its corner points,
            // and always uses between-category spacing.
            if (axis.GetDirection() ==  AxisDirection.AxisDirection.Depth)
            {
                points =  PlotLayout.GetEdgePoints(area);
                bs =  true;
            }
            else
            {
                points =  PlotLayout.GetCornerPoints(area); 
            }

            double angle = points[1].X - points[0].X ==  0 ? Math.PI / 2 : Math.Atan(Math.Abs((points[0].Y - points[1].Y) / 
                (points[1].X - points[0].X)));

            // In between-category spacing, j points give j slots. Otherwise they give j - 1
            // intervals, so j = 5 yields 4 steps and ticks at both ends, with at least one
            // interval kept for the division.
            int numPoints;
            if (bs)
            {
                numPoints = j; 
            }
            else
            {
                numPoints = j - 1; 
                if (numPoints == 0)
                {
                    numPoints = 1; 
                }
            }

            // Below the horizon with a positive offset, only the crossing line gets ticks: the
            // points move up now and i is zeroed, so the loop makes a single pass. Otherwise the
            // first pass draws on the base edge and a positive offset triggers a second pass.
            if(area.Elevation >=  0  ||  i <= 0)
            {
            }
            else
            {
                points[0].Y =  points[0].Y - i;
                points[1].Y =  points[1].Y - i;

                i = 0;
            }

            // Runs at most twice. The end of each pass either returns or moves the points up by i
            // and clears i.
            while (true)
            {
                // On a steep axis the ticks are horizontal strokes to the left or right of the
                // line.
                if (angle >  System.Math.PI/4)
                {
                    bool majorRight = false;
                    bool majorLeft = false;

                    // Which side counts as inside depends on rotation. In [90, 225) or at 270 and
                    // above, inside is left and outside is right; at other rotations it is the
                    // other way round.
                    switch (axis.MajorTickMark)
                    {
                        case  TickMarkKind.Cross:
                            majorRight = true;
                            majorLeft = true;
                            break;
                        case  TickMarkKind.Inside:
                            if (area.Rotation >= 90 && area.Rotation< (
                                225) || area.Rotation >= (270))
                            {
                                majorLeft = true;
                            }
                            else
                            {
                                majorRight = true;
                            }
                            break;
                        case TickMarkKind.Outside:
                            if (area.Rotation >=  90  &&
                                area.Rotation < (225) ||
                                area.Rotation >= (270))
                            {
                                majorRight = true;
                            }
                            else
                            {
                                majorLeft = true;
                            }
                            break;
                    }

                    PointF start;
                    PointF end;
                    // Reversed plot order walks from the far end, so tick positions are counted
                    // from that end.
                    if (!axis.IsPlotOrderReversed)
                    {
                        start = points[0];
                        end = points[1];
                    }
                    else
                    {
                        start = points[1];
                        end = points[0];
                    }

                    float stepX = (end.X - start.X)/ numPoints;
                    float stepY = (end.Y - start.Y)/ numPoints; 
                        
                    // A zero step would never move the tick, so the method stops instead of
                    // looping.
                    if (stepX == 0 && stepY ==  0)
                    {
                        return;
                    }

                    float tickX = start.X; float tickY =  start.Y;
                    // The walk continues while the tick lies between the ends in either direction.
                    // The rounded comparisons keep a tick that float drift pushes just past an
                    // end. Y is tested because it is the coordinate that changes along a steep
                    // line.
                    while (start.Y <= tickY && tickY <= end.Y || start.Y >= tickY && tickY >= end.Y || System.Math.Round(tickY) == System.Math.Round(start.Y) ||
                        System.Math.Round(tickY) == System.Math.Round(end.Y))
                    {
                        if(majorRight)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY, tickX + axis.GetMajorTickLength(), tickY);
                        }

                        if(majorLeft)
                        {
                            axis.GetLineFormat().DrawLine(tickX - axis.GetMajorTickLength(), tickY, tickX, tickY);
                        }

                        // A major tick every TickMarkSpacing steps.
                        tickX =  tickX + axis.TickMarkSpacing * stepX;
                        tickY =  tickY + axis.TickMarkSpacing * stepY;
                    }

                    bool minorRight = false;
                    bool minorLeft = false;
                    switch (axis.MinorTickMark)
                    {
                        case TickMarkKind.Cross:
                            minorRight = true;
                            minorLeft = true;
                            break;
                        case  TickMarkKind.Inside:
                            if (area.Rotation >= 90 && area.Rotation< (
                                225) || area.Rotation >= (270))
                            {
                                minorLeft = true;
                            }
                            else
                            {
                                minorRight = true;
                            }
                            break;
                        case TickMarkKind.Outside:
                            if (area.Rotation >=  90  &&
                                area.Rotation < (225) ||
                                area.Rotation >= (270))
                            {
                                minorRight = true;
                            }
                            else
                            {
                                minorLeft = true;
                            }
                            break;
                    }

                    // Minor ticks start half a major spacing in, so they fall between the majors.
                    tickX = start.X + axis.TickMarkSpacing * stepX/2;
                    tickY = start.Y + axis.TickMarkSpacing * stepY/2;
                    while (start.Y <= tickY && tickY <= end.Y || start.Y >= tickY && tickY >= end.Y || System.Math.Round(tickY) == System.Math.Round(start.Y) ||
                        System.Math.Round(tickY) == System.Math.Round(end.Y))
                    {
                        if(minorRight)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY, tickX + axis.GetMinorTickLength(), tickY);
                        }

                        if(minorLeft)
                        {
                            axis.GetLineFormat().DrawLine(tickX - axis.GetMinorTickLength(), tickY, tickX, tickY);
                        }
                        
                        // Without major ticks, a minor tick is also drawn at each full-spacing
                        // position after the start. The tick is then moved back so the main stride
                        // stays on the half-spacing positions.
                        if(axis.MajorTickMark == TickMarkKind.None)
                        {
                            tickX =  tickX + axis.TickMarkSpacing * stepX/2;
                            tickY =  tickY + axis.TickMarkSpacing * stepY/2;
                            if (start.Y <= tickY && tickY <= end.Y || start.Y >= tickY && tickY >= end.Y || System.Math.Round(tickY) == System.Math.Round(start.Y) ||
                                System.Math.Round(tickY) == System.Math.Round(end.Y))
                            {
                                if(minorRight)
                                {
                                    axis.GetLineFormat().DrawLine(tickX, tickY, tickX + axis.GetMinorTickLength(), tickY);
                                }

                                if(minorLeft)
                                {
                                    axis.GetLineFormat().DrawLine(tickX - axis.GetMinorTickLength(), tickY, tickX, tickY);
                                }
                            }
                            tickX =  tickX - axis.TickMarkSpacing * stepX/2;
                            tickY = tickY - axis.TickMarkSpacing * stepY/2;
                        }

                        tickX = tickX + axis.TickMarkSpacing * stepX;
                        tickY = tickY + axis.TickMarkSpacing * stepY;
                    }
                }
                else
                {
                    // On a shallow axis the ticks are vertical strokes. Inside points up and
                    // outside points down when elevation is non-negative; both flip below the
                    // horizon.
                    bool majorUp = false;
                    bool majorDown = false;
                    switch (axis.MajorTickMark)
                    {
                        case  TickMarkKind.Cross:
                            majorUp = true;
                            majorDown = true;
                            break;
                        case  TickMarkKind.Inside:
                            if (area.Elevation >=  0)
                            {
                                majorUp = true; 
                            }
                            else
                            {
                                majorDown = true; 
                            }
                            break;
                        case TickMarkKind.Outside:
                            if (area.Elevation >=  0)
                            {
                                majorDown = true; 
                            }
                            else
                            {
                                majorUp = true; 
                            }
                            break;
                    }
                    PointF start;
                    PointF end;
                    if (!axis.IsPlotOrderReversed)
                    {
                        start = points[0];
                        end = points[1];
                    }
                    else
                    {
                        start = points[1];
                        end = points[0];
                    }

                    float stepX = (end.X - start.X)/ numPoints;
                    float stepY = (end.Y - start.Y)/ numPoints; 
                    if (stepX == 0 && stepY ==  0)
                    {
                        return;
                    }
                    
                    float tickX = start.X; float tickY =  start.Y;
                    // X is tested here because it is the coordinate that changes along a shallow
                    // line.
                    while (start.X <= tickX && tickX <= end.X || start.X >= tickX && tickX >= end.X || System.Math.Round(tickX) == System.Math.Round(start.X) ||
                        System.Math.Round(tickX) == System.Math.Round (end.X))
                    {
                        if(majorUp)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY - axis.GetMajorTickLength(), tickX, tickY);
                        }

                        if(majorDown)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY, tickX, tickY + axis.GetMajorTickLength());
                        }
                        
                        tickX =  tickX + axis.TickMarkSpacing * stepX;
                        tickY =  tickY + axis.TickMarkSpacing * stepY;
                    }

                    bool minorUp = false;
                    bool minorDown  = false;
                    switch (axis.MinorTickMark)
                    {
                        case TickMarkKind.Cross:
                            minorUp = true;
                            minorDown = true;
                            break;
                        case  TickMarkKind.Inside:
                            if (area.Elevation >=  0)
                            {
                                minorUp = true; 
                            }
                            else
                            {
                                minorDown = true; 
                            }
                            break;
                        case TickMarkKind.Outside:
                            if (area.Elevation >=  0)
                            {
                                minorDown = true; 
                            }
                            else
                            {
                                minorUp = true; 
                            }
                            break;
                    }
                    tickX = start.X + axis.TickMarkSpacing * stepX/2;
                    tickY = start.Y + axis.TickMarkSpacing * stepY/2;
                    while (start.X <= tickX && tickX <= end.X || start.X >= tickX && tickX >= end.X || System.Math.Round(tickX) == System.Math.Round(start.X) ||
                        System.Math.Round(tickX) == System.Math.Round(end.X))
                    {
                        if(minorUp)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY - axis.GetMinorTickLength(), tickX, tickY);
                        }

                        if(minorDown)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY, tickX, tickY + axis.GetMinorTickLength());
                        }

                        if(axis.MajorTickMark == TickMarkKind.None)
                        {
                            tickX =  tickX + axis.TickMarkSpacing * stepX/2;
                            tickY =  tickY + axis.TickMarkSpacing * stepY/2;
                            if (start.Y <= tickY && tickY <= end.Y || start.Y >= tickY && tickY >= end.Y || System.Math.Round(tickY) == System.Math.Round(start.Y) ||
                                System.Math.Round(tickY) == System.Math.Round(end.Y))
                            {
                                if(minorUp)
                                {
                                    axis.GetLineFormat().DrawLine(tickX, tickY - axis.GetMinorTickLength(), tickX, tickY);
                                }

                                if(minorDown)
                                {
                                    axis.GetLineFormat().DrawLine(tickX, tickY, tickX, tickY + axis.GetMinorTickLength());
                                }
                            }
                            tickX =  tickX - axis.TickMarkSpacing * stepX/2;
                            tickY = tickY - axis.TickMarkSpacing * stepY/2;
                        }

                        tickX = tickX + axis.TickMarkSpacing * stepX;
                        tickY = tickY + axis.TickMarkSpacing * stepY;
                    }
                }

                // After the base pass, a positive offset moves the points to the crossing line for
                // one more pass. A zero or negative offset ends the method.
                if (i <= 0)
                {
                    return;
                }

                points[0].Y =  points[0].Y - i;
                points[1].Y =  points[1].Y - i;

                i = 0;
            }
        }

        /// <summary>
        /// Draws tick marks whose spacing comes from the axis's major and minor units converted
        /// into base units. Slot size matches the label slots, so ticks line up with the labels.
        /// Like DrawTickMarks, it makes a base pass and, when needed, a pass on the line i pixels
        /// higher.
        /// </summary>
        private static void DrawScaleTicks(RenderContext context,
            Axis2 axis, int i)
        {
            ChartArea area =
                axis.GetChartArea();
            area.GetPlotArea();

            if (axis.MajorTickMark ==  TickMarkKind.None &&
                axis.MinorTickMark ==  TickMarkKind.None || !axis.GetLineFormat().IsVisible())
            {
                return;
            }

            // Always uses the corner points, the same ones the labels were placed against.
            PointF[] points = PlotLayout.GetCornerPoints(area);

            double angle = points[1].X - points[0].X ==  0 ? Math.PI / 2 : Math.Atan(Math.Abs((points[0].Y - points[1].Y) / 
                (points[1].X - points[0].X)));
            int autoMax = (int) axis.MaxValue;
            int autoMin = (int) axis.MinValue;
            
            var baseUnit = 
                axis.BaseUnitScale;

            // The slot count is derived exactly as in DrawAxisLabels. Changing one without the
            // other makes ticks and labels drift apart.
            int numPoints;
            
            if (axis.AxisBetweenCategories ||
                area.IsDataTableShown)
            {
                numPoints = GetUnitCount(
                    baseUnit, autoMax,
                    autoMin, axis.GetChartArea().IsDate1904()) + 1;
            }
            else
            {
                numPoints = GetUnitCount(
                    baseUnit, autoMax,
                    autoMin, axis.GetChartArea().IsDate1904());
                if (numPoints == 0)
                {
                    numPoints = 1;
                }
            }
            
            // Same pass setup as in DrawTickMarks. Below the horizon with a positive offset only
            // the crossing line is ticked; otherwise the base edge is ticked first.
            if(area.Elevation >=  0  ||  i <= 0)
            {
            }
            else
            {
                
                points[0].Y = points[0].Y - i;
                points[1].Y = points[1].Y - i;

                i = 0;
            }

            while (true)
            {
                if (angle >  System.Math.PI/4)
                {
                    bool majorRight = false;
                    bool majorLeft = false;

                    // Same rotation rule for the side of horizontal ticks: inside is left in [90,
                    // 225) or from 270 up.
                    switch (axis.MajorTickMark)
                    {
                        case  TickMarkKind.Cross:
                            majorRight = true;
                            majorLeft = true;
                            break;
                        case  TickMarkKind.Inside:
                            if (area.Rotation >= 90 && area.Rotation< (
                                225) || area.Rotation >= (270))
                            {
                                majorLeft = true; 
                            }
                            else
                            {
                                majorRight = true; 
                            }
                            break;
                        case TickMarkKind.Outside:
                            if (area.Rotation >=  90  && area.Rotation< (
                                225)  || area.Rotation >= (270))
                            {
                                majorRight = true; 
                            }
                            else
                            {
                                majorLeft = true; 
                            }
                            break;
                    }

                    PointF start;
                    PointF end;
                    if (!axis.IsPlotOrderReversed)
                    {
                        start = points[0];
                        end = points[1];
                    }
                    else
                    {
                        start = points[1];
                        end = points[0];
                    }

                    float stepX = (end.X - start.X)/numPoints;
                    float stepY = (end.Y - start.Y)/numPoints;
                    // A zero step would leave every tick in place, so nothing is drawn.
                    if (stepX == 0 && stepY == 0)
                    {
                        return;
                    }

                    float tickX = start.X; float tickY = start.Y;
                    while(start.Y <= tickY && tickY <= end.Y || start.Y >= tickY && tickY >= end.Y || System.Math.Round(tickY) == System.Math.Round(start.Y) ||
                        System.Math.Round(tickY) == System.Math.Round(end.Y))
                    {
                        if(majorRight)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY, tickX + axis.GetMajorTickLength(), tickY);
                        }

                        if(majorLeft)
                        {
                            axis.GetLineFormat().DrawLine(tickX - axis.GetMajorTickLength(), tickY, tickX, tickY);
                        }

                        // Each major step covers as many slots as GetUnitCount counts base units
                        // from MinValue to the value ToUnitValue derives for one major unit. If
                        // that count is 7 and stepX is 10, the tick moves 70 pixels.
                        tickX = tickX + stepX * GetUnitCount(axis.BaseUnitScale,  
                            ToUnitValue(axis.BaseUnitScale,
                            axis.MajorUnitScale, (int)axis.MajorUnit, (int)axis.MinValue, axis.GetChartArea().IsDate1904()), 
                            (int) axis.MinValue, axis.GetChartArea().IsDate1904());
                        tickY = tickY + stepY * GetUnitCount(axis.BaseUnitScale, 
                            ToUnitValue(axis.BaseUnitScale,
                            axis.MajorUnitScale, (int)axis.MajorUnit, (int)axis.MinValue, axis.GetChartArea().IsDate1904()), 
                            (int) axis.MinValue, axis.GetChartArea().IsDate1904());
                    }

                    bool minorRight = false;
                    bool minorLeft = false;
                    switch (axis.MinorTickMark)
                    {
                        case TickMarkKind.Cross:
                            minorRight = true;
                            minorLeft = true;
                            break;
                        case  TickMarkKind.Inside:
                            if (area.Rotation >= 90 && area.Rotation< (
                                225) || area.Rotation >= (270))
                            {
                                minorLeft = true; 
                            }
                            else
                            {
                                minorRight = true; 
                            }
                            break;
                        case TickMarkKind.Outside:
                            if (area.Rotation >=  90  &&
                                area.Rotation< (225) || area.Rotation >= (
                                270))
                            {
                                minorRight = true; 
                            }
                            else
                            {
                                minorLeft = true; 
                            }
                            break;
                    }

                    // Unlike DrawTickMarks, minor ticks here start at the axis start rather than
                    // half a step in.
                    tickX = start.X; tickY = start.Y;
                    while(start.Y <= tickY && tickY <= end.Y || start.Y >= tickY && tickY >= end.Y || System.Math.Round(tickY) == System.Math.Round(start.Y) ||
                        System.Math.Round(tickY) == System.Math.Round(end.Y))
                    {
                        if(minorRight)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY, tickX + axis.GetMinorTickLength(), tickY);
                        }

                        if(minorLeft)
                        {
                            axis.GetLineFormat().DrawLine(tickX - axis.GetMinorTickLength(), tickY, tickX, tickY);
                        }

                        // A minor step is converted the same way, using MinorUnit and
                        // MinorUnitScale.
                        tickX = tickX + stepX * GetUnitCount( axis.BaseUnitScale,
                            ToUnitValue(axis.BaseUnitScale,
                            axis.MinorUnitScale, (int)axis.MinorUnit, (int)axis.MinValue, axis.GetChartArea().IsDate1904()), 
                            (int) axis.MinValue, axis.GetChartArea().IsDate1904());
                        tickY = tickY + stepY * GetUnitCount(axis.BaseUnitScale,  
                            ToUnitValue(axis.BaseUnitScale,
                            axis.MinorUnitScale, (int)axis.MinorUnit, (int)axis.MinValue, axis.GetChartArea().IsDate1904()), 
                            (int) axis.MinValue, axis.GetChartArea().IsDate1904());
                        // A minor unit of less than one base unit, or none, adds no units and
                        // would leave the tick where it is: the walk ends after its first tick.
                        if (tickX == start.X && tickY == start.Y)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    bool majorUp = false;
                    bool majorDown = false;
                    // Shallow axis: vertical ticks, with inside and outside chosen by the sign of
                    // elevation as in DrawTickMarks.
                    switch (axis.MajorTickMark)
                    {
                        case TickMarkKind.Cross:
                            majorUp = true;
                            majorDown = true;
                            break;
                        case TickMarkKind.Inside:
                            if (area.Elevation >=  0)
                            {
                                majorUp = true; 
                            }
                            else
                            {
                                majorDown = true; 
                            }
                            break;
                        case TickMarkKind.Outside:
                            if (area.Elevation >=  0)
                            {
                                majorDown = true;
                            }
                            else
                            {
                                majorUp = true; 
                            }
                            break;
                    }

                    PointF start;
                    PointF end;
                    if (!axis.IsPlotOrderReversed)
                    {
                        start = points[0];
                        end = points[1];
                    }
                    else
                    {
                        start = points[1];
                        end = points[0];
                    }

                    float stepX = (end.X - start.X)/numPoints;
                    float stepY = (end.Y - start.Y)/numPoints;
                    if (stepX == 0 && stepY == 0)
                    {
                        return;
                    }

                    // Major ticks on a shallow axis are walked along X, from the start end toward
                    // the end end.
                    float tickX = start.X; float tickY = start.Y;
                    while(start.X <= tickX && tickX <= end.X || start.X >= tickX && tickX >= end.X || System.Math.Round(tickX) == System.Math.Round(start.X) ||
                        System.Math.Round(tickX) == System.Math.Round(end.X))
                    {
                        if(majorUp)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY - axis.GetMajorTickLength(), tickX, tickY);
                        }

                        if(majorDown)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY, tickX, tickY + axis.GetMajorTickLength());
                        }

                        // X and Y advance by the same base-unit count, keeping the tick on the
                        // projected line.
                        tickX = tickX + stepX * GetUnitCount(axis.BaseUnitScale,
                            ToUnitValue(axis.BaseUnitScale,
                            axis.MajorUnitScale, (int)axis.MajorUnit, (int)axis.MinValue, axis.GetChartArea().IsDate1904()),
                            (int) axis.MinValue, axis.GetChartArea().IsDate1904());
                        tickY = tickY + stepY * GetUnitCount(axis.BaseUnitScale,  
                            ToUnitValue(axis.BaseUnitScale,
                            axis.MajorUnitScale, (int)axis.MajorUnit, (int)axis.MinValue, axis.GetChartArea().IsDate1904()), 
                            (int) axis.MinValue, axis.GetChartArea().IsDate1904());
                    }
                    
                    bool minorUp = false;
                    bool minorDown = false;
                    switch (axis.MinorTickMark)
                    {
                        case TickMarkKind.Cross:
                            minorUp = true;
                            minorDown = true;
                            break;
                        case TickMarkKind.Inside:
                            if (area.Elevation >=  0)
                            {
                                minorUp = true; 
                            }
                            else
                            {
                                minorDown = true; 
                            }
                            break;
                        case TickMarkKind.Outside:
                            if (area.Elevation >=  0)
                            {
                                minorDown = true;
                            }
                            else
                            {
                                minorUp = true; 
                            }
                            break;
                    }
                    // Minor ticks again start at the axis start, walked along X.
                    tickX = start.X; tickY = start.Y;
                    while(start.X <= tickX && tickX <= end.X || start.X >= tickX && tickX >= end.X || System.Math.Round(tickX) == System.Math.Round(start.X) ||
                        System.Math.Round(tickX) == System.Math.Round(end.X))
                    {
                        if(minorUp)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY - axis.GetMinorTickLength(), tickX, tickY);
                        }

                        if(minorDown)
                        {
                            axis.GetLineFormat().DrawLine(tickX, tickY, tickX, tickY + axis.GetMinorTickLength());
                        }

                        tickX = tickX + stepX * GetUnitCount(axis.BaseUnitScale,  
                            ToUnitValue(axis.BaseUnitScale,
                            axis.MinorUnitScale, (int)axis.MinorUnit, (int)axis.MinValue, axis.GetChartArea().IsDate1904()), 
                            (int) axis.MinValue, axis.GetChartArea().IsDate1904());
                        tickY = tickY + stepY * GetUnitCount(axis.BaseUnitScale,  
                            ToUnitValue(axis.BaseUnitScale,
                            axis.MinorUnitScale, (int)axis.MinorUnit, (int)axis.MinValue, axis.GetChartArea().IsDate1904()), 
                            (int) axis.MinValue, axis.GetChartArea().IsDate1904());
                        // A minor unit of less than one base unit, or none, adds no units and
                        // would leave the tick where it is: the walk ends after its first tick.
                        if (tickX == start.X && tickY == start.Y)
                        {
                            break;
                        }
                    }
                }

                // A positive offset leads to a second pass on the shifted line; otherwise drawing
                // ends here.
                if (i <= 0)
                {
                    return;
                }

                // i is cleared after the shift so the next check returns.
                points[0].Y = points[0].Y - i;
                points[1].Y = points[1].Y - i;

                i = 0;
            }
        }
    }
}
