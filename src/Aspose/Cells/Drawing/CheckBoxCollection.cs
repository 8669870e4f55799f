using System.Collections;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// check box shapes of a worksheet, in the order they were added to its shapes.
    /// </summary>
    public class CheckBoxCollection : CollectionBase
    {
        private Worksheet worksheet;

        internal CheckBoxCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public CheckBox this[int index]
        {
            get { return (CheckBox)InnerList[index]; }
        }

        /// <summary>
        /// Adds a check box that a reader has put in the sheet's shapes.
        /// </summary>
        internal void fht(CheckBox checkBox)
        {
            InnerList.Add(checkBox);
        }
    }
}
