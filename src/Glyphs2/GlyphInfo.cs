namespace Glyphs2
{
	/// <summary>
	/// One glyph of a font: its index and its advance width.
	/// </summary>
	internal class GlyphInfo
	{
	}
}
