namespace AEtXRHdu3PrTr04BbE5
{
    /// <summary>
    /// Compares text as lookups do.
    /// </summary>
    internal static class TextComparer
    {
    }
}
