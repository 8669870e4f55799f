namespace RHe4ASNDlVk7qEntjDav
{
    /// <summary>
    /// Reads the external names of a workbook.
    /// </summary>
    internal static class ExternalNameReader
    {
    }
}
