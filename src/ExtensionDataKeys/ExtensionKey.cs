namespace ExtensionDataKeys
{
    /// <summary>
    /// A key of the extension data that a reader keeps for a writer.
    /// </summary>
    internal enum ExtensionKey
    {
        FixedState,
        LeadingXml,
        AutoFilterXml,
        ExtraXml,
        TrailingXml,
        Hyperlink,
        IndexedColors,
        XmlNS,
        XmlAttributeWorkbook,
        ExcelWorkBook,
        ARGB,
        Formula,
        RefreshError,
    }
}
