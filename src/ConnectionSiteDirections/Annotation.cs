namespace ConnectionSiteDirections
{
    /// <summary>
    /// The directions in which a shape's connection sites face.
    /// </summary>
    internal enum Annotation
    {
        Top,
        Left,
        Bottom,
        Right
    }
}
