namespace Spreadsheet.Xml2
{
    /// <summary>
    /// A name and value of an attribute of the style sheet.
    /// </summary>
    internal class XmlAttributeEntry
    {
        internal XmlAttributeEntry(string name, string value)
        {
        }
    }
}
