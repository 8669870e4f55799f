/*
 * Builds a closed outline in the bounds with one end a half-ellipse one third of the width wide
 * and the other end a point at mid-height, joined by straight top and bottom edges. Presets 1 and
 * 2 put the rounded end on the right and presets 3 and 4 put it on the left. Other preset values
 * leave the path without segments.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
namespace App.Shapes.FlowchartDisplay
{
    class DisplayShape : ShapeBase
    {
        internal DisplayShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
        }
        internal override GraphicsPath BuildPath(RectangleF bounds)
        {
            float left = bounds.X, top = bounds.Y, width = bounds.Width, height = bounds.Height;
            GraphicsPath GraphicsPath = new GraphicsPath();
            switch (ShapeContext.PresetType)
            {
                case 1:
                case 2:
                    // Example: width 300 puts this arc's ellipse from left+200 to left+300.
                    // Sweeping from 270 through 0 to 90 traces its right half and ends at the
                    // bottom point (left+250, top+height), where the bottom edge starts.
                    GraphicsPath.AddArc(left + 2f * width / 3, top, width / 3f, height, 270, 180);
                    GraphicsPath.AddLine(left + 5f * width / 6, top + height, left + width / 6, top + height);
                    // This line and the next form the pointed left end, meeting at (left, top +
                    // height/2).
                    GraphicsPath.AddLine(left + width / 6, top + height, left, top + height / 2);
                    GraphicsPath.AddLine(left, top + height / 2, left + width / 6, top);
                    GraphicsPath.AddLine(left + width / 6, top, left + 5f * width / 6, top);
                    break;
                case 3:
                case 4:
                    // Sweeping from 90 through 180 to 270 traces the left half of the ellipse in
                    // the left third, from bottom middle up to (left + width/6, top).
                    GraphicsPath.AddArc(left, top, width / 3, height, 90, 180);
                    GraphicsPath.AddLine(left + width / 6, top, left + 5 * width / 6, top);
                    GraphicsPath.AddLine(left + 5 * width / 6, top, left + width, top + height / 2);
                    GraphicsPath.AddLine(left + width, top + height / 2, left + 5 * width / 6, top + height);
                    GraphicsPath.AddLine(left + 5 * width / 6, top + height, left + width / 6, top + height);
                    break;
            }
            GraphicsPath.CloseFigure();
            return GraphicsPath;
        }
    }
}
