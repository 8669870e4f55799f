namespace Texturing
{
    /// <summary>
    /// How a texture fill scales its image.
    /// </summary>
    internal enum ScaleMode
    {
        Stretch,
        FitWidth
    }
}
