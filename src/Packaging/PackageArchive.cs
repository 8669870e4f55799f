using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Packaging
{
    /// <summary>
    /// Writes the entries of a zip package to a stream. It is itself the write-only stream of
    /// the entry being written.
    /// </summary>
    internal class PackageArchive : Stream
    {
        private static uint[] crcTable;

        private Stream output;

        // The entries written so far, for the central directory, and the one being written: its
        // data is gathered (deflated unless the level is None) until the next entry starts.
        private ArrayList entries = new ArrayList();

        private PackageArchiveEntries.ArchiveEntry current;

        private MemoryStream currentData;

        private Stream currentWriter;

        private uint currentCrc;

        private long currentSize;

        private ArchiveCompression.ArchiveSetting setting = ArchiveCompression.ArchiveSetting.Deflate;

        private ArchiveEntryEncoding.EntryCompressionLevel level = ArchiveEntryEncoding.EntryCompressionLevel.Best;

        private ArchiveEntryEncoding.EntryEncoding encoding = ArchiveEntryEncoding.EntryEncoding.Default;

        private bool finished;

        // How many bytes have gone to the output, so that the output need not be seekable.
        private long position;

        internal PackageArchive(Stream stream)
        {
            output = stream;
        }

        public override bool CanRead { get { return false; } }

        public override bool CanSeek { get { return false; } }

        public override bool CanWrite { get { return true; } }

        public override long Length { get { throw new NotSupportedException(); } }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Flush()
        {
        }

        /// <summary>
        /// Adds the bytes to the entry being written.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            if (current == null)
            {
                throw new InvalidOperationException();
            }
            currentCrc = UpdateCrc(currentCrc, buffer, offset, count);
            currentSize += count;
            currentWriter.Write(buffer, offset, count);
        }

        /// <summary>
        /// How the entries are stored: the deflate settings store them deflated.
        /// </summary>
        internal void method_6(ArchiveCompression.ArchiveSetting value)
        {
            setting = value;
        }

        internal void SetCompression(ArchiveCompression.ArchiveSetting value)
        {
            method_6(value);
        }

        /// <summary>
        /// The compression level: None stores the entries as they are.
        /// </summary>
        internal void method_10(ArchiveEntryEncoding.EntryCompressionLevel value)
        {
            level = value;
        }

        internal void SetEncoding(ArchiveEntryEncoding.EntryEncoding value)
        {
            encoding = value;
        }

        /// <summary>
        /// Ends the entry being written and starts a new one of the given name.
        /// </summary>
        internal PackageArchiveEntries.ArchiveEntry kuhuTsZSe(string name)
        {
            CloseEntry();
            current = new PackageArchiveEntries.ArchiveEntry(name);
            currentData = new MemoryStream();
            currentCrc = 0;
            currentSize = 0;
            if (level == ArchiveEntryEncoding.EntryCompressionLevel.None)
            {
                current.Method = 0;
                currentWriter = currentData;
            }
            else
            {
                current.Method = 8;
                currentWriter = new DeflateStream(currentData, CompressionLevel.Optimal, true);
            }
            return current;
        }

        private void CloseEntry()
        {
            if (current == null)
            {
                return;
            }
            if (currentWriter != currentData)
            {
                currentWriter.Close();
            }
            current.Crc = currentCrc;
            current.Size = currentSize;
            current.CompressedSize = currentData.Length;
            current.Offset = position;
            WriteHeader(current, true);
            currentData.WriteTo(output);
            position += currentData.Length;
            entries.Add(current);
            current = null;
            currentData = null;
            currentWriter = null;
        }

        /// <summary>
        /// Ends the last entry and writes the archive's directory.
        /// </summary>
        internal void qj1L5l5M9()
        {
            if (finished)
            {
                return;
            }
            CloseEntry();
            long start = position;
            for (int i = 0; i < entries.Count; i++)
            {
                WriteHeader((PackageArchiveEntries.ArchiveEntry)entries[i], false);
            }
            long size = position - start;
            MemoryStream buffer = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(buffer);
            writer.Write(0x06054b50u);
            writer.Write((ushort)0);
            writer.Write((ushort)0);
            writer.Write((ushort)entries.Count);
            writer.Write((ushort)entries.Count);
            writer.Write((uint)size);
            writer.Write((uint)start);
            writer.Write((ushort)0);
            writer.Flush();
            WriteOut(buffer);
            finished = true;
        }

        internal void Finish()
        {
            qj1L5l5M9();
        }

        // The local header of an entry, or its record in the directory.
        private void WriteHeader(PackageArchiveEntries.ArchiveEntry entry, bool local)
        {
            byte[] name = encoding == ArchiveEntryEncoding.EntryEncoding.Default ? Encoding.UTF8.GetBytes(entry.GetName()) : Encoding.ASCII.GetBytes(entry.GetName());
            DateTime time = entry.GetTime();
            if (time.Year < 1980)
            {
                time = new DateTime(1980, 1, 1);
            }
            ushort dosTime = (ushort)((time.Hour << 11) | (time.Minute << 5) | (time.Second / 2));
            ushort dosDate = (ushort)(((time.Year - 1980) << 9) | (time.Month << 5) | time.Day);
            MemoryStream buffer = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(buffer);
            writer.Write(local ? 0x04034b50u : 0x02014b50u);
            if (!local)
            {
                writer.Write((ushort)20);
            }
            writer.Write((ushort)20);
            writer.Write((ushort)0x800);
            writer.Write((ushort)entry.Method);
            writer.Write(dosTime);
            writer.Write(dosDate);
            writer.Write(entry.Crc);
            writer.Write((uint)entry.CompressedSize);
            writer.Write((uint)entry.Size);
            writer.Write((ushort)name.Length);
            writer.Write((ushort)0);
            if (!local)
            {
                writer.Write((ushort)0);
                writer.Write((ushort)0);
                writer.Write((ushort)0);
                writer.Write(0u);
                writer.Write((uint)entry.Offset);
            }
            writer.Write(name);
            writer.Flush();
            WriteOut(buffer);
        }

        private void WriteOut(MemoryStream buffer)
        {
            buffer.WriteTo(output);
            position += buffer.Length;
        }

        private static uint UpdateCrc(uint crc, byte[] buffer, int offset, int count)
        {
            if (crcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                crcTable = table;
            }
            crc = ~crc;
            for (int i = offset; i < offset + count; i++)
            {
                crc = crcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
            }
            return ~crc;
        }
    }
}
