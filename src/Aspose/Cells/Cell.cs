namespace Aspose.Cells
{
    /// <summary>
    /// A cell of a worksheet: its value, formula and style.
    /// </summary>
    public class Cell
    {
    }
}
