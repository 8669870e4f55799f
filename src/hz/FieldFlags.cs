namespace hz
{
    /// <summary>
    /// A field of a shape.
    /// </summary>
    internal enum FieldFlags
    {
        Text,
        LineWeight,
    }
}
