using System.Collections;

namespace Aspose.Cells
{
    /// <summary>
    /// The error check options of a worksheet.
    /// </summary>
    public class ErrorCheckOptionCollection : CollectionBase
    {
        private Worksheet worksheet;

        internal ErrorCheckOptionCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public ErrorCheckOption this[int index]
        {
            get { return (ErrorCheckOption)InnerList[index]; }
        }

        /// <summary>
        /// Adds an option and gives its index.
        /// </summary>
        public int Add()
        {
            InnerList.Add(new ErrorCheckOption());
            return Count - 1;
        }
    }
}
