using FontFileReading;

namespace CharacterMaps
{
	/// <summary>
	/// The cmap table of a font file: which glyph each character maps to.
	/// </summary>
	internal class CharacterMap
	{
		private GlyphMetrics.GlyphInfo[] glyphs;

		/// <summary>
		/// Reads the horizontal metrics of every glyph from the reader's position: metricCount
		/// pairs of advance width and left side bearing, then one left side bearing for each
		/// further glyph, which keeps the last advance width.
		/// </summary>
		internal CharacterMap(FontBinaryReader reader, ushort metricCount, ushort glyphCount)
		{
			int count = System.Math.Max((int)glyphCount, (int)metricCount);
			glyphs = new GlyphMetrics.GlyphInfo[count];
			int advance = 0;
			for (int i = 0; i < count; i++)
			{
				if (i < metricCount)
				{
					advance = reader.MmvQll9oe();
				}
				glyphs[i] = new GlyphMetrics.GlyphInfo(i, advance, (short)reader.MmvQll9oe());
			}
		}

		/// <summary>
		/// The metrics of the glyph at the index; past the table, a glyph with the last advance
		/// width.
		/// </summary>
		internal GlyphMetrics.GlyphInfo GetGlyph(int glyphIndex)
		{
			if (glyphIndex >= 0 && glyphIndex < glyphs.Length)
			{
				return glyphs[glyphIndex];
			}
			int advance = glyphs.Length > 0 ? glyphs[glyphs.Length - 1].AdvanceWidth() : 0;
			return new GlyphMetrics.GlyphInfo(glyphIndex, advance, 0);
		}
	}
}
