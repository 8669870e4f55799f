namespace aw
{
    /// <summary>
    /// Exports a chart.
    /// </summary>
    internal class ChartExporter
    {
        internal ChartExporter(Packaging.PackageArchive archive, Aspose.Cells.Drawing.ChartShape shape, string name)
        {
        }
    }
}
