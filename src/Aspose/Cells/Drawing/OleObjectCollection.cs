using System.Collections;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// The OLE object shapes of a worksheet, in the order they were added to its shapes.
    /// </summary>
    public class OleObjectCollection : CollectionBase
    {
        private Worksheet worksheet;

        internal OleObjectCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public OleObject this[int index]
        {
            get { return (OleObject)InnerList[index]; }
        }

        /// <summary>
        /// Adds an OLE object at the upper left cell, sized in pixels and shown by the image;
        /// the sheet's shapes register it here. Gives its index.
        /// </summary>
        public int Add(int upperLeftRow, int upperLeftColumn, int height, int width, byte[] imageData)
        {
            OleObject oleObject = this.worksheet.Shapes.AddOleObject(upperLeftRow, 0, upperLeftColumn, 0, height, width, imageData);
            return InnerList.IndexOf(oleObject);
        }

        /// <summary>
        /// Adds an OLE object that a reader has put in the sheet's shapes.
        /// </summary>
        internal void eTONKwuqd(OleObject oleObject)
        {
            InnerList.Add(oleObject);
        }

        /// <summary>
        /// Whether no object of the sheet embeds data that a binary save has to store: every
        /// object is a link.
        /// </summary>
        internal bool method_0()
        {
            foreach (OleObject item in InnerList)
            {
                if (!item.IsLink)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
