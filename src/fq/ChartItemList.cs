namespace fq
{
    /// <summary>
    /// The entries of the legend or of the data table.
    /// </summary>
    internal class ChartItemList
    {
    }
}
