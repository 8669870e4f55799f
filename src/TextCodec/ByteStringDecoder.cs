namespace TextCodec
{
    /// <summary>
    /// Reads and writes the byte strings of binary records.
    /// </summary>
    internal static class ByteStringDecoder
    {
    }
}
