namespace MVjdvsGTOA0qoptYBYe
{
    /// <summary>
    /// Converts the attribute values of drawing XML.
    /// </summary>
    internal static class ShapeConverter
    {
    }
}
