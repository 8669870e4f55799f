namespace StatisticsCore
{
    /// <summary>
    /// The depreciation calculation of formulas.
    /// </summary>
    internal static class StatisticsFunctions
    {
    }
}
