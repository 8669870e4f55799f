namespace Spreadsheet.StylesPart
{
    /// <summary>
    /// A name and value of an attribute of the style sheet.
    /// </summary>
    internal class XmlAttributeEntry
    {
        internal readonly string Name;

        internal readonly string Value;

        internal XmlAttributeEntry(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
