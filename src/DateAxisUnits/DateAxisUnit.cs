namespace DateAxisUnits
{
    /// <summary>
    /// The time unit of a date axis.
    /// </summary>
    internal enum DateAxisUnit
    {
        Days,
        Months,
        Years,
    }
}
