using System;
using System.Text;

namespace WorkbookGlobalsExport
{
    /// <summary>
    /// A named style record of a binary workbook.
    /// </summary>
    internal class NamedStyleRecord : BiffRecordBase.BiffRecord
    {
        internal NamedStyleRecord()
        {
            SetRecordType(0x892);
        }

        /// <summary>
        /// Builds the extended style record (0x892) of a named style: its future record header,
        /// whether it is built in, its name and an empty list of extra properties.
        /// </summary>
        internal void Build(Aspose.Cells.Style style, bool isBuiltIn, Aspose.Cells.Workbook workbook)
        {
            string name = style.Name ?? "";
            byte[] nameBytes = Encoding.Unicode.GetBytes(name);
            Data = new byte[20 + nameBytes.Length + 4];
            Array.Copy(BitConverter.GetBytes((ushort)0x892), 0, Data, 0, 2);
            Data[12] = (byte)(isBuiltIn ? 1 : 4);
            Array.Copy(BitConverter.GetBytes((ushort)0xFFFF), 0, Data, 14, 2);
            Array.Copy(BitConverter.GetBytes((ushort)name.Length), 0, Data, 16, 2);
            Array.Copy(nameBytes, 0, Data, 18, nameBytes.Length);
            SetLength((short)Data.Length);
        }
    }
}
