using System;
using Aspose.Cells;

namespace WorkbookGlobalsExport
{
    /// <summary>
    /// The OLE size record of a binary workbook.
    /// </summary>
    internal class OleSizeRecord : BiffRecordBase.BiffRecord
    {
        /// <summary>
        /// The visible area of the workbook when it is embedded (record 0xDE): two unused bytes,
        /// the first and last rows, then the first and last columns in one byte each.
        /// </summary>
        internal OleSizeRecord(CellArea area)
        {
            SetRecordType(0xDE);
            Data = new byte[8];
            Array.Copy(BitConverter.GetBytes((ushort)area.StartRow), 0, Data, 2, 2);
            Array.Copy(BitConverter.GetBytes((ushort)area.EndRow), 0, Data, 4, 2);
            Data[6] = (byte)area.StartColumn;
            Data[7] = (byte)area.EndColumn;
            SetLength((short)Data.Length);
        }
    }
}
