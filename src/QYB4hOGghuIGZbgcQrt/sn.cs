namespace QYB4hOGghuIGZbgcQrt
{
    /// <summary>
    /// Tests format texts.
    /// </summary>
    internal static class sn
    {
    }
}
