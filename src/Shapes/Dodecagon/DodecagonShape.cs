/*
 * Builds a twelve-sided outline inside the bounding box, with two vertices on each side of the box
 * and one across each corner. The vertices are joined clockwise from the top edge into a single
 * closed figure.
 */
using System.Drawing;

namespace Shapes.Dodecagon
{
    internal class DodecagonShape : EngineCore.ShapeBase
    {
        
        internal DodecagonShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : 
                base(context, left, top, style)
        {
        }

        
        /// <summary>
        /// As with the diamond, only bounds' size is read; left and top come from Left and
        /// Top.
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            System.Drawing.Drawing2D.GraphicsPath path = default;
            float left = 0;
            float top = 0;
            float width = 0;
            float height = 0;
            System.Drawing.PointF[] points = default;
            path = new System.Drawing.Drawing2D.GraphicsPath();
            left = Left;
            top = Top;
            width = bounds.Width;
            height = bounds.Height;
            // Each vertex is a fixed fraction of the width and height: side vertices sit at 0.37
            // and 0.63 along an edge, and corner vertices at 0.14 or 0.86 on both axes.
            points = new System.Drawing.PointF[12];
            // For a 100 by 50 box at Left 0, Top 0, points[0] is (37,0), points[2] is (86,7) and
            // points[3] is (100,18.5).
            points[0] = new System.Drawing.PointF(left + 0.37F * width, top);
            points[1] = new System.Drawing.PointF(left + 0.63F * width, top);
            points[2] = new System.Drawing.PointF(left + 0.86F * width, top + 0.14F * height);
            points[3] = new System.Drawing.PointF(left + width, top + 0.37F * height);
            points[4] = new System.Drawing.PointF(left + width, top + 0.63F * height);
            points[5] = new System.Drawing.PointF(left + 0.86F * width, top + 0.86F * height);
            points[6] = new System.Drawing.PointF(left + 0.63F * width, top + height);
            points[7] = new System.Drawing.PointF(left + 0.37F * width, top + height);
            points[8] = new System.Drawing.PointF(left + 0.14F * width, top + 0.86F * height);
            points[9] = new System.Drawing.PointF(left, top + 0.63F * height);
            points[10] = new System.Drawing.PointF(left, top + 0.37F * height);
            points[11] = new System.Drawing.PointF(left + 0.14F * width, top + 0.14F * height);
            // The twelve segments follow the array order, and the last one joins points[11] back
            // to points[0], so the path forms one closed figure.
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.AddLine(points[3], points[4]);
            path.AddLine(points[4], points[5]);
            path.AddLine(points[5], points[6]);
            path.AddLine(points[6], points[7]);
            path.AddLine(points[7], points[8]);
            path.AddLine(points[8], points[9]);
            path.AddLine(points[9], points[10]);
            path.AddLine(points[10], points[11]);
            path.AddLine(points[11], points[0]);
            path.CloseFigure();
            return path;
        }
    }
}
