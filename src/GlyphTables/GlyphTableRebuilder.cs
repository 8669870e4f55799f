/*
 * Copies a chosen set of glyphs out of a font's glyph data into new streams and rebuilds the
 * offset array for them. Rebuild must run its steps in order. ReadOffsets loads the source
 * offsets, and CopyGlyphs uses them to copy the mapped glyphs while remapping component
 * references. WriteOffsets then encodes the offsets CopyGlyphs recorded.
 */
using System;
using System.IO;
using System.Collections;
using FontTableDirectory;
using FontFileReading;
using CharacterMaps;
using FontFileWriting;
using GlyphIndexLists;

namespace GlyphTables
{
internal partial class GlyphTableRebuilder
{
	private FontBinaryReader reader;
	private bool shortOffsets;
	private CharacterMap glyphSource;
	internal GlyphIndexList glyphIndexMap;
	private int[] offsets;
	/// <summary>
	/// Holds the start of each copied glyph in glyphDataStream, plus one final padded end, so its
	/// count is one more than the number of glyphs written.
	/// </summary>
	private ArrayList newOffsets;
	private MemoryStream offsetsStream;
	private MemoryStream glyphDataStream;
	private MemoryStream compositeStream;

	[System.Runtime.CompilerServices.SpecialName]
	internal MemoryStream GetOffsetsStream()
	{
		return offsetsStream;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal MemoryStream GetGlyphDataStream()
	{
		return glyphDataStream;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal MemoryStream GetCompositeStream()
	{
		return compositeStream;
	}
	internal GlyphTableRebuilder(FontBinaryReader a, bool b, CharacterMap c)
	{
		Runtime3.Bootstrap.Initialize();
		reader = a;
		shortOffsets = b;
		glyphSource = c;
	}

	/// <summary>
	/// a locates the offset array and b the glyph data. c is also extended with any component glyph
	/// it lacked. Returns the number of glyphs written.
	/// </summary>
	internal int Rebuild(FontTableEntry a, FontTableEntry b, GlyphIndexList c)
	{
		ReadOffsets(a);
		CopyGlyphs(b, c);
		WriteOffsets();
		return newOffsets.Count - 1;
	}

	private void ReadOffsets(FontTableEntry a)
	{
		if (Resources2.FeatureFlags.IsSet(23124)) return;
		reader.GetStream().Position = (long)a.Offset;
		int b, c;
		if (shortOffsets)
		{
			b = a.Length / 2;
			offsets = new int[b];
			for (c = 0; c < b; c++)
				offsets[c] = ((int)reader.ReadUInt16()) * 2;
			return;
		}
		int e = a.Length / 4;
		offsets = new int[e];
		for (int g = 0; g < e; g++)
			offsets[g] = (int)reader.ReadInt32();
	}

	private void WriteOffsets()
	{
		if (Resources2.FeatureFlags.IsSet(23128)) return;
		offsetsStream = new MemoryStream();
		FontBinaryWriter a = new FontBinaryWriter(offsetsStream);
		if (shortOffsets)
		{
			for (int b = 0; b < newOffsets.Count; b++)
				a.WriteUInt16((ushort)(((int)newOffsets[b]) / 2));
		}
		else
		{
			for (int c = 0; c < newOffsets.Count; c++)
				a.WriteInt32((int)newOffsets[c]);
		}
		a.Flush();
	}

	private void CopyGlyphs(FontTableEntry a, GlyphIndexList b)
	{
		if (Resources2.FeatureFlags.IsSet(23132)) return;
		glyphIndexMap = new GlyphIndexList();
		int c, e, g;
		// Inverts b: its values become keys and its keys become the source glyph indexes to copy.
		// A repeated value keeps its first key.
		for (c = 0; c < b.Count(); c++)
		{
			e = b.GetKey(c);
			g = (int)b.GetByIndex(c);
			if (!glyphIndexMap.ContainsKey(g))
				glyphIndexMap.Add(g, e);
		}
		newOffsets = new ArrayList();
		glyphDataStream = new MemoryStream();
		FontBinaryWriter i = new FontBinaryWriter(glyphDataStream);
		compositeStream = new MemoryStream();
		FontBinaryWriter m = new FontBinaryWriter(compositeStream);
		int n = 0;
		// Count is re-read on each pass because components found below are appended and then
		// copied too.
		while (n < glyphIndexMap.Count())
		{
			int o = (int)glyphIndexMap.GetByIndex(n);
			if (o >= offsets.Length -1) { n++; continue; }
			newOffsets.Add((int)i.GetStream().Position);
			int p = 0;
			int r = o + 1;
			int s = offsets[o];
			p = offsets[r] - s;
			// An entry that lies outside the glyph table or has a negative length is written as an
			// empty glyph.
			if (s < 0 || s > a.Length || p < 0 || p > a.Length - s)
			{
				s = 0;
				p = 0;
			}
			reader.GetStream().Position = (long)(a.Offset + s);
			int t = p;
			short x = reader.ReadInt16();
			if (p > 0)
			{
				// A count of zero or below is copied as a composite: the header first, then each
				// component with its glyph index remapped.
				if (x <= 0)
				{
					i.WriteInt16(x);
					byte[] y = reader.ReadBytes(8);
					i.Write(y, 0, y.Length);
					t -= y.Length;
					CompositeFlags ca;
					do
					{
						ca = (CompositeFlags)reader.ReadUInt16();
						i.WriteUInt16((ushort)ca);
						t -= 2;
						int bz = reader.ReadUInt16();
						object cf = b.Get(bz);
						int by;
						if (cf == null)
						{
							by = glyphIndexMap.GetKey(glyphIndexMap.Count() - 1) + 1;
							b.Add(bz, by);
							glyphIndexMap.Add(by, bz);
						}
						else
							by = (int)cf;
						byte[] cb = reader.ReadBytes(GetArgumentsSize(ca));
						i.WriteUInt16((ushort)by);
						t -= 2;
						i.Write(cb, 0, cb.Length);
						t -= cb.Length;
					}
					while ((ca & CompositeFlags.MoreComponents) != 0 && t > 0);
					if ((ca & CompositeFlags.HasInstructions) != 0)
					{
						int ch = reader.ReadUInt16();
						byte[] cx = reader.ReadBytes(ch);
						i.WriteUInt16((ushort)ch);
						t -= 2;
						i.Write(cx, 0, cx.Length);
						t -= cx.Length;
					}
					// Leftover bytes are skipped in the source and written as zeros, which keeps
					// the glyph's length.
					if (t > 0)
					{
						reader.ReadBytes(t);
						i.Write(new byte[t], 0, t);
					}
				}
				else
				{
					reader.GetStream().Position -= 2;
					byte[] cy = reader.ReadBytes(p);
					i.Write(cy, 0, cy.Length);
				}
			}
			glyphSource.GetGlyph(o).WriteTo(m);
			n++;
		}
		i.Flush();
		// Rounds the end offset up to a multiple of 4 and pads the data with zeros to match; for
		// example, position 1234 gives 1236 and two zero bytes.
		newOffsets.Add(((int)i.GetStream().Position + 3) & ~3);
		i.Write(new byte[4], 0, (((int)i.GetStream().Position + 3) & ~3) - (int)i.GetStream().Position);
		m.Flush();
	}

	/// <summary>
	/// Counts two argument bytes, or four with ArgsAreWords, plus only the first matching transform
	/// in the order scale 2, x/y scale 4, two-by-two 8. For example, ArgsAreWords with HasXYScale
	/// gives 8.
	/// </summary>
	private static int GetArgumentsSize(CompositeFlags a)
	{
		int b;
		if ((a & CompositeFlags.ArgsAreWords) != 0)
			b = 4;
		else
			b = 2;
		if ((a & CompositeFlags.HasScale) != 0)
			b += 2;
		else
			if ((a & CompositeFlags.HasXYScale) != 0)
			b += 4;
		else
			if ((a & CompositeFlags.HasTwoByTwo) != 0)
			b += 8;
		return b;
	}

}
}
