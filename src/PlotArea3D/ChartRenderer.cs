/*
 * Sizes and draws the box that frames a 3D chart's plot area. LayoutDataSeries turns the chart's
 * depth, gap and height percentages, its rotation and elevation, and its category and series
 * counts into a width, height and depth that fit the given bounds. It then writes those values and
 * a centred position onto the chart's plot area. DrawSeries3D reads the same plot-area values
 * back, projects the box into eight screen corners, and paints the floor and walls, then
 * gridlines, the floor outline, the border and finally a crossing axis line. Because drawing reads
 * what layout stores, layout has to run first for the drawn box to match the bounds. Both entry
 * points do nothing for 3D pie charts.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using AxisRendering;
using Brushes;
using ChartLayout;
using Charting.Pens;
using ChartEnums;
using ChartAxisModel;
using DateAxisUnits;
using RenderTargets;
using ChartRenderModels;
using AxisLayoutMath;
using AxisKind;
using PathBoundsHelpers;

namespace PlotArea3D
{
    /// <summary>
    /// Holds no state and every member is static. Layout and drawing fold the rotation into 0–45
    /// degrees and derive the 45-degree octant index in the same way, so the box they describe
    /// agrees.
    /// </summary>
    internal struct ChartRenderer
    {
        // 计算三维绘图区的宽、高、深度及位置
        internal static void LayoutDataSeries(ChartModel chart, Rectangle bounds, bool horizontal)
        {
            // Pie charts have no box, and bounds that AxisMath.IsEmpty reports as empty leave
            // nothing to fit into, so the plot area keeps whatever size and position it already
            // had.
            if (IsPie3DType(chart) || AxisMath.IsEmpty(bounds))
            {
                return;
            }

            // Percent settings become fractions: DepthPercent 100 gives 1.0, and GapDepth 150 and
            // GapWidth 150 each give 1.5.
            double depthRatio = chart.DepthPercent / 100d;
            double gapDepth = chart.GapDepth / 100d;
            double gapWidth = chart.GapWidth / 100d;
            int categoryCount;
            int pointCount = chart.GetSeries().GetMaxPointCount();
            int seriesCount = chart.GetSeries().Count;
            // Stacked types put all series into one slot, so they count as a single series; the
            // stacked ratio below ignores the series count anyway.
            bool stacked = IsStackedType(chart.Type);
            if (stacked)
            {
                seriesCount = 1;
            }

            // Edge-to-edge covers area and line types whose category axis does not sit between
            // categories, and only when no data table is shown; the first and last points then lie
            // on the box edges, giving one span fewer than points.
            bool edgeToEdge = IsLineOrAreaType(chart.Type) && !chart.GetCategoryAxis().AxisBetweenCategories && !chart.IsDataTableShown;
            if (chart.GetCategoryAxis().CategoryType == AxisCategoryType.TimeScale)
            {
                // On a time-scale axis the count is the number of base units between MinValue and
                // MaxValue rather than the point count. Between-categories layout needs one more
                // slot, and edge-to-edge is never allowed to fall below 1.
                categoryCount = AxisLabelRenderer.CountTimeUnits(chart.GetCategoryAxis().BaseUnitScale, (int)chart.GetCategoryAxis().MaxValue, (int)chart.GetCategoryAxis().MinValue, chart.GetDateSystem());
                if (!edgeToEdge)
                {
                    categoryCount++;
                }
                else if (categoryCount == 0)
                {
                    categoryCount = 1;
                }
            }
            else
            {
                // Example: 5 points give 4 spans edge-to-edge or 5 slots otherwise; a single
                // edge-to-edge point gives 0, which is raised to 1.
                categoryCount = edgeToEdge ? pointCount - 1 : pointCount;
                if (edgeToEdge && categoryCount == 0)
                {
                    categoryCount = 1;
                }
            }

            // ratio is plot width over plot depth: depth is later set to width / ratio, or to
            // height / ratio for horizontal charts.
            double ratio;
            if (stacked)
            {
                // Stacked: 4 categories at depth 1.0 give ratio 4.
                ratio = categoryCount / depthRatio;
            }
            else if (!IsCategoryBasedType(chart))
            {
                // Types outside the category-based list leave room for series side by side plus
                // gaps. Example: 4 categories, 2 series, GapWidth 1.5, GapDepth 1.5 and depth 1.0
                // give 4 × 3.5 / 2.5 = 5.6.
                ratio = categoryCount * (seriesCount + gapWidth) / (depthRatio + gapDepth * depthRatio);
            }
            else
            {
                // Category-based types give each series its own depth row: 4 categories, 2 series
                // and depth 1.0 give 4 / 2 = 2.
                ratio = categoryCount / (seriesCount * depthRatio);
            }

            // Absolute sine, so a negative elevation reserves the same vertical room here as a
            // positive one.
            double elevationSin = Math.Abs(Math.Sin(chart.Elevation * Math.PI / 180d));
            // Folds the rotation into 0–45 degrees: 20 stays 20, 70 becomes 20, 100 becomes 10.
            // Its sine is the horizontal shift per unit of receding length.
            int angle = chart.Rotation % 90;
            if (angle >= 45)
            {
                angle = 90 - angle;
            }
            double rotationSin = Math.Sin(angle * Math.PI / 180d);
            // Each 45-degree band decides which box side faces the viewer: rotation 0–44 is octant
            // 0, 45–89 octant 1, and 360 gives 8.
            int octant = chart.Rotation / 45;
            // A single-series plain column chart gets two-thirds of the height; both scaling
            // branches below apply this reduction.
            bool fullDepthColumn = chart.GetSeries().Count == 1
                && (chart.Type == ChartType2.Column3D || chart.Type == ChartType2.ConicalColumn3D
                    || chart.Type == ChartType2.CylindricalColumn3D || chart.Type == ChartType2.PyramidColumn3D);

            // With auto scaling the box keeps the aspect ratio of bounds. Two candidate widths are
            // computed, one limited by bounds width and one by bounds height. The candidate with
            // the smaller height wins, so the projected box fits in both directions.
            if (chart.AutoScaling)
            {
                float heightFactor = 1f;
                if (fullDepthColumn)
                {
                    heightFactor = 0.67f;
                }

                double widthA = 0d;
                double widthB = 0d;
                switch (octant)
                {
                    case 1:
                    case 2:
                    case 5:
                    case 6:
                        // Octants 1, 2, 5 and 6 put the depth edge in front and the width
                        // receding. widthA makes depth (width / ratio) plus width × rotation sine
                        // equal bounds width. widthB makes height plus width × elevation sine
                        // equal bounds height.
                        widthA = bounds.Width / (1d / ratio + rotationSin);
                        widthB = bounds.Height * bounds.Width / (bounds.Width * elevationSin + bounds.Height);
                        break;
                    case 0:
                    case 3:
                    case 4:
                    case 7:
                    case 8:
                        if (!horizontal)
                        {
                            // Vertical charts in the other octants: widthA makes width plus depth
                            // × rotation sine equal bounds width, and widthB makes height plus
                            // depth × elevation sine equal bounds height.
                            widthA = bounds.Width / (1d + rotationSin / ratio);
                            widthB = bounds.Height * bounds.Width / (bounds.Width * elevationSin / ratio + bounds.Height);
                        }
                        else
                        {
                            // Horizontal charts take depth from height (height / ratio), so both
                            // limits are written with that depth.
                            widthA = bounds.Width * bounds.Width / (bounds.Height * rotationSin / ratio + bounds.Width);
                            widthB = bounds.Width / (1d + elevationSin / ratio);
                        }
                        break;
                }

                // Heights follow the bounds aspect. Example: bounds 400×300, ratio 2, rotation 20,
                // elevation 15, vertical: widthA ≈ 341.6 and widthB ≈ 341.1, so the width becomes
                // 341.1 and the height ≈ 255.8.
                double heightA = widthA * bounds.Height / bounds.Width;
                double heightB = widthB * bounds.Height / bounds.Width;
                if (heightA < heightB)
                {
                    chart.GetPlotArea().SetWidth((float)widthA);
                    chart.GetPlotArea().SetHeight((float)heightA);
                }
                else
                {
                    chart.GetPlotArea().SetWidth((float)widthB);
                    chart.GetPlotArea().SetHeight((float)heightB);
                }
                // The two-thirds factor shrinks only the height, after the width is fixed; a
                // horizontal depth below is then taken from this reduced height.
                chart.GetPlotArea().SetHeight(chart.GetPlotArea().GetHeight() * heightFactor);
            }
            else
            {
                // Without auto scaling, HeightPercent fixes the proportion instead of the bounds
                // aspect. Vertical charts use height = width × heightRatio, and horizontal charts
                // use height = width / heightRatio.
                double heightRatio = chart.HeightPercent / 100d;
                if (fullDepthColumn)
                {
                    heightRatio *= 0.67f;
                }

                double widthA = 0d;
                double widthB = 0d;
                switch (octant)
                {
                    case 1:
                    case 2:
                    case 5:
                    case 6:
                        widthA = bounds.Width / (1d / ratio + rotationSin);
                        // In these octants, widthB makes height (width × heightRatio) plus width ×
                        // elevation sine equal bounds height.
                        widthB = bounds.Height / (elevationSin + heightRatio);
                        break;
                    case 0:
                    case 3:
                    case 4:
                    case 7:
                    case 8:
                        if (!horizontal)
                        {
                            widthA = bounds.Width / (1d + rotationSin / ratio);
                            // Example with bounds 400×300, ratio 2, rotation 20, elevation 15 and
                            // HeightPercent 100: widthA ≈ 341.6 and widthB ≈ 265.6, so B wins and
                            // the box is 265.6 by 265.6.
                            widthB = bounds.Height / (heightRatio + elevationSin / ratio);
                        }
                        else
                        {
                            // Horizontal: height is width / heightRatio and depth is height /
                            // ratio, so the same two limits are rewritten in those terms.
                            widthA = bounds.Width / (1d + rotationSin / ratio / heightRatio);
                            widthB = bounds.Height * heightRatio / (1d + elevationSin / ratio);
                        }
                        break;
                }

                double heightA;
                double heightB;
                if (!horizontal)
                {
                    heightA = widthA * heightRatio;
                    heightB = widthB * heightRatio;
                }
                else
                {
                    heightA = widthA / heightRatio;
                    heightB = widthB / heightRatio;
                }

                // The smaller height belongs to the candidate that respects both the width and the
                // height limit.
                if (heightA < heightB)
                {
                    chart.GetPlotArea().SetWidth((float)widthA);
                    chart.GetPlotArea().SetHeight((float)heightA);
                }
                else
                {
                    chart.GetPlotArea().SetWidth((float)widthB);
                    chart.GetPlotArea().SetHeight((float)heightB);
                }
            }

            // Depth follows the chosen size: 341.1 / 2 ≈ 170.6 in the auto-scaling example.
            chart.GetPlotArea().SetDepth(!horizontal ? (float)(chart.GetPlotArea().GetWidth() / ratio) : (float)(chart.GetPlotArea().GetHeight() / ratio));
            // Centres the box horizontally in bounds; X is its left edge.
            chart.GetPlotArea().SetX(bounds.X + (bounds.Width - chart.GetPlotArea().GetWidth()) / 2f);
            // Y is the bottom edge of the front face, centred vertically. With bounds Y 0, height
            // 300 and plot height 255.8, Y = 300 − 22.1 = 277.9.
            chart.GetPlotArea().SetY(bounds.Y + bounds.Height - (bounds.Height - chart.GetPlotArea().GetHeight()) / 2f);
        }

        /// <summary>
        /// Covers the stacked and 100% stacked bar, column, cone, cylinder and pyramid types. The
        /// stacked area types are not listed, so LayoutDataSeries keeps their series count.
        /// </summary>
        private static bool IsStackedType(ChartType2 type)
        {
            switch (type)
            {
                case ChartType2.Bar3DStacked:
                case ChartType2.Bar3D100PercentStacked:
                case ChartType2.Column3DStacked:
                case ChartType2.Column3D100PercentStacked:
                case ChartType2.ConeStacked:
                case ChartType2.Cone100PercentStacked:
                case ChartType2.ConicalBarStacked:
                case ChartType2.ConicalBar100PercentStacked:
                case ChartType2.CylinderStacked:
                case ChartType2.Cylinder100PercentStacked:
                case ChartType2.CylindricalBarStacked:
                case ChartType2.CylindricalBar100PercentStacked:
                case ChartType2.PyramidStacked:
                case ChartType2.Pyramid100PercentStacked:
                case ChartType2.PyramidBarStacked:
                case ChartType2.PyramidBar100PercentStacked:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Types that can run edge to edge in LayoutDataSeries: the three area types and Line3D.
        /// </summary>
        private static bool IsLineOrAreaType(ChartType2 type)
        {
            switch (type)
            {
                case ChartType2.Area3D:
                case ChartType2.Area3DStacked:
                case ChartType2.Area3D100PercentStacked:
                case ChartType2.Line3D:
                    return true;
                default:
                    return false;
            }
        }

        // 绘制三维绘图区的背景墙、底面、网格线和边框
        internal static void DrawSeries3D(RenderContext context, ChartModel chart, bool horizontal)
        {
            // Nothing is drawn for 3D pies or when the walls are hidden; this also skips the
            // crossing axis line at the end.
            if (IsPie3DType(chart) || chart.GetWalls().IsHidden())
            {
                return;
            }

            // The box is projected around the plot-area centre stored by LayoutDataSeries, using
            // the same rotation fold and octant.
            PointF center = new PointF(chart.GetPlotArea().GetCenterX(), chart.GetPlotArea().GetCenterY());
            int angle = chart.Rotation % 90;
            if (angle >= 45)
            {
                angle = 90 - angle;
            }
            int octant = chart.Rotation / 45;

            // In octants 1, 2, 5 and 6 the depth edge faces the viewer and the width recedes, so
            // the two are swapped, matching the width limits in LayoutDataSeries.
            float faceWidth;
            float faceDepth;
            switch (octant)
            {
                case 0:
                case 3:
                case 4:
                case 7:
                case 8:
                    faceWidth = chart.GetPlotArea().GetWidth();
                    faceDepth = chart.GetPlotArea().GetDepth();
                    break;
                default:
                    faceWidth = chart.GetPlotArea().GetDepth();
                    faceDepth = chart.GetPlotArea().GetWidth();
                    break;
            }

            // The receding edge shifts sideways by depth × sine of the folded rotation and
            // vertically by depth × sine of the elevation. Depth 150, rotation 20 and elevation 15
            // give about 51.3 and 38.8. The elevation keeps its sign here.
            float shiftX = faceDepth * (float)Math.Sin(angle * Math.PI / 180d);
            float shiftY = faceDepth * (float)Math.Sin(chart.Elevation * Math.PI / 180d);
            // Corners 0–3 form the floor quad and corners 4–7 are the same points raised by the
            // plot height. Each octant case places the floor corners so that the quad spans
            // faceWidth + shiftX by shiftY around center.
            PointF[] corners = new PointF[8];
            switch (octant)
            {
                case 1:
                    corners[0].X = center.X - (faceWidth + shiftX) / 2f;
                    corners[1].X = corners[0].X + shiftX;
                    corners[2].X = corners[1].X + faceWidth;
                    corners[3].X = corners[0].X + faceWidth;
                    corners[0].Y = center.Y - shiftY / 2f;
                    corners[1].Y = corners[0].Y + shiftY;
                    corners[2].Y = corners[1].Y;
                    corners[3].Y = corners[0].Y;
                    break;
                case 2:
                    corners[1].X = center.X - (faceWidth + shiftX) / 2f;
                    corners[0].X = corners[1].X + shiftX;
                    corners[2].X = corners[1].X + faceWidth;
                    corners[3].X = corners[0].X + faceWidth;
                    corners[0].Y = center.Y - shiftY / 2f;
                    corners[1].Y = corners[0].Y + shiftY;
                    corners[2].Y = corners[1].Y;
                    corners[3].Y = corners[0].Y;
                    break;
                case 3:
                    corners[1].X = center.X - (faceWidth + shiftX) / 2f;
                    corners[0].X = corners[1].X + faceWidth;
                    corners[2].X = corners[1].X + shiftX;
                    corners[3].X = corners[2].X + faceWidth;
                    corners[0].Y = center.Y - shiftY / 2f;
                    corners[1].Y = corners[0].Y;
                    corners[2].Y = corners[1].Y + shiftY;
                    corners[3].Y = corners[2].Y;
                    break;
                case 4:
                    corners[0].X = center.X + (faceWidth + shiftX) / 2f;
                    corners[1].X = corners[0].X - faceWidth;
                    corners[2].X = corners[1].X - shiftX;
                    corners[3].X = corners[2].X + faceWidth;
                    corners[0].Y = center.Y - shiftY / 2f;
                    corners[1].Y = corners[0].Y;
                    corners[2].Y = corners[1].Y + shiftY;
                    corners[3].Y = corners[2].Y;
                    break;
                case 5:
                    corners[0].X = center.X + (faceWidth + shiftX) / 2f;
                    corners[1].X = corners[0].X - shiftX;
                    corners[2].X = corners[1].X - faceWidth;
                    corners[3].X = corners[0].X - faceWidth;
                    corners[0].Y = center.Y + shiftY / 2f;
                    corners[1].Y = corners[0].Y - shiftY;
                    corners[2].Y = corners[1].Y;
                    corners[3].Y = corners[0].Y;
                    break;
                case 6:
                    corners[1].X = center.X + (faceWidth + shiftX) / 2f;
                    corners[0].X = corners[1].X - shiftX;
                    corners[2].X = corners[1].X - faceWidth;
                    corners[3].X = corners[0].X - faceWidth;
                    corners[0].Y = center.Y + shiftY / 2f;
                    corners[1].Y = corners[0].Y - shiftY;
                    corners[2].Y = corners[1].Y;
                    corners[3].Y = corners[0].Y;
                    break;
                case 7:
                    corners[1].X = center.X + (faceWidth + shiftX) / 2f;
                    corners[0].X = corners[1].X - faceWidth;
                    corners[2].X = corners[1].X - shiftX;
                    corners[3].X = corners[2].X - faceWidth;
                    corners[0].Y = center.Y + shiftY / 2f;
                    corners[1].Y = corners[0].Y;
                    corners[2].Y = corners[1].Y - shiftY;
                    corners[3].Y = corners[2].Y;
                    break;
                case 0:
                case 8:
                    // Octant 0, and 360 degrees as 8: corner 0 is front-left and corner 1
                    // front-right, while corners 2 and 3 form the back edge, moved shiftX right
                    // and shiftY up. With faceWidth 300 and the shifts above, corner 0 sits 175.65
                    // left of centre.
                    corners[0].X = center.X - (faceWidth + shiftX) / 2f;
                    corners[1].X = corners[0].X + faceWidth;
                    corners[2].X = corners[1].X + shiftX;
                    corners[3].X = corners[0].X + shiftX;
                    corners[0].Y = center.Y + shiftY / 2f;
                    corners[1].Y = corners[0].Y;
                    corners[2].Y = corners[1].Y - shiftY;
                    corners[3].Y = corners[2].Y;
                    break;
            }

            // Screen Y grows downward, so subtracting the plot height lifts the top corners above
            // the floor.
            for (int i = 0; i < 4; i++)
            {
                corners[i + 4].X = corners[i].X;
                corners[i + 4].Y = corners[i].Y - chart.GetPlotArea().GetHeight();
            }

            // Horizontal charts treat the 0-3-7-4 face as the floor and fill it at zero elevation
            // too; the vertical branch needs elevation above zero.
            if (horizontal)
            {
                if (chart.Elevation >= 0)
                {
                    PointF[] floor = { corners[0], corners[3], corners[7], corners[4] };
                    using (Brush brush = BrushFactory.CreateFillBrush(chart.GetFloor().GetFill(), GetPolygonBounds(floor)))
                    {
                        context.FillPolygon(brush, floor);
                    }
                }

                // Each fill builds its brush from that polygon's own bounding box and disposes it
                // right after filling.
                PointF[] front = { corners[0], corners[1], corners[2], corners[3] };
                using (Brush brush = BrushFactory.CreateFillBrush(chart.GetPlotArea().GetFill(), GetPolygonBounds(front)))
                {
                    context.FillPolygon(brush, front);
                }

                PointF[] side = { corners[2], corners[3], corners[7], corners[6] };
                using (Brush brush = BrushFactory.CreateFillBrush(chart.GetPlotArea().GetFill(), GetPolygonBounds(side)))
                {
                    context.FillPolygon(brush, side);
                }

                // Gridlines come after the wall fills so the fills do not cover them. In each
                // six-point wall, points 0 to 1 give the axis direction, and every line runs
                // through shifted copies of points 0, 2 and 4. The second array walks the same
                // wall from the other end for a reversed axis.
                DrawAxisWall(context, chart.GetValueAxis(),
                    new[] { corners[0], corners[1], corners[3], corners[2], corners[7], corners[6] },
                    new[] { corners[1], corners[0], corners[2], corners[3], corners[6], corners[7] });
                DrawAxisWall(context, chart.GetCategoryAxis(),
                    new[] { corners[0], corners[4], corners[3], corners[7], corners[2], corners[6] },
                    new[] { corners[4], corners[0], corners[7], corners[3], corners[6], corners[2] });
                // The floor outline and then the border go last, so they lie over the fills and
                // gridlines.
                DrawFloorOutline(context, chart, corners, horizontal);

                using (Pen pen = PenRenderer.CreatePen(chart.GetPlotArea().GetBorder()))
                {
                    context.DrawLine(pen, corners[0], corners[1]);
                    context.DrawLine(pen, corners[1], corners[2]);
                    context.DrawLine(pen, corners[2], corners[3]);
                    context.DrawLine(pen, corners[0], corners[3]);
                    context.DrawLine(pen, corners[2], corners[6]);
                    context.DrawLine(pen, corners[6], corners[7]);
                    context.DrawLine(pen, corners[7], corners[3]);
                }
            }
            else
            {
                // Vertical charts fill the floor quad 0-1-2-3 only for positive elevation.
                if (chart.Elevation > 0)
                {
                    PointF[] floor = { corners[0], corners[1], corners[2], corners[3] };
                    using (Brush brush = BrushFactory.CreateFillBrush(chart.GetFloor().GetFill(), GetPolygonBounds(floor)))
                    {
                        context.FillPolygon(brush, floor);
                    }
                }

                // One border pen serves whichever octant case runs and is disposed after its edges
                // are drawn.
                using (Pen pen = PenRenderer.CreatePen(chart.GetPlotArea().GetBorder()))
                {
                    // Octants are handled in pairs: each pair fills two walls and draws value,
                    // category and series-axis gridlines with corner orders suited to that view.
                    switch (octant)
                    {
                        case 2:
                        case 3:
                        {
                            PointF[] first = { corners[0], corners[3], corners[7], corners[4] };
                            using (Brush brush = BrushFactory.CreateFillBrush(chart.GetPlotArea().GetFill(), GetPolygonBounds(first)))
                            {
                                context.FillPolygon(brush, first);
                            }

                            PointF[] second = { corners[0], corners[1], corners[5], corners[4] };
                            using (Brush brush = BrushFactory.CreateFillBrush(chart.GetPlotArea().GetFill(), GetPolygonBounds(second)))
                            {
                                context.FillPolygon(brush, second);
                            }

                            DrawAxisWall(context, chart.GetValueAxis(),
                                new[] { corners[1], corners[5], corners[0], corners[4], corners[3], corners[7] },
                                new[] { corners[5], corners[1], corners[4], corners[0], corners[7], corners[3] });
                            DrawAxisWall(context, chart.GetCategoryAxis(),
                                new[] { corners[3], corners[2], corners[0], corners[1], corners[4], corners[5] },
                                new[] { corners[2], corners[3], corners[1], corners[0], corners[5], corners[4] });
                            DrawAxisWall(context, chart.GetSeriesAxis(),
                                new[] { corners[1], corners[2], corners[0], corners[3], corners[4], corners[7] },
                                new[] { corners[2], corners[1], corners[3], corners[0], corners[7], corners[4] });
                            DrawFloorOutline(context, chart, corners, horizontal);

                            // Border edges are the vertical edges of the two filled walls, plus
                            // their floor and top edges: 0-4, 3-7 and 1-5 upright, 0-3 and 0-1 on
                            // the floor, 7-4 and 4-5 on top.
                            context.DrawLine(pen, corners[0], corners[4]);
                            context.DrawLine(pen, corners[3], corners[7]);
                            context.DrawLine(pen, corners[1], corners[5]);
                            context.DrawLine(pen, corners[0], corners[3]);
                            context.DrawLine(pen, corners[0], corners[1]);
                            context.DrawLine(pen, corners[7], corners[4]);
                            context.DrawLine(pen, corners[4], corners[5]);
                            break;
                        }
                        case 4:
                        case 5:
                        {
                            PointF[] first = { corners[0], corners[1], corners[5], corners[4] };
                            using (Brush brush = BrushFactory.CreateFillBrush(chart.GetPlotArea().GetFill(), GetPolygonBounds(first)))
                            {
                                context.FillPolygon(brush, first);
                            }

                            PointF[] second = { corners[1], corners[2], corners[6], corners[5] };
                            using (Brush brush = BrushFactory.CreateFillBrush(chart.GetPlotArea().GetFill(), GetPolygonBounds(second)))
                            {
                                context.FillPolygon(brush, second);
                            }

                            DrawAxisWall(context, chart.GetValueAxis(),
                                new[] { corners[0], corners[4], corners[1], corners[5], corners[2], corners[6] },
                                new[] { corners[4], corners[0], corners[5], corners[1], corners[6], corners[2] });
                            DrawAxisWall(context, chart.GetCategoryAxis(),
                                new[] { corners[3], corners[2], corners[0], corners[1], corners[4], corners[5] },
                                new[] { corners[2], corners[3], corners[1], corners[0], corners[5], corners[4] });
                            DrawAxisWall(context, chart.GetSeriesAxis(),
                                new[] { corners[3], corners[0], corners[2], corners[1], corners[6], corners[5] },
                                new[] { corners[0], corners[3], corners[1], corners[2], corners[5], corners[6] });
                            DrawFloorOutline(context, chart, corners, horizontal);

                            context.DrawLine(pen, corners[0], corners[4]);
                            context.DrawLine(pen, corners[1], corners[5]);
                            context.DrawLine(pen, corners[2], corners[6]);
                            context.DrawLine(pen, corners[0], corners[1]);
                            context.DrawLine(pen, corners[1], corners[2]);
                            context.DrawLine(pen, corners[4], corners[5]);
                            context.DrawLine(pen, corners[5], corners[6]);
                            break;
                        }
                        case 6:
                        case 7:
                        {
                            PointF[] first = { corners[1], corners[2], corners[6], corners[5] };
                            using (Brush brush = BrushFactory.CreateFillBrush(chart.GetPlotArea().GetFill(), GetPolygonBounds(first)))
                            {
                                context.FillPolygon(brush, first);
                            }

                            PointF[] second = { corners[2], corners[3], corners[7], corners[6] };
                            using (Brush brush = BrushFactory.CreateFillBrush(chart.GetPlotArea().GetFill(), GetPolygonBounds(second)))
                            {
                                context.FillPolygon(brush, second);
                            }

                            DrawAxisWall(context, chart.GetValueAxis(),
                                new[] { corners[3], corners[7], corners[2], corners[6], corners[1], corners[5] },
                                new[] { corners[7], corners[3], corners[6], corners[2], corners[5], corners[1] });
                            DrawAxisWall(context, chart.GetCategoryAxis(),
                                new[] { corners[0], corners[1], corners[3], corners[2], corners[7], corners[6] },
                                new[] { corners[1], corners[0], corners[2], corners[3], corners[6], corners[7] });
                            DrawAxisWall(context, chart.GetSeriesAxis(),
                                new[] { corners[3], corners[0], corners[2], corners[1], corners[6], corners[5] },
                                new[] { corners[0], corners[3], corners[1], corners[2], corners[5], corners[6] });
                            DrawFloorOutline(context, chart, corners, horizontal);

                            context.DrawLine(pen, corners[3], corners[7]);
                            context.DrawLine(pen, corners[1], corners[5]);
                            context.DrawLine(pen, corners[2], corners[6]);
                            context.DrawLine(pen, corners[2], corners[3]);
                            context.DrawLine(pen, corners[1], corners[2]);
                            context.DrawLine(pen, corners[6], corners[7]);
                            context.DrawLine(pen, corners[5], corners[6]);
                            break;
                        }
                        case 0:
                        case 1:
                        case 8:
                        {
                            // This case sizes each brush from a GraphicsPath through
                            // PathBounds.GetBounds rather than GetPolygonBounds.
                            PointF[] back = { corners[0], corners[3], corners[7], corners[4] };
                            GraphicsPath backPath = new GraphicsPath();
                            backPath.AddPolygon(back);
                            using (Brush brush = BrushFactory.CreateFillBrush(chart.GetPlotArea().GetFill(), PathBounds.GetBounds(backPath)))
                            {
                                context.FillPolygon(brush, back);
                            }

                            PointF[] side = { corners[2], corners[3], corners[7], corners[6] };
                            GraphicsPath sidePath = new GraphicsPath();
                            sidePath.AddPolygon(side);
                            using (Brush brush = BrushFactory.CreateFillBrush(chart.GetPlotArea().GetFill(), PathBounds.GetBounds(sidePath)))
                            {
                                context.FillPolygon(brush, side);
                            }

                            DrawAxisWall(context, chart.GetValueAxis(),
                                new[] { corners[0], corners[4], corners[3], corners[7], corners[2], corners[6] },
                                new[] { corners[4], corners[0], corners[7], corners[3], corners[6], corners[2] });
                            DrawAxisWall(context, chart.GetCategoryAxis(),
                                new[] { corners[0], corners[1], corners[3], corners[2], corners[7], corners[6] },
                                new[] { corners[1], corners[0], corners[2], corners[3], corners[6], corners[7] });
                            DrawAxisWall(context, chart.GetSeriesAxis(),
                                new[] { corners[1], corners[2], corners[0], corners[3], corners[4], corners[7] },
                                new[] { corners[2], corners[1], corners[3], corners[0], corners[7], corners[4] });
                            DrawFloorOutline(context, chart, corners, horizontal);

                            context.DrawLine(pen, corners[0], corners[4]);
                            context.DrawLine(pen, corners[3], corners[7]);
                            context.DrawLine(pen, corners[2], corners[6]);
                            context.DrawLine(pen, corners[0], corners[3]);
                            context.DrawLine(pen, corners[3], corners[2]);
                            context.DrawLine(pen, corners[7], corners[4]);
                            context.DrawLine(pen, corners[7], corners[6]);
                            break;
                        }
                    }
                }
            }

            // A non-zero offset moves the category axis line to the value at which the value axis
            // is crossed. It is measured from wall corner 2, upward for vertical charts and
            // rightward for horizontal ones.
            int crossOffset = GetCrossOffset(chart.GetValueAxis(), horizontal);
            if (crossOffset != 0)
            {
                PointF[] wallCorners = ChartLayoutEngine.GetWallCorners(chart);
                if (horizontal)
                {
                    // Horizontal: a vertical line crossOffset pixels right of wall corner 2,
                    // spanning the plot height; the early return skips the vertical case.
                    PenRenderer.DrawLine(context, wallCorners[2].X + crossOffset, wallCorners[2].Y, wallCorners[2].X + crossOffset, wallCorners[2].Y - chart.GetPlotArea().GetHeight(), chart.GetCategoryAxis().GetAxisLine());
                    return;
                }
                // Vertical: a line from wall corner 2 to wall corner 3, both raised by
                // crossOffset.
                PenRenderer.DrawLine(context, wallCorners[2].X, wallCorners[2].Y - crossOffset, wallCorners[3].X, wallCorners[3].Y - crossOffset, chart.GetCategoryAxis().GetAxisLine());
            }
        }

        /// <summary>
        /// Uses the reversed corner order when the axis plots in reverse, so gridline offsets are
        /// measured from the opposite end of the wall.
        /// </summary>
        private static void DrawAxisWall(RenderContext context, Axis2 axis, PointF[] wall, PointF[] reversedWall)
        {
            DrawWallGridlines(context, axis, axis.IsPlotOrderReversed ? reversedWall : wall);
        }

        /// <summary>
        /// Outlines only for positive elevation, though the pen is created and disposed either way.
        /// Horizontal charts outline 0-3-7-4 and vertical ones 0-1-2-3, matching the floor fills.
        /// </summary>
        private static void DrawFloorOutline(RenderContext context, ChartModel chart, PointF[] corners, bool horizontal)
        {
            using (Pen pen = PenRenderer.CreatePen(chart.GetFloor().GetBorder()))
            {
                if (chart.Elevation > 0)
                {
                    if (horizontal)
                    {
                        context.DrawLine(pen, corners[0], corners[3]);
                        context.DrawLine(pen, corners[3], corners[7]);
                        context.DrawLine(pen, corners[7], corners[4]);
                        context.DrawLine(pen, corners[4], corners[0]);
                    }
                    else
                    {
                        context.DrawLine(pen, corners[0], corners[1]);
                        context.DrawLine(pen, corners[1], corners[2]);
                        context.DrawLine(pen, corners[2], corners[3]);
                        context.DrawLine(pen, corners[3], corners[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Gridline positions are linear in axis value between wall[0], which stands for min, and
        /// wall[1], which stands for max. Logarithmic axes first pass max, min and both units
        /// through AxisMath.ToLogScale.
        /// </summary>
        private static void DrawWallGridlines(RenderContext context, Axis2 axis, PointF[] wall)
        {
            ChartModel chart = axis.GetChart();
            DateAxisUnit baseUnit = axis.BaseUnitScale;
            double max = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MaxValue) : axis.MaxValue;
            double min = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MinValue) : axis.MinValue;
            double major = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MajorUnit) : axis.MajorUnit;
            double minor = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MinorUnit) : axis.MinorUnit;
            // Only a category axis of time-scale type counts in date units; every other axis uses
            // plain value differences.
            bool timeScale = axis.GetAxisType() == Resources2.AxisType.Category && axis.CategoryType == AxisCategoryType.TimeScale;

            // A time scale spans the number of base units plus one; otherwise the span is max −
            // min. With min 0 and max 100 on a wall 300 px wide, stepX is 3 px per unit.
            double range = timeScale
                ? AxisLabelRenderer.CountTimeUnits(baseUnit, (int)max, (int)min, chart.GetDateSystem()) + 1
                : max - min;
            double stepX = (wall[1].X - wall[0].X) / range;
            double stepY = (wall[1].Y - wall[0].Y) / range;

            if (axis.GetMajorGridlines().IsVisible() && major > 0d)
            {
                // The first major line sits one unit above min, so none is drawn at min itself,
                // and the loop ends after the last value not above max. With min 0, max 100 and
                // major 20, lines fall at 20, 40, 60, 80 and 100, which is 60, 120 … 300 px along
                // the wall.
                double value = timeScale
                    ? AxisLabelRenderer.AddTimeUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)major, (int)min, chart.GetDateSystem())
                    : min + major;
                // start, middle and end are rewritten on every pass; each is the matching wall
                // point shifted by the same offset along the axis direction.
                PointF start = PointHelper.Copy(wall[0]);
                PointF middle = PointHelper.Copy(wall[2]);
                PointF end = PointHelper.Copy(wall[4]);
                while (value <= max)
                {
                    double offset = timeScale
                        ? AxisLabelRenderer.CountTimeUnits(baseUnit, (int)value, (int)min, chart.GetDateSystem())
                        : value - min;
                    start.X = wall[0].X + (float)(stepX * offset);
                    start.Y = wall[0].Y + (float)(stepY * offset);
                    middle.X = wall[2].X + (float)(stepX * offset);
                    middle.Y = wall[2].Y + (float)(stepY * offset);
                    end.X = wall[4].X + (float)(stepX * offset);
                    end.Y = wall[4].Y + (float)(stepY * offset);
                    // Each gridline is two segments that meet at the shifted wall[2], so it runs
                    // across two faces.
                    PenRenderer.DrawLineBetween(context, start, middle, axis.GetMajorGridlines());
                    PenRenderer.DrawLineBetween(context, middle, end, axis.GetMajorGridlines());
                    value = timeScale
                        ? AxisLabelRenderer.AddTimeUnits(axis.BaseUnitScale, axis.MajorUnitScale, (int)major, (int)value, chart.GetDateSystem())
                        : value + major;
                }
            }

            if (axis.GetMinorGridlines().IsVisible() && minor > 0d)
            {
                // The minor pass repeats the major one with MinorUnitScale. The time-scale step
                // takes MinorUnit straight from the axis, while the visibility check and the
                // non-time step use the converted minor value.
                double value = timeScale
                    ? AxisLabelRenderer.AddTimeUnits(axis.BaseUnitScale, axis.MinorUnitScale, (int)axis.MinorUnit, (int)min, chart.GetDateSystem())
                    : min + minor;
                PointF start = PointHelper.Copy(wall[0]);
                PointF middle = PointHelper.Copy(wall[2]);
                PointF end = PointHelper.Copy(wall[4]);
                while (value <= max)
                {
                    double offset = timeScale
                        ? AxisLabelRenderer.CountTimeUnits(baseUnit, (int)value, (int)min, chart.GetDateSystem())
                        : value - min;
                    start.X = wall[0].X + (float)(stepX * offset);
                    start.Y = wall[0].Y + (float)(stepY * offset);
                    middle.X = wall[2].X + (float)(stepX * offset);
                    middle.Y = wall[2].Y + (float)(stepY * offset);
                    end.X = wall[4].X + (float)(stepX * offset);
                    end.Y = wall[4].Y + (float)(stepY * offset);
                    PenRenderer.DrawLineBetween(context, start, middle, axis.GetMinorGridlines());
                    PenRenderer.DrawLineBetween(context, middle, end, axis.GetMinorGridlines());
                    value = timeScale
                        ? AxisLabelRenderer.AddTimeUnits(axis.BaseUnitScale, axis.MinorUnitScale, (int)axis.MinorUnit, (int)value, chart.GetDateSystem())
                        : value + minor;
                }
            }
        }

        /// <summary>
        /// Turns CrossAt into a pixel distance along the plot height, or along the width for
        /// horizontal charts. The result is truncated to int.
        /// </summary>
        private static int GetCrossOffset(Axis2 axis, bool horizontal)
        {
            ChartModel chart = axis.GetChart();
            double cross = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.CrossAt) : axis.CrossAt;
            double max = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MaxValue) : axis.MaxValue;
            double min = axis.IsLogarithmic ? AxisMath.ToLogScale(axis.MinValue) : axis.MinValue;
            // Reversed axes measure from max instead of min. Example: min 0, max 100, CrossAt 25
            // and height 200 give 50 normally and 150 when reversed.
            if (axis.IsPlotOrderReversed)
            {
                cross = max - cross;
            }
            else
            {
                cross -= min;
            }

            float size = chart.GetPlotArea().GetHeight();
            if (horizontal)
            {
                size = chart.GetPlotArea().GetWidth();
            }
            // A crossing within a pixel of the measuring end truncates to 0, and DrawSeries3D then
            // draws no crossing line.
            return (int)(cross / (max - min) * size);
        }

        /// <summary>
        /// Both plain and exploded 3D pies are skipped by layout and drawing.
        /// </summary>
        private static bool IsPie3DType(ChartModel chart)
        {
            return chart.Type == ChartType2.Pie3D || chart.Type == ChartType2.Pie3DExploded;
        }

        /// <summary>
        /// In LayoutDataSeries these types get ratio = categories / (series × depth); other
        /// non-stacked types use the gap-width formula.
        /// </summary>
        internal static bool IsCategoryBasedType(ChartModel chart)
        {
            switch (chart.Type)
            {
                case ChartType2.Area3D:
                case ChartType2.Column3D:
                case ChartType2.ConicalColumn3D:
                case ChartType2.CylindricalColumn3D:
                case ChartType2.Line3D:
                case ChartType2.PyramidColumn3D:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Bounding box for a fill brush. Minima start at int.MaxValue and maxima at 0, and the
        /// result is truncated to whole numbers: X from 10.7 to 50.2 gives X 10 and width 39.
        /// </summary>
        private static RectangleF GetPolygonBounds(PointF[] points)
        {
            float minY = int.MaxValue;
            float maxY = 0f;
            float minX = int.MaxValue;
            float maxX = 0f;
            foreach (PointF point in points)
            {
                if (point.X < minX) minX = point.X;
                if (point.X > maxX) maxX = point.X;
                if (point.Y < minY) minY = point.Y;
                if (point.Y > maxY) maxY = point.Y;
            }
            return new RectangleF((int)minX, (int)minY, (int)(maxX - minX), (int)(maxY - minY));
        }
    }
}
