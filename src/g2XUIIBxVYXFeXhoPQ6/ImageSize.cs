namespace g2XUIIBxVYXFeXhoPQ6
{
    /// <summary>
    /// The pixel size and resolution of an image.
    /// </summary>
    internal class ImageSize
    {
    }
}
