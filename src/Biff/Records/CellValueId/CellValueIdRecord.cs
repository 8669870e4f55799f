/*
 * Builds a cell payload holding a style id and the index from cell.GetSharedStringIndex(), with
 * the column in front when withColumn is set. The method returns without touching the buffer when
 * FeatureFlags.iew(18216) is true.
 */
using System;
using System.Collections;
using System.Text;
using Aspose.Cells;

namespace Biff.Records.CellValueId
{
    internal class CellValueIdRecord : BinaryPartRecords.RecordBase
    {
        internal CellValueIdRecord()
        {
        }

        internal void BuildCellValueIdData(bool withColumn, Cell cell, System.Collections.Hashtable styleIds)
        {
            if (Resources2.FeatureFlags.iew(18216))
                return;
            int offset = 0;
            // With the column the layout is column 0-3, style 4-7 and index 8-11 in 12 bytes, with
            // dvoIq65sW 7. Without it, style 0-3 and index 4-7 fill 8 bytes, with dvoIq65sW 18.
            if (withColumn)
            {
                dvoIq65sW = 7;
                aRHKwoGEL = new byte[12];
                Array.Copy(BitConverter.GetBytes(cell.Column), 0, aRHKwoGEL, 0, 4);
                offset = 4;
            }
            else
            {
                dvoIq65sW = 18;
                aRHKwoGEL = new byte[8];
            }

            int i32DitID = (int)styleIds[cell.GetStyleIndexOrDefault()];
            Array.Copy(BitConverter.GetBytes(i32DitID), 0, aRHKwoGEL, offset, 4);
            offset += 4;
            Array.Copy(BitConverter.GetBytes(cell.GetSharedStringIndex()), 0, aRHKwoGEL, offset, 4);
        }
    }
}
