/*
 * Builds a cloud outline from eleven elliptical arcs added in turn to one GraphicsPath. Each arc's
 * bounding box is made of fixed fractions of the passed rectangle, offset from rect.X and rect.Y,
 * and its angles are constants. The outline therefore scales and moves with whatever rectangle is
 * passed.
 */
using RenderTargets;
using EngineCore;
using Styling4;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Shapes.Cloud
{
    class CloudShape : ShapeBase
    {
        internal CloudShape(RenderContext context, Single left, Single top, ShapeStyle style) : base(context, left, top, style) 
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            Single x = 0.0f;
            Single y = 0.0f;
            Single width = 0.0f;
            Single height = 0.0f;
            GraphicsPath path = null;

            if (Resources2.FeatureFlags.iew(12380))
            {
            }
            else
            {
                x = rect.X;
                y = rect.Y;
                width = rect.Width;
                height = rect.Height;
                path = new GraphicsPath();

                // For a 200 by 100 rectangle at the origin, this first arc's box starts at (17.6,
                // 9.7) and is 63.6 wide and 44.5 high, sweeping 150 degrees from 165.
                path.AddArc(x + 0.088f * width, y + 0.097f * height, 0.318f * width, 0.445f * height, 165.0f, 150.0f);
                path.AddArc(x + 0.307f * width, y + 0.034f * height, 0.250f * width, 0.371f * height, 210.0f, 103.0f);
                path.AddArc(x + 0.503f * width, y + 0.008f * height, 0.212f * width, 0.329f * height, 180.0f, 133.0f);
                path.AddArc(x + 0.663f * width, y + 0.005f * height, 0.231f * width, 0.190f * height, 195.0f, 192.0f);
            }
            // No new figure is started between arcs, so GraphicsPath joins each arc's end to the
            // next arc's start with a straight line and the arcs form one continuous edge.
            path.AddArc(x + 0.736f * width, y + 0.132f * height, 0.243f * width, 0.329f * height, 283.0f, 127.0f);
            path.AddArc(x + 0.700f * width, y + 0.281f * height, 0.300f * width, 0.426f * height, 322.0f, 122.0f);
            path.AddArc(x + 0.597f * width, y + 0.511f * height, 0.271f * width, 0.374f * height, 300.0f, 182.0f);
            path.AddArc(x + 0.356f * width, y + 0.610f * height, 0.313f * width, 0.392f * height, 000.0f, 165.0f);
            path.AddArc(x + 0.127f * width, y + 0.555f * height, 0.320f * width, 0.392f * height, 54.0f, 101.0f);
            path.AddArc(x + 0.021f * width, y + 0.539f * height, 0.266f * width, 0.297f * height, 87.0f, 135.0f);
            path.AddArc(x + 0.005f * width, y + 0.342f * height, 0.210f * width, 0.268f * height, 80.0f, 179.0f);


            // The path is returned without CloseFigure, so this method does not join the last arc
            // back to the first.
            return path;
        }
    }
}
