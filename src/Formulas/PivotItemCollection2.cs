using System.Collections;
using Pivot.Cache;

namespace Formulas
{
    /// <summary>
    /// The item references of a calculated pivot item.
    /// </summary>
    internal class PivotItemCollection2 : CollectionBase
    {
        /// <summary>
        /// Appends a reference and returns its index.
        /// </summary>
        internal int Add(ItemRef item)
        {
            return this.InnerList.Add(item);
        }

        internal int H3hNwpAwH(ItemRef item)
        {
            return this.Add(item);
        }

        /// <summary>
        /// The reference at index.
        /// </summary>
        internal ItemRef hB7ZClJjS(int index)
        {
            return (ItemRef)this.InnerList[index];
        }
    }
}
