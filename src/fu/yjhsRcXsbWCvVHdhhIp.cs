namespace fu
{
    /// <summary>
    /// An embedded part of a chart or sheet.
    /// </summary>
    internal class yjhsRcXsbWCvVHdhhIp
    {
        // The bytes of the part and its file name.
        internal byte[] eqh;

        internal string eqi;

        internal yjhsRcXsbWCvVHdhhIp(string fileName, byte[] data)
        {
            eqi = fileName;
            eqh = data;
        }
    }
}
