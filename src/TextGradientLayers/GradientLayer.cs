using System.Drawing;
using System.Drawing.Drawing2D;

namespace TextGradientLayers
{
    /// <summary>
    /// A text effect layer filled with a gradient or brush.
    /// </summary>
    internal class GradientLayer : TextEffectLayers.TextLayer
    {
        protected override void Paint(RenderTargets.RenderContext context, GraphicsPath path)
        {
            using (Brush fill = this.CreateBrush(path.GetBounds()))
            {
                context.FillPath(fill, path);
            }
        }
    }
}
