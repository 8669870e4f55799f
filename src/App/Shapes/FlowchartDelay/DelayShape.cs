/*
 * Builds a closed outline with one flat end and one rounded end from the bounds argument: presets
 * 1 and 2 put the flat side on the left and a half-ellipse on the right, and presets 3 and 4
 * mirror it. Other preset values leave the path without segments.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using RenderTargets;
namespace App.Shapes.FlowchartDelay
{
    class DelayShape : ShapeBase
    {
        internal DelayShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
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
                    GraphicsPath.AddLine(left, top, left + 0.5f * width, top);
                    // Sweeping from 270 through 0 to 90 degrees traces the right half of the
                    // full-bounds ellipse, from its top middle down to its bottom middle, where
                    // the bottom edge starts.
                    GraphicsPath.AddArc(left, top, width, height, 270, 180);
                    GraphicsPath.AddLine(left + width / 2, top + height, left, top + height);
                    GraphicsPath.AddLine(left, top + height, left, top);
                    break;
                case 3:
                case 4:
                    // Sweeping from 90 through 180 to 270 traces the left half of the ellipse,
                    // from bottom middle up to top middle, where the top edge starts.
                    GraphicsPath.AddArc(left, top, width, height, 90, 180);
                    GraphicsPath.AddLine(left + width / 2, top, left + width, top);
                    GraphicsPath.AddLine(left + width, top, left + width, top + height);
                    GraphicsPath.AddLine(left + width, top + height, left + width / 2, top + height);
                    break;
            }
            GraphicsPath.CloseFigure();
            return GraphicsPath;
        }
    }
}
