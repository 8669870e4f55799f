/*
 * Wraps a memory stream with a sticky end-of-stream flag: any short read sets it, after which
 * every read throws, while seeks and position queries go straight to the stream and never clear
 * it.
 */
using System;
using System.IO;

using Resources2;

namespace Streams
{
    internal class MemoryReader
    {
        internal MemoryStream Stream;

        private bool endOfStream;
        internal bool IsEndOfStream() => endOfStream;

        internal MemoryReader(MemoryStream stream)
        {
            Stream = stream;
        }

        internal int ReadBytes(byte[] buffer)
        {
            if (endOfStream)
                throw new Exception(FeatureFlags.IUuZohKNx(374978));
            
            int num = Stream.Read(buffer, 0, buffer.Length);
            // Fewer bytes than requested marks the end, for example 3 bytes into a 4-byte buffer,
            // so the next call throws.
            if (num < buffer.Length)
                endOfStream = true;
            return num;
        }

        internal ushort ReadUInt16(byte[] buffer)
        {
            if (endOfStream)
                throw new Exception(FeatureFlags.IUuZohKNx(375026));
            
            int num = Stream.Read(buffer, 0, 2);
            if (num < 2)
            {
                endOfStream = true;
            }
            // Decodes the first two buffer bytes in BitConverter's native byte order.
            return BitConverter.ToUInt16(buffer, 0);
        }

        internal void SeekFromBegin(int offset) => Stream.Seek(offset, SeekOrigin.Begin);

        internal void SeekFromCurrent(int offset) => Stream.Seek(offset, SeekOrigin.Current);

        internal long Position() => Stream.Position;
    }
}
