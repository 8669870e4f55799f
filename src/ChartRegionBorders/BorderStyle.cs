namespace ChartRegionBorders
{
    /// <summary>
    /// The border of a chart region.
    /// </summary>
    internal interface BorderStyle
    {
        System.Drawing.Color Color { get; set; }

        ChartFormattingModes.FormattingMode Formatting { get; set; }
    }
}
