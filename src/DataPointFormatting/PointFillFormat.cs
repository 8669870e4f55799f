namespace DataPointFormatting
{
    /// <summary>
    /// The fill of a data point format.
    /// </summary>
    internal class PointFillFormat : IFillFormat
    {
        internal PointFillFormat(DataPointFormat format)
        {
        }
    }
}
