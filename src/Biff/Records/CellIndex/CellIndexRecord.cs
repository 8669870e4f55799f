/*
 * Builds the payload for a cell that carries only a style: an optional 4-byte column followed by
 * the 4-byte style id from styleIds. With the column the buffer is 8 bytes and dvoIq65sW is 1;
 * without it, 4 bytes and dvoIq65sW is 12.
 */
using System;
using System.Collections;
using System.Text;
using Aspose.Cells;

namespace Biff.Records.CellIndex
{
    internal class CellIndexRecord : BinaryPartRecords.RecordBase
    {
        internal CellIndexRecord()
        {
        }

        internal void BuildCellIndex(bool withColumn, Cell cell, System.Collections.Hashtable styleIds)
        {
            int offset = 0;
            if (withColumn)
            {
                dvoIq65sW = 1;
                aRHKwoGEL = new byte[8];
                Array.Copy(BitConverter.GetBytes(cell.Column), 0, aRHKwoGEL, 0, 4);
                offset = 4;
            }
            else
            {
                dvoIq65sW = 12;
                aRHKwoGEL = new byte[4];
            }

            // The style index must be a key of styleIds, or the unboxing cast throws.
            int i32DitID = (int)styleIds[cell.GetStyleIndexOrDefault()];
            Array.Copy(BitConverter.GetBytes(i32DitID), 0, aRHKwoGEL, offset, 4);
        }
    }
}
