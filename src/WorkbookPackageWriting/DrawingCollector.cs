using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace WorkbookPackageWriting
{
    /// <summary>
    /// Collects the pictures and shapes of a workbook to be packaged.
    /// </summary>
    internal class DrawingCollector
    {
        private ArrayList items = new ArrayList();

        internal int Count => items.Count;

        internal DrawingObject GetItem(int index)
        {
            return (DrawingObject)items[index];
        }

        /// <summary>
        /// Collects the pictures of every sheet, sheet by sheet in their order, with their
        /// image data.
        /// </summary>
        internal void CollectPictures(WorksheetCollection worksheets)
        {
            for (int i = 0; i < worksheets.Count; i++)
            {
                PictureCollection pictures = worksheets[i].Pictures;
                for (int j = 0; j < pictures.Count; j++)
                {
                    Picture picture = pictures[j];
                    items.Add(new DrawingObject(picture, picture.Data));
                }
            }
        }

        /// <summary>
        /// Collects the shapes other than pictures whose fill is an image, sheet by sheet, with
        /// the image of the fill.
        /// </summary>
        internal void CollectShapes(WorksheetCollection worksheets)
        {
            for (int i = 0; i < worksheets.Count; i++)
            {
                ShapeCollection shapes = worksheets[i].GetShapeContainer();
                if (shapes == null)
                {
                    continue;
                }
                for (int j = 0; j < shapes.Count; j++)
                {
                    Shape shape = shapes[j];
                    if (shape is Picture || shape.Fill == null || shape.Fill.ImageData == null)
                    {
                        continue;
                    }
                    items.Add(new DrawingObject(shape, shape.Fill.ImageData));
                }
            }
        }
    }
}
