namespace DataPointFormatting
{
    /// <summary>
    /// The fill of a data point format.
    /// </summary>
    internal interface IFillFormat
    {
    }
}
