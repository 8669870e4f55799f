using System;

namespace ChartTextFontRecords
{
    /// <summary>
    /// Chart record of the font of a text element.
    /// </summary>
    /// <remarks>
    /// The text properties stream record (type 2213): a future record header (the type again,
    /// flags and 8 reserved bytes), a checksum, the length of the stream and the stream itself.
    /// </remarks>
    internal class TextFontRecord : BiffRecordBase.BiffRecord
    {
        internal TextFontRecord()
        {
            this.SetType(2213);
        }

        /// <summary>
        /// Takes the checksum and the bytes of the text properties.
        /// </summary>
        internal void ll6NBAw98(int checksum, byte[] stream)
        {
            byte[] data = new byte[20 + stream.Length];
            Array.Copy(BitConverter.GetBytes((ushort)2213), 0, data, 0, 2);
            Array.Copy(BitConverter.GetBytes(checksum), 0, data, 12, 4);
            Array.Copy(BitConverter.GetBytes(stream.Length), 0, data, 16, 4);
            Array.Copy(stream, 0, data, 20, stream.Length);
            this.Data = data;
            this.SetLength((short)data.Length);
        }
    }
}
