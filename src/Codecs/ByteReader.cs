namespace Codecs
{
    /// <summary>
    /// Reads and writes the rows, columns and numbers packed in formula token bytes.
    /// </summary>
    internal static class ByteReader
    {
    }
}
