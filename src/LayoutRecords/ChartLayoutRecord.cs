/*
 * Writes a 12-byte body for record 0x852. Bytes 0-1 repeat the id in little-endian order, bytes
 * 2-3 stay zero, and four 16-bit values follow at offsets 4, 6, 8 and 10. Nothing happens when
 * iew(21728) is true.
 */
using System;
using System.Data;

namespace LayoutRecords
{
    internal class ChartLayoutRecord : BiffRecordBase.BiffRecord
    {
        internal ChartLayoutRecord()
            : base()
        {
            this.SetRecordId(0x852);
        }

        internal void WriteLayoutRectangle(int xSplit, int ySplit, int topRow, int leftColumn)
        {
            if (Resources2.FeatureFlags.iew(21728))
            {
                return;
            }
            SetRecordLength(12);
            bzz = new byte[GetRecordLength()];
            bzz[0] = 0x52;
            bzz[1] = 0x08;
            // Each value is truncated to 16 bits, so -1 is stored as 65535.
            System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)xSplit), 0, (System.Array)bzz, 4, 2);
            System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)ySplit), 0, (System.Array)bzz, 6, 2);
            System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)topRow), 0, (System.Array)bzz, 8, 2);
            System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)leftColumn), 0, (System.Array)bzz, 10, 2);
        }
    }
}
