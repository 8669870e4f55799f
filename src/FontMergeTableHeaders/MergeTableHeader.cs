using FontFileReading;

namespace FontMergeTableHeaders
{
	/// <summary>
	/// The header of a font file's merge table.
	/// </summary>
	internal class MergeTableHeader
	{
		private ushort classCount;

		internal MergeTableHeader(FontBinaryReader reader)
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
