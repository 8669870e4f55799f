namespace gnBnGbAoOjoSb3ZMixd
{
    /// <summary>
    /// The fill kind stored in a shape's drawing properties.
    /// </summary>
    internal enum FillMode
    {
        Solid = 0
    }
}
