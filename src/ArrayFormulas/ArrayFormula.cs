using Aspose.Cells;

namespace ArrayFormulas
{
    /// <summary>
    /// The array formula of a range of cells.
    /// </summary>
    internal class ArrayFormula
    {
        internal ArrayFormula(CellArea area, bool isArray, byte[] data)
        {
        }
    }
}
