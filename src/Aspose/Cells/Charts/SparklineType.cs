namespace Aspose.Cells.Charts
{
    /// <summary>
    /// The type of a sparkline group.
    /// </summary>
    public enum SparklineType
    {
        Line,
        Column,
        Stacked,
    }
}
