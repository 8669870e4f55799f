namespace tP6CR2uzsG1IBb3Rd2x
{
    /// <summary>
    /// What a chart is doing while its data is set.
    /// </summary>
    internal enum ChartRefreshMode
    {
        Loading
    }
}
