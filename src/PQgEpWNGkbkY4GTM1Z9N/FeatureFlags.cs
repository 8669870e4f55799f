namespace PQgEpWNGkbkY4GTM1Z9N
{
    /// <summary>
    /// Hidden strings and flags read by the pivot and chart readers. The table is not in the
    /// sources: the string lookup hands back its key as text, and the flag answers false.
    /// </summary>
    internal static class FeatureFlags
    {
        internal static string IUuZohKNx(long key) { return key.ToString(); }

        internal static bool iew(long key) { return false; }
    }
}
