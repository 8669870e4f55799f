namespace Protocol.Serialization
{
    /// <summary>
    /// A growing in-memory stream of bytes that a byte sink writes to.
    /// </summary>
    internal class ByteStream : System.IO.MemoryStream
    {
        internal long GetLength()
        {
            return this.Length;
        }
    }
}
