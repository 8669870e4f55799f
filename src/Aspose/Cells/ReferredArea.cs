namespace Aspose.Cells
{
    /// <summary>
    /// An area of cells that a formula refers to, in this workbook or an external one.
    /// </summary>
    public class ReferredArea
    {
        internal ReferredArea(bool isExternal, string externalPath, string sheetName, int row, int column)
        {
        }

        internal ReferredArea(bool isExternal, string externalPath, string sheetName, int startRow, int startColumn, int endRow, int endColumn)
        {
        }
    }
}
