using System;
using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// Represents a collection of ranges.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class RangeCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        internal RangeCollection()
        {
        }

        /// <summary>
        /// Get the element by its index.
        /// </summary>
        public Range this[int index]
        {
            get { return (Range)InnerList[index]; }
        }

        internal int AddRange(Range range)
        {
            InnerList.Add(range);
            // The new range's index is returned, which holds because it is appended at the end.
            return Count - 1;
        }
    }
}
