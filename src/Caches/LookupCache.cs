namespace Caches
{
    /// <summary>
    /// The lazily built name-to-index tables that the engine's lookups share.
    /// </summary>
    internal static class LookupCache
    {
    }
}
