namespace Runtime2
{
    /// <summary>
    /// The program's lookup of hidden strings. Its table is not in the sources: each lookup hands
    /// back the key it was given as text.
    /// </summary>
    internal static class StringLookup
    {
        internal static string Get(long key) { return key.ToString(); }

        internal static string GetString(long key) { return key.ToString(); }
    }
}
