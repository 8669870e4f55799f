using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Permissions;

namespace CCWin
{
    public static class BitmapHelper
    {
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static unsafe Color GetImageAverageColor(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                throw new ArgumentNullException("bitmap");
            }

            int width = bitmap.Width;
            int height = bitmap.Height;
            Rectangle rect = new Rectangle(0, 0, width, height);
            Color color;

            try
            {
                BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                byte* srcBytes = (byte*)bitmapData.Scan0;
                int srcStrideDiff = bitmapData.Stride - bitmapData.Width * 4;
                int pixelCount = width * height;
                long red = 0;
                long green = 0;
                long blue = 0;

                for (int n = 0; n < height; n++)
                {
                    for (int k = 0; k < width; k++)
                    {
                        blue += *srcBytes++;
                        green += *srcBytes++;
                        red += *srcBytes++;
                        srcBytes++;
                    }
                    srcBytes += srcStrideDiff;
                }

                bitmap.UnlockBits(bitmapData);

                red /= pixelCount;
                green /= pixelCount;
                blue /= pixelCount;

                color = Color.FromArgb(255, (int)red, (int)green, (int)blue);
            }
            catch
            {
                color = Color.FromArgb(127, 127, 127);
            }

            return color;
        }
    }
}
