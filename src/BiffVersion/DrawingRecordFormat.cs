namespace BiffVersion
{
    /// <summary>
    /// The record format of a drawing.
    /// </summary>
    internal enum DrawingRecordFormat
    {
        /// <summary>
        /// Drawing data in records that carry a 14-byte future record header before it.
        /// </summary>
        Extended = 1
    }
}
