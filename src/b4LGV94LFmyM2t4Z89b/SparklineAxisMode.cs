namespace b4LGV94LFmyM2t4Z89b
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
