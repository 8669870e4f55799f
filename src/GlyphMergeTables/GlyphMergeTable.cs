using System.Collections.Generic;
using System.IO;
using FontFileReading;
using FontFileWriting;

namespace GlyphMergeTables
{
	/// <summary>
	/// The glyph table of a font file that the loader writes back as the merge table of the
	/// reduced font: a square of merge classes and the class definitions that give each glyph
	/// its class.
	/// </summary>
	internal class GlyphMergeTable
	{
		private ushort version;

		private int classCount;

		private byte[] mergeData;

		private List<SortedDictionary<int, int>> classDefinitions = new List<SortedDictionary<int, int>>();

		internal GlyphMergeTable(FontBinaryReader reader)
		{
			long start = reader.method_0().Position;
			version = reader.MmvQll9oe();
			classCount = reader.MmvQll9oe();
			int dataOffset = reader.MmvQll9oe();
			int definitionCount = reader.MmvQll9oe();
			int offsetsOffset = reader.MmvQll9oe();
			reader.method_0().Position = start + dataOffset;
			mergeData = reader.sT7nMwcPQ(classCount * classCount);
			int[] offsets = new int[definitionCount];
			reader.method_0().Position = start + offsetsOffset;
			for (int i = 0; i < definitionCount; i++)
			{
				offsets[i] = reader.MmvQll9oe();
			}
			foreach (int offset in offsets)
			{
				reader.method_0().Position = start + offset;
				SortedDictionary<int, int> classes = new SortedDictionary<int, int>();
				int format = reader.MmvQll9oe();
				if (format == 1)
				{
					int first = reader.MmvQll9oe();
					int count = reader.MmvQll9oe();
					for (int i = 0; i < count; i++)
					{
						classes[first + i] = reader.MmvQll9oe();
					}
				}
				else if (format == 2)
				{
					int ranges = reader.MmvQll9oe();
					for (int i = 0; i < ranges; i++)
					{
						int first = reader.MmvQll9oe();
						int last = reader.MmvQll9oe();
						int value = reader.MmvQll9oe();
						for (int glyph = first; glyph <= last; glyph++)
						{
							classes[glyph] = value;
						}
					}
				}
				classDefinitions.Add(classes);
			}
		}

		/// <summary>
		/// Renumbers the glyphs by the map of old to new glyph indexes; glyphs that the map leaves
		/// out are dropped.
		/// </summary>
		internal void tYVNibJ6V(GlyphIndexLists.GlyphIndexList toGid)
		{
			for (int i = 0; i < classDefinitions.Count; i++)
			{
				SortedDictionary<int, int> classes = new SortedDictionary<int, int>();
				foreach (KeyValuePair<int, int> pair in classDefinitions[i])
				{
					object glyph = toGid.Get(pair.Key);
					if (glyph != null)
					{
						classes[(int)glyph] = pair.Value;
					}
				}
				classDefinitions[i] = classes;
			}
		}

		/// <summary>
		/// Writes the table: header, class definition offsets, merge data, then each class
		/// definition with a range a glyph.
		/// </summary>
		internal MemoryStream tYVNibJ6V()
		{
			MemoryStream stream = new MemoryStream();
			FontBinaryWriter writer = new FontBinaryWriter(stream);
			int offsetsOffset = 10;
			int dataOffset = offsetsOffset + classDefinitions.Count * 2;
			int offset = dataOffset + mergeData.Length;
			writer.WriteUInt16(version);
			writer.WriteUInt16((ushort)classCount);
			writer.WriteUInt16((ushort)dataOffset);
			writer.WriteUInt16((ushort)classDefinitions.Count);
			writer.WriteUInt16((ushort)offsetsOffset);
			foreach (SortedDictionary<int, int> classes in classDefinitions)
			{
				writer.WriteUInt16((ushort)offset);
				offset += 4 + classes.Count * 6;
			}
			writer.Write(mergeData);
			foreach (SortedDictionary<int, int> classes in classDefinitions)
			{
				writer.WriteUInt16(2);
				writer.WriteUInt16((ushort)classes.Count);
				foreach (KeyValuePair<int, int> pair in classes)
				{
					writer.WriteUInt16((ushort)pair.Key);
					writer.WriteUInt16((ushort)pair.Key);
					writer.WriteUInt16((ushort)pair.Value);
				}
			}
			writer.Flush();
			return stream;
		}
	}
}
