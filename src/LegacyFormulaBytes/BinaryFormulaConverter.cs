using System;
using System.Collections.Generic;
using System.IO;

namespace LegacyFormulaBytes
{
    /// <summary>
    /// Converts formula bytes of the legacy format to the extended format.
    /// </summary>
    /// <remarks>
    /// A legacy formula is a two-byte token length, the tokens, then the array constants; a row
    /// takes two bytes. An extended formula is a four-byte token length, the tokens, a four-byte
    /// length of the array constants, then the constants; a row takes four bytes. In both a
    /// column takes two bytes whose high byte holds the relative flags (0x80 row, 0x40 column).
    /// Jumps of attribute and memory tokens are recounted, since tokens change size.
    /// </remarks>
    internal static class BinaryFormulaConverter
    {
        /// <summary>
        /// The formula in the extended format; null when a token is not known. With begin -1 the
        /// whole formula is read from its length; otherwise the tokens from begin to end and the
        /// array constants from arrayBegin.
        /// </summary>
        internal static byte[] Convert(byte[] data, int begin, int end, int arrayBegin, bool option)
        {
            return Translate(data, begin, end, arrayBegin, true);
        }

        /// <summary>
        /// The formula in the other format: legacy to extended when toExtended, else back.
        /// </summary>
        internal static byte[] Translate(byte[] data, int begin, int end, int arrayBegin, bool toExtended)
        {
            if (data == null)
            {
                return null;
            }
            if (begin == -1)
            {
                if (toExtended)
                {
                    begin = 2;
                    end = 2 + BitConverter.ToUInt16(data, 0);
                    arrayBegin = end;
                }
                else
                {
                    begin = 4;
                    end = 4 + BitConverter.ToInt32(data, 0);
                    arrayBegin = end + 4;
                }
            }
            MemoryStream tokens = new MemoryStream();
            Dictionary<int, int> positions = new Dictionary<int, int>();
            List<int[]> jumps = new List<int[]>();
            int arrays = 0;
            int position = begin;
            while (position < end)
            {
                positions[position] = (int)tokens.Length;
                int size = ConvertToken(data, position, tokens, jumps, toExtended, ref arrays);
                if (size <= 0)
                {
                    return null;
                }
                position += size;
            }
            positions[position] = (int)tokens.Length;
            byte[] body = tokens.ToArray();
            foreach (int[] jump in jumps)
            {
                // jump: field offset in the new tokens, old target, new base, amount added.
                int target;
                if (positions.TryGetValue(jump[1], out target))
                {
                    int value = target - jump[2] - jump[3];
                    body[jump[0]] = (byte)value;
                    body[jump[0] + 1] = (byte)(value >> 8);
                }
            }
            MemoryStream constants = new MemoryStream();
            int offset = arrayBegin;
            for (int i = 0; i < arrays; i++)
            {
                offset = ConvertArray(data, offset, constants, toExtended);
                if (offset < 0)
                {
                    return null;
                }
            }
            MemoryStream result = new MemoryStream();
            if (toExtended)
            {
                result.Write(BitConverter.GetBytes(body.Length), 0, 4);
                result.Write(body, 0, body.Length);
                result.Write(BitConverter.GetBytes((int)constants.Length), 0, 4);
            }
            else
            {
                result.Write(BitConverter.GetBytes((ushort)body.Length), 0, 2);
                result.Write(body, 0, body.Length);
            }
            constants.WriteTo(result);
            return result.ToArray();
        }

        /// <summary>
        /// Writes the token at position in the other format and gives its size in the source;
        /// 0 when the token is not known.
        /// </summary>
        private static int ConvertToken(byte[] data, int position, MemoryStream output, List<int[]> jumps, bool toExtended, ref int arrays)
        {
            byte code = data[position];
            int start = (int)output.Length;
            switch (code)
            {
                case 0x01:
                case 0x02:
                    output.WriteByte(code);
                    WriteRow(output, ReadRow(data, position + 1, toExtended, false), toExtended);
                    output.Write(data, position + (toExtended ? 3 : 5), 2);
                    return toExtended ? 5 : 7;
                case 0x17:
                    return ConvertText(data, position, output, toExtended);
                case 0x18:
                    if (data[position + 1] == 0x19)
                    {
                        output.Write(data, position, 14);
                        return 14;
                    }
                    if (data[position + 1] == 0x1d || data[position + 1] == 0x07)
                    {
                        output.Write(data, position, 6);
                        return 6;
                    }
                    output.WriteByte(code);
                    return 1;
                case 0x19:
                    {
                        byte kind = data[position + 1];
                        if (kind == 0x04)
                        {
                            // A choice: the count, then count + 1 jumps counted from the start of
                            // the jump table.
                            int count = BitConverter.ToUInt16(data, position + 2);
                            int size = 4 + 2 * (count + 1);
                            output.Write(data, position, size);
                            for (int i = 0; i <= count; i++)
                            {
                                int old = BitConverter.ToUInt16(data, position + 4 + 2 * i);
                                jumps.Add(new int[] { start + 4 + 2 * i, position + 4 + old, start + 4, 0 });
                            }
                            return size;
                        }
                        output.Write(data, position, 4);
                        int jump = BitConverter.ToUInt16(data, position + 2);
                        if (kind == 0x02)
                        {
                            // A condition jumps over the tokens that follow it.
                            jumps.Add(new int[] { start + 2, position + 4 + jump, start + 4, 0 });
                        }
                        else if (kind == 0x08)
                        {
                            // A jump counts one byte less than it skips.
                            jumps.Add(new int[] { start + 2, position + 4 + jump + 1, start + 4, 1 });
                        }
                        return 4;
                    }
                case 0x1c:
                case 0x1d:
                    output.Write(data, position, 2);
                    return 2;
                case 0x1e:
                case 0x21:
                case 0x41:
                case 0x61:
                    output.Write(data, position, 3);
                    return 3;
                case 0x1f:
                    output.Write(data, position, 9);
                    return 9;
                case 0x20:
                case 0x40:
                case 0x60:
                    arrays++;
                    output.WriteByte(code);
                    output.Write(new byte[toExtended ? 14 : 7], 0, toExtended ? 14 : 7);
                    return toExtended ? 8 : 15;
                case 0x22:
                case 0x42:
                case 0x62:
                    output.Write(data, position, 4);
                    return 4;
                case 0x23:
                case 0x43:
                case 0x63:
                    output.Write(data, position, 5);
                    return 5;
                case 0x26:
                case 0x27:
                case 0x28:
                case 0x46:
                case 0x47:
                case 0x48:
                case 0x66:
                case 0x67:
                case 0x68:
                    {
                        // The last two bytes count the tokens of the expression that follows.
                        output.Write(data, position, 7);
                        int length = BitConverter.ToUInt16(data, position + 5);
                        jumps.Add(new int[] { start + 5, position + 7 + length, start + 7, 0 });
                        return 7;
                    }
                case 0x29:
                case 0x49:
                case 0x69:
                    {
                        output.Write(data, position, 3);
                        int length = BitConverter.ToUInt16(data, position + 1);
                        jumps.Add(new int[] { start + 1, position + 3 + length, start + 3, 0 });
                        return 3;
                    }
                case 0x39:
                case 0x59:
                case 0x79:
                    output.Write(data, position, 7);
                    return 7;
                default:
                    return ConvertReference(data, position, output, toExtended);
            }
        }

        private static int ConvertText(byte[] data, int position, MemoryStream output, bool toExtended)
        {
            output.WriteByte(0x17);
            if (toExtended)
            {
                int count = data[position + 1];
                bool wide = (data[position + 2] & 1) != 0;
                output.Write(BitConverter.GetBytes((ushort)count), 0, 2);
                for (int i = 0; i < count; i++)
                {
                    output.WriteByte(wide ? data[position + 3 + 2 * i] : data[position + 3 + i]);
                    output.WriteByte(wide ? data[position + 4 + 2 * i] : (byte)0);
                }
                return 3 + (wide ? 2 * count : count);
            }
            int length = BitConverter.ToUInt16(data, position + 1);
            // The legacy count is one byte; longer text is cut.
            int kept = Math.Min(length, 255);
            output.WriteByte((byte)kept);
            output.WriteByte(1);
            output.Write(data, position + 3, kept * 2);
            return 3 + 2 * length;
        }

        /// <summary>
        /// Cell and area tokens, plain, relative to the formula's cell (N) or on other sheets
        /// (3D). A reference that the legacy format cannot hold becomes its error form.
        /// </summary>
        private static int ConvertReference(byte[] data, int position, MemoryStream output, bool toExtended)
        {
            byte code = data[position];
            // The token without its class bits (0x20 reference, 0x40 value, 0x60 array).
            int kind = code & 0x1f;
            if ((code & 0x60) == 0)
            {
                return 0;
            }
            bool threeD = kind >= 0x1a;
            bool area = kind == 0x05 || kind == 0x0b || kind == 0x0d || kind == 0x1b || kind == 0x1d;
            bool relative = kind == 0x0c || kind == 0x0d;
            bool error = kind == 0x0a || kind == 0x0b || kind == 0x1c || kind == 0x1d;
            if (kind != 0x04 && kind != 0x05 && !relative && !error && kind != 0x1a && kind != 0x1b)
            {
                return 0;
            }
            int rowSize = toExtended ? 2 : 4;
            int rows = area ? 2 : 1;
            int head = threeD ? 3 : 1;
            int size = head + rows * (rowSize + 2);
            int columnAt = position + head + rows * rowSize;
            int[] rowValues = new int[rows];
            int[] columnValues = new int[rows];
            bool fits = true;
            for (int i = 0; i < rows; i++)
            {
                int word = BitConverter.ToUInt16(data, columnAt + 2 * i);
                int flags = word & 0xC000;
                bool rowRelative = relative && (flags & 0x8000) != 0;
                bool columnRelative = relative && (flags & 0x4000) != 0;
                int row = ReadRow(data, position + head + rowSize * i, toExtended, rowRelative);
                int column;
                if (toExtended)
                {
                    column = columnRelative ? (sbyte)(word & 0xFF) : (word & 0xFF);
                    column &= 0x3FFF;
                }
                else
                {
                    column = word & 0x3FFF;
                    if (columnRelative)
                    {
                        column = (column & 0x2000) != 0 ? column - 0x4000 : column;
                        fits &= column >= sbyte.MinValue && column <= sbyte.MaxValue;
                        column &= 0xFF;
                    }
                    else
                    {
                        fits &= column <= 0xFF;
                    }
                    fits &= rowRelative ? row >= short.MinValue && row <= short.MaxValue : row >= 0 && row <= 0xFFFF;
                }
                rowValues[i] = row;
                columnValues[i] = column | flags;
            }
            if (!fits)
            {
                // The error forms: 0x2a cell, 0x2b area, 0x3c and 0x3d on other sheets.
                code = (byte)((code & 0x60) | (threeD ? (area ? 0x1d : 0x1c) : (area ? 0x0b : 0x0a)));
                error = true;
            }
            output.WriteByte(code);
            if (threeD)
            {
                output.Write(data, position + 1, 2);
            }
            for (int i = 0; i < rows; i++)
            {
                WriteRow(output, error ? 0 : rowValues[i], toExtended);
            }
            for (int i = 0; i < rows; i++)
            {
                int column = error ? 0 : columnValues[i];
                output.WriteByte((byte)column);
                output.WriteByte((byte)(column >> 8));
            }
            return size;
        }

        private static int ReadRow(byte[] data, int offset, bool toExtended, bool relative)
        {
            if (toExtended)
            {
                int row = BitConverter.ToUInt16(data, offset);
                return relative ? (short)row : row;
            }
            int value = BitConverter.ToInt32(data, offset);
            if (relative)
            {
                // A distance of the extended format wraps at 20 bits.
                value &= 0xFFFFF;
                if ((value & 0x80000) != 0)
                {
                    value -= 0x100000;
                }
            }
            return value;
        }

        private static void WriteRow(MemoryStream output, int row, bool toExtended)
        {
            if (toExtended)
            {
                output.Write(BitConverter.GetBytes(row), 0, 4);
            }
            else
            {
                output.Write(BitConverter.GetBytes((ushort)row), 0, 2);
            }
        }

        /// <summary>
        /// Writes the array constant at offset in the other format and gives the offset after it;
        /// -1 when an item is not known.
        /// </summary>
        private static int ConvertArray(byte[] data, int offset, MemoryStream output, bool toExtended)
        {
            int columns;
            int rows;
            if (toExtended)
            {
                columns = data[offset] + 1;
                rows = BitConverter.ToUInt16(data, offset + 1) + 1;
                output.Write(BitConverter.GetBytes(columns), 0, 4);
                output.Write(BitConverter.GetBytes(rows), 0, 4);
                offset += 3;
            }
            else
            {
                columns = BitConverter.ToInt32(data, offset);
                rows = BitConverter.ToInt32(data, offset + 4);
                output.WriteByte((byte)(columns - 1));
                output.Write(BitConverter.GetBytes((ushort)(rows - 1)), 0, 2);
                offset += 8;
            }
            for (int i = 0; i < rows * columns; i++)
            {
                offset = toExtended ? ToExtendedItem(data, offset, output) : ToLegacyItem(data, offset, output);
                if (offset < 0)
                {
                    return -1;
                }
            }
            return offset;
        }

        private static int ToExtendedItem(byte[] data, int offset, MemoryStream output)
        {
            switch (data[offset])
            {
                case 0x00:
                    // An empty item: a type the extended reader passes over as empty.
                    output.WriteByte(0x03);
                    output.Write(new byte[8], 0, 8);
                    return offset + 9;
                case 0x01:
                    output.WriteByte(0x00);
                    output.Write(data, offset + 1, 8);
                    return offset + 9;
                case 0x02:
                    {
                        int count = BitConverter.ToUInt16(data, offset + 1);
                        output.WriteByte(0x01);
                        output.Write(data, offset + 1, 2);
                        if (count == 0)
                        {
                            return offset + 3;
                        }
                        bool wide = data[offset + 3] != 0;
                        for (int i = 0; i < count; i++)
                        {
                            output.WriteByte(wide ? data[offset + 4 + 2 * i] : data[offset + 4 + i]);
                            output.WriteByte(wide ? data[offset + 5 + 2 * i] : (byte)0);
                        }
                        return offset + 4 + (wide ? 2 * count : count);
                    }
                case 0x04:
                    output.WriteByte(0x02);
                    output.WriteByte(data[offset + 1]);
                    return offset + 9;
                case 0x10:
                    output.WriteByte(0x04);
                    output.WriteByte(data[offset + 1]);
                    output.Write(new byte[3], 0, 3);
                    return offset + 9;
            }
            return -1;
        }

        private static int ToLegacyItem(byte[] data, int offset, MemoryStream output)
        {
            switch (data[offset])
            {
                case 0x00:
                    output.WriteByte(0x01);
                    output.Write(data, offset + 1, 8);
                    return offset + 9;
                case 0x01:
                    {
                        int count = BitConverter.ToUInt16(data, offset + 1);
                        output.WriteByte(0x02);
                        output.Write(data, offset + 1, 2);
                        if (count == 0)
                        {
                            return offset + 3;
                        }
                        output.WriteByte(1);
                        output.Write(data, offset + 3, 2 * count);
                        return offset + 3 + 2 * count;
                    }
                case 0x02:
                    output.WriteByte(0x04);
                    output.WriteByte(data[offset + 1]);
                    output.Write(new byte[7], 0, 7);
                    return offset + 2;
                case 0x04:
                    output.WriteByte(0x10);
                    output.WriteByte(data[offset + 1]);
                    output.Write(new byte[7], 0, 7);
                    return offset + 5;
                default:
                    output.WriteByte(0x00);
                    output.Write(new byte[8], 0, 8);
                    return offset + 9;
            }
        }
    }
}
