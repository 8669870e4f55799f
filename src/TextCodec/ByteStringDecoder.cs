using System;
using System.Text;

namespace TextCodec
{
    /// <summary>
    /// Reads and writes the byte strings of binary records.
    /// </summary>
    internal static class ByteStringDecoder
    {
        /// <summary>
        /// Whether every character fits in one byte, so that the string is stored compressed.
        /// </summary>
        private static bool IsCompressible(string text)
        {
            foreach (char c in text)
            {
                if (c > 0xFF)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The characters of text: one byte a character when every character fits in one byte,
        /// else two bytes a character.
        /// </summary>
        internal static byte[] Encode(string text)
        {
            if (!IsCompressible(text))
                return Encoding.Unicode.GetBytes(text);
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
                bytes[i] = (byte)text[i];
            return bytes;
        }

        /// <summary>
        /// Reads count one-byte characters.
        /// </summary>
        internal static string ReadCompressedChars(byte[] data, int offset, int count)
        {
            char[] chars = new char[count];
            for (int i = 0; i < count; i++)
                chars[i] = (char)data[offset + i];
            return new string(chars);
        }

        /// <summary>
        /// Reads charCount characters, one byte or two bytes each.
        /// </summary>
        internal static string ReadChars(byte[] data, int offset, bool isCompressed, int charCount)
        {
            if (isCompressed)
                return ReadCompressedChars(data, offset, charCount);
            return Encoding.Unicode.GetString(data, offset, charCount * 2);
        }

        /// <summary>
        /// Reads a string of a two-byte character count, a flag byte (0 for one byte a character)
        /// and the characters.
        /// </summary>
        internal static object Decode(byte[] data, int offset)
        {
            int count = BitConverter.ToUInt16(data, offset);
            return ReadChars(data, offset + 3, data[offset + 2] == 0, count);
        }

        /// <summary>
        /// Writes a flag byte (0 for one byte a character, 1 for two) and the characters, and
        /// returns the bytes written.
        /// </summary>
        internal static int WriteFlaggedChars(byte[] data, int offset, string text)
        {
            byte[] bytes = Encode(text);
            data[offset] = (byte)(bytes.Length == text.Length ? 0 : 1);
            Array.Copy(bytes, 0, data, offset + 1, bytes.Length);
            return bytes.Length + 1;
        }

        internal static int WriteString(byte[] data, int offset, string text)
        {
            return WriteFlaggedChars(data, offset, text);
        }

        /// <summary>
        /// Writes a two-byte character count, then the flag byte and the characters as
        /// WriteFlaggedChars does; moves the offset past them and returns the bytes written.
        /// </summary>
        internal static int WriteCountedString(byte[] data, ref int offset, string text)
        {
            Array.Copy(BitConverter.GetBytes((ushort)text.Length), 0, data, offset, 2);
            int size = 2 + WriteFlaggedChars(data, offset + 2, text);
            offset += size;
            return size;
        }

        /// <summary>
        /// Writes the character count in countSize bytes, the flag byte and the characters, a
        /// terminating zero character and padSize - 1 zero bytes; returns the bytes written.
        /// </summary>
        internal static int WritePaddedString(byte[] data, int offset, string text, int countSize, int padSize)
        {
            int start = offset;
            byte[] count = BitConverter.GetBytes(text.Length);
            Array.Copy(count, 0, data, offset, countSize);
            offset += countSize;
            int written = WriteFlaggedChars(data, offset, text);
            offset += written;
            // The terminator is one character wide: one byte when compressed, else two.
            offset += (written - 1 == text.Length ? 1 : 2) + padSize - 1;
            return offset - start;
        }
    }
}
