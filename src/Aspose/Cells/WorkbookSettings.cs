namespace Aspose.Cells
{
    /// <summary>
    /// The settings of a workbook.
    /// </summary>
    public class WorkbookSettings
    {
    }
}
