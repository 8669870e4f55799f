/*
 * Holds the six-byte body of record 0x1027. Byte 0 is a byte supplied by the caller, byte 1 stays
 * zero, and x and y are stored as 16-bit values at offsets 2 and 4.
 */
using System;
using System.Data;

namespace PlotRecords
{
    internal class FrameRecord : BiffRecordBase.BiffRecord
    {
        internal FrameRecord()
            : base()
        {
            this.SetRecordId(0x1027); //ID
            this.SetRecordLength(6);//Length
            this.bzz = new byte[6];
        }
        internal void SetFirstByte(byte alignRef)
        {
            // Changes only byte 0, leaving any coordinates already written.
            bzz[0] = alignRef;
        }

        internal void WriteCoordinates(byte alignRef, int x, int y)
        {
            bzz[0] = alignRef;
            // Coordinates are truncated to 16 bits, so -1 is stored as 65535.
            System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)x), 0, (System.Array)bzz, 2, 2);
            System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)y), 0, (System.Array)bzz, 4, 2);
        }
    }
}
