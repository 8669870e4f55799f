using MHepsa2NjXFaJkhZiAT;

namespace Styling3
{
	/// <summary>
	/// The OS/2 table of a font file.
	/// </summary>
	internal class TextStyle
	{
		internal TextStyle(FontBinaryReader reader)
		{
		}
	}
}
