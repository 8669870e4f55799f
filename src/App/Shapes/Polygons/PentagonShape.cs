/*
 * CreatePath lists five vertices clockwise on screen, each list beginning on the top edge, and
 * adds them as one polygon to a fresh GraphicsPath. The diagonal cut spans a fifth of each side
 * meeting at the removed corner.
 */
namespace App.Shapes.Polygons
{
    /// <summary>
    /// Rectangle with one corner cut off; RenderContext.PresetType picks which corner, from 1 to 4.
    /// </summary>
    internal class PentagonShape : EngineCore.ShapeBase
    {
        internal PentagonShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style)
            : base(context, left, top, style)
        {
        }

        /// <summary>
        /// Fills the five vertices for the preset and returns a new path holding them as a single
        /// polygon.
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            System.Drawing.PointF[] array = new System.Drawing.PointF[5];
            // For a 100 by 50 box the cut is 20 along the horizontal edge and 10 along the
            // vertical one. Preset 1 cuts the top-left corner, 2 the bottom-left, 3 the
            // bottom-right and 4 the top-right. Any other value leaves every vertex at the default
            // (0, 0).
            switch (RenderContext.PresetType)
            {
                case 1:
                    array[0] = new System.Drawing.PointF(x + width * 0.2f, y);
                    array[1] = new System.Drawing.PointF(x + width, y);
                    array[2] = new System.Drawing.PointF(x + width, y + height);
                    array[3] = new System.Drawing.PointF(x, y + height);
                    array[4] = new System.Drawing.PointF(x, y + height * 0.2f);
                    break;
                case 2:
                    array[0] = new System.Drawing.PointF(x, y);
                    array[1] = new System.Drawing.PointF(x + width, y);
                    array[2] = new System.Drawing.PointF(x + width, y + height);
                    array[3] = new System.Drawing.PointF(x + width * 0.2f, y + height);
                    array[4] = new System.Drawing.PointF(x, y + height * 0.8f);
                    break;
                case 3:
                    array[0] = new System.Drawing.PointF(x, y);
                    array[1] = new System.Drawing.PointF(x + width, y);
                    array[2] = new System.Drawing.PointF(x + width, y + height * 0.8f);
                    array[3] = new System.Drawing.PointF(x + width * 0.8f, y + height);
                    array[4] = new System.Drawing.PointF(x, y + height);
                    break;
                case 4:
                    array[0] = new System.Drawing.PointF(x, y);
                    array[1] = new System.Drawing.PointF(x + width * 0.8f, y);
                    array[2] = new System.Drawing.PointF(x + width, y + height * 0.2f);
                    array[3] = new System.Drawing.PointF(x + width, y + height);
                    array[4] = new System.Drawing.PointF(x, y + height);
                    break;
            }
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            // AddPolygon closes the figure itself, so no CloseFigure call follows.
            graphicsPath.AddPolygon(array);
            return graphicsPath;
        }
    }
}
