namespace SheetEmbeddedPackages
{
    /// <summary>
    /// An embedded package of a sheet part.
    /// </summary>
    internal class EmbeddedPackage
    {
        // The file name of the package part and its bytes.
        internal string ygRuKX36k;

        internal byte[] uytENeECe;

        internal EmbeddedPackage(string fileName, byte[] data)
        {
            ygRuKX36k = fileName;
            uytENeECe = data;
        }
    }
}
