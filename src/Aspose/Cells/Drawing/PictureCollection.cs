namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// The pictures of a worksheet.
    /// </summary>
    public class PictureCollection : System.Collections.CollectionBase
    {
    }
}
