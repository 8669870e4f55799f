using MHepsa2NjXFaJkhZiAT;

namespace Models
{
	/// <summary>
	/// The post table of a font file.
	/// </summary>
	internal class Brush2
	{
		internal Brush2(FontBinaryReader reader)
		{
		}
	}
}
