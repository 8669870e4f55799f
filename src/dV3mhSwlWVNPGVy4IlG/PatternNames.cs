namespace dV3mhSwlWVNPGVy4IlG
{
    /// <summary>
    /// Names the fill patterns of styles.
    /// </summary>
    internal static class PatternNames
    {
    }
}
