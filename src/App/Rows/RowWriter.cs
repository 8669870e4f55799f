/*
 * Encodes one row into a 25-byte record: row index, mapped style index, a two-byte value from
 * method_13, a flag byte, a constant 1, and the first and last column.
 */
using System;
using BinaryPartRecords;

namespace App.Rows
{
    internal class RowWriter : RecordBase
    {
        internal RowWriter()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 0;
        }

        internal void WriteRow(Aspose.Cells.Row row, int firstColumn, int lastColumn, System.Collections.Hashtable styleIndexes)
        {
            if (Resources2.FeatureFlags.iew(18240))
            {
                aRHKwoGEL = new byte[25];
                Array.Copy(BitConverter.GetBytes(row.index), 0, aRHKwoGEL, 0, 4);
                // The stored style index must be a key in styleIndexes, because a missing key
                // unboxes null and throws.
                int styleIndex = (int)styleIndexes[row.GetStoredStyleIndex()];
                Array.Copy(BitConverter.GetBytes(styleIndex), 0, aRHKwoGEL, 4, 4);
                Array.Copy(BitConverter.GetBytes(row.method_13()), 0, aRHKwoGEL, 8, 2);
                byte flags = 0;
                // The outline level is OR'ed into the low bits beside the 8, 16, 32 and 64 flags,
                // so level 2 on a hidden row gives 2 | 16 = 18.
                if (row.GetOutlineLevel() > 0) flags |= row.GetOutlineLevel();
                if (row.method_15()) flags |= 8;
                if (row.IsHidden) flags |= 16;
                if (!row.IsHeightMatched) flags |= 32;
                if (row.HasStyle()) flags |= 64;
                aRHKwoGEL[11] = flags;
                Array.Copy(BitConverter.GetBytes(1), 0, aRHKwoGEL, 13, 4);
                Array.Copy(BitConverter.GetBytes(firstColumn), 0, aRHKwoGEL, 17, 4);
                Array.Copy(BitConverter.GetBytes(lastColumn), 0, aRHKwoGEL, 21, 4);
            }
        }
    }
}
