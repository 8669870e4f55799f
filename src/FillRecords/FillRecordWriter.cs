/*
 * Serializes the style extension properties for one XF index into a single record body: a 20-byte
 * header, then one entry per property in list order. WriteFill sizes the buffer with
 * ComputeFillSize and then fills it with WriteFillEntries, so the per-type sizes in the two
 * methods must match. Those sizes are 20 for each color property, 5 for font scheme, 6 for indent,
 * and 52 plus 22 per stop for a gradient fill. SerializeGradientFill writes the gradient layout
 * and returns the offset where the next entry starts.
 */
using System;
using Aspose.Cells;
using App.Styling;
using BiffRecordBase;
using CellStyleRecords;
using StyleExtensionProperties;
using StyleExtensionEntries;

namespace FillRecords
{
    class FillRecordWriter : BiffRecord
    {
        internal FillRecordWriter()
        {
            SetRecordType(2173);
        }

        internal void WriteFill(int xfIndex, StyleRecordList list)
        {
            // Length is 20 for the header plus the entry bytes. For example, one foreground color
            // and one two-stop gradient give 20 + 20 + (52 + 44) = 136. The sum is cast to short,
            // so it must stay below 32768.
            SetLength(20);
            SetLength((short)(GetLength() + (short)ComputeFillSize(list)));
            Buffer = new byte[GetLength()];
            // Bytes 0–1 repeat the record type 2173 (0x087D) in little-endian order.
            Buffer[0] = 0x7d;
            Buffer[1] = 0x08;
            // The header puts the XF index at offset 14 and the entry count at offset 18. The
            // other header bytes stay zero.
            Array.Copy(BitConverter.GetBytes((ushort)xfIndex), 0, Buffer, 20 - 6, 2);
            Array.Copy(BitConverter.GetBytes((ushort)list.Count), 0, Buffer, 20 - 2, 2);
            WriteFillEntries(list, Buffer, 20);
        }
        
        /// <summary>
        /// Walks the list once and adds the fixed size of each entry type. Types not listed add
        /// nothing, so an empty list gives 0.
        /// </summary>
        internal static int ComputeFillSize(StyleRecordList list)
        {
            int len = 0;
            for (int i = 0; i < list.Count; i++)
            {
                switch (list.GetRecord(i).Type)
                {
                    case ExtensionPropertyType.GradientFill:
                        len += 52 + 22 * ((Aspose.Cells.Drawing.GradientFill)list.GetRecord(i).Value).GradientStops.Count;
                        break;
                    case ExtensionPropertyType.ForegroundColor:
                    case ExtensionPropertyType.BackgroundColor:
                    case ExtensionPropertyType.TopBorderColor:
                    case ExtensionPropertyType.BottomBorderColor:
                    case ExtensionPropertyType.LeftBorderColor:
                    case ExtensionPropertyType.RightBorderColor:
                    case ExtensionPropertyType.DiagonalBorderColor:
                    case ExtensionPropertyType.TextColor:
                        len += 20;
                        break;
                    case ExtensionPropertyType.FontScheme:
                        len += 5;
                        break;
                    case ExtensionPropertyType.Indent:
                        len += 6;
                        break;
                }
            }
            return len;
        }

        internal static int WriteFillEntries(StyleRecordList list, byte[] data, int index)
        {
            for (int i = 0; i < list.Count; i++)
            {
                FillEntry b = list.GetRecord(i);
                // Byte 0 of every entry is its property type. Each case then advances index by
                // exactly the size ComputeFillSize counted for it.
                data[index] = (byte)b.Type;
                switch (list.GetRecord(i).Type)
                {
                    case ExtensionPropertyType.GradientFill:
                        index = SerializeGradientFill(data, index, (Aspose.Cells.Drawing.GradientFill)b.Value);
                        break;
                    case ExtensionPropertyType.ForegroundColor:
                    case ExtensionPropertyType.BackgroundColor:
                    case ExtensionPropertyType.TopBorderColor:
                    case ExtensionPropertyType.BottomBorderColor:
                    case ExtensionPropertyType.LeftBorderColor:
                    case ExtensionPropertyType.RightBorderColor:
                    case ExtensionPropertyType.DiagonalBorderColor:
                    case ExtensionPropertyType.TextColor:
                        // A color entry stores its size 20 at +2, a kind code at +4 (0 automatic,
                        // 1 indexed, 2 RGB, 3 theme), a theme tint at +6 and the color value at
                        // +8.
                        data[index + 2] = (byte)(20);
                        CellColor color = (CellColor)b.Value;
                        switch (color.Kind())
                        {
                            case ColorType.IndexedColor:
                                data[index + 4] = (byte)(1);
                                Array.Copy(BitConverter.GetBytes(color.GetRgbValue()), 0, data, index + 8, 4);
                                break;
                            case ColorType.Theme:
                                data[index + 4] = (byte)(3);
                                // The tint is scaled to a short and truncated, so a tint of -0.5
                                // is stored as -16383.
                                Array.Copy(BitConverter.GetBytes((short)(color.TintAmount() * 32767d)), 0, data, index + 6, 2);
                                Array.Copy(BitConverter.GetBytes(color.GetRgbValue()), 0, data, index + 8, 4);
                                break;
                            case ColorType.Automatic:
                            case ColorType.AutomaticIndex:
                                data[index + 4] = (byte)(0);
                                break;
                            case ColorType.RGB:
                                data[index + 4] = (byte)(2);
                                int argb = color.GetRgbValue();
                                // The RGB value's bits 16–23, 8–15 and 0–7 go to bytes 8, 9 and
                                // 10, and byte 11 is fixed at 255. For example, 0x00FF8000 is
                                // stored as FF 80 00 FF.
                                data[index + 8] = (byte)((argb >> 16) & 0xff);
                                data[index + 9] = (byte)((argb >> 8) & 0xff);
                                data[index + 10] = (byte)(argb & 0xff);
                                data[index + 11] = 255;
                                break;
                        }
                        index += 20;
                        break;
                    case ExtensionPropertyType.FontScheme:
                        data[index + 2] = (byte)(5);
                        data[index + 4] = (byte)b.Value;
                        index += 5;
                        break;
                    case ExtensionPropertyType.Indent:
                        data[index + 2] = (byte)(6);
                        Array.Copy(BitConverter.GetBytes((short)b.Value), 0, data, index + 4, 2);
                        index += 6;
                        break;
                }
            }
            return index;
        }

        /// <summary>
        /// A gradient is laid out as a 4-byte head with its size at +2, then a type field (1 for
        /// rectangle, 0 otherwise), 12 bytes, a 32-byte rectangle of four doubles, a 4-byte stop
        /// count and 22 bytes per stop. That totals 4 + 12 + 32 + 4 + 22n = 52 + 22n.
        /// </summary>
        private static int SerializeGradientFill(byte[] data, int index, Aspose.Cells.Drawing.GradientFill fill)
        {
            data[index] = (byte)(6);
            Array.Copy(BitConverter.GetBytes((ushort)(52 + 22 * fill.GradientStops.Count)), 0, data, index + 2, 2);
            index += 4;
            Aspose.Cells.Drawing.GradientFillType type = fill.FillType;
            if (type == Aspose.Cells.Drawing.GradientFillType.Rectangle)
            {
                data[index] = (byte)1;
                // For a rectangle fill the angle slot is left zero, and the fill-to rectangle is
                // written scaled by 1/100000, so a Left of 50000 becomes 0.5.
                index += 4 + 8;
                Array.Copy(BitConverter.GetBytes(fill.GetFillToRect().Left / 100000.0), 0, data, index + 0, 8);
                Array.Copy(BitConverter.GetBytes(fill.GetFillToRect().Top / 100000.0), 0, data, index + 8, 8);
                Array.Copy(BitConverter.GetBytes(fill.GetFillToRect().Right / 100000.0), 0, data, index + 16, 8);
                Array.Copy(BitConverter.GetBytes(fill.GetFillToRect().Bottom / 100000.0), 0, data, index + 24, 8);
            }
            else
            {
                data[index] = (byte)0;
                double angle = fill.Angle;
                Array.Copy(BitConverter.GetBytes(angle), 0, data, index + 4, 8);
                index += 4 + 8;
                // When there is no tile rectangle its 32 bytes stay zero, but index still moves
                // past them at the next step.
                if(fill.GetTileRect()!=null)
                {
                    Array.Copy(BitConverter.GetBytes(fill.GetTileRect().Left / 100000.0), 0, data, index + 0, 8);
                    Array.Copy(BitConverter.GetBytes(fill.GetTileRect().Top / 100000.0), 0, data, index + 8, 8);
                    Array.Copy(BitConverter.GetBytes(fill.GetTileRect().Right / 100000.0), 0, data, index + 16, 8);
                    Array.Copy(BitConverter.GetBytes(fill.GetTileRect().Bottom / 100000.0), 0, data, index + 24, 8);
                }
            }
            index += 32;
            Array.Copy(BitConverter.GetBytes(fill.GradientStops.Count), 0, data, index, 4);
            index += 4;
            for (int i = 0; i < fill.GradientStops.Count; i++)
            {
                Aspose.Cells.Drawing.GradientStop stop = fill.GradientStops[i];
                int c = stop.StopColor.GetRgbValue();
                switch (stop.StopColor.Kind())
                {
                    case ColorType.Automatic:
                    case ColorType.AutomaticIndex:
                        data[index] = 0;
                        break;
                    case ColorType.RGB:
                        // For RGB stops the low and high bytes are swapped. For example,
                        // 0x00112233 becomes 0x00332211. Other kinds keep GetRgbValue unchanged.
                        int rrr = (c & 0xff);
                        int ggg = (c & 0xff00) >> 8;
                        int bbb = (c & 0xff0000) >> 16;
                        c = (rrr << 16) + (ggg << 8) + bbb;
                        data[index] = 2;
                        break;
                    case ColorType.IndexedColor:
                        data[index] = 1;
                        break;
                    case ColorType.Theme:
                        data[index] = 3;
                        break;
                }
                Array.Copy(BitConverter.GetBytes(c), 0, data, index + 2, 4);
                // Each stop holds its kind at +0, its value at +2, its position divided by 100 at
                // +6 (so 50 becomes 0.5) and its tint as a double at +14.
                Array.Copy(BitConverter.GetBytes(stop.Position / 100.0), 0, data, index + 6, 8);
                Array.Copy(BitConverter.GetBytes(stop.StopColor.TintAmount()), 0, data, index + 14, 8);
                index += 22;
            }
            return index;
        }
    }
}
