using System.Collections.Generic;
using System.IO;
using FontFileReading;
using FontFileWriting;

namespace Models
{
	/// <summary>
	/// The character-to-glyph table of a font file (read where the loader keeps its post table):
	/// which glyph each character code maps to.
	/// </summary>
	internal class CharacterMapTable
	{
		private SortedDictionary<int, int> glyphIds = new SortedDictionary<int, int>();

		/// <summary>
		/// Reads the Unicode (or symbol) subtable of format 4, 6 or 12 from the table that starts
		/// at the reader's position.
		/// </summary>
		internal CharacterMapTable(FontBinaryReader reader)
		{
			long start = reader.method_0().Position;
			reader.MmvQll9oe(); // version
			int count = reader.MmvQll9oe();
			long best = -1;
			int bestRank = 0;
			for (int i = 0; i < count; i++)
			{
				int platform = reader.MmvQll9oe();
				int encoding = reader.MmvQll9oe();
				uint offset = reader.nUpZ5jOyg();
				int rank = 0;
				if (platform == 3 && encoding == 10) rank = 4;
				else if (platform == 3 && encoding == 1) rank = 3;
				else if (platform == 0) rank = 2;
				else if (platform == 3 && encoding == 0) rank = 1;
				if (rank > bestRank)
				{
					bestRank = rank;
					best = start + offset;
				}
			}
			if (best < 0)
			{
				return;
			}
			reader.method_0().Position = best;
			int format = reader.MmvQll9oe();
			if (format == 4)
			{
				ReadSegments(reader, best);
			}
			else if (format == 6)
			{
				reader.MmvQll9oe(); // length
				reader.MmvQll9oe(); // language
				int first = reader.MmvQll9oe();
				int entries = reader.MmvQll9oe();
				for (int i = 0; i < entries; i++)
				{
					Map(first + i, reader.MmvQll9oe());
				}
			}
			else if (format == 12)
			{
				reader.MmvQll9oe(); // reserved
				reader.nUpZ5jOyg(); // length
				reader.nUpZ5jOyg(); // language
				uint groups = reader.nUpZ5jOyg();
				for (uint i = 0; i < groups; i++)
				{
					int first = (int)reader.nUpZ5jOyg();
					int last = (int)reader.nUpZ5jOyg();
					int glyph = (int)reader.nUpZ5jOyg();
					for (int code = first; code <= last && code <= 0xFFFF; code++)
					{
						Map(code, glyph + code - first);
					}
				}
			}
		}

		private void ReadSegments(FontBinaryReader reader, long start)
		{
			reader.MmvQll9oe(); // length
			reader.MmvQll9oe(); // language
			int segments = reader.MmvQll9oe() / 2;
			reader.sT7nMwcPQ(6); // search fields
			int[] ends = new int[segments];
			int[] starts = new int[segments];
			short[] deltas = new short[segments];
			for (int i = 0; i < segments; i++) ends[i] = reader.MmvQll9oe();
			reader.MmvQll9oe(); // reserved
			for (int i = 0; i < segments; i++) starts[i] = reader.MmvQll9oe();
			for (int i = 0; i < segments; i++) deltas[i] = reader.ReadInt16();
			long rangeStart = reader.method_0().Position;
			int[] ranges = new int[segments];
			for (int i = 0; i < segments; i++) ranges[i] = reader.MmvQll9oe();
			for (int i = 0; i < segments; i++)
			{
				for (int code = starts[i]; code <= ends[i] && code != 0xFFFF; code++)
				{
					int glyph;
					if (ranges[i] == 0)
					{
						glyph = (code + deltas[i]) & 0xFFFF;
					}
					else
					{
						reader.method_0().Position = rangeStart + i * 2 + ranges[i] + (code - starts[i]) * 2;
						glyph = reader.MmvQll9oe();
						if (glyph != 0)
						{
							glyph = (glyph + deltas[i]) & 0xFFFF;
						}
					}
					Map(code, glyph);
				}
			}
		}

		private void Map(int code, int glyph)
		{
			if (glyph != 0)
			{
				glyphIds[code] = glyph;
			}
		}

		/// <summary>
		/// The glyphs of the mapped characters with their metrics. A symbol font maps its
		/// characters at 0xF000 and up; they are also found under their low codes.
		/// </summary>
		internal GlyphMaps.GlyphMap kJAZvga2x(CharacterMaps.CharacterMap metrics, string familyName)
		{
			GlyphMaps.GlyphMap map = new GlyphMaps.GlyphMap();
			foreach (KeyValuePair<int, int> pair in glyphIds)
			{
				if (pair.Key > 0xFFFF)
				{
					continue;
				}
				map.Add((char)pair.Key, metrics.GetGlyph(pair.Value));
				if (pair.Key >= 0xF000 && pair.Key <= 0xF0FF && !glyphIds.ContainsKey(pair.Key - 0xF000))
				{
					map.Add((char)(pair.Key - 0xF000), metrics.GetGlyph(pair.Value));
				}
			}
			return map;
		}

		/// <summary>
		/// Keeps only the given characters: each key is a character code, each value the glyph
		/// index that it maps to in the reduced font.
		/// </summary>
		internal void LXTuCnwwu(GlyphIndexLists.GlyphIndexList glyphs)
		{
			glyphIds = new SortedDictionary<int, int>();
			for (int i = 0; i < glyphs.Count(); i++)
			{
				Map(glyphs.GetKey(i), (int)glyphs.GetByIndex(i));
			}
		}

		/// <summary>
		/// Writes the table with one Windows Unicode subtable of format 4, a segment a character.
		/// </summary>
		internal MemoryStream tYVNibJ6V()
		{
			List<int> codes = new List<int>();
			foreach (int code in glyphIds.Keys)
			{
				if (code < 0xFFFF)
				{
					codes.Add(code);
				}
			}
			int segments = codes.Count + 1;
			int selector = 0;
			while ((2 << selector) <= segments) selector++;
			int searchRange = 1 << selector;
			MemoryStream stream = new MemoryStream();
			FontBinaryWriter writer = new FontBinaryWriter(stream);
			writer.WriteUInt16(0);
			writer.WriteUInt16(1);
			writer.WriteUInt16(3);
			writer.WriteUInt16(1);
			writer.WriteUInt32(12);
			writer.WriteUInt16(4);
			writer.WriteUInt16((ushort)(16 + segments * 8));
			writer.WriteUInt16(0);
			writer.WriteUInt16((ushort)(segments * 2));
			writer.WriteUInt16((ushort)(searchRange * 2));
			writer.WriteUInt16((ushort)(selector));
			writer.WriteUInt16((ushort)(segments * 2 - searchRange * 2));
			foreach (int code in codes) writer.WriteUInt16((ushort)code);
			writer.WriteUInt16(0xFFFF);
			writer.WriteUInt16(0);
			foreach (int code in codes) writer.WriteUInt16((ushort)code);
			writer.WriteUInt16(0xFFFF);
			foreach (int code in codes) writer.WriteUInt16((ushort)(glyphIds[code] - code));
			writer.WriteUInt16(1);
			for (int i = 0; i < segments; i++) writer.WriteUInt16(0);
			writer.Flush();
			return stream;
		}
	}
}
