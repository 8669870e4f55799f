namespace ShapeFillKinds
{
    /// <summary>
    /// The fill type of a shape as its drawing options store it.
    /// </summary>
    internal enum FillKind
    {
        Solid = 0,
        Pattern = 1,
        Texture = 2,
        Picture = 3,
        ShadeCenter = 5,
        ShadeShape = 6,
        ShadeScale = 7
    }
}
