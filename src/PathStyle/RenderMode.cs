namespace PathStyle
{
    /// <summary>
    /// The preset that a path builder draws; Custom keeps the segments that were set by hand.
    /// </summary>
    /// <remarks>
    /// The shapes that build their own program pass Custom under each of these names (and as 0)
    /// right after building it; a preset is looked up under its own number.
    /// </remarks>
    internal enum RenderMode
    {
        Custom = 0,
        None = Custom,
        Normal = Custom,
        Default = Custom,
        Always = Custom,
        RightToLeft = Custom,
        const_76 = 76
    }
}
