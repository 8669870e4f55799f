namespace ShapeFillModes
{
    /// <summary>
    /// The fill mode of a shape fill.
    /// </summary>
    internal enum FillMode
    {
        Solid,
        Texture,
    }
}
