namespace thT2x8N9h2ROeUM2okR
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
