namespace WorkbookXmlExport3
{
    /// <summary>
    /// A name and value of a workbook attribute.
    /// </summary>
    internal class KeyValue
    {
    }
}
