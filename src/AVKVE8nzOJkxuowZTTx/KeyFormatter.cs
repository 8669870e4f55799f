namespace AVKVE8nzOJkxuowZTTx
{
    /// <summary>
    /// Formats keys and stream names.
    /// </summary>
    internal static class KeyFormatter
    {
    }
}
