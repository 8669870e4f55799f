/*
 * Builds a fixed 20-byte chart record whose payload SetPosition fills with a two-byte header and
 * two values.
 */
using System;

namespace ChartRecords
{
    internal class FrameRecord : BiffRecordBase.BiffRecord
    {
        // Methods
        internal FrameRecord()
        {
            this.SetRecordId(0x87c);
            this.SetRecordLength(20);
            this.bzz = new byte[Convert.ToInt32(this.GetRecordLength())];
        }

        internal void SetPosition(int a, uint b)
        {
            this.bzz[0] = 0x7c;
            this.bzz[1] = 8;
            // Bytes 0-1 repeat the record id 0x87c in little-endian order; a is cut to 16 bits at
            // offset 14 and b fills offsets 16 to 19.
            Array.Copy(BitConverter.GetBytes((ushort) a), 0, this.bzz, 14, 2);
            Array.Copy(BitConverter.GetBytes(b), 0, this.bzz, 0x10, 4);
        }
    }
}
