using System;
using System.Text;

namespace WorkbookGlobalsExport
{
    /// <summary>
    /// The VBA project record of a binary workbook.
    /// </summary>
    internal class VbaProjectRecord : BiffRecordBase.BiffRecord
    {
        internal VbaProjectRecord()
        {
            SetRecordType(0x1BA);
        }

        /// <summary>
        /// Builds the code name record of the workbook's macro project in the layout the reader
        /// takes back: the length of the name, a byte that marks two-byte characters, the name.
        /// </summary>
        internal void Build(Aspose.Cells.Workbook workbook)
        {
            string name = workbook.CodeName ?? "";
            byte[] nameBytes = Encoding.Unicode.GetBytes(name);
            Data = new byte[3 + nameBytes.Length];
            Array.Copy(BitConverter.GetBytes((ushort)name.Length), 0, Data, 0, 2);
            Data[2] = 1;
            Array.Copy(nameBytes, 0, Data, 3, nameBytes.Length);
            SetLength((short)Data.Length);
        }
    }
}
