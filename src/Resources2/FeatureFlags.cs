namespace Resources2
{
    /// <summary>
    /// The engine's lookup of hidden strings and yes/no flags. Its tables are not in the sources:
    /// each string lookup hands back the key it was given as text, and each flag answers false.
    /// </summary>
    internal static class FeatureFlags
    {
        internal static string IUuZohKNx(long key) { return key.ToString(); }

        internal static string GetString(long key) { return key.ToString(); }

        internal static string GetText(long key) { return key.ToString(); }

        internal static string DecodeString(long key) { return key.ToString(); }

        internal static string GetName(string key) { return key; }

        internal static int GetConstant(int key) { return key; }

        internal static bool iew(long key) { return false; }

        internal static bool IsSet(long key) { return false; }

        internal static bool IsEnabled(long key) { return false; }

        internal static bool IsEnabled(string key) { return false; }

        internal static bool IsFeatureEnabled(long key) { return false; }

        internal static bool IsDisabled(long key) { return false; }

        internal static bool IsFeatureDisabled(long key) { return false; }

        internal static bool Check(long key) { return false; }
    }
}
