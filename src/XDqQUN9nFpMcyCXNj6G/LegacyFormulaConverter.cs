namespace XDqQUN9nFpMcyCXNj6G
{
    /// <summary>
    /// Converts formula bytes of the extended format to the legacy format.
    /// </summary>
    internal static class LegacyFormulaConverter
    {
    }
}
