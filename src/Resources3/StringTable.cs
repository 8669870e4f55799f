namespace Resources3
{
    /// <summary>
    /// The skin library's table of hidden strings. Its table is not in the sources: each lookup
    /// hands back the key it was given as text.
    /// </summary>
    internal static class StringTable
    {
        internal static string LCBj6oOHs(int key) { return key.ToString(); }

        internal static string GetString(int key) { return key.ToString(); }
    }
}
