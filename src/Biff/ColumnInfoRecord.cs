/*
 * Serializes one column's settings into a 12-byte record with id 125. WriteColumnInfo sizes the
 * body from the length set in the constructor, then writes the column span, the scaled width, the
 * style index and two option bytes.
 */
using System;
using System.Text;

namespace Biff
{
    internal class ColumnInfoRecord : BiffRecordBase.BiffRecord
    {
        internal ColumnInfoRecord()
        {
            //nitialize method
            Runtime3.Bootstrap.Initialize();
            this.SetRecordId(125);
            this.SetRecordLength(12);
        }

        internal void WriteColumnInfo(Aspose.Cells.Column column, int columnIndex, int widthPadding, int firstColumn, int lastColumn)
        {
            bzz = new byte[GetRecordLength()];

            //010A.1. First column number
            System.Array.Copy(System.BitConverter.GetBytes(firstColumn), 0, this.bzz, 0, 2);

            //010C.2. Last column number
            System.Array.Copy(System.BitConverter.GetBytes(lastColumn), 0, this.bzz, 2, 2);

            // The width is capped at 255 and scaled by 256. For example, width 10 with
            // widthPadding 0 gives (ushort)(2560.5) = 2560, and width 0.5 gives 128. Below width
            // 1, the padding is scaled by the width instead of being added whole.
            double width = column.Width;
            if (width > 255)
                width = 255;
            int num = 0;
            //4. Column width
            if (width >= 1)
                num = (ushort)(width * 256 + widthPadding + 0.5);
            else
                num = (ushort)(width * (256 + widthPadding) + 0.5);
            System.Array.Copy(System.BitConverter.GetBytes(num), 0, this.bzz, 4, 2);


            // A style index of -1 falls back to XF 15.
            int XF = 15;
            if (column.GetStyleIndex() == -1)
                XF = 15;
            else
                XF = column.GetStyleIndex();
            //6. XF index
            System.Array.Copy(System.BitConverter.GetBytes(XF), 0, bzz, 6, 2);


            // Bit 0x02 is always set in byte 8.
            byte options = 0;
            options = 2;

            if (column.IsHidden)
                options |= 0x01;

            if (column.method_16())
                options |= 0x04;

            //index 8 option flag
            bzz[8] = options;

            //1100.1. Collapsed level
            options = column.GetOutlineLevel();
            // Bit 0x10 is added to the level when method_14 returns true.
            if (column.method_14())
                options |= 0x10;

            bzz[9] = options;
        }
    }
}
