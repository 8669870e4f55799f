using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SheetImageExport
{
    /// <summary>
    /// Turns page bitmaps into two-colour (black and white) bitmaps.
    /// </summary>
    internal static class BitmapConverter
    {
        /// <summary>
        /// A one-bit copy of the bitmap at its resolution: pixels darker than mid-grey are black,
        /// the others white.
        /// </summary>
        internal static Bitmap ToBinary(Bitmap source)
        {
            int width = source.Width;
            int height = source.Height;
            Bitmap result = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
            result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            Rectangle bounds = new Rectangle(0, 0, width, height);
            BitmapData input = source.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData output = result.LockBits(bounds, ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
            try
            {
                int[] row = new int[width];
                byte[] bits = new byte[output.Stride];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(new IntPtr(input.Scan0.ToInt64() + (long)y * input.Stride), row, 0, width);
                    Array.Clear(bits, 0, bits.Length);
                    for (int x = 0; x < width; x++)
                    {
                        int argb = row[x];
                        int alpha = (argb >> 24) & 0xFF;
                        int luminance = (((argb >> 16) & 0xFF) * 299 + ((argb >> 8) & 0xFF) * 587 + (argb & 0xFF) * 114) / 1000;
                        // Transparent pixels count as the white of the paper.
                        if (alpha < 128 || luminance >= 128)
                        {
                            bits[x >> 3] |= (byte)(0x80 >> (x & 7));
                        }
                    }
                    Marshal.Copy(bits, 0, new IntPtr(output.Scan0.ToInt64() + (long)y * output.Stride), bits.Length);
                }
            }
            finally
            {
                source.UnlockBits(input);
                result.UnlockBits(output);
            }
            return result;
        }
    }
}
