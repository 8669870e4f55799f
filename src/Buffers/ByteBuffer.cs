/*
 * Collects bytes into an array that grows on demand; position is both the append point and Length,
 * and CopyTo copies out only that written prefix.
 */
using System;
using System.Linq;

namespace Buffers
{
    class ByteBuffer//字节缓冲区类
    {
        private byte[] buffer;

        private int position;

        internal ByteBuffer(int capacity)
        {
            // Capacities under 16 are doubled, so 5 becomes 10.
            if (capacity < 16) {
                capacity *= 2;
            }
            buffer = new byte[capacity];
            position = 0;
        }

        internal void WriteByte(byte xByte)
        {
            EnsureCapacity(1);
            buffer[position++] = xByte;
        }
        internal void WriteBytes(byte[] xBuffer, int index, int count)
        {
            EnsureCapacity(count);
            Array.Copy(xBuffer, index, buffer, position, count);
            position += count;
        }

        internal void WriteAt(int xOffset, byte[] xBuffer, int index, int count)
        {
            // Writes into space already reserved, such as bytes skipped by Advance, without moving
            // position.
            Array.Copy(xBuffer, index, buffer, xOffset, count);
        }

        internal void Advance(int xSize)
        {
            EnsureCapacity(xSize);
            position += xSize;
        }

        internal void CopyTo(byte[] xBuffer, int index)
        {
            Array.Copy(buffer, 0, xBuffer, index, position);
        }
        void EnsureCapacity(int xSize)
        {
            if (position + xSize > buffer.Length)
            {
                // Grows to the larger of double size or exact need: an array of length 10 holding
                // 8 bytes, asked for 20 more, becomes 28.
                byte[] xBuf = new byte[Math.Max(buffer.Length * 2, position + xSize)];
                Array.Copy(buffer, 0, xBuf, 0, position);
                buffer = xBuf;
            }
        }
        internal int Length
        {
            get {  return position; }

        }
    }
}
