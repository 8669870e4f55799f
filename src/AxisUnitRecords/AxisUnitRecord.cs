/*
 * Record 0x854, whose WriteUnitRecord builds a 12-byte body: bytes 0-1 repeat the id in
 * little-endian order, byte 4 holds the low byte of type, and byte 8 is 9 only when type is 17.
 */
namespace AxisUnitRecords
{
    internal class AxisUnitRecord : BiffRecordBase.BiffRecord
    {
        internal AxisUnitRecord()
            : base()
        {
            this.SetRecordId(0x854);
        }

        internal void WriteUnitRecord(int type)
        {
            SetRecordLength(12);
            bzz = new byte[12];
            bzz[0] = 0x54;
            bzz[1] = 0x08;
            bzz[4] = (byte)type;
            switch (type)
            {
                case 17:
                    bzz[8] = 9;
                    break;
            }
        }
    }
}
