namespace RelationshipParsing
{
    /// <summary>
    /// Parses relationship mappings of package parts.
    /// </summary>
    internal static class MappingParser
    {
    }
}
