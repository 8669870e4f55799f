namespace cn
{
    /// <summary>
    /// The size of a line end.
    /// </summary>
    internal enum BadgeInfo
    {
        Small,
        Medium,
        Large
    }
}
