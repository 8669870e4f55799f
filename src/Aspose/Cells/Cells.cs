namespace Aspose.Cells
{
    /// <summary>
    /// The cells of a worksheet, with its rows, columns and merged areas.
    /// </summary>
    public class Cells
    {
    }
}
