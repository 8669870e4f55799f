using System.IO;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// The pictures of a worksheet, in the order they were added to its shapes.
    /// </summary>
    public class PictureCollection : System.Collections.CollectionBase
    {
        private Worksheet worksheet;

        internal PictureCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public Picture this[int index]
        {
            get { return (Picture)InnerList[index]; }
        }

        /// <summary>
        /// Adds a picture of the image at the cell, at its own size; gives its index.
        /// </summary>
        public int Add(int upperLeftRow, int upperLeftColumn, Stream stream)
        {
            return this.Add(upperLeftRow, upperLeftColumn, stream, 100, 100);
        }

        /// <summary>
        /// Adds a picture of the image at the cell, its size scaled by the percentages; gives its
        /// index.
        /// </summary>
        public int Add(int upperLeftRow, int upperLeftColumn, Stream stream, int widthScale, int heightScale)
        {
            Picture picture = this.worksheet.Shapes.AddPicture(upperLeftRow, upperLeftColumn, stream, widthScale, heightScale);
            return InnerList.Add(picture);
        }

        /// <summary>
        /// Adds a picture of the image file at the cell; gives its index.
        /// </summary>
        public int Add(int upperLeftRow, int upperLeftColumn, string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                return this.Add(upperLeftRow, upperLeftColumn, stream);
            }
        }

        /// <summary>
        /// Adds a picture that a reader has put in the sheet's shapes.
        /// </summary>
        internal void Tw6N0I2t9(Picture picture)
        {
            InnerList.Add(picture);
        }
    }
}
