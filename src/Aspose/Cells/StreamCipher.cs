namespace Aspose.Cells
{
    /// <summary>
    /// Encrypts or decrypts the workbook stream of a compound file.
    /// </summary>
    internal class StreamCipher
    {
        internal StreamCipher()
        {
        }
    }
}
