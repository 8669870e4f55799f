using System.Drawing;

namespace DataPointFormatting
{
    /// <summary>
    /// Compares the pixels of two bitmaps.
    /// </summary>
    internal class BitmapComparer
    {
        /// <summary>
        /// Whether the bitmaps have the same size and the same colour at every pixel.
        /// </summary>
        internal bool Mo2NBLa3m(Bitmap first, Bitmap second)
        {
            if (first.Width != second.Width || first.Height != second.Height)
            {
                return false;
            }
            for (int y = 0; y < first.Height; y++)
            {
                for (int x = 0; x < first.Width; x++)
                {
                    if (first.GetPixel(x, y).ToArgb() != second.GetPixel(x, y).ToArgb())
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
