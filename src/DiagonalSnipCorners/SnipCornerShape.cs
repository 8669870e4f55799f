/*
 * Builds the outline of a rectangle with diagonal cuts on two or four of its corners, as a shape
 * type built on the engine's shape base. The single override, CreatePath, reads up to two
 * adjustment values from ShapeContext and turns each into a cut length relative to the shorter
 * side of the bounds. From which lengths are nonzero it picks a hexagon, an octagon or a plain
 * rectangle. ShapeContext.PresetType then decides which diagonal pair of corners each length is
 * applied to. When there are no adjustment values at all, a fixed default cut is used instead.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace DiagonalSnipCorners
{
    class SnipCornerShape : EngineCore.ShapeBase
    {
        /// <summary>
        /// Forwards every argument to the base constructor and does nothing else.
        /// </summary>
        internal SnipCornerShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Returns a new closed GraphicsPath on each call; GraphicsPath is disposable, so the
        /// caller holds it from then on. Lengths are not clamped, so the outline only stays a
        /// simple polygon while the cuts on any one edge together fit within that edge.
        /// </summary>
        internal override GraphicsPath CreatePath(RectangleF bounds)
        {
            // Cut lengths are in the same units as bounds, and 0 leaves that pair of corners
            // square.
            float firstSnip = 0;
            float secondSnip = 0;
            GraphicsPath path = new GraphicsPath();
            // corners holds the six-point outlines, and octagon holds the eight-point one.
            PointF[] corners;
            PointF[] octagon;
            // A null adjustment list skips this whole block and falls through to the default cut
            // at the end of the method.
            if (ShapeContext.AdjustmentValues != null)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // The value is read as a fraction of 100000 of the shorter side. For bounds
                    // 200×100 and a value of 25000, the cut is 100 × 25000 / 100000 = 25 units.
                    firstSnip = Math.Min(bounds.Width, bounds.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 100000f;
                    // The second value, when the list holds it, is scaled the same way as the
                    // first; otherwise it stays at no cut.
                    secondSnip = ShapeContext.AdjustmentValues.Values.Count > 1 ? Math.Min(bounds.Width, bounds.Height) * Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 100000f : 0f;
                }
                else
                {
                    // An empty list gives no cuts, which leads to the plain rectangle branch
                    // further down.
                    firstSnip = 0f;
                    secondSnip = 0f;
                }
                // Branches are chosen by exact comparison with 0f, so any nonzero length, however
                // small or negative, counts as a cut.
                if (firstSnip != 0f && secondSnip == 0f)
                {
                    // Only firstSnip is set, so two opposite corners are cut and the outline has
                    // six points.
                    corners = new PointF[6];
                    switch (ShapeContext.PresetType)
                    {
                        // Preset 1 cuts the top-left and bottom-right corners by firstSnip. The
                        // points run clockwise on screen, starting at the end of the top-left cut.
                        case 1:
                            corners[0] = new PointF(firstSnip + bounds.X, bounds.Y);
                            corners[1] = new PointF(bounds.Right, bounds.Y);
                            corners[2] = new PointF(bounds.Right, bounds.Bottom - firstSnip);
                            corners[3] = new PointF(bounds.Right - firstSnip, bounds.Bottom);
                            corners[4] = new PointF(bounds.X, bounds.Bottom);
                            corners[5] = new PointF(bounds.X, firstSnip + bounds.Y);
                            break;
                        // Preset 2 cuts the other diagonal, top-right and bottom-left, starting
                        // from the uncut top-left corner.
                        case 2:
                            corners[0] = new PointF(bounds.X, bounds.Y);
                            corners[1] = new PointF(bounds.Right - firstSnip, bounds.Y);
                            corners[2] = new PointF(bounds.Right, firstSnip + bounds.Y);
                            corners[3] = new PointF(bounds.Right, bounds.Bottom);
                            corners[4] = new PointF(firstSnip + bounds.X, bounds.Bottom);
                            corners[5] = new PointF(bounds.X, bounds.Bottom - firstSnip);
                            break;
                        // This matches case 1. Together with corners[5], corners[0] snips the
                        // top-left corner.
                        case 3:
                            corners[0] = new PointF(firstSnip + bounds.X, bounds.Y);
                            corners[1] = new PointF(bounds.Right, bounds.Y);
                            corners[2] = new PointF(bounds.Right, bounds.Bottom - firstSnip);
                            corners[3] = new PointF(bounds.Right - firstSnip, bounds.Bottom);
                            corners[4] = new PointF(bounds.X, bounds.Bottom);
                            corners[5] = new PointF(bounds.X, firstSnip + bounds.Y);
                            break;
                        // Preset 4 repeats preset 2 point for point.
                        case 4:
                            corners[0] = new PointF(bounds.X, bounds.Y);
                            corners[1] = new PointF(bounds.Right - firstSnip, bounds.Y);
                            corners[2] = new PointF(bounds.Right, firstSnip + bounds.Y);
                            corners[3] = new PointF(bounds.Right, bounds.Bottom);
                            corners[4] = new PointF(firstSnip + bounds.X, bounds.Bottom);
                            corners[5] = new PointF(bounds.X, bounds.Bottom - firstSnip);
                            break;
                    }
                    // Consecutive AddLine calls join into one figure, and the last segment leads
                    // back to the first point. CloseFigure after the branches then marks the
                    // figure closed.
                    path.AddLine(corners[0], corners[1]);
                    path.AddLine(corners[1], corners[2]);
                    path.AddLine(corners[2], corners[3]);
                    path.AddLine(corners[3], corners[4]);
                    path.AddLine(corners[4], corners[5]);
                    path.AddLine(corners[5], corners[0]);
                }
                else if (firstSnip == 0f && secondSnip != 0f)
                {
                    // With only secondSnip set, the diagonals swap compared with the
                    // firstSnip-only branch: presets 1 and 3 cut top-right and bottom-left, and
                    // presets 2 and 4 cut top-left and bottom-right.
                    corners = new PointF[6];
                    switch (ShapeContext.PresetType)
                    {
                        case 1:
                            corners[0] = new PointF(bounds.X, bounds.Y);
                            corners[1] = new PointF(bounds.Right - secondSnip, bounds.Y);
                            corners[2] = new PointF(bounds.Right, secondSnip + bounds.Y);
                            corners[3] = new PointF(bounds.Right, bounds.Bottom);
                            corners[4] = new PointF(secondSnip + bounds.X, bounds.Bottom);
                            corners[5] = new PointF(bounds.X, bounds.Bottom - secondSnip);
                            break;
                        case 2:
                            corners[0] = new PointF(secondSnip + bounds.X, bounds.Y);
                            corners[1] = new PointF(bounds.Right, bounds.Y);
                            corners[2] = new PointF(bounds.Right, bounds.Bottom - secondSnip);
                            corners[3] = new PointF(bounds.Right - secondSnip, bounds.Bottom);
                            corners[4] = new PointF(bounds.X, bounds.Bottom);
                            corners[5] = new PointF(bounds.X, secondSnip + bounds.Y);
                            break;
                        case 3:
                            corners[0] = new PointF(bounds.X, bounds.Y);
                            corners[1] = new PointF(bounds.Right - secondSnip, bounds.Y);
                            corners[2] = new PointF(bounds.Right, secondSnip + bounds.Y);
                            corners[3] = new PointF(bounds.Right, bounds.Bottom);
                            corners[4] = new PointF(secondSnip + bounds.X, bounds.Bottom);
                            corners[5] = new PointF(bounds.X, bounds.Bottom - secondSnip);
                            break;
                        // Preset 4 repeats preset 2 here as well.
                        case 4:
                            corners[0] = new PointF(secondSnip + bounds.X, bounds.Y);
                            corners[1] = new PointF(bounds.Right, bounds.Y);
                            corners[2] = new PointF(bounds.Right, bounds.Bottom - secondSnip);
                            corners[3] = new PointF(bounds.Right - secondSnip, bounds.Bottom);
                            corners[4] = new PointF(bounds.X, bounds.Bottom);
                            corners[5] = new PointF(bounds.X, secondSnip + bounds.Y);
                            break;
                    }
                    path.AddLine(corners[0], corners[1]);
                    path.AddLine(corners[1], corners[2]);
                    path.AddLine(corners[2], corners[3]);
                    path.AddLine(corners[3], corners[4]);
                    path.AddLine(corners[4], corners[5]);
                    path.AddLine(corners[5], corners[0]);
                }
                else if (firstSnip != 0f && secondSnip != 0f)
                {
                    // With both lengths set, all four corners are cut, and each diagonal pair
                    // takes its own length.
                    octagon = new PointF[8];
                    switch (ShapeContext.PresetType)
                    {
                        // Preset 1 applies firstSnip to top-left and bottom-right and secondSnip
                        // to top-right and bottom-left. With bounds (0, 0, 100, 100) and cuts 20
                        // and 10, the top edge runs from (20, 0) to (90, 0).
                        case 1:
                            octagon[0] = new PointF(firstSnip + bounds.X, bounds.Y);
                            octagon[1] = new PointF(bounds.Right - secondSnip, bounds.Y);
                            octagon[2] = new PointF(bounds.Right, secondSnip + bounds.Y);
                            octagon[3] = new PointF(bounds.Right, bounds.Bottom - firstSnip);
                            octagon[4] = new PointF(bounds.Right - firstSnip, bounds.Bottom);
                            octagon[5] = new PointF(secondSnip + bounds.X, bounds.Bottom);
                            octagon[6] = new PointF(bounds.X, bounds.Bottom - secondSnip);
                            octagon[7] = new PointF(bounds.X, firstSnip + bounds.Y);
                            break;
                        // Preset 2 swaps the lengths between the diagonals, so firstSnip now cuts
                        // top-right and bottom-left. The same example gives a top edge from (10,
                        // 0) to (80, 0).
                        case 2:
                            octagon[0] = new PointF(secondSnip + bounds.X, bounds.Y);
                            octagon[1] = new PointF(bounds.Right - firstSnip, bounds.Y);
                            octagon[2] = new PointF(bounds.Right, firstSnip + bounds.Y);
                            octagon[3] = new PointF(bounds.Right, bounds.Bottom - secondSnip);
                            octagon[4] = new PointF(bounds.Right - secondSnip, bounds.Bottom);
                            octagon[5] = new PointF(firstSnip + bounds.X, bounds.Bottom);
                            octagon[6] = new PointF(bounds.X, bounds.Bottom - firstSnip);
                            octagon[7] = new PointF(bounds.X, secondSnip + bounds.Y);
                            break;
                        // For preset 3, the top-left and bottom-right corners use firstSnip. The
                        // top-right and bottom-left corners use secondSnip.
                        case 3:
                            octagon[0] = new PointF(firstSnip + bounds.X, bounds.Y);
                            octagon[1] = new PointF(bounds.Right - secondSnip, bounds.Y);
                            octagon[2] = new PointF(bounds.Right, secondSnip + bounds.Y);
                            octagon[3] = new PointF(bounds.Right, bounds.Bottom - firstSnip);
                            octagon[4] = new PointF(bounds.Right - firstSnip, bounds.Bottom);
                            octagon[5] = new PointF(secondSnip + bounds.X, bounds.Bottom);
                            octagon[6] = new PointF(bounds.X, bounds.Bottom - secondSnip);
                            octagon[7] = new PointF(bounds.X, firstSnip + bounds.Y);
                            break;
                        // Preset 4 repeats preset 2 point for point.
                        case 4:
                            octagon[0] = new PointF(secondSnip + bounds.X, bounds.Y);
                            octagon[1] = new PointF(bounds.Right - firstSnip, bounds.Y);
                            octagon[2] = new PointF(bounds.Right, firstSnip + bounds.Y);
                            octagon[3] = new PointF(bounds.Right, bounds.Bottom - secondSnip);
                            octagon[4] = new PointF(bounds.Right - secondSnip, bounds.Bottom);
                            octagon[5] = new PointF(firstSnip + bounds.X, bounds.Bottom);
                            octagon[6] = new PointF(bounds.X, bounds.Bottom - firstSnip);
                            octagon[7] = new PointF(bounds.X, secondSnip + bounds.Y);
                            break;
                    }
                    // The eight segments go around the outline in the same clockwise order as in
                    // the six-point branches.
                    path.AddLine(octagon[0], octagon[1]);
                    path.AddLine(octagon[1], octagon[2]);
                    path.AddLine(octagon[2], octagon[3]);
                    path.AddLine(octagon[3], octagon[4]);
                    path.AddLine(octagon[4], octagon[5]);
                    path.AddLine(octagon[5], octagon[6]);
                    path.AddLine(octagon[6], octagon[7]);
                    path.AddLine(octagon[7], octagon[0]);
                }
                else
                {
                    // No cut on either diagonal, whether from zero values or an empty list, gives
                    // the bounds rectangle itself.
                    path.AddRectangle(bounds);
                }
                // This runs for every branch in the block, the rectangle included, before the path
                // is returned.
                path.CloseFigure();
                return path;
            }
            // Without adjustment values, a default cut of 16% of the shorter side goes to
            // secondSnip only, so the outline matches the secondSnip-only hexagon. For bounds
            // 200×100 the cut is 16 units.
            secondSnip = Math.Min(bounds.Width, bounds.Height) * 0.16f;
            corners = new PointF[6];
            // For a PresetType outside 1 to 4, no case matches here or in the switches above, and
            // the array keeps its default points at (0, 0).
            switch (ShapeContext.PresetType)
            {
                // Presets 1 and 3 cut the top-right and bottom-left corners.
                case 1:
                    corners[0] = new PointF(bounds.X, bounds.Y);
                    corners[1] = new PointF(bounds.Right - secondSnip, bounds.Y);
                    corners[2] = new PointF(bounds.Right, secondSnip + bounds.Y);
                    corners[3] = new PointF(bounds.Right, bounds.Bottom);
                    corners[4] = new PointF(secondSnip + bounds.X, bounds.Bottom);
                    corners[5] = new PointF(bounds.X, bounds.Bottom - secondSnip);
                    break;
                // Presets 2 and 4 cut the top-left and bottom-right corners.
                case 2:
                    corners[0] = new PointF(secondSnip + bounds.X, bounds.Y);
                    corners[1] = new PointF(bounds.Right, bounds.Y);
                    corners[2] = new PointF(bounds.Right, bounds.Bottom - secondSnip);
                    corners[3] = new PointF(bounds.Right - secondSnip, bounds.Bottom);
                    corners[4] = new PointF(bounds.X, bounds.Bottom);
                    corners[5] = new PointF(bounds.X, secondSnip + bounds.Y);
                    break;
                case 3:
                    corners[0] = new PointF(bounds.X, bounds.Y);
                    corners[1] = new PointF(bounds.Right - secondSnip, bounds.Y);
                    corners[2] = new PointF(bounds.Right, secondSnip + bounds.Y);
                    corners[3] = new PointF(bounds.Right, bounds.Bottom);
                    corners[4] = new PointF(secondSnip + bounds.X, bounds.Bottom);
                    corners[5] = new PointF(bounds.X, bounds.Bottom - secondSnip);
                    break;
                case 4:
                    corners[0] = new PointF(secondSnip + bounds.X, bounds.Y);
                    corners[1] = new PointF(bounds.Right, bounds.Y);
                    corners[2] = new PointF(bounds.Right, bounds.Bottom - secondSnip);
                    corners[3] = new PointF(bounds.Right - secondSnip, bounds.Bottom);
                    corners[4] = new PointF(bounds.X, bounds.Bottom);
                    corners[5] = new PointF(bounds.X, secondSnip + bounds.Y);
                    break;
            }
            path.AddLine(corners[0], corners[1]);
            path.AddLine(corners[1], corners[2]);
            path.AddLine(corners[2], corners[3]);
            path.AddLine(corners[3], corners[4]);
            path.AddLine(corners[4], corners[5]);
            path.AddLine(corners[5], corners[0]);
            // The default path is closed the same way as the paths built from adjustment values.
            path.CloseFigure();
            return path;
        }
    }
}
