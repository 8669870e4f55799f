namespace ContactData
{
    /// <summary>
    /// The line properties of an imported drawing shape, as read from its XML.
    /// </summary>
    internal class LineXmlInfo
    {
    }
}
