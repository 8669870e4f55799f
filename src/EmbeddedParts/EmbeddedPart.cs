namespace EmbeddedParts
{
    /// <summary>
    /// An embedded part of a chart or sheet.
    /// </summary>
    internal class EmbeddedPart
    {
        // The bytes of the part and its file name.
        internal byte[] eqh;

        internal string eqi;

        internal EmbeddedPart(string fileName, byte[] data)
        {
            eqi = fileName;
            eqh = data;
        }
    }
}
