namespace Utilities
{
    /// <summary>
    /// Number and rectangle helpers of the chart layout.
    /// </summary>
    internal static class MathHelper
    {
    }
}
