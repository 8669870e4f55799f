namespace BiffVersion
{
    /// <summary>
    /// The record format of a drawing.
    /// </summary>
    internal enum DrawingRecordFormat
    {
    }
}
