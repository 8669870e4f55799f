using MHepsa2NjXFaJkhZiAT;

namespace pa
{
	/// <summary>
	/// The header of a font file's merge table.
	/// </summary>
	internal class bK5H64xSTnLubCXgSde
	{
		private ushort classCount;

		internal bK5H64xSTnLubCXgSde(FontBinaryReader reader)
		{
			reader.MmvQll9oe(); // version
			classCount = reader.MmvQll9oe();
		}

		/// <summary>
		/// Whether the table defines any merge class.
		/// </summary>
		internal bool tYVNibJ6V()
		{
			return classCount != 0;
		}
	}
}
