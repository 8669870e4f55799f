namespace Aspose.Cells.Charts
{
    /// <summary>
    /// How a chart area is formatted.
    /// </summary>
    public enum FormattingType
    {
        Automatic,
        Custom,
        None,
    }
}
