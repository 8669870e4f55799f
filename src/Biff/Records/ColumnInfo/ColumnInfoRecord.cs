/*
 * Encodes a column's settings into an 18-byte payload with dvoIq65sW 60. The payload holds
 * column.Index and lastIndex as first and last column, the width in 1/256 units, the style id and
 * a 16-bit flag word. Nothing is written when FeatureFlags.iew(18220) is true.
 */
using System;
using System.Collections;
using System.Text;
using Aspose.Cells;

namespace Biff.Records.ColumnInfo
{
    internal class ColumnInfoRecord : BinaryPartRecords.RecordBase
    {
        internal ColumnInfoRecord()
        {
            base.dvoIq65sW = 60;
        }

        internal void BuildColumnInfoData(Column column, int lastIndex, int widthPadding, System.Collections.Hashtable styleIds)
        {
            if (Resources2.FeatureFlags.iew(18220))
                return;
            aRHKwoGEL = new byte[18];
            Array.Copy(BitConverter.GetBytes(column.Index), 0, aRHKwoGEL, 0, 4);
            Array.Copy(BitConverter.GetBytes(lastIndex), 0, aRHKwoGEL, 4, 4);
            int w256 = 0;
            // Widths of 1 or more add widthPadding once, while narrower widths scale the padding
            // with the width. With padding 5, width 10 gives 10*256+5+0.5 = 2565.5, stored as
            // 2565, and width 0.5 gives 0.5*261+0.5 = 131.
            if (column.Width >= 1.0)
                w256 = (int)(column.Width * 256 + widthPadding + 0.5);
            else
                w256 = (int)(column.Width * (256 + widthPadding) + 0.5);
            Array.Copy(BitConverter.GetBytes(w256), 0, aRHKwoGEL, 8, 4);
            // A style index of -1 falls back to key 15 in styleIds.
            int i32DitID = (int)styleIds[column.GetStyleIndex() == -1 ? 15 : column.GetStyleIndex()];
            Array.Copy(BitConverter.GetBytes(i32DitID), 0, aRHKwoGEL, 12, 4);
            // The flag bits are 0x1 for hidden, the outline level from bit 8 up (level 2 gives
            // 0x0200), and 0x1000 when method_14 is true. Bit 0x2 is always set.
            ushort mwFlags = 0;
            if (column.IsHidden)
                mwFlags |= 0x1;
            if (column.GetOutlineLevel() > 0)
                mwFlags |= (ushort)(column.GetOutlineLevel() << 8);
            if (column.method_14())
                mwFlags |= 0x1000;
            mwFlags |= 0x2;
            Array.Copy(BitConverter.GetBytes(mwFlags), 0, aRHKwoGEL, 16, 2);
        }
    }
}
