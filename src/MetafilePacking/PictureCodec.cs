using System;
using System.IO;
using System.IO.Compression;

namespace MetafilePacking
{
    /// <summary>
    /// Packs metafiles for a drawing's picture store and unpacks them again.
    /// </summary>
    /// <remarks>
    /// The store keeps a metafile compressed as a zlib stream (a two-byte header, the deflated
    /// bytes and an Adler-32 sum) and without the placeable header of a Windows metafile; its
    /// record keeps the size and bounds.
    /// </remarks>
    internal static class PictureCodec
    {
        /// <summary>
        /// Compresses the metafile's bytes as the store keeps them.
        /// </summary>
        internal static byte[] cma(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                output.WriteByte(0x78);
                output.WriteByte(0x9C);
                using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
                uint sum = Adler32(data);
                output.WriteByte((byte)(sum >> 24));
                output.WriteByte((byte)(sum >> 16));
                output.WriteByte((byte)(sum >> 8));
                output.WriteByte((byte)sum);
                return output.ToArray();
            }
        }

        /// <summary>
        /// The file of a stored metafile: its bytes unpacked (where they are compressed) to the
        /// given size, behind the placeable header of a Windows metafile (its bounds from the
        /// pixel size at the given resolution) or the 512-byte header of a Mac picture.
        /// </summary>
        internal static byte[] Xh7ZeEmZa(bool isWmf, bool isPict, int pixelWidth, int pixelHeight, int dpi, byte[] data, int uncompressedSize)
        {
            byte[] body = Inflate(data, uncompressedSize);
            int headerSize = isWmf ? 22 : (isPict ? 512 : 0);
            byte[] file = new byte[headerSize + body.Length];
            Array.Copy(body, 0, file, headerSize, body.Length);
            if (isWmf)
            {
                if (dpi <= 0)
                {
                    dpi = 96;
                }
                Array.Copy(BitConverter.GetBytes(-1698247209), 0, file, 0, 4);
                // Pixels are at 96 to the inch; the bounds are in units of which dpi make an inch.
                Array.Copy(BitConverter.GetBytes((short)(pixelWidth * dpi / 96.0 + 0.5)), 0, file, 10, 2);
                Array.Copy(BitConverter.GetBytes((short)(pixelHeight * dpi / 96.0 + 0.5)), 0, file, 12, 2);
                Array.Copy(BitConverter.GetBytes((ushort)dpi), 0, file, 14, 2);
                // The checksum is the XOR of the ten words before it.
                ushort check = 0;
                for (int i = 0; i < 20; i += 2)
                {
                    check ^= BitConverter.ToUInt16(file, i);
                }
                Array.Copy(BitConverter.GetBytes(check), 0, file, 20, 2);
            }
            return file;
        }

        private static byte[] Inflate(byte[] data, int uncompressedSize)
        {
            // Bytes that are no zlib stream are stored as they are.
            if (data.Length < 2 || (data[0] & 0x0F) != 8 || ((data[0] << 8) | data[1]) % 31 != 0)
            {
                return data;
            }
            using (MemoryStream input = new MemoryStream(data, 2, data.Length - 2))
            using (DeflateStream inflate = new DeflateStream(input, CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream(Math.Max(0, uncompressedSize)))
            {
                inflate.CopyTo(output);
                return output.ToArray();
            }
        }

        private static uint Adler32(byte[] data)
        {
            uint a = 1;
            uint b = 0;
            for (int i = 0; i < data.Length; i++)
            {
                a = (a + data[i]) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }
    }
}
