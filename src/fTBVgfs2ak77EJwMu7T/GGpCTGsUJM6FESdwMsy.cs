namespace fTBVgfs2ak77EJwMu7T
{
    /// <summary>
    /// An embedded package of a sheet part.
    /// </summary>
    internal class GGpCTGsUJM6FESdwMsy
    {
        // The file name of the package part and its bytes.
        internal string ygRuKX36k;

        internal byte[] uytENeECe;

        internal GGpCTGsUJM6FESdwMsy(string fileName, byte[] data)
        {
            ygRuKX36k = fileName;
            uytENeECe = data;
        }
    }
}
