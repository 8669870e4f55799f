namespace xAIXRTZk6IV0bff4Ks5
{
    /// <summary>
    /// Bounds of graphics paths.
    /// </summary>
    internal static class PathBounds
    {
    }
}
