/*
 * Builds a record with dvoIq65sW 351 from the column's KEHb4f35h bytes: a zero byte, a 4-byte
 * length at 1-4, the bytes from 5, then four zero bytes. A null KEHb4f35h leaves all 9 bytes zero.
 */
using System;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Tables;
using BinaryRecordEnumConversion;

namespace Biff.Records.TableColumnData
{
    internal class TableColumnDataRecord : BinaryPartRecords.RecordBase
    {
        internal TableColumnDataRecord(ListColumn column)
        {
            base.dvoIq65sW = 351;

            int count = 0;
            if (column.KEHb4f35h != null)
                count = column.KEHb4f35h.Length;
            aRHKwoGEL = new byte[5 + count + 4];
            if (column.KEHb4f35h != null)
            {
                Array.Copy(BitConverter.GetBytes(count), 0, aRHKwoGEL, 1, 4);
                Array.Copy(column.KEHb4f35h, 0, aRHKwoGEL, 5, count);
            }
        }
    }
}
