namespace Biff2
{
    /// <summary>
    /// Base of the binary file-format records: each record writes itself to a record stream.
    /// </summary>
    internal class BiffRecord
    {
        internal virtual void WriteTo(BiffStreams.RecordWriter2 writer)
        {
        }
    }
}
