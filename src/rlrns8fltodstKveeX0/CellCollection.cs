using LinkModel;

namespace rlrns8fltodstKveeX0
{
    /// <summary>
    /// The external link targets of a workbook.
    /// </summary>
    internal class CellCollection : System.Collections.CollectionBase
    {
        internal CellCollection()
        {
        }

        /// <summary>
        /// Adds a link target at the end and returns its index.
        /// </summary>
        internal int Add(LinkTarget target)
        {
            return InnerList.Add(target);
        }

        internal int ip9ZaRLsu(LinkTarget target) => Add(target);

        internal int AddTarget(LinkTarget target) => Add(target);

        internal LinkTarget Get(int index)
        {
            return (LinkTarget)InnerList[index];
        }

        internal LinkTarget GetLink(int index) => Get(index);

        internal LinkTarget Gi0KQbSth(int index) => Get(index);

        internal LinkTarget GetAt(int index) => Get(index);
    }
}
