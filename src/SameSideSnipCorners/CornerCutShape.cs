#pragma warning disable 1591
using EngineCore;
using Styling4;

namespace SameSideSnipCorners
{
    /// <summary>
    /// Outline of a rectangle with one or both pairs of same-side corners cut at 45 degrees.
    /// PresetType picks which edge each cut applies to: in presets 1 and 4 firstCut trims the top
    /// corners and secondCut the bottom ones; in presets 2 and 3 the roles swap.
    /// </summary>
    internal class CornerCutShape : ShapeBase
    {
        internal CornerCutShape(RenderTargets.RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Builds a closed outline inside bounds. Points run clockwise in screen coordinates from
        /// the top edge, so every branch yields the same winding. A PresetType outside 1 to 4
        /// leaves the point arrays at their default of (0,0).
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath BuildPath(System.Drawing.RectangleF bounds)
        {
            // Both cuts are lengths in the same units as bounds, measured along each edge from the
            // corner.
            float firstCut = default, secondCut = default;

            // Only one of the two arrays is filled, depending on whether one corner pair or both
            // are cut. The path is returned to the caller, who owns it and its disposal.
            System.Drawing.PointF[] sixPoints = new System.Drawing.PointF[6]; System.Drawing.PointF[] eightPoints = new System.Drawing.PointF[8]; System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // With no adjustment values at all, the shape falls back to a default top or bottom
            // cut instead of a plain rectangle.
            if (ShapeContext.AdjustmentValues != null)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Adjustment values are fractions of the shorter side in units of 1/100000.
                    // For a 200 by 100 box and a value of 16667, the cut is 100 * 16667 / 100000 =
                    // about 16.7. A cut above half the shorter side makes the two cut points on
                    // one edge pass each other, so the outline folds over itself.
                    firstCut = (System.Math.Min(bounds.Width, bounds.Height) * System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f);
                    // The second value scales the other corner pair the same way, also against the
                    // shorter side, so both cuts stay square on wide and tall boxes alike.
                    secondCut = ShapeContext.AdjustmentValues.Values.Count > 1 ? (System.Math.Min(bounds.Width, bounds.Height) * System.Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f) : 0f;
                }
                else
                {
                    // An empty value list means neither pair is cut, which ends in the plain
                    // rectangle further down.
                    firstCut = 0f;
                    secondCut = 0f;
                }

                // Exactly one cut set gives a hexagon. The zero tests are exact float comparisons,
                // so only a stored value of exactly zero turns a pair off.
                if ((firstCut != 0) && (secondCut == 0))
                {
                    switch (ShapeContext.PresetType)
                    {
                        // Presets 1 and 4 put firstCut on the top corners, starting at the top
                        // edge just right of the top-left cut.
                        case 1:
                            sixPoints[0] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Y);
                            sixPoints[1] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Y);
                            sixPoints[2] = new System.Drawing.PointF(bounds.Right, firstCut + bounds.Y);
                            sixPoints[3] = new System.Drawing.PointF(bounds.Right, bounds.Bottom);
                            sixPoints[4] = new System.Drawing.PointF(bounds.X, bounds.Bottom);
                            sixPoints[5] = new System.Drawing.PointF(bounds.X, firstCut + bounds.Y);
                            break;
                        // Presets 2 and 3 put firstCut on the bottom corners and keep the top
                        // corners square.
                        case 2:
                            sixPoints[0] = new System.Drawing.PointF(bounds.X, bounds.Y);
                            sixPoints[1] = new System.Drawing.PointF(bounds.Right, bounds.Y);
                            sixPoints[2] = new System.Drawing.PointF(bounds.Right, bounds.Bottom - firstCut);
                            sixPoints[3] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Bottom);
                            sixPoints[4] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Bottom);
                            sixPoints[5] = new System.Drawing.PointF(bounds.X, bounds.Bottom - firstCut);
                            break;
                        case 3:
                            sixPoints[0] = new System.Drawing.PointF(bounds.X, bounds.Y);
                            sixPoints[1] = new System.Drawing.PointF(bounds.Right, bounds.Y);
                            sixPoints[2] = new System.Drawing.PointF(bounds.Right, bounds.Bottom - firstCut);
                            sixPoints[3] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Bottom);
                            sixPoints[4] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Bottom);
                            sixPoints[5] = new System.Drawing.PointF(bounds.X, bounds.Bottom - firstCut);
                            break;
                        case 4:
                            sixPoints[0] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Y);
                            sixPoints[1] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Y);
                            sixPoints[2] = new System.Drawing.PointF(bounds.Right, firstCut + bounds.Y);
                            sixPoints[3] = new System.Drawing.PointF(bounds.Right, bounds.Bottom);
                            sixPoints[4] = new System.Drawing.PointF(bounds.X, bounds.Bottom);
                            sixPoints[5] = new System.Drawing.PointF(bounds.X, firstCut + bounds.Y);
                            break;
                    }

                    // Each segment starts where the previous one ends, so the six lines form one
                    // connected figure. The last line returns to the first point before
                    // CloseFigure runs.
                    path.AddLine(sixPoints[0], sixPoints[1]);
                    path.AddLine(sixPoints[1], sixPoints[2]);
                    path.AddLine(sixPoints[2], sixPoints[3]);
                    path.AddLine(sixPoints[3], sixPoints[4]);
                    path.AddLine(sixPoints[4], sixPoints[5]);
                    path.AddLine(sixPoints[5], sixPoints[0]);
                }
                else if ((firstCut == 0) && (secondCut != 0))
                {
                    switch (ShapeContext.PresetType)
                    {
                        // In presets 1 and 4 secondCut cuts the bottom corners.
                        case 1:
                            sixPoints[0] = new System.Drawing.PointF(bounds.X, bounds.Y);
                            sixPoints[1] = new System.Drawing.PointF(bounds.Right, bounds.Y);
                            sixPoints[2] = new System.Drawing.PointF(bounds.Right, bounds.Bottom - secondCut);
                            sixPoints[3] = new System.Drawing.PointF(bounds.Right - secondCut, bounds.Bottom);
                            sixPoints[4] = new System.Drawing.PointF(secondCut + bounds.X, bounds.Bottom);
                            sixPoints[5] = new System.Drawing.PointF(bounds.X, bounds.Bottom - secondCut);
                            break;
                        // In presets 2 and 3 secondCut cuts the top corners.
                        case 2:
                            sixPoints[0] = new System.Drawing.PointF(secondCut + bounds.X, bounds.Y);
                            sixPoints[1] = new System.Drawing.PointF(bounds.Right - secondCut, bounds.Y);
                            sixPoints[2] = new System.Drawing.PointF(bounds.Right, secondCut + bounds.Y);
                            sixPoints[3] = new System.Drawing.PointF(bounds.Right, bounds.Bottom);
                            sixPoints[4] = new System.Drawing.PointF(bounds.X, bounds.Bottom);
                            sixPoints[5] = new System.Drawing.PointF(bounds.X, secondCut + bounds.Y);
                            break;
                        case 3:
                            sixPoints[0] = new System.Drawing.PointF(secondCut + bounds.X, bounds.Y);
                            sixPoints[1] = new System.Drawing.PointF(bounds.Right - secondCut, bounds.Y);
                            sixPoints[2] = new System.Drawing.PointF(bounds.Right, secondCut + bounds.Y);
                            sixPoints[3] = new System.Drawing.PointF(bounds.Right, bounds.Bottom);
                            sixPoints[4] = new System.Drawing.PointF(bounds.X, bounds.Bottom);
                            sixPoints[5] = new System.Drawing.PointF(bounds.X, secondCut + bounds.Y);
                            break;
                        case 4:
                            sixPoints[0] = new System.Drawing.PointF(bounds.X, bounds.Y);
                            sixPoints[1] = new System.Drawing.PointF(bounds.Right, bounds.Y);
                            sixPoints[2] = new System.Drawing.PointF(bounds.Right, bounds.Bottom - secondCut);
                            sixPoints[3] = new System.Drawing.PointF(bounds.Right - secondCut, bounds.Bottom);
                            sixPoints[4] = new System.Drawing.PointF(secondCut + bounds.X, bounds.Bottom);
                            sixPoints[5] = new System.Drawing.PointF(bounds.X, bounds.Bottom - secondCut);
                            break;
                    }

                    path.AddLine(sixPoints[0], sixPoints[1]);
                    path.AddLine(sixPoints[1], sixPoints[2]);
                    path.AddLine(sixPoints[2], sixPoints[3]);
                    path.AddLine(sixPoints[3], sixPoints[4]);
                    path.AddLine(sixPoints[4], sixPoints[5]);
                    path.AddLine(sixPoints[5], sixPoints[0]);
                }
                else if (!((firstCut == 0) && (secondCut == 0)))
                {
                    switch (ShapeContext.PresetType)
                    {
                        // Octagon. In presets 1 and 4 firstCut is on top and secondCut on the
                        // bottom, the same edges each value uses alone.
                        case 1:
                            eightPoints[0] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Y);
                            eightPoints[1] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Y);
                            eightPoints[2] = new System.Drawing.PointF(bounds.Right, firstCut + bounds.Y);
                            eightPoints[3] = new System.Drawing.PointF(bounds.Right, bounds.Bottom - secondCut);
                            eightPoints[4] = new System.Drawing.PointF(bounds.Right - secondCut, bounds.Bottom);
                            eightPoints[5] = new System.Drawing.PointF(secondCut + bounds.X, bounds.Bottom);
                            eightPoints[6] = new System.Drawing.PointF(bounds.X, bounds.Bottom - secondCut);
                            eightPoints[7] = new System.Drawing.PointF(bounds.X, firstCut + bounds.Y);
                            break;
                        // In presets 2 and 3 secondCut goes on top and firstCut on the bottom,
                        // matching their single-cut placement for these presets.
                        case 2:
                            eightPoints[0] = new System.Drawing.PointF(secondCut + bounds.X, bounds.Y);
                            eightPoints[1] = new System.Drawing.PointF(bounds.Right - secondCut, bounds.Y);
                            eightPoints[2] = new System.Drawing.PointF(bounds.Right, secondCut + bounds.Y);
                            eightPoints[3] = new System.Drawing.PointF(bounds.Right, bounds.Bottom - firstCut);
                            eightPoints[4] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Bottom);
                            eightPoints[5] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Bottom);
                            eightPoints[6] = new System.Drawing.PointF(bounds.X, bounds.Bottom - firstCut);
                            eightPoints[7] = new System.Drawing.PointF(bounds.X, secondCut + bounds.Y);
                            break;
                        case 3:
                            eightPoints[0] = new System.Drawing.PointF(secondCut + bounds.X, bounds.Y);
                            eightPoints[1] = new System.Drawing.PointF(bounds.Right - secondCut, bounds.Y);
                            eightPoints[2] = new System.Drawing.PointF(bounds.Right, secondCut + bounds.Y);
                            eightPoints[3] = new System.Drawing.PointF(bounds.Right, bounds.Bottom - firstCut);
                            eightPoints[4] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Bottom);
                            eightPoints[5] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Bottom);
                            eightPoints[6] = new System.Drawing.PointF(bounds.X, bounds.Bottom - firstCut);
                            eightPoints[7] = new System.Drawing.PointF(bounds.X, secondCut + bounds.Y);
                            break;
                        case 4:
                            eightPoints[0] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Y);
                            eightPoints[1] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Y);
                            eightPoints[2] = new System.Drawing.PointF(bounds.Right, firstCut + bounds.Y);
                            eightPoints[3] = new System.Drawing.PointF(bounds.Right, bounds.Bottom - secondCut);
                            eightPoints[4] = new System.Drawing.PointF(bounds.Right - secondCut, bounds.Bottom);
                            eightPoints[5] = new System.Drawing.PointF(secondCut + bounds.X, bounds.Bottom);
                            eightPoints[6] = new System.Drawing.PointF(bounds.X, bounds.Bottom - secondCut);
                            eightPoints[7] = new System.Drawing.PointF(bounds.X, firstCut + bounds.Y);
                            break;
                    }

                    // Eight segments around the outline. Keep this order in step with the point
                    // order above, or the edges will cross.
                    path.AddLine(eightPoints[0], eightPoints[1]);
                    path.AddLine(eightPoints[1], eightPoints[2]);
                    path.AddLine(eightPoints[2], eightPoints[3]);
                    path.AddLine(eightPoints[3], eightPoints[4]);
                    path.AddLine(eightPoints[4], eightPoints[5]);
                    path.AddLine(eightPoints[5], eightPoints[6]);
                    path.AddLine(eightPoints[6], eightPoints[7]);
                    path.AddLine(eightPoints[7], eightPoints[0]);
                }
                else
                {
                    // Both cuts are exactly zero, so no corner is trimmed and the bounds are added
                    // as-is.
                    path.AddRectangle(bounds);
                }
            }
            else
            {
                // Default cut when no adjustment values exist: 16% of the shorter side, for
                // example 16 for a 300 by 100 box. Only one corner pair is cut, top for presets 1
                // and 4 and bottom for presets 2 and 3.
                firstCut = (System.Math.Min(bounds.Width, bounds.Height) * 0.16f);
                switch (ShapeContext.PresetType)
                {
                    case 1:
                        sixPoints[0] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Y);
                        sixPoints[1] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Y);
                        sixPoints[2] = new System.Drawing.PointF(bounds.Right, firstCut + bounds.Y);
                        sixPoints[3] = new System.Drawing.PointF(bounds.Right, bounds.Bottom);
                        sixPoints[4] = new System.Drawing.PointF(bounds.X, bounds.Bottom);
                        sixPoints[5] = new System.Drawing.PointF(bounds.X, firstCut + bounds.Y);
                        break;
                    case 2:
                        sixPoints[0] = new System.Drawing.PointF(bounds.X, bounds.Y);
                        sixPoints[1] = new System.Drawing.PointF(bounds.Right, bounds.Y);
                        sixPoints[2] = new System.Drawing.PointF(bounds.Right, bounds.Bottom - firstCut);
                        sixPoints[3] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Bottom);
                        sixPoints[4] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Bottom);
                        sixPoints[5] = new System.Drawing.PointF(bounds.X, bounds.Bottom - firstCut);
                        break;
                    case 3:
                        sixPoints[0] = new System.Drawing.PointF(bounds.X, bounds.Y);
                        sixPoints[1] = new System.Drawing.PointF(bounds.Right, bounds.Y);
                        sixPoints[2] = new System.Drawing.PointF(bounds.Right, bounds.Bottom - firstCut);
                        sixPoints[3] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Bottom);
                        sixPoints[4] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Bottom);
                        sixPoints[5] = new System.Drawing.PointF(bounds.X, bounds.Bottom - firstCut);
                        break;
                    case 4:
                        sixPoints[0] = new System.Drawing.PointF(firstCut + bounds.X, bounds.Y);
                        sixPoints[1] = new System.Drawing.PointF(bounds.Right - firstCut, bounds.Y);
                        sixPoints[2] = new System.Drawing.PointF(bounds.Right, firstCut + bounds.Y);
                        sixPoints[3] = new System.Drawing.PointF(bounds.Right, bounds.Bottom);
                        sixPoints[4] = new System.Drawing.PointF(bounds.X, bounds.Bottom);
                        sixPoints[5] = new System.Drawing.PointF(bounds.X, firstCut + bounds.Y);
                        break;
                }

                // The same six-segment walk as the adjusted hexagon, so default and adjusted
                // shapes share winding and start point.
                path.AddLine(sixPoints[0], sixPoints[1]);
                path.AddLine(sixPoints[1], sixPoints[2]);
                path.AddLine(sixPoints[2], sixPoints[3]);
                path.AddLine(sixPoints[3], sixPoints[4]);
                path.AddLine(sixPoints[4], sixPoints[5]);
                path.AddLine(sixPoints[5], sixPoints[0]);
            }

            // Marks the current figure closed for fills and joins, so the final corner is mitred
            // instead of left as an open end.
            path.CloseFigure();
            return path;
        }
    }
}
