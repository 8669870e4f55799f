namespace Aspose.Cells.Charts
{
    /// <summary>
    /// One cell of a series value range, as read for plotting.
    /// </summary>
    internal class PlotCell
    {
    }
}
