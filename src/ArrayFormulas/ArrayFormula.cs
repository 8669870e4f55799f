namespace ArrayFormulas
{
    /// <summary>
    /// The array formula of a range of cells.
    /// </summary>
    internal class ArrayFormula
    {
        internal ArrayFormula(Aspose.Cells.CellArea area, bool isArray, byte[] data)
        {
        }
    }
}
