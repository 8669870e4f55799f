namespace SeriesAxisGroups
{
    /// <summary>
    /// The axis group that a series is plotted on.
    /// </summary>
    internal enum AxisGroup
    {
        Primary,
        Left,
        Secondary,
        PrimaryOrAuto,
    }
}
