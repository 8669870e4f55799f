using System;

namespace PackageArchiveEntries
{
	/// <summary>
	/// One entry of a package archive.
	/// </summary>
	internal class ArchiveEntry
	{
		private string name;

		private DateTime lastWriteTime = DateTime.Now;

		// The entry's size unpacked, its size as stored, its checksum, how it is stored (0 as is,
		// 8 deflated) and where its header starts in the archive.
		internal long Size;

		internal long CompressedSize;

		internal uint Crc;

		internal int Method;

		internal long Offset;

		internal ArchiveEntry(string name)
		{
			this.name = name;
		}

		internal string GetName()
		{
			return name;
		}

		internal string bfd()
		{
			return name;
		}

		internal long GetSize()
		{
			return Size;
		}

		internal long GetLength()
		{
			return Size;
		}

		internal long bwwNpjE9qV()
		{
			return Size;
		}

		/// <summary>
		/// A folder entry: its name ends with a slash.
		/// </summary>
		internal bool IsDirectory()
		{
			return name.EndsWith("/") || name.EndsWith("\\");
		}

		internal bool method_18()
		{
			return IsDirectory();
		}

		internal bool IsXmlPart()
		{
			return name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".rels", StringComparison.OrdinalIgnoreCase);
		}

		internal DateTime GetTime()
		{
			return lastWriteTime;
		}

		internal void method_5(DateTime time)
		{
			lastWriteTime = time;
		}
	}
}
