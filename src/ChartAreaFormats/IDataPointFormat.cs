namespace ChartAreaFormats
{
    /// <summary>
    /// The area format of a chart region or data point.
    /// </summary>
    internal interface IDataPointFormat
    {
        System.Drawing.Color ForegroundColor { get; set; }

        ChartFormattingModes.FormattingMode Formatting { get; set; }
    }
}
