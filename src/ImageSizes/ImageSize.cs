namespace ImageSizes
{
    /// <summary>
    /// The pixel size and resolution of an image.
    /// </summary>
    /// <remarks>
    /// The size is held in points (1/72 inch), so that it is the same at any resolution; the
    /// resolution is the image's own, in dots per inch.
    /// </remarks>
    internal class ImageSize
    {
        private double width;

        private double height;

        private double dpi;

        internal ImageSize(double width, double height, double dpi)
        {
            this.width = width;
            this.height = height;
            this.dpi = dpi;
        }

        /// <summary>
        /// The width in points.
        /// </summary>
        internal double method_0()
        {
            return this.width;
        }

        /// <summary>
        /// The height in points.
        /// </summary>
        internal double method_1()
        {
            return this.height;
        }

        /// <summary>
        /// The image's resolution in dots per inch.
        /// </summary>
        internal double cmu()
        {
            return this.dpi;
        }
    }
}
