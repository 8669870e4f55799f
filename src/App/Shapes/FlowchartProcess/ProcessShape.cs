/*
 * Supplies a plain rectangle matching the given bounds as the shape's outline path.
 */
namespace App.Shapes.FlowchartProcess
{
    internal class ProcessShape : EngineCore.ShapeBase
    {
        internal ProcessShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style)
        {
            Runtime3.Bootstrap.Initialize();
        }

        /// <summary>
        /// There is no feature-flag check here, so a new, non-null path comes back on every call.
        /// </summary>
        internal override System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF bounds)
        {
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            graphicsPath.AddRectangle(bounds);
            return graphicsPath;
        }
    }
}
