using System.Collections;
using Pivot.Cache;

namespace Formulas
{
    /// <summary>
    /// The item references of a calculated pivot item.
    /// </summary>
    internal class CalculatedItemReferences : CollectionBase
    {
        /// <summary>
        /// Appends a reference and returns its index.
        /// </summary>
        internal int Add(ItemRef item)
        {
            return this.InnerList.Add(item);
        }

        /// <summary>
        /// The reference at index.
        /// </summary>
        internal ItemRef ItemAt(int index)
        {
            return (ItemRef)this.InnerList[index];
        }
    }
}
