namespace PathStyle
{
    /// <summary>
    /// The preset that a path builder draws; Custom keeps the segments that were set by hand.
    /// </summary>
    internal enum RenderMode
    {
        None,
        Normal,
        Default,
        Always,
        Custom,
        RightToLeft,
        const_76 = 76
    }
}
