namespace StatisticsLibrary
{
    /// <summary>
    /// The statistical functions of formulas.
    /// </summary>
    internal static class StatisticsFunctions
    {
    }
}
