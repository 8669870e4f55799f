namespace oWotTuf4kqinvL8QBa9
{
    /// <summary>
    /// The RC4 CryptoAPI encryption data of a workbook.
    /// </summary>
    internal class CryptoInfo
    {
        internal CryptoInfo(string password, byte[] salt, byte[] verifier, byte[] verifierHash)
        {
        }
    }
}
