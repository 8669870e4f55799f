namespace ChartRefreshModes
{
    /// <summary>
    /// What a chart is doing while its data is set.
    /// </summary>
    internal enum ChartRefreshMode
    {
        Loading
    }
}
