namespace Aspose.Cells
{
    /// <summary>
    /// The colour scale of a conditional format.
    /// </summary>
    public class ColorScale
    {
        internal ColorScale(Workbook workbook, FormatCondition condition)
        {
        }
    }
}
