namespace DataPointFormatting
{
    /// <summary>
    /// Compares the pixels of two bitmaps.
    /// </summary>
    internal class BitmapComparer
    {
    }
}
