/*
 * Record 0x857 with a 16-byte body written by WriteDisplayUnitOptions: the id is repeated
 * little-endian in bytes 0-1, the display unit's low byte goes at offset 4, fixed bytes 89 and 64
 * go at 12-13, and byte 14 is 3 when hasPosition is true and 1 otherwise.
 */
namespace DisplayUnitRecords
{
    internal class DisplayUnitRecord : BiffRecordBase.BiffRecord
    {
        internal DisplayUnitRecord()
            : base()
        {
            this.SetRecordId(0x857);
        }

        internal void WriteDisplayUnitOptions(bool hasPosition, Aspose.Cells.Charts.DisplayUnitType units)
        {
            SetRecordLength(16);
            bzz = new byte[16];
            bzz[0] = 0x57;
            bzz[1] = 0x08;
            bzz[4] = (byte)(int)units;
            bzz[12] = 89;
            bzz[13] = 64;
            if (hasPosition)
            {
                bzz[14] = 3;
            }
            else
            {
                bzz[14] = 1;
            }
        }
    }
}
