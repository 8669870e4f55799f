using Biff2;
using BiffStreams;

namespace Records
{
    class SizedRecord : BiffRecord
    {
        private int value;
        private short flags;

        /// <summary>
        /// Field order is type, length, the 4-byte value, the 2-byte flags, then the buffer.
        /// Readers depend on this sequence.
        /// </summary>
        internal override void WriteTo(RecordWriter2 writer)
        {
            writer.WriteInt16(GetRecordType());
            writer.WriteInt16(GetLength());
            writer.WriteInt32(this.value);
            writer.WriteInt16(this.flags);
            writer.WriteAllBytes(Buffer);
        }
    }
}
