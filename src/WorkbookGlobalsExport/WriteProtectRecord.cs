using System;

namespace WorkbookGlobalsExport
{
    /// <summary>
    /// The write protection record of a binary workbook.
    /// </summary>
    internal class WriteProtectRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// The file sharing record (0x5B) that the reader takes back: whether opening read-only is
        /// recommended, the hash of the write password, then an empty user name.
        /// </summary>
        internal WriteProtectRecord(Aspose.Cells.Workbook workbook)
        {
            SetRecordType(0x5B);
            Data = new byte[7];
            Aspose.Cells.WorkbookSettings settings = workbook.Settings;
            Data[0] = (byte)(settings.RecommendReadOnly ? 1 : 0);
            Array.Copy(BitConverter.GetBytes((ushort)settings.method_4()), 0, Data, 2, 2);
            SetLength((short)Data.Length);
        }
    }
}
