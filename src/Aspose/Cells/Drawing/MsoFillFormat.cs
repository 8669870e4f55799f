namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// The fill of a shape.
    /// </summary>
    public class MsoFillFormat
    {
    }
}
