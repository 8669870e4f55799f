namespace ChartRegionBorders
{
    /// <summary>
    /// The border of a chart region.
    /// </summary>
    internal interface BorderStyle
    {
        System.Drawing.Color Color { get; set; }

        TFlg6Db2eDxWlggS4Hu.FormattingMode Formatting { get; set; }
    }
}
