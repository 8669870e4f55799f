/*
 * Builds a closed four-sided path in which one edge is a cubic Bezier wave and the other three are
 * straight. Style.PresetType picks the wavy edge: Left and LeftOrRight wave the bottom, Right and
 * Both wave the top, and each pair is a left-to-right mirror of the other. Each point lies at the
 * left edge, right edge or horizontal middle, at a fraction of the height; any other value adds no
 * segments.
 */
using RenderTargets;
using Styling4;
using System.Drawing.Drawing2D;
using System.Drawing;
using ShapeKind;
using EngineCore;

namespace Shapes.Wave
{
    class WaveShape : ShapeBase
    {
        internal WaveShape(RenderContext context, float width, float height, ShapeStyle style) : base(context, width, height, style)
        {
        }

        internal override GraphicsPath CreatePath(RectangleF rectangleF)
        {
            var gp = new GraphicsPath();

            // The array only stores the four corner points that the line and curve calls reuse;
            // both control points always sit at the horizontal middle.
            PointF[] shape = new PointF[4];
            PointF controlPointForGlow1, controlPointForGlow2;

            switch (Style.PresetType)
            {
                // The right side ends at 0.8 of the height and the left side at 0.93, and the
                // bottom curve is drawn from right to left.
                case AlignmentType.Left:
                    shape[0] = new PointF(rectangleF.X, rectangleF.Y);
                    shape[1] = new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y);
                    shape[2] = new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + 0.8f * rectangleF.Height);
                    shape[3] = new PointF(rectangleF.X, rectangleF.Y + 0.93f * rectangleF.Height);

                    controlPointForGlow1 = new PointF(rectangleF.X + rectangleF.Width / 2, rectangleF.Y + rectangleF.Height * 1.13f);
                    controlPointForGlow2 = new PointF(rectangleF.X + rectangleF.Width / 2, rectangleF.Y + 0.8f * rectangleF.Height);

                    gp.AddLine(shape[0], shape[1]);
                    gp.AddLine(shape[1], shape[2]);
                    // Control points at 0.8 and 1.13 of the height pull the curve downward; for a
                    // height of 100, its t=0.5 point is 100·(0.8·0.125 + 0.8·0.375 + 1.13·0.375 +
                    // 0.93·0.125) = 94, at the horizontal middle.
                    gp.AddBezier(shape[2], controlPointForGlow2, controlPointForGlow1, shape[3]);
                    gp.AddLine(shape[3], shape[0]);
                    break;
                case AlignmentType.Right:
                    shape[0] = new PointF(rectangleF.X, rectangleF.Y + rectangleF.Height * 0.07f);
                    shape[1] = new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + rectangleF.Height * 0.2f);
                    shape[2] = new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + rectangleF.Height);
                    shape[3] = new PointF(rectangleF.X, rectangleF.Y + rectangleF.Height);

                    // One control point lies 0.13 of the height above the rectangle, lifting the
                    // top curve, which runs from 0.07 on the left to 0.2 on the right.
                    controlPointForGlow1 = new PointF(rectangleF.X + rectangleF.Width / 2, rectangleF.Y - rectangleF.Height * 0.13f);
                    controlPointForGlow2 = new PointF(rectangleF.X + rectangleF.Width / 2, rectangleF.Y + 0.2f * rectangleF.Height);

                    gp.AddBezier(shape[0], controlPointForGlow1, controlPointForGlow2, shape[1]);
                    gp.AddLine(shape[1], shape[2]);
                    gp.AddLine(shape[2], shape[3]);
                    gp.AddLine(shape[3], shape[0]);
                    break;
                case AlignmentType.Both:
                    // This is an exact horizontal mirror of Right, drawn left to right, so the
                    // same control points appear in reverse order.
                    shape[0] = new System.Drawing.PointF(rectangleF.X, rectangleF.Y + rectangleF.Height * 0.2f);
                    shape[1] = new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + rectangleF.Height * 0.07f);
                    shape[2] = new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + rectangleF.Height);
                    shape[3] = new PointF(rectangleF.X, rectangleF.Y + rectangleF.Height);

                    controlPointForGlow1 = new PointF(rectangleF.X + rectangleF.Width / 2, rectangleF.Y - rectangleF.Height * 0.13f);
                    controlPointForGlow2 = new PointF(rectangleF.X + rectangleF.Width / 2, rectangleF.Y + 0.2f * rectangleF.Height);

                    gp.AddBezier(shape[0], controlPointForGlow2, controlPointForGlow1, shape[1]);
                    gp.AddLine(shape[1], shape[2]);
                    gp.AddLine(shape[2], shape[3]);
                    gp.AddLine(shape[3], shape[0]);
                    break;
                case AlignmentType.LeftOrRight:
                    // This is an exact horizontal mirror of Left: 0.8 on the left and 0.93 on the
                    // right, with the control points reversed to match.
                    shape[0] = new PointF(rectangleF.X, rectangleF.Y);
                    shape[1] = new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y);
                    shape[2] = new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + 0.93f * rectangleF.Height);
                    shape[3] = new PointF(rectangleF.X, rectangleF.Y + 0.8f * rectangleF.Height);

                    controlPointForGlow1 = new PointF(rectangleF.X + rectangleF.Width / 2, rectangleF.Y + rectangleF.Height * 1.13f);
                    controlPointForGlow2 = new PointF(rectangleF.X + rectangleF.Width / 2, rectangleF.Y + 0.8f * rectangleF.Height);

                    gp.AddLine(shape[0], shape[1]);
                    gp.AddLine(shape[1], shape[2]);
                    gp.AddBezier(shape[2], controlPointForGlow1, controlPointForGlow2, shape[3]);
                    gp.AddLine(shape[3], shape[0]);
                    break;
            }
            gp.CloseFigure();
            return gp;
        }
    }
}
