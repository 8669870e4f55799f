namespace Aspose.Cells
{
    /// <summary>
    /// Decodes the bytes of an image.
    /// </summary>
    internal static class ByteTransform
    {
        /// <summary>
        /// The 16-byte identifier of a picture's data (its MD5 digest), which the picture header
        /// keeps and the drawing records write.
        /// </summary>
        internal static byte[] Decode(byte[] data)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return md5.ComputeHash(data);
            }
        }
    }
}
