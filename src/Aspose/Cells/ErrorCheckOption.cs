using System.Collections;

namespace Aspose.Cells
{
    /// <summary>
    /// An error check option of a worksheet.
    /// </summary>
    public class ErrorCheckOption
    {
        private ArrayList ranges = new ArrayList();

        private int optionFlags;

        /// <summary>
        /// Adds an area that the option applies to.
        /// </summary>
        public void AddRange(CellArea area)
        {
            ranges.Add(area);
        }

        /// <summary>
        /// The error checks that are turned off for the areas, one bit each, as the sheet's
        /// record keeps them.
        /// </summary>
        internal int OptionFlags
        {
            get { return optionFlags; }
            set { optionFlags = value; }
        }
    }
}
