namespace JpcL2p6Li8P7j2NWJlm
{
    /// <summary>
    /// Chart record of a texture fill and its picture options.
    /// </summary>
    internal class TextureFillRecord : Biff2.BiffRecord
    {
        internal TextureFillRecord(Aspose.Cells.Drawing.PicFormatOption option)
        {
        }
    }
}
