namespace AttributeModel
{
    /// <summary>
    /// A name and value of an attribute.
    /// </summary>
    internal class AttributeEntry
    {
        internal readonly string Name;

        internal readonly string Value;

        internal AttributeEntry(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
