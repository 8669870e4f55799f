namespace XmlHelpers
{
    /// <summary>
    /// Loads XML documents for the readers and writers.
    /// </summary>
    internal static class XmlDocumentLoader
    {
    }
}
