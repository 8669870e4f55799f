using BiffRecordBase;
using BiffStreams;

namespace Records
{
    class SizedRecord : BiffRecord
    {
        private int value;
        private short flags;

        /// <summary>
        /// The BOUNDSHEET record of a sheet: the position of the sheet's stream (0 until the
        /// writer patches it), its visibility and type flags, and its name as a count byte, 1
        /// for 16-bit characters, then the characters.
        /// </summary>
        internal SizedRecord(short sheetFlags, string name, Aspose.Cells.FileFormatType format)
        {
            SetRecordType(0x85);
            this.flags = sheetFlags;
            FileFormat = format;
            byte[] text = System.Text.Encoding.Unicode.GetBytes(name);
            Buffer = new byte[2 + text.Length];
            Buffer[0] = (byte)name.Length;
            Buffer[1] = 1;
            System.Array.Copy(text, 0, Buffer, 2, text.Length);
            SetLength((short)(6 + Buffer.Length));
        }

        /// <summary>
        /// Field order is type, length, the 4-byte value, the 2-byte flags, then the buffer.
        /// Readers depend on this sequence.
        /// </summary>
        internal override void WriteTo(LittleEndianWriter writer)
        {
            writer.WriteInt16(GetRecordType());
            writer.WriteInt16(GetLength());
            writer.WriteInt32(this.value);
            writer.WriteInt16(this.flags);
            writer.WriteAllBytes(Buffer);
        }
    }
}
