namespace SeriesColorStyles
{
    /// <summary>
    /// How a series colour is picked or shaded.
    /// </summary>
    internal enum ColorStyle
    {
        Auto,
        AutoStrong,
        Transparent,
        WindowText,
        Same,
        Dark,
        Darker,
        Light,
        Lighter,
        Contrast,
    }
}
