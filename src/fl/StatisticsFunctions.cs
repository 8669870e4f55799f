namespace fl
{
    /// <summary>
    /// Statistical and financial helpers of the formula functions.
    /// </summary>
    internal static class StatisticsFunctions
    {
    }
}
