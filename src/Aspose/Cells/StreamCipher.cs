using System;
using System.IO;

namespace Aspose.Cells
{
    /// <summary>
    /// Encrypts or decrypts the workbook stream of a compound file.
    /// </summary>
    internal class StreamCipher
    {
        // Transforms the bytes of one record body: the data, where the bytes start in it, how
        // many there are, and where they lie in the stream.
        private delegate byte[] RecordTransform(byte[] data, int offset, ushort length, long position);

        internal StreamCipher()
        {
        }

        internal void Decrypt(Stream stream, XorObfuscation.EncryptionInfo info)
        {
            Transform(stream, (data, offset, length, position) => info.ip9ZaRLsu(data, offset, length, (uint)position));
        }

        internal void JlqeQaHPU(Stream stream, XorObfuscation.EncryptionInfo info)
        {
            Transform(stream, (data, offset, length, position) => info.Encrypt(data, offset, length, (uint)position));
        }

        internal void DecryptWithCrypto(Stream stream, Rc4Encryption.CryptoInfo info)
        {
            Transform(stream, (data, offset, length, position) => info.ip9ZaRLsu(data, offset, length, (uint)position));
        }

        // RC4 gives the same bytes back when applied twice, so encrypting is the same transform.
        internal void diEZUyIOd(Stream stream, Rc4Encryption.CryptoInfo info)
        {
            Transform(stream, (data, offset, length, position) => info.ip9ZaRLsu(data, offset, length, (uint)position));
        }

        internal void DecryptWithRecord(Stream stream, StandardEncryption.CompoundRecordData info)
        {
            Transform(stream, (data, offset, length, position) => info.ip9ZaRLsu(data, offset, length, (uint)position));
        }

        internal void i2PuxPf0v(Stream stream, StandardEncryption.CompoundRecordData info)
        {
            Transform(stream, (data, offset, length, position) => info.ip9ZaRLsu(data, offset, length, (uint)position));
        }

        /// <summary>
        /// Walks the records from the stream's position to its end and transforms each record
        /// body in place. Record headers stay plain, as do the records that must be read before
        /// the key is known (BOF, FILEPASS, the user and lock records, INTERFACEHDR and the
        /// revision records) and the stream position at the start of each sheet record.
        /// </summary>
        private static void Transform(Stream stream, RecordTransform transform)
        {
            long start = stream.Position;
            byte[] data = new byte[stream.Length - start];
            int read = 0;
            while (read < data.Length)
            {
                int count = stream.Read(data, read, data.Length - read);
                if (count <= 0)
                {
                    break;
                }
                read += count;
            }
            int offset = 0;
            while (offset + 4 <= read)
            {
                int type = BitConverter.ToUInt16(data, offset);
                int length = BitConverter.ToUInt16(data, offset + 2);
                int body = offset + 4;
                if (body + length > read)
                {
                    break;
                }
                if (type != 0x0809 && type != 0x002F && type != 0x0194 && type != 0x0195 && type != 0x00E1 && type != 0x0196 && type != 0x0138)
                {
                    int skip = type == 0x0085 ? 4 : 0;
                    if (length > skip)
                    {
                        byte[] result = transform(data, body + skip, (ushort)(length - skip), start + body + skip);
                        Array.Copy(result, 0, data, body + skip, length - skip);
                    }
                }
                offset = body + length;
            }
            stream.Position = start;
            stream.Write(data, 0, read);
        }
    }
}
