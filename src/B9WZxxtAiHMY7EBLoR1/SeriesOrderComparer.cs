namespace B9WZxxtAiHMY7EBLoR1
{
    /// <summary>
    /// Sorts series into the order in which they are plotted.
    /// </summary>
    internal class SeriesOrderComparer
    {
    }
}
