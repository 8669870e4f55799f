namespace thVgyYj4TxdOXUurHD8
{
    /// <summary>
    /// The cached values of a range that formulas read.
    /// </summary>
    internal class CacheEntry
    {
    }
}
