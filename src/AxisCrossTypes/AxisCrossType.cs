namespace AxisCrossTypes
{
    /// <summary>
    /// Where the other axis crosses this one.
    /// </summary>
    internal enum AxisCrossType
    {
        Automatic,
        Maximum,
        Custom,
        Minimum,
        AutoZero,
    }
}
