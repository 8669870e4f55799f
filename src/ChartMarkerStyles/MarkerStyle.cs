namespace ChartMarkerStyles
{
    /// <summary>
    /// The shape of the marker drawn at a data point.
    /// </summary>
    internal enum MarkerStyle
    {
        None,
        Square,
        Automatic,
        X,
        Star,
        Plus,
        ShortDash,
        LongDash,
        Diamond,
        Circle,
        Triangle,
        Dash,
        Dot,
        Star4,
        Flower,
        PentagonStar,
    }
}
