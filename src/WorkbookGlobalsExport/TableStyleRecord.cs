using System;
using System.Text;

namespace WorkbookGlobalsExport
{
    /// <summary>
    /// A table style record of a binary workbook.
    /// </summary>
    internal class TableStyleRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// The table style record (0x88F) in the layout the reader takes back: its future record
        /// header, whether it serves pivot tables (2) and tables (4), the count of its elements,
        /// then its name.
        /// </summary>
        internal TableStyleRecord(Aspose.Cells.Tables.TableStyle tableStyle)
        {
            SetRecordType(0x88F);
            byte[] name = Encoding.Unicode.GetBytes(tableStyle.Name);
            Data = new byte[20 + name.Length];
            Array.Copy(BitConverter.GetBytes((ushort)0x88F), 0, Data, 0, 2);
            int flags = 0;
            if (tableStyle.IsPivotStyle())
                flags |= 2;
            if (tableStyle.IsTableStyle())
                flags |= 4;
            Data[12] = (byte)flags;
            Array.Copy(BitConverter.GetBytes(tableStyle.TableStyleElements.Count), 0, Data, 14, 4);
            Array.Copy(BitConverter.GetBytes((ushort)tableStyle.Name.Length), 0, Data, 18, 2);
            Array.Copy(name, 0, Data, 20, name.Length);
            SetLength((short)Data.Length);
        }
    }
}
