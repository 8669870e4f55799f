namespace gMgxfAniaRlluWxHmYg
{
    /// <summary>
    /// The XOR obfuscation data of a workbook.
    /// </summary>
    internal class EncryptionInfo
    {
        internal EncryptionInfo(string password)
        {
        }
    }
}
