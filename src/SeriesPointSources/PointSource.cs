namespace SeriesPointSources
{
    /// <summary>
    /// What a series point shape is drawn for.
    /// </summary>
    internal enum PointSource
    {
    }
}
