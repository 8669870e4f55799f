namespace Aspose.Cells
{
    /// <summary>
    /// A vertical page break.
    /// </summary>
    public class VerticalPageBreak
    {
    }
}
