using System.Collections.Generic;
using GlyphMetrics;

namespace GlyphMaps
{
	/// <summary>
	/// The glyphs of a font, looked up by character.
	/// </summary>
	internal class GlyphMap
	{
		private readonly Dictionary<char, GlyphInfo> glyphs = new Dictionary<char, GlyphInfo>();

		/// <summary>
		/// The glyph that characters without a glyph of their own are drawn with (glyph 0).
		/// </summary>
		internal GlyphInfo MissingGlyph;

		internal int Count
		{
			get { return glyphs.Count; }
		}

		internal void Add(char ch, GlyphInfo glyph)
		{
			glyphs[ch] = glyph;
		}

		internal bool ContainsKey(char ch)
		{
			return glyphs.ContainsKey(ch);
		}

		/// <summary>
		/// The glyph of the character, or the missing glyph when the font has none for it.
		/// </summary>
		internal GlyphInfo GetGlyph(char ch)
		{
			GlyphInfo glyph;
			if (glyphs.TryGetValue(ch, out glyph))
			{
				return glyph;
			}
			if (MissingGlyph == null)
			{
				MissingGlyph = new GlyphInfo(0, 0, 0);
			}
			return MissingGlyph;
		}
	}
}
