namespace References
{
    /// <summary>
    /// Checks references for circularity and implicit intersection.
    /// </summary>
    internal static class CircularityChecker
    {
    }
}
