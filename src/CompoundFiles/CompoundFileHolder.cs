using System;
using System.Collections;
using System.IO;
using System.Text;
using Aspose.Cells;

namespace CompoundFiles
{
    /// <summary>
    /// A compound file: its root storage and streams.
    /// </summary>
    internal class CompoundFileHolder
    {
        // Sector markers of the allocation table.
        private const uint FreeSector = 0xFFFFFFFF;
        private const uint EndOfChain = 0xFFFFFFFE;
        private const uint FatSector = 0xFFFFFFFD;
        private const uint DifatSector = 0xFFFFFFFC;
        private const uint NoStream = 0xFFFFFFFF;

        // Streams shorter than this are kept in the mini stream, in sectors of 64 bytes.
        private const int MiniStreamCutoff = 4096;
        private const int MiniSectorSize = 64;

        private static readonly byte[] Signature = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        private CacheStorage root;

        /// <summary>
        /// Reads a compound file from the start of the stream.
        /// </summary>
        internal CompoundFileHolder(Stream stream)
        {
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            root = new Reader(copy.ToArray()).ReadRoot();
        }

        internal CompoundFileHolder(CacheStorage storage)
        {
            root = storage;
        }

        internal CacheStorage GetRoot()
        {
            return root;
        }

        internal CacheStorage method_9()
        {
            return root;
        }

        internal CacheStorage GetStorage()
        {
            return root;
        }

        /// <summary>
        /// Writes the storage tree as a compound file of 512-byte sectors.
        /// </summary>
        internal void Save(Stream stream)
        {
            new Writer(root).Write(stream);
        }

        internal void p4VVhnjv7(Stream stream)
        {
            Save(stream);
        }

        private class Reader
        {
            private byte[] data;
            private int sectorSize;
            private uint[] fat;
            private uint[] miniFat;
            private byte[] miniStream;
            private byte[][] entries;

            internal Reader(byte[] data)
            {
                this.data = data;
                for (int i = 0; i < Signature.Length; i++)
                {
                    if (data.Length < 512 || data[i] != Signature[i])
                    {
                        throw new CellsException(ExceptionType.FileFormat, "The stream is not a compound file.");
                    }
                }
            }

            private uint U32(byte[] buffer, int offset)
            {
                return BitConverter.ToUInt32(buffer, offset);
            }

            private int SectorOffset(uint sector)
            {
                return (int)((sector + 1) * sectorSize);
            }

            // The bytes of a chain of sectors, cut to the given length (all of it when negative).
            private byte[] ReadChain(uint start, long length)
            {
                MemoryStream result = new MemoryStream();
                uint sector = start;
                int guard = 0;
                while (sector != EndOfChain && sector < fat.Length && guard++ <= fat.Length)
                {
                    int offset = SectorOffset(sector);
                    int count = Math.Min(sectorSize, data.Length - offset);
                    if (count <= 0)
                    {
                        break;
                    }
                    result.Write(data, offset, count);
                    sector = fat[sector];
                }
                byte[] bytes = result.ToArray();
                if (length >= 0 && length < bytes.Length)
                {
                    Array.Resize(ref bytes, (int)length);
                }
                return bytes;
            }

            private byte[] ReadMiniChain(uint start, long length)
            {
                MemoryStream result = new MemoryStream();
                uint sector = start;
                int guard = 0;
                while (sector != EndOfChain && sector < miniFat.Length && guard++ <= miniFat.Length)
                {
                    int offset = (int)sector * MiniSectorSize;
                    int count = Math.Min(MiniSectorSize, miniStream.Length - offset);
                    if (count <= 0)
                    {
                        break;
                    }
                    result.Write(miniStream, offset, count);
                    sector = miniFat[sector];
                }
                byte[] bytes = result.ToArray();
                if (length < bytes.Length)
                {
                    Array.Resize(ref bytes, (int)length);
                }
                return bytes;
            }

            private static uint[] ToUInts(byte[] bytes)
            {
                uint[] result = new uint[bytes.Length / 4];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = BitConverter.ToUInt32(bytes, i * 4);
                }
                return result;
            }

            internal CacheStorage ReadRoot()
            {
                sectorSize = 1 << BitConverter.ToUInt16(data, 30);
                int fatSectorCount = (int)U32(data, 44);
                uint firstDirectorySector = U32(data, 48);
                uint firstMiniFatSector = U32(data, 60);
                uint firstDifatSector = U32(data, 68);
                // The sectors of the allocation table: 109 in the header, the rest in a chain of
                // sectors whose last entry points to the next one.
                ArrayList fatSectors = new ArrayList();
                for (int i = 0; i < 109 && fatSectors.Count < fatSectorCount; i++)
                {
                    fatSectors.Add(U32(data, 76 + i * 4));
                }
                uint difat = firstDifatSector;
                int perSector = sectorSize / 4 - 1;
                while (difat != EndOfChain && difat != FreeSector && fatSectors.Count < fatSectorCount)
                {
                    int offset = SectorOffset(difat);
                    for (int i = 0; i < perSector && fatSectors.Count < fatSectorCount; i++)
                    {
                        fatSectors.Add(U32(data, offset + i * 4));
                    }
                    difat = U32(data, offset + perSector * 4);
                }
                fat = new uint[fatSectors.Count * sectorSize / 4];
                for (int i = 0; i < fatSectors.Count; i++)
                {
                    int offset = SectorOffset((uint)fatSectors[i]);
                    for (int j = 0; j < sectorSize / 4 && offset + j * 4 + 4 <= data.Length; j++)
                    {
                        fat[i * sectorSize / 4 + j] = U32(data, offset + j * 4);
                    }
                }
                byte[] directory = ReadChain(firstDirectorySector, -1);
                entries = new byte[directory.Length / 128][];
                for (int i = 0; i < entries.Length; i++)
                {
                    entries[i] = new byte[128];
                    Array.Copy(directory, i * 128, entries[i], 0, 128);
                }
                byte[] rootEntry = entries[0];
                miniStream = ReadChain(U32(rootEntry, 116), (long)BitConverter.ToUInt64(rootEntry, 120));
                miniFat = firstMiniFatSector == EndOfChain ? new uint[0] : ToUInts(ReadChain(firstMiniFatSector, -1));
                CacheStorage storage = new CacheStorage(new Guid(GetClassBytes(rootEntry)));
                AddChildren(storage, U32(rootEntry, 76), 0);
                return storage;
            }

            private static byte[] GetClassBytes(byte[] entry)
            {
                byte[] id = new byte[16];
                Array.Copy(entry, 80, id, 0, 16);
                return id;
            }

            // Walks the tree of a storage's children in order: left, the entry, right.
            private void AddChildren(CacheStorage storage, uint id, int depth)
            {
                if (id == NoStream || id >= entries.Length || depth > entries.Length)
                {
                    return;
                }
                byte[] entry = entries[id];
                AddChildren(storage, U32(entry, 68), depth + 1);
                int nameLength = BitConverter.ToUInt16(entry, 64);
                string name = Encoding.Unicode.GetString(entry, 0, Math.Max(0, Math.Min(nameLength, 64) - 2));
                byte type = entry[66];
                if (type == 1)
                {
                    CacheStorage child = new CacheStorage(new Guid(GetClassBytes(entry)));
                    AddChildren(child, U32(entry, 76), 0);
                    storage.cdk(name, child);
                }
                else if (type == 2)
                {
                    long size = sectorSize == 512 ? U32(entry, 120) : (long)BitConverter.ToUInt64(entry, 120);
                    byte[] bytes = size < MiniStreamCutoff ? ReadMiniChain(U32(entry, 116), size) : ReadChain(U32(entry, 116), size);
                    storage.mICNcajAJ(name, new MemoryStream(bytes));
                }
                AddChildren(storage, U32(entry, 72), depth + 1);
            }
        }

        private class Writer
        {
            private const int SectorSize = 512;

            // The directory entries in id order: name, type (1 storage, 2 stream, 5 root), class
            // id, the stream's bytes, and the ids of the left and right siblings and first child.
            private ArrayList names = new ArrayList();
            private ArrayList types = new ArrayList();
            private ArrayList classIds = new ArrayList();
            private ArrayList contents = new ArrayList();
            private ArrayList lefts = new ArrayList();
            private ArrayList rights = new ArrayList();
            private ArrayList children = new ArrayList();
            private ArrayList reds = new ArrayList();
            private ArrayList starts = new ArrayList();
            private ArrayList fat = new ArrayList();

            internal Writer(CacheStorage root)
            {
                AddEntry("Root Entry", 5, root.GetClassId(), null);
                children[0] = AddChildren(root);
            }

            private int AddEntry(string name, int type, Guid classId, byte[] content)
            {
                names.Add(name);
                types.Add(type);
                classIds.Add(classId);
                contents.Add(content);
                lefts.Add(NoStream);
                rights.Add(NoStream);
                children.Add(NoStream);
                reds.Add(false);
                starts.Add(EndOfChain);
                return names.Count - 1;
            }

            // The whole content of a stream entry, from its start; a memory stream gives its
            // buffer as it stands.
            private static byte[] ReadAll(Stream stream)
            {
                if (stream is MemoryStream)
                {
                    return ((MemoryStream)stream).ToArray();
                }
                MemoryStream copy = new MemoryStream();
                long position = stream.Position;
                stream.Position = 0;
                stream.CopyTo(copy);
                stream.Position = position;
                return copy.ToArray();
            }

            // Adds the children of a storage and links them into a balanced tree whose deepest
            // level is red; the tree's root id is returned.
            private uint AddChildren(CacheStorage storage)
            {
                ArrayList ids = new ArrayList();
                for (int i = 0; i < storage.Count; i++)
                {
                    object value = storage.GetByIndex(i);
                    string name = storage.GetNameByIndex(i);
                    int id;
                    if (value is CacheStorage)
                    {
                        CacheStorage child = (CacheStorage)value;
                        id = AddEntry(name, 1, child.GetClassId(), null);
                        children[id] = AddChildren(child);
                    }
                    else
                    {
                        id = AddEntry(name, 2, Guid.Empty, ReadAll((Stream)value));
                    }
                    ids.Add(id);
                }
                ids.Sort(new NameComparer(names));
                int depth = 0;
                while ((1 << depth) <= ids.Count)
                {
                    depth++;
                }
                return Link(ids, 0, ids.Count - 1, 0, depth - 1);
            }

            private uint Link(ArrayList ids, int low, int high, int depth, int deepest)
            {
                if (low > high)
                {
                    return NoStream;
                }
                int middle = (low + high + 1) / 2;
                int id = (int)ids[middle];
                lefts[id] = Link(ids, low, middle - 1, depth + 1, deepest);
                rights[id] = Link(ids, middle + 1, high, depth + 1, deepest);
                reds[id] = depth == deepest && depth > 0;
                return (uint)id;
            }

            // Compound files order siblings by name length, then by the upper-case names.
            private class NameComparer : IComparer
            {
                private ArrayList names;

                internal NameComparer(ArrayList names)
                {
                    this.names = names;
                }

                public int Compare(object x, object y)
                {
                    string a = (string)names[(int)x];
                    string b = (string)names[(int)y];
                    if (a.Length != b.Length)
                    {
                        return a.Length - b.Length;
                    }
                    return string.CompareOrdinal(a.ToUpperInvariant(), b.ToUpperInvariant());
                }
            }

            // Appends a chain of sectors for the given number of bytes; returns its first sector.
            private uint Allocate(long length, uint marker)
            {
                int count = (int)((length + SectorSize - 1) / SectorSize);
                if (count == 0)
                {
                    return EndOfChain;
                }
                uint first = (uint)fat.Count;
                for (int i = 0; i < count; i++)
                {
                    fat.Add(marker != 0 ? marker : (i == count - 1 ? EndOfChain : (uint)(fat.Count + 1)));
                }
                return first;
            }

            internal void Write(Stream stream)
            {
                MemoryStream body = new MemoryStream();
                MemoryStream mini = new MemoryStream();
                ArrayList miniFat = new ArrayList();
                for (int i = 1; i < names.Count; i++)
                {
                    byte[] content = (byte[])contents[i];
                    if (content == null)
                    {
                        continue;
                    }
                    if (content.Length >= MiniStreamCutoff)
                    {
                        starts[i] = Allocate(content.Length, 0);
                        WritePadded(body, content);
                    }
                    else if (content.Length > 0)
                    {
                        int count = (content.Length + MiniSectorSize - 1) / MiniSectorSize;
                        starts[i] = (uint)miniFat.Count;
                        for (int j = 0; j < count; j++)
                        {
                            miniFat.Add(j == count - 1 ? EndOfChain : (uint)(miniFat.Count + 1));
                        }
                        mini.Write(content, 0, content.Length);
                        mini.Write(new byte[count * MiniSectorSize - content.Length], 0, count * MiniSectorSize - content.Length);
                    }
                }
                starts[0] = Allocate(mini.Length, 0);
                WritePadded(body, mini.ToArray());
                MemoryStream miniFatBytes = new MemoryStream();
                foreach (uint value in miniFat)
                {
                    miniFatBytes.Write(BitConverter.GetBytes(value), 0, 4);
                }
                uint firstMiniFat = Allocate(miniFatBytes.Length, 0);
                WritePadded(body, miniFatBytes.ToArray());
                byte[] directory = BuildDirectory(mini.Length);
                uint firstDirectory = Allocate(directory.Length, 0);
                WritePadded(body, directory);
                // The allocation table covers its own sectors (and those of its extra index when it
                // needs more than the 109 places of the header), so its size is found by trying.
                int fatSectors = 1;
                int difatSectors = 0;
                while (true)
                {
                    difatSectors = fatSectors > 109 ? (fatSectors - 109 + 126) / 127 : 0;
                    if ((fat.Count + fatSectors + difatSectors) <= fatSectors * (SectorSize / 4))
                    {
                        break;
                    }
                    fatSectors++;
                }
                uint firstFat = Allocate(fatSectors * SectorSize, FatSector);
                uint firstDifat = difatSectors == 0 ? EndOfChain : Allocate(difatSectors * SectorSize, DifatSector);
                while (fat.Count < fatSectors * (SectorSize / 4))
                {
                    fat.Add(FreeSector);
                }
                byte[] header = new byte[SectorSize];
                Array.Copy(Signature, header, 8);
                Array.Copy(BitConverter.GetBytes((ushort)0x3E), 0, header, 24, 2);
                Array.Copy(BitConverter.GetBytes((ushort)3), 0, header, 26, 2);
                Array.Copy(BitConverter.GetBytes((ushort)0xFFFE), 0, header, 28, 2);
                Array.Copy(BitConverter.GetBytes((ushort)9), 0, header, 30, 2);
                Array.Copy(BitConverter.GetBytes((ushort)6), 0, header, 32, 2);
                Array.Copy(BitConverter.GetBytes(fatSectors), 0, header, 44, 4);
                Array.Copy(BitConverter.GetBytes(firstDirectory), 0, header, 48, 4);
                Array.Copy(BitConverter.GetBytes(MiniStreamCutoff), 0, header, 56, 4);
                Array.Copy(BitConverter.GetBytes(firstMiniFat), 0, header, 60, 4);
                Array.Copy(BitConverter.GetBytes(miniFat.Count == 0 ? 0 : (int)((miniFatBytes.Length + SectorSize - 1) / SectorSize)), 0, header, 64, 4);
                Array.Copy(BitConverter.GetBytes(firstDifat), 0, header, 68, 4);
                Array.Copy(BitConverter.GetBytes(difatSectors), 0, header, 72, 4);
                ArrayList difat = new ArrayList();
                for (int i = 0; i < fatSectors; i++)
                {
                    difat.Add(firstFat + (uint)i);
                }
                for (int i = 0; i < 109; i++)
                {
                    uint value = i < difat.Count ? (uint)difat[i] : FreeSector;
                    Array.Copy(BitConverter.GetBytes(value), 0, header, 76 + i * 4, 4);
                }
                stream.Write(header, 0, header.Length);
                body.WriteTo(stream);
                MemoryStream table = new MemoryStream();
                foreach (uint value in fat)
                {
                    table.Write(BitConverter.GetBytes(value), 0, 4);
                }
                table.WriteTo(stream);
                for (int i = 0; i < difatSectors; i++)
                {
                    byte[] sector = new byte[SectorSize];
                    for (int j = 0; j < 127; j++)
                    {
                        int index = 109 + i * 127 + j;
                        uint value = index < difat.Count ? (uint)difat[index] : FreeSector;
                        Array.Copy(BitConverter.GetBytes(value), 0, sector, j * 4, 4);
                    }
                    uint next = i == difatSectors - 1 ? EndOfChain : firstDifat + (uint)i + 1;
                    Array.Copy(BitConverter.GetBytes(next), 0, sector, 508, 4);
                    stream.Write(sector, 0, sector.Length);
                }
            }

            private static void WritePadded(MemoryStream body, byte[] content)
            {
                body.Write(content, 0, content.Length);
                int rest = (int)(body.Length % SectorSize);
                if (rest != 0)
                {
                    body.Write(new byte[SectorSize - rest], 0, SectorSize - rest);
                }
            }

            private byte[] BuildDirectory(long miniStreamLength)
            {
                int count = (names.Count + 3) / 4 * 4;
                byte[] directory = new byte[count * 128];
                for (int i = 0; i < count; i++)
                {
                    int offset = i * 128;
                    if (i >= names.Count)
                    {
                        Array.Copy(BitConverter.GetBytes(NoStream), 0, directory, offset + 68, 4);
                        Array.Copy(BitConverter.GetBytes(NoStream), 0, directory, offset + 72, 4);
                        Array.Copy(BitConverter.GetBytes(NoStream), 0, directory, offset + 76, 4);
                        continue;
                    }
                    string name = (string)names[i];
                    if (name.Length > 31)
                    {
                        name = name.Substring(0, 31);
                    }
                    byte[] nameBytes = Encoding.Unicode.GetBytes(name);
                    Array.Copy(nameBytes, 0, directory, offset, nameBytes.Length);
                    Array.Copy(BitConverter.GetBytes((ushort)(nameBytes.Length + 2)), 0, directory, offset + 64, 2);
                    directory[offset + 66] = (byte)(int)types[i];
                    directory[offset + 67] = (byte)((bool)reds[i] ? 0 : 1);
                    Array.Copy(BitConverter.GetBytes((uint)lefts[i]), 0, directory, offset + 68, 4);
                    Array.Copy(BitConverter.GetBytes((uint)rights[i]), 0, directory, offset + 72, 4);
                    Array.Copy(BitConverter.GetBytes((uint)children[i]), 0, directory, offset + 76, 4);
                    Array.Copy(((Guid)classIds[i]).ToByteArray(), 0, directory, offset + 80, 16);
                    byte[] content = (byte[])contents[i];
                    long size = i == 0 ? miniStreamLength : (content == null ? 0 : content.Length);
                    uint start = size == 0 ? EndOfChain : (uint)starts[i];
                    if ((int)types[i] == 1)
                    {
                        start = 0;
                    }
                    Array.Copy(BitConverter.GetBytes(start), 0, directory, offset + 116, 4);
                    Array.Copy(BitConverter.GetBytes(size), 0, directory, offset + 120, 8);
                }
                return directory;
            }
        }
    }
}
