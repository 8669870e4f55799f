/*
 * Builds a record with dvoIq65sW 352 from the column's B4rsHC2m0 bytes.
 */
using System;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using Aspose.Cells.StructuredReferences;
using Aspose.Cells.Tables;

namespace Biff.Records.TableColumnName
{
    /// <summary>
    /// record of list column
    /// </summary>
    internal class TableColumnNameRecord : BinaryPartRecords.RecordBase
    {
        internal TableColumnNameRecord(ListColumn column)
        {
            base.dvoIq65sW = 352;

            int count = 0;
            if (column.B4rsHC2m0 != null)
                count = column.B4rsHC2m0.Length;
            // The layout is a zero byte, a 4-byte length at 1-4, the bytes from 5 and four
            // trailing zero bytes, so 6 bytes of input give 15 in all. A null B4rsHC2m0 yields 9
            // zero bytes, which reads as length 0.
            aRHKwoGEL = new byte[5 + count + 4];
            if (column.B4rsHC2m0 != null)
            {
                Array.Copy(BitConverter.GetBytes(count), 0, aRHKwoGEL, 1, 4);
                Array.Copy(column.B4rsHC2m0, 0, aRHKwoGEL, 5, count);
            }

        }

    }
}
