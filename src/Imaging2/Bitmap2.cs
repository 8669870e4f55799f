using MHepsa2NjXFaJkhZiAT;

namespace Imaging2
{
	/// <summary>
	/// An entry of a font file's table directory: its tag, checksum, offset and length.
	/// </summary>
	internal class Bitmap2
	{
		internal Bitmap2(FontBinaryReader reader)
		{
		}
	}
}
