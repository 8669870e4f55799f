/*
 * Builds a four-byte BIFF record with id 0x1043. Bytes 0–1 hold index cut to a ushort in machine
 * byte order, and byte 2 is 1 for the first axis, otherwise 2.
 */
namespace ChartAxisRecords
{
    using BiffRecordBase;
    using System;

    internal class ChartAxisRecord : BiffRecord
    {
        internal ChartAxisRecord(bool isFirst, int index)
        {
            base.SetRecordId(0x1043);
            base.SetRecordLength(4);
            this.bzz = new byte[4];
            if (isFirst)
            {
                this.bzz[2] = (byte) (this.bzz[2] | 1);
            }
            else
            {
                this.bzz[2] = 2;
            }
            Array.Copy(BitConverter.GetBytes((ushort) index), 0, this.bzz, 0, 2);
        }
    }
}
