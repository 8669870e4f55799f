/*
 * Decodes integers and byte runs from a byte array through one read position that every read
 * advances. Each method continues from where the last one stopped, and callers move the position
 * with SetPosition or Skip.
 */
namespace BinaryStreams
{
    using System;
    using System.Runtime.CompilerServices;

    internal class VarIntReader
    {
        private int position;
        private byte[] buffer;

        internal VarIntReader(byte[] a)
        {
            this.buffer = a;
        }

        /// <summary>
        /// Reads one or two bytes. For 0x81 then 0x01 it gives 1 + (1 &lt;&lt; 7) = 129, and the
        /// second byte keeps all eight of its bits.
        /// </summary>
        internal int ReadPackedInt()
        {
            int num = this.ReadByte();
            if (num >= 0x80)
            {
                num = (num & 0x7f) + (this.ReadByte() << 7);
            }
            return num;
        }

        /// <summary>
        /// Takes seven bits per byte, low group first, and stops at the first byte below 0x80. For
        /// 0x85 then 0x02 it gives 5 + (2 &lt;&lt; 7) = 261. After four continued bytes it returns
        /// the 28 bits gathered so far.
        /// </summary>
        internal int ReadVarInt()
        {
            int result = 0;
            for (int index = 0; index < 4; index++)
            {
                byte value = this.ReadByte();
                if (value < 0x80)
                {
                    return result + (value << (index * 7));
                }
                result += (value & 0x7f) << (index * 7);
            }
            return result;
        }

        internal byte[] ReadBytes(int a)
        {
            byte[] destinationArray = new byte[a];
            Array.Copy(this.buffer, this.position, destinationArray, 0, a);
            this.position += a;
            return destinationArray;
        }

        internal byte ReadByte()
        {
            byte[] buffer = this.buffer;
            int index = this.position;
            this.position = index + 1;
            return buffer[index];
        }

        [SpecialName]
        internal void SetPosition(int a)
        {
            this.position = a;
        }

        internal void Skip(long a)
        {
            this.position = (int) (this.position + a);
        }
    }
}
