using MHepsa2NjXFaJkhZiAT;

namespace wioaR8x7lr0dJNYPCOQ
{
	/// <summary>
	/// The glyph table of a font file.
	/// </summary>
	internal class yZgSW9xM2s7OZRumSPg
	{
		internal yZgSW9xM2s7OZRumSPg(FontBinaryReader reader)
		{
		}
	}
}
