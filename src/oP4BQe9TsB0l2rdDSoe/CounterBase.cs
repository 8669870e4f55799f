namespace oP4BQe9TsB0l2rdDSoe
{
    /// <summary>
    /// Base of the counters of a number format's symbols.
    /// </summary>
    internal class CounterBase
    {
    }
}
