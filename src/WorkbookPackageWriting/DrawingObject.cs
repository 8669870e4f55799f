namespace WorkbookPackageWriting
{
    /// <summary>
    /// A picture or shape collected for the package, with the data of its image.
    /// </summary>
    internal class DrawingObject
    {
        private Aspose.Cells.Drawing.Shape shape;

        private byte[] imageData;

        internal DrawingObject(Aspose.Cells.Drawing.Shape shape, byte[] imageData)
        {
            this.shape = shape;
            this.imageData = imageData;
        }

        internal Aspose.Cells.Drawing.Shape Shape => shape;

        /// <summary>
        /// The bytes of the image, or null when the drawing has none.
        /// </summary>
        internal byte[] GetImageData() => imageData;

        /// <summary>
        /// The file extension of the image's kind, from its first bytes.
        /// </summary>
        internal string GetImageExtension()
        {
            return Aspose.Cells.Drawing.OleObject.ImageExtension(imageData);
        }
    }
}
