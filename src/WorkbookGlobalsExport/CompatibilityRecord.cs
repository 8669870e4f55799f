using System;

namespace WorkbookGlobalsExport
{
    /// <summary>
    /// The compatibility record of a binary workbook.
    /// </summary>
    internal class CompatibilityRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// The compatibility check record (0x88C): its future record header, with the flags of the
        /// header taken from type, then whether the check is turned off, which the reader takes
        /// back from byte 12.
        /// </summary>
        internal CompatibilityRecord(int type, bool checkCompatibility)
        {
            SetRecordType(0x88C);
            Data = new byte[16];
            Array.Copy(BitConverter.GetBytes((ushort)0x88C), 0, Data, 0, 2);
            Array.Copy(BitConverter.GetBytes((ushort)type), 0, Data, 2, 2);
            Data[12] = (byte)(checkCompatibility ? 0 : 1);
            SetLength((short)Data.Length);
        }
    }
}
