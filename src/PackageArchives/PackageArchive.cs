using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Text;
using PackageArchiveEntries;

namespace PackageArchives
{
	/// <summary>
	/// A package (zip archive) that a workbook is read from: its entries, found by name, and
	/// their data. Entries can be replaced, removed and added between BeginUpdate and
	/// CommitUpdate, and Save writes the archive as it then stands.
	/// </summary>
	internal class PackageArchive : IEnumerable
	{
		private Stream stream;

		private ArrayList entries = new ArrayList();

		// The data of entries added by an update, by entry.
		private Hashtable addedData = new Hashtable();

		private ArrayList pendingRemovals;

		private ArrayList pendingAdditions;

		private PackageArchive(Stream stream)
		{
			this.stream = stream;
		}

		/// <summary>
		/// Reads the directory of the zip archive in the stream; the stream is kept to read the
		/// entries' data from.
		/// </summary>
		internal static PackageArchive Open(Stream stream)
		{
			PackageArchive archive = new PackageArchive(stream);
			archive.ReadDirectory();
			return archive;
		}

		internal static PackageArchive axu(Stream stream)
		{
			return Open(stream);
		}

		private void ReadDirectory()
		{
			long length = this.stream.Length;
			// The end record is at least 22 bytes long, followed by a comment of up to 65535.
			int tail = (int)Math.Min(length, 22 + 65535);
			byte[] buffer = new byte[tail];
			this.stream.Position = length - tail;
			ReadFully(this.stream, buffer, 0, tail);
			int end = -1;
			for (int i = tail - 22; i >= 0; i--)
			{
				if (BitConverter.ToUInt32(buffer, i) == 0x06054b50)
				{
					end = i;
					break;
				}
			}
			if (end == -1)
			{
				throw new InvalidDataException();
			}
			int count = BitConverter.ToUInt16(buffer, end + 10);
			long size = BitConverter.ToUInt32(buffer, end + 12);
			long start = BitConverter.ToUInt32(buffer, end + 16);
			byte[] directory = new byte[size];
			this.stream.Position = start;
			ReadFully(this.stream, directory, 0, (int)size);
			int position = 0;
			for (int i = 0; i < count && position + 46 <= directory.Length; i++)
			{
				if (BitConverter.ToUInt32(directory, position) != 0x02014b50)
				{
					throw new InvalidDataException();
				}
				int flags = BitConverter.ToUInt16(directory, position + 8);
				int nameLength = BitConverter.ToUInt16(directory, position + 28);
				int extraLength = BitConverter.ToUInt16(directory, position + 30);
				int commentLength = BitConverter.ToUInt16(directory, position + 32);
				Encoding encoding = (flags & 0x800) != 0 ? Encoding.UTF8 : Encoding.Default;
				ArchiveEntry entry = new ArchiveEntry(encoding.GetString(directory, position + 46, nameLength));
				entry.Method = BitConverter.ToUInt16(directory, position + 10);
				entry.method_5(FromDosTime(BitConverter.ToUInt16(directory, position + 14), BitConverter.ToUInt16(directory, position + 12)));
				entry.Crc = BitConverter.ToUInt32(directory, position + 16);
				entry.CompressedSize = BitConverter.ToUInt32(directory, position + 20);
				entry.Size = BitConverter.ToUInt32(directory, position + 24);
				entry.Offset = BitConverter.ToUInt32(directory, position + 42);
				this.entries.Add(entry);
				position += 46 + nameLength + extraLength + commentLength;
			}
		}

		private static DateTime FromDosTime(int date, int time)
		{
			try
			{
				return new DateTime(1980 + (date >> 9), Math.Max(1, (date >> 5) & 15), Math.Max(1, date & 31), time >> 11, (time >> 5) & 63, (time & 31) * 2);
			}
			catch (ArgumentOutOfRangeException)
			{
				return new DateTime(1980, 1, 1);
			}
		}

		private static void ReadFully(Stream input, byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				int read = input.Read(buffer, offset, count);
				if (read <= 0)
				{
					throw new EndOfStreamException();
				}
				offset += read;
				count -= read;
			}
		}

		// ----- entries -----

		/// <summary>
		/// The number of entries.
		/// </summary>
		internal int VlT2QToN6()
		{
			return this.entries.Count;
		}

		internal ArchiveEntry JobAlVjgn(int index)
		{
			return (ArchiveEntry)this.entries[index];
		}

		public IEnumerator GetEnumerator()
		{
			return this.entries.GetEnumerator();
		}

		/// <summary>
		/// The place of the entry of that name (a leading slash and backslashes aside), or -1.
		/// </summary>
		internal int IndexOf(string name, bool ignoreCase)
		{
			if (name == null)
			{
				return -1;
			}
			string wanted = Normalize(name);
			for (int i = 0; i < this.entries.Count; i++)
			{
				if (string.Compare(Normalize(((ArchiveEntry)this.entries[i]).GetName()), wanted, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		internal int m3WWAx0NW(string name, bool ignoreCase)
		{
			return IndexOf(name, ignoreCase);
		}

		internal int FindEntry(string name, bool ignoreCase)
		{
			return IndexOf(name, ignoreCase);
		}

		private static string Normalize(string name)
		{
			name = name.Replace('\\', '/');
			return name.StartsWith("/") ? name.Substring(1) : name;
		}

		/// <summary>
		/// The entry of that name (compared exactly, else without regard to case), or null.
		/// </summary>
		internal ArchiveEntry GetEntry(string name)
		{
			int index = IndexOf(name, false);
			if (index == -1)
			{
				index = IndexOf(name, true);
			}
			return index == -1 ? null : (ArchiveEntry)this.entries[index];
		}

		internal ArchiveEntry f60nenXeL(string name)
		{
			return GetEntry(name);
		}

		internal ArchiveEntry FindEntry(string name)
		{
			return GetEntry(name);
		}

		/// <summary>
		/// The unpacked data of the entry, as a stream of its own.
		/// </summary>
		internal Stream OpenEntry(ArchiveEntry entry)
		{
			byte[] added = (byte[])this.addedData[entry];
			if (added != null)
			{
				return new MemoryStream(added, false);
			}
			byte[] header = new byte[30];
			this.stream.Position = entry.Offset;
			ReadFully(this.stream, header, 0, 30);
			if (BitConverter.ToUInt32(header, 0) != 0x04034b50)
			{
				throw new InvalidDataException();
			}
			long dataStart = entry.Offset + 30 + BitConverter.ToUInt16(header, 26) + BitConverter.ToUInt16(header, 28);
			byte[] packed = new byte[entry.CompressedSize];
			this.stream.Position = dataStart;
			ReadFully(this.stream, packed, 0, packed.Length);
			if (entry.Method == 0)
			{
				return new MemoryStream(packed, false);
			}
			if (entry.Method != 8)
			{
				throw new NotSupportedException();
			}
			MemoryStream result = new MemoryStream(entry.Size > 0 && entry.Size < int.MaxValue ? (int)entry.Size : 0);
			using (DeflateStream inflater = new DeflateStream(new MemoryStream(packed, false), CompressionMode.Decompress))
			{
				byte[] buffer = new byte[8192];
				int read;
				while ((read = inflater.Read(buffer, 0, buffer.Length)) > 0)
				{
					result.Write(buffer, 0, read);
				}
			}
			result.Position = 0;
			return result;
		}

		internal Stream CTA6OEGO5(ArchiveEntry entry)
		{
			return OpenEntry(entry);
		}

		internal Stream GetStream(ArchiveEntry entry)
		{
			return OpenEntry(entry);
		}

		/// <summary>
		/// Closes the stream that the archive is read from.
		/// </summary>
		internal void Close()
		{
			if (this.stream != null)
			{
				this.stream.Close();
				this.stream = null;
			}
		}

		internal void lZVmjYsW0()
		{
			Close();
		}

		// ----- updates -----

		internal void BeginUpdate()
		{
			this.pendingRemovals = new ArrayList();
			this.pendingAdditions = new ArrayList();
		}

		internal void Remove(string name)
		{
			this.pendingRemovals.Add(name);
		}

		/// <summary>
		/// Adds an entry of that name whose data the action takes from another archive.
		/// </summary>
		internal void Add(ArchiveEntryCopying.ZipEntryAction action, string name)
		{
			this.pendingAdditions.Add(new object[] { action, name });
		}

		/// <summary>
		/// Applies the removals and additions made since BeginUpdate.
		/// </summary>
		internal void CommitUpdate()
		{
			foreach (string name in this.pendingRemovals)
			{
				int index = IndexOf(name, false);
				if (index != -1)
				{
					this.addedData.Remove(this.entries[index]);
					this.entries.RemoveAt(index);
				}
			}
			foreach (object[] addition in this.pendingAdditions)
			{
				ArchiveEntryCopying.ZipEntryAction action = (ArchiveEntryCopying.ZipEntryAction)addition[0];
				ArchiveEntry entry = new ArchiveEntry((string)addition[1]);
				MemoryStream data = new MemoryStream();
				using (Stream source = action.OpenData())
				{
					byte[] buffer = new byte[8192];
					int read;
					while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
					{
						data.Write(buffer, 0, read);
					}
				}
				entry.Size = data.Length;
				this.addedData[entry] = data.ToArray();
				this.entries.Add(entry);
			}
			this.pendingRemovals = null;
			this.pendingAdditions = null;
		}

		/// <summary>
		/// Writes the archive, with its updates, to the stream.
		/// </summary>
		internal void Save(Stream output)
		{
			Packaging.PackageArchive writer = new Packaging.PackageArchive(output);
			foreach (ArchiveEntry entry in this.entries)
			{
				writer.kuhuTsZSe(entry.GetName());
				if (entry.IsDirectory())
				{
					continue;
				}
				using (Stream data = OpenEntry(entry))
				{
					byte[] buffer = new byte[8192];
					int read;
					while ((read = data.Read(buffer, 0, buffer.Length)) > 0)
					{
						writer.Write(buffer, 0, read);
					}
				}
			}
			writer.Finish();
		}
	}
}
