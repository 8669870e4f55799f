/*
 * Fills a fixed 0xE2-byte body with a count byte 0x38 (56), followed by 56 four-byte values for
 * palette indexes 8 through 63 taken from the palette's index table, which gives 2 + 56 × 4 = 226
 * bytes.
 */
namespace Palettes
{
    using BiffRecordBase;
    using Palette;
    using System;
    using System.Collections;

    internal class PaletteRecordWriter : BiffRecord
    {
        internal PaletteRecordWriter()
        {
            SetRecordType(0x92);
            SetLength(0xe2);
        }

        internal void WritePalette(ColorPalette palette)
        {
            int num;
            SortedList list = palette.IndexTable();
            this.Buffer = new byte[GetLength()];
            this.Buffer[0] = 0x38;
            int num2 = 2;
            for (num = 8; num < 0x40; num++)
            {
                // The table entry is unboxed to int, so each key from 8 to 63 must exist and hold
                // an int.
                Array.Copy(BitConverter.GetBytes((int)list[num]), 0, this.Buffer, num2, 4);
                num2 += 4;
            }
        }
    }
}
