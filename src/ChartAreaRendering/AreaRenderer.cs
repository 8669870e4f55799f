using System.Drawing;
using Brushes;
using ChartGeometry;
using RenderTargets;
using ChartFrameFormatting;

namespace ChartAreaRendering
{
    /// <summary>
    /// Lays out and draws the area of a chart element.
    /// </summary>
    internal static class AreaRenderer
    {
        /// <summary>
        /// Fills the element's bounds with its area format and draws its border.
        /// </summary>
        internal static void Render(RenderContext context, BarFill frame)
        {
            if (frame.IsHidden())
            {
                return;
            }
            Rectangle bounds = frame.Bounds;
            BrushFactory.FillBackground(context, bounds, frame.GetFill());
            if (frame.GetBorder().IsVisible())
            {
                Charting.Pens.PenRenderer.DrawRectangleInt(context, bounds, frame.GetBorder());
            }
        }

        internal static void Mo2NBLa3m(RenderContext context, BarFill frame)
        {
            Render(context, frame);
        }

        /// <summary>
        /// Draws the plot area: the frame that the plot's box lies in.
        /// </summary>
        internal static void Render(RenderContext context, AxisExtent plotArea)
        {
            Render(context, plotArea.GetChart().GetFrame());
        }

        /// <summary>
        /// Works out the inner rectangle of the plot area from the bounds the layout gave it.
        /// </summary>
        internal static void LayoutPlotArea(RenderContext context, AxisExtent plotArea)
        {
            plotArea.CalculateLayout();
        }
    }
}
