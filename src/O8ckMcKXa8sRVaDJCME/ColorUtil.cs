namespace O8ckMcKXa8sRVaDJCME
{
    /// <summary>
    /// Tests and converts colours.
    /// </summary>
    internal static class ColorUtil
    {
    }
}
