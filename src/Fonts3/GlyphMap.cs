namespace Fonts3
{
	/// <summary>
	/// The glyphs of a font, looked up by character.
	/// </summary>
	internal class GlyphMap
	{
	}
}
