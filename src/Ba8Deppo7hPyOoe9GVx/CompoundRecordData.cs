namespace Ba8Deppo7hPyOoe9GVx
{
    /// <summary>
    /// The standard encryption data of a workbook.
    /// </summary>
    internal class CompoundRecordData
    {
        internal CompoundRecordData(string password, byte[] salt, string providerName, uint providerType, uint flags, uint hashAlgorithmId, uint algorithmId, uint keyBits)
        {
        }
    }
}
