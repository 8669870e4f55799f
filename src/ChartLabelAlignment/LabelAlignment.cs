namespace ChartLabelAlignment
{
    /// <summary>
    /// Where a chart label or the legend is placed.
    /// </summary>
    internal enum LabelAlignment
    {
        Center,
        Left,
        Right,
        Justify,
        Distributed,
        Top,
        Bottom,
        Corner,
        NotDocked,
        Low,
        High,
        Auto,
        Custom,
    }
}
