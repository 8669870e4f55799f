/*
 * Writes a numeric cell in one of two forms, picked by whether DoubleEncoder.Dg6V1v3eg returns
 * bytes for the value: a 4-byte encoded value or the full 8-byte double. Each form comes with or
 * without a leading 4-byte column, which gives four layouts, each with its own dvoIq65sW, and
 * every layout puts the style id just before the value. The method returns early when
 * FeatureFlags.iew(18212) is true.
 */
using System;
using System.Collections;
using System.Text;
using Aspose.Cells;

namespace Biff.Records.NumericCell
{
    internal class NumericCellRecord : BinaryPartRecords.RecordBase
    {
        internal NumericCellRecord()
        {
        }

        internal void BuildNumericCellData(bool withColumn, Cell cell, System.Collections.Hashtable styleIds)
        {
            if (Resources2.FeatureFlags.iew(18212))
                return;
            double value = cell.DoubleValue;
            byte[] rkValue = RkEncoding.DoubleEncoder.Dg6V1v3eg(value);
            int offset = 0;
            // In the encoded form the buffer is 12 bytes with the column (column, style, value)
            // and dvoIq65sW 2, or 8 bytes without it and dvoIq65sW 13. Only the first 4 bytes of
            // rkValue are copied.
            if (rkValue != null)
            {
                if (withColumn)
                {
                    dvoIq65sW = 2;
                    aRHKwoGEL = new byte[12];
                    Array.Copy(BitConverter.GetBytes(cell.Column), 0, aRHKwoGEL, offset, 4);
                    offset += 4;
                }
                else
                {
                    dvoIq65sW = 13;
                    aRHKwoGEL = new byte[8];
                }

                int i32DitID = (int)styleIds[cell.GetStyleIndexOrDefault()];
                Array.Copy(BitConverter.GetBytes(i32DitID), 0, aRHKwoGEL, offset, 4);
                offset += 4;
                Array.Copy(rkValue, 0, aRHKwoGEL, offset, 4);
                // Returning here stops the 8-byte layout below from replacing the buffer.
                return;
            }

            // In the full-double form the buffer is 16 bytes with the column and dvoIq65sW 5, or
            // 12 bytes without it and dvoIq65sW 16, with the double taking the last 8.
            if (withColumn)
            {
                dvoIq65sW = 5;
                aRHKwoGEL = new byte[16];
                Array.Copy(BitConverter.GetBytes(cell.Column), 0, aRHKwoGEL, offset, 4);
                offset += 4;
            }
            else
            {
                dvoIq65sW = 16;
                aRHKwoGEL = new byte[12];
            }

            int i32DitID2 = (int)styleIds[cell.GetStyleIndexOrDefault()];
            Array.Copy(BitConverter.GetBytes(i32DitID2), 0, aRHKwoGEL, offset, 4);
            offset += 4;
            Array.Copy(BitConverter.GetBytes(value), 0, aRHKwoGEL, offset, 8);
        }
    }
}
