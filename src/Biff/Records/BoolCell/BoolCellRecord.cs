/*
 * Fills a boolean cell's byte buffer: an optional 4-byte column, then the 4-byte style id looked
 * up in styleIds, then one value byte (1 for true, 0 for false). The work happens only when
 * FeatureFlags.iew(18200) returns true; otherwise the buffer is left as it was.
 */
using System;
using System.Collections;
using System.Text;
using Aspose.Cells;

namespace Biff.Records.BoolCell
{
    /// <summary>
    /// boolean value
    /// </summary>
    internal class BoolCellRecord : BinaryPartRecords.RecordBase
    {
        internal BoolCellRecord()
        {
        }

        internal void BuildBoolCellData(bool withColumn, Cell cell, System.Collections.Hashtable styleIds)
        {
            if (Resources2.FeatureFlags.iew(18200))
            {
                int offset = 0;
                // With the column the buffer is 9 bytes (column 0-3, style 4-7, value 8) and
                // dvoIq65sW is 4; without it, 5 bytes (style 0-3, value 4) and dvoIq65sW is 15.
                if (withColumn)
                {
                    dvoIq65sW = 4;
                    aRHKwoGEL = new byte[9];
                    Array.Copy(BitConverter.GetBytes(cell.Column), 0, aRHKwoGEL, 0, 4);
                    offset = 4;
                }
                else
                {
                    dvoIq65sW = 15;
                    aRHKwoGEL = new byte[5];
                }
                // styleIds must hold the cell's style index as a key; a missing key gives null,
                // and unboxing that to int throws.
                int i32DitID = (int)styleIds[cell.GetStyleIndexOrDefault()];
                Array.Copy(BitConverter.GetBytes(i32DitID), 0, aRHKwoGEL, offset, 4);
                offset += 4;
                if (cell.BoolValue)
                    aRHKwoGEL[offset] = 0x1;
                else
                    aRHKwoGEL[offset] = 0x0;
            }
        }
    }
}
