using System.Collections;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// text box shapes of a worksheet, in the order they were added to its shapes.
    /// </summary>
    public class TextBoxCollection : CollectionBase
    {
        private Worksheet worksheet;

        internal TextBoxCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public TextBox this[int index]
        {
            get { return (TextBox)InnerList[index]; }
        }

        /// <summary>
        /// Adds a text box that a reader has put in the sheet's shapes.
        /// </summary>
        internal void gad(TextBox textBox)
        {
            InnerList.Add(textBox);
        }
    }
}
