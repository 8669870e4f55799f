/*
 * Builds the closed outline of a bent arrow. A thick shaft rises from the bottom-left and curves
 * over the top through a quarter arc at each upper corner. It ends in a downward-pointing head on
 * the right, and the inner edge then curves back to the shaft. Dimensions are fixed fractions of
 * the bounds, so the outline scales with the rectangle it is given.
 */
namespace ShapeRendering.Wave
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Styling4;
    using RenderTargets;

    internal class WaveBorderShape : EngineCore.ShapeBase
    {
        internal override GraphicsPath BuildOutline(RectangleF bounds)
        {
            float left = 0f, top = 0f, width = 0f, height = 0f;
            float shaftWidth = 0f, shaftHeight = 0f, headWidth = 0f, headHeight = 0f, radiusX = 0f, radiusY = 0f, tipY = 0f;
            // When this flag check passes, every measure below stays zero.
            if (!Resources2.FeatureFlags.iew(11920))
            {
                left = bounds.X;
                top = bounds.Y;
                width = bounds.Width;
                height = bounds.Height;

                // For a 100 by 100 box at the origin, the shaft is 28 wide and 26 high, the head
                // is 28 by 28, the outer radii are 40 and 36, and the tip is at y 66.
                shaftWidth = width * (float)0.28;
                shaftHeight = height * (float)0.26;
                headWidth = width * (float)0.28;
                headHeight = height * (float)0.28;
                radiusX = width * (float)0.4;
                radiusY = height * (float)0.36;
                tipY = height * (float)0.66;
                // headWidth is zero only when the width is zero. In that case the shaft width
                // falls back to a quarter of the line width and the head height is zeroed.
                if (headWidth == 0)
                {
                    shaftWidth = RenderContext.GetLine().GetWidth() / 4f;
                    headHeight = 0;
                }
            }

            GraphicsPath path = new GraphicsPath();
            // In the example, headOverhang is 14 and rightArcX is 46, so the right outer arc spans
            // x 6 to 86, and the inner radii are 12 and 10.
            float headOverhang = headWidth - shaftWidth / 2;
            float rightArcX = left + (width - radiusX - headOverhang);
            float innerRadiusX = radiusX - shaftWidth;
            float innerRadiusY = radiusY - shaftHeight;

            path.AddArc(left, top, radiusX * 2, radiusY * 2, 180, 90);

            // PartialPolyTop
            path.AddLine(left + radiusX, top, rightArcX, top);

            path.AddArc(rightArcX - radiusX, top, 2 * radiusX, 2 * radiusY, 270, 90);

            // PartialPolyRightTop
            path.AddLine(left + (width - headOverhang), top + radiusY, left + (width - headOverhang), top + (tipY - headHeight));

            // In the example, the head runs out to (100,38), down to the tip at (72,66), up to
            // (44,38) and back in to (58,38).
            path.AddLine(left + (width - headOverhang), top + (tipY - headHeight), left + width, top + (tipY - headHeight));
            path.AddLine(left + width, top + (tipY - headHeight), left + (width - headWidth), top + (tipY));
            path.AddLine(left + (width - headWidth), top + tipY, left + width - 2 * headWidth, top + (tipY - headHeight));
            path.AddLine(left + width - 2 * headWidth, top + (tipY - headHeight), left + (width - 2 * headWidth) + headOverhang, top + (tipY - headHeight));

            // Both inner arcs sweep negatively, so the path follows the inner edge back toward the
            // left, from (58,36) to (28,36) in the example.
            path.AddArc(rightArcX - innerRadiusX, top + shaftHeight, 2 * innerRadiusX, 2 * innerRadiusY, 0.0F, -90);
            path.AddArc(left + shaftWidth, top + shaftHeight, 2 * innerRadiusX, 2 * innerRadiusY, 270, -90);

            // PartialPolyLeftTop
            path.AddLine(left + shaftWidth, top + radiusY, left + shaftWidth, top + height);

            // CloseFigure then joins (0,36) back to the start of the first arc, which completes
            // the left edge.
            path.AddLine(left + shaftWidth, top + height, left, top + height);

            path.AddLine(left, top + height, left, top + radiusY);

            path.CloseFigure();
            return path;
        }
    }
}
