namespace Aspose.Cells.Charts
{
    /// <summary>
    /// How a sparkline axis minimum or maximum is set.
    /// </summary>
    public enum SparklineAxisMinMaxType
    {
        AutoIndividual,
        Group,
        Custom,
    }
}
