using System;

namespace ShadowCalculations
{
    /// <summary>
    /// Measures of a text shadow.
    /// </summary>
    internal static class ShadowMath
    {
        /// <summary>
        /// The extent the shadow's offset adds to the text's; false when there is no context to
        /// draw on.
        /// </summary>
        internal static bool GetShadowExtent(RenderTargets.RenderContext context, int offsetX, int offsetY, ref float width, ref float height)
        {
            if (context == null)
            {
                return false;
            }
            width = Math.Abs(offsetX);
            height = Math.Abs(offsetY);
            return true;
        }
    }
}
