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
    }
}
