namespace TextureFillRecords
{
    /// <summary>
    /// Chart record of a texture fill and its picture options.
    /// </summary>
    internal class TextureFillRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// The picture fill record (0x103C) of a stretched picture, which the option stands for:
        /// the type 1 (stretch), two unused bytes, the flags that apply it to the top and bottom,
        /// front and back, and left and right faces, then the scale (1). The record has no place
        /// for the option's edge offsets, so it is the same for every option.
        /// </summary>
        internal TextureFillRecord(Aspose.Cells.Drawing.PicFormatOption option)
        {
            SetRecordType(0x103C);
            Data = new byte[14];
            Data[0] = 1;
            Data[5] = 0x0E;
            System.Array.Copy(System.BitConverter.GetBytes(1.0), 0, Data, 6, 8);
            SetLength((short)Data.Length);
        }
    }
}
