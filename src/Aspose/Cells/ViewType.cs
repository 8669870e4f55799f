namespace Aspose.Cells
{
    /// <summary>
    /// The view of a worksheet.
    /// </summary>
    public enum ViewType
    {
        NormalView,
        PageBreakPreview,
        PageLayoutView,
    }
}
