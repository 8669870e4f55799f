using System;
using System.Text;

namespace WorkbookGlobalsExport
{
    /// <summary>
    /// The table styles record of a binary workbook.
    /// </summary>
    internal class TableStylesRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// The table styles record (0x88E) in the layout the reader takes back: its future record
        /// header, the count of styles, the lengths of the default table and pivot style names,
        /// then the two names.
        /// </summary>
        internal TableStylesRecord(Aspose.Cells.Tables.TableStyleCollection styles)
        {
            SetRecordType(0x88E);
            string tableStyle = styles.GetDefaultTableStyle() ?? "";
            string pivotStyle = styles.GetDefaultPivotStyle() ?? "";
            byte[] tableName = Encoding.Unicode.GetBytes(tableStyle);
            byte[] pivotName = Encoding.Unicode.GetBytes(pivotStyle);
            Data = new byte[20 + tableName.Length + pivotName.Length];
            Array.Copy(BitConverter.GetBytes((ushort)0x88E), 0, Data, 0, 2);
            Array.Copy(BitConverter.GetBytes(styles.Count), 0, Data, 12, 4);
            Array.Copy(BitConverter.GetBytes((ushort)tableStyle.Length), 0, Data, 16, 2);
            Array.Copy(BitConverter.GetBytes((ushort)pivotStyle.Length), 0, Data, 18, 2);
            Array.Copy(tableName, 0, Data, 20, tableName.Length);
            Array.Copy(pivotName, 0, Data, 20 + tableName.Length, pivotName.Length);
            SetLength((short)Data.Length);
        }
    }
}
