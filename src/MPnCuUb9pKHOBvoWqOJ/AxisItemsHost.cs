namespace MPnCuUb9pKHOBvoWqOJ
{
    /// <summary>
    /// A chart element that holds entries: the legend, and the data table.
    /// </summary>
    internal class AxisItemsHost
    {
    }
}
