using System.Drawing;
using System.Drawing.Drawing2D;

namespace om
{
    /// <summary>
    /// A text effect layer filled with a gradient or brush.
    /// </summary>
    internal class GradientLayer : kB7cXTa7EwqqoN973rC.TextLayer
    {
        protected override void Paint(Drawing2.RenderContext context, GraphicsPath path)
        {
            using (Brush fill = this.CreateBrush(path.GetBounds()))
            {
                context.FillPath(fill, path);
            }
        }
    }
}
