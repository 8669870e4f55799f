namespace AttributeModel
{
    /// <summary>
    /// A name and value of an attribute.
    /// </summary>
    internal class AttributeEntry
    {
        internal AttributeEntry(string name, string value)
        {
        }
    }
}
