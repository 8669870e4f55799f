namespace FillModes
{
    /// <summary>
    /// How a slice colour is derived from the base colour.
    /// </summary>
    internal enum FillMode
    {
        AutoSlightShade,
        AutoShade,
        Transparent,
        WindowText,
        SameAsBase,
        SlightlyDarker,
        Darker,
        SlightlyLighter,
        Lighter,
        ContrastingText,
    }
}
