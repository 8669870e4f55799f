namespace StylesPartExport
{
    /// <summary>
    /// A name and value of a workbook attribute.
    /// </summary>
    internal class KeyValue
    {
        internal string Name;

        internal string Value;

        internal KeyValue(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
