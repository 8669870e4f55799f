using System.Drawing;
using System.Drawing.Drawing2D;

namespace TextOutlineLayers
{
    /// <summary>
    /// A text effect layer drawn with a gradient or brush: the outline of the text.
    /// </summary>
    internal class BrushLayer : TextEffectLayers.TextLayer
    {
        protected override void Paint(RenderTargets.RenderContext context, GraphicsPath path)
        {
            using (Brush stroke = this.CreateBrush(path.GetBounds()))
            using (Pen pen = new Pen(stroke, 1f))
            {
                context.DrawPath(pen, path);
            }
        }
    }
}
