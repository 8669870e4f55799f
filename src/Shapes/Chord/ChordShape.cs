/*
 * Builds a closed chord outline: an elliptical arc whose two ends are joined by a straight line.
 * CreatePath reads the start and end angles from ShapeContext.AdjustmentValues, or falls back to
 * 38 and 270 degrees when that list is null or empty. The ellipse takes its size from the passed
 * rectangle but its position from the shape's Left and Top.
 */
using RenderTargets;
using EngineCore;
using Styling4;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Shapes.Chord
{
    class ChordShape : ShapeBase
    {
        internal ChordShape(RenderContext context, Single left, Single top, ShapeStyle style) : base(context, left, top, style) 
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override GraphicsPath CreatePath(RectangleF rect)
        {
            Single pointX = 0.0f;
            Single pointY = 0.0f;
            Single width = 0.0f;
            Single height = 0.0f;
            GraphicsPath path = null;
            Single startAngle = 0.0f;
            Single endAngle = 0.0f;

            if (Resources2.FeatureFlags.iew(12376))
            {
            }
            else
            {
                pointX = Left;
                pointY = Top;
                width = rect.Width;
                height = rect.Height;
                path = new GraphicsPath();

                if (ShapeContext.AdjustmentValues != null)
                    if (ShapeContext.AdjustmentValues.Values.Count > 0)
                    {
                        // Adjustment angles are stored in 60000ths of a degree, e.g. 2280000 gives
                        // 38 degrees; a list holding one value keeps the default end angle.
                        startAngle = Convert.ToSingle(ShapeContext.AdjustmentValues.Values[0]) / 60000;
                        endAngle = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToSingle(ShapeContext.AdjustmentValues.Values[1]) / 60000 : 270.0f;
                    }
                    else
                    {
                        startAngle = 38.0f;
                        endAngle = 270.0f;
                    }
                else
                {
                    startAngle = 38.0f;
                    endAngle = 270.0f;
                }
            }

            // The sweep is end minus start, so the defaults give 270 - 38 = 232 degrees; an end
            // angle below the start gives a negative sweep, which is drawn the other way round.
            path.AddArc(pointX, pointY, width, height, startAngle, endAngle - startAngle);
            // Closing the figure adds the straight chord from the arc's end back to its start.
            path.CloseFigure();

            return path;
        }
    }
}
