namespace ShapePropertyValueKinds
{
    /// <summary>
    /// The kinds of value in a shape's property table.
    /// </summary>
    internal enum ObjectDataKind
    {
        Integer,
        Binary,
        String,
        Hyperlink,
        Color,
        Array,
        ComplexArray
    }
}
