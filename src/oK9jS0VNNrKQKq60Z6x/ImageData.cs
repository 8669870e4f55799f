namespace oK9jS0VNNrKQKq60Z6x
{
    /// <summary>
    /// The data of a picture stored in a drawing.
    /// </summary>
    internal class ImageData
    {
        internal ImageData(ImageConversion.PictureConverter owner)
        {
        }

        internal ImageData(ImageConversion.PictureConverter owner, byte[] data, int length)
        {
        }
    }
}
