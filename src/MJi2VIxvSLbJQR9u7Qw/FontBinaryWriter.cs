using System.IO;

namespace MJi2VIxvSLbJQR9u7Qw
{
	/// <summary>
	/// Writes the tables of a font file.
	/// </summary>
	internal class FontBinaryWriter : BinaryWriter
	{
		internal FontBinaryWriter(Stream output) : base(output)
		{
		}
	}
}
