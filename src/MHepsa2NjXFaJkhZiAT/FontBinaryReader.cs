using System.IO;

namespace MHepsa2NjXFaJkhZiAT
{
	/// <summary>
	/// Reads the tables of a font file.
	/// </summary>
	internal class FontBinaryReader : BinaryReader
	{
		internal FontBinaryReader(Stream stream) : base(stream)
		{
		}
	}
}
