namespace Resources2
{
    /// <summary>
    /// The engine's second table of hidden strings and flags. Its table is not in the sources:
    /// each string lookup hands back the key it was given as text, and each flag answers false.
    /// </summary>
    internal static class StringTable
    {
        internal static string IUuZohKNx(long key) { return key.ToString(); }

        internal static string GetString(long key) { return key.ToString(); }

        internal static string Get(long key) { return key.ToString(); }

        internal static bool iew(long key) { return false; }

        internal static bool IsSet(long key) { return false; }

        internal static bool IsFlagSet(long key) { return false; }
    }
}
