namespace XmlReaderFactoryHost
{
    /// <summary>
    /// Creates the XML readers of the package readers.
    /// </summary>
    internal static class XmlReaderFactory
    {
    }
}
