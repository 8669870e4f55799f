using System.Drawing;

namespace RenderTargets
{
    /// <summary>
    /// Point helpers for the chart renderers.
    /// </summary>
    internal static class PointHelper
    {
        /// <summary>
        /// A copy of the point, which the caller then moves without changing the original.
        /// </summary>
        internal static PointF Copy(PointF point)
        {
            return new PointF(point.X, point.Y);
        }
    }
}
