namespace fd
{
    /// <summary>
    /// Number and rectangle helpers of the axis layout.
    /// </summary>
    internal static class AxisMath
    {
    }
}
