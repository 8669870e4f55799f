/*
 * Builds a two-byte BIFF record with id 0x104a whose payload starts at zero; SetIndex overwrites
 * both bytes with the ushort in machine byte order.
 */
namespace ChartIndexRecords
{
    using Aspose.Cells;
    using Aspose.Cells.Charts;
    using BiffRecordBase;
    using System;

    internal class ChartIndexRecord : BiffRecord
    {
        internal ChartIndexRecord()
        {
            base.SetRecordId(0x104a);
            base.SetRecordLength(2);
            this.bzz = new byte[2];
        }

        internal void SetIndex(ushort index)
        {
            Array.Copy(BitConverter.GetBytes(index), this.bzz, 2);
        }
    }
}
