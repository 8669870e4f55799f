namespace Aspose.Cells
{
    /// <summary>
    /// An error check option of a worksheet.
    /// </summary>
    public class ErrorCheckOption
    {
    }
}
