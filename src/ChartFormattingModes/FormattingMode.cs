namespace ChartFormattingModes
{
    /// <summary>
    /// How a chart format is set: automatically, not at all, or by its own settings.
    /// </summary>
    internal enum FormattingMode
    {
        Automatic,
        General,
        IncludeMatchingSeries,
        None,
        Custom,
        Number_Label_Values,
        Gradient,
        Picture,
        Texture,
    }
}
