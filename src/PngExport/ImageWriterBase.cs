using System.IO;

namespace PngExport
{
    /// <summary>
    /// Base of the image writers: a header, then chunks until none is left.
    /// </summary>
    internal abstract class ImageWriterBase
    {
        // The signature on writing, then the length and type of the chunk being read.
        protected byte[] ev6bCTdVu = new byte[8];

        // The image the chunks are read from.
        protected Stream Z13ufvjmS;

        // Skips the source's signature and hands each chunk (its length and type read into
        // ev6bCTdVu) to WriteNextChunk, until the source ends or a chunk asks to stop.
        public virtual void WriteHeader(Stream stream)
        {
            Z13ufvjmS = stream;
            if (!ReadFully(new byte[8]))
            {
                return;
            }
            while (ReadFully(ev6bCTdVu) && WriteNextChunk())
            {
            }
        }

        protected abstract bool WriteNextChunk();

        // Length of the current chunk's data: the big-endian number in its first four bytes.
        protected int method_0()
        {
            return (ev6bCTdVu[0] << 24) | (ev6bCTdVu[1] << 16) | (ev6bCTdVu[2] << 8) | ev6bCTdVu[3];
        }

        private bool ReadFully(byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = Z13ufvjmS.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }
    }
}
