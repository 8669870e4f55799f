using System.Collections;

namespace Aspose.Cells
{
    /// <summary>
    /// The objects that are told when a smart marker inserts rows into a sheet.
    /// </summary>
    internal class RowInsertListenerCollection : CollectionBase
    {
        internal IRowInsertListener GetItem(int index)
        {
            return (IRowInsertListener)InnerList[index];
        }
    }
}
