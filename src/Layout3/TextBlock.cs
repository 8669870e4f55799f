using MHepsa2NjXFaJkhZiAT;

namespace Layout3
{
	/// <summary>
	/// The cmap table of a font file: which glyph each character maps to.
	/// </summary>
	internal class TextBlock
	{
		internal TextBlock(FontBinaryReader reader, ushort metricCount, ushort glyphCount)
		{
		}
	}
}
