namespace Texturing
{
    /// <summary>
    /// Where a texture fill takes its image from.
    /// </summary>
    internal enum ImageSource
    {
        Default
    }
}
