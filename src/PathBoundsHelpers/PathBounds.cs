using System.Drawing;
using System.Drawing.Drawing2D;

namespace PathBoundsHelpers
{
    /// <summary>
    /// Bounds of graphics paths.
    /// </summary>
    internal static class PathBounds
    {
        internal static RectangleF GetBounds(GraphicsPath path) { return path.GetBounds(); }

        internal static RectangleF E1lZEIVSc(GraphicsPath path) { return GetBounds(path); }

        internal static RectangleF ToRectangleF(Rectangle rect) { return new RectangleF(rect.X, rect.Y, rect.Width, rect.Height); }

        internal static RectangleF Www0w87Rt(Rectangle rect) { return ToRectangleF(rect); }

        // Copies that the layout works on while keeping the original.
        internal static Rectangle oUZ8CgvZ2(Rectangle rect) { return new Rectangle(rect.X, rect.Y, rect.Width, rect.Height); }

        internal static RectangleF WcFrBPw4j(RectangleF rect) { return new RectangleF(rect.X, rect.Y, rect.Width, rect.Height); }

        internal static Size fc5uTjiGq(Size size) { return new Size(size.Width, size.Height); }

        internal static SizeF IeaKUGa4a(Size size) { return new SizeF(size.Width, size.Height); }

        /// <summary>
        /// The width and height in pixels of a picture given as its file data: a bitmap keeps its
        /// own pixel size, other pictures are scaled from their own resolution to the given one.
        /// </summary>
        internal static int[] arr(bool isBitmap, byte[] data, int resolution)
        {
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
            using (Image image = Image.FromStream(stream))
            {
                if (isBitmap || image.HorizontalResolution <= 0f || image.VerticalResolution <= 0f)
                    return new int[] { image.Width, image.Height };
                return new int[]
                {
                    (int)(image.Width * resolution / image.HorizontalResolution + 0.5f),
                    (int)(image.Height * resolution / image.VerticalResolution + 0.5f)
                };
            }
        }
    }
}
