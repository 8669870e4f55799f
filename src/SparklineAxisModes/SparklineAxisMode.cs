namespace SparklineAxisModes
{
    /// <summary>
    /// The signs of the values of a sparkline, which set where its axis lies.
    /// </summary>
    internal enum SparklineAxisMode
    {
        Mixed,
        Positive,
        Negative,
        AllPositive,
        AllNegative,
    }
}
