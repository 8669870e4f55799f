namespace Aspose.Cells
{
    /// <summary>
    /// Decodes the bytes of an image.
    /// </summary>
    internal static class ByteTransform
    {
    }
}
