namespace DbcmktbrhIBcFpLOrn7
{
    /// <summary>
    /// The time unit of a date axis.
    /// </summary>
    internal enum TimeUnit2
    {
        Days,
        Months,
        Years,
    }
}
