using MHepsa2NjXFaJkhZiAT;

namespace gD16a3NNiEiY1vBIDS1K
{
	/// <summary>
	/// The head table of a font file.
	/// </summary>
	internal class svW9uRNNydiL1NpAdYMM
	{
		internal svW9uRNNydiL1NpAdYMM(FontBinaryReader reader)
		{
		}
	}
}
