using MHepsa2NjXFaJkhZiAT;

namespace pa
{
	/// <summary>
	/// The colour data of a font file.
	/// </summary>
	internal class bK5H64xSTnLubCXgSde
	{
		internal bK5H64xSTnLubCXgSde(FontBinaryReader reader)
		{
		}
	}
}
