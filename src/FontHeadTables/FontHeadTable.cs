using FontFileReading;

namespace FontHeadTables
{
	/// <summary>
	/// The head table of a font file.
	/// </summary>
	internal class FontHeadTable
	{
		/// <summary>
		/// Font units per em.
		/// </summary>
		internal ushort s6RwNf9BM;

		/// <summary>
		/// The bounding box of all glyphs: smallest x, smallest y, largest x, largest y.
		/// </summary>
		internal short hpPKMioAE;

		internal short SYCBC3Neo;

		internal short PVXdXPmFG;

		internal short d3MrIeulU;

		/// <summary>
		/// The style bits (bold, italic, ...).
		/// </summary>
		internal ushort GlM99VYTs;

		/// <summary>
		/// 0 when the glyph locations are stored as 16-bit offsets, 1 for 32-bit.
		/// </summary>
		internal short dpaAVxug5;

		internal FontHeadTable(FontBinaryReader reader)
		{
			reader.nUpZ5jOyg(); // version
			reader.nUpZ5jOyg(); // font revision
			reader.nUpZ5jOyg(); // checksum adjustment
			reader.nUpZ5jOyg(); // magic number
			reader.MmvQll9oe(); // flags
			s6RwNf9BM = reader.MmvQll9oe();
			reader.sT7nMwcPQ(16); // created and modified dates
			hpPKMioAE = reader.ReadInt16();
			SYCBC3Neo = reader.ReadInt16();
			PVXdXPmFG = reader.ReadInt16();
			d3MrIeulU = reader.ReadInt16();
			GlM99VYTs = reader.MmvQll9oe();
			reader.MmvQll9oe(); // lowest readable size
			reader.ReadInt16(); // direction hint
			dpaAVxug5 = reader.ReadInt16();
		}
	}
}
