namespace DataPointFormatting
{
    /// <summary>
    /// The chart element whose fill a data point format holds.
    /// </summary>
    internal enum FillKind
    {
        ChartArea,
        PlotArea,
        Walls,
        Floor,
        UpBars,
        DownBars,
        DataPoint
    }
}
