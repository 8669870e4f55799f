using FontFileReading;

namespace FontOs2Tables
{
	/// <summary>
	/// The OS/2 table of a font file.
	/// </summary>
	internal class Os2Table
	{
		/// <summary>
		/// The average character width.
		/// </summary>
		internal short n8gG0HUrl;

		/// <summary>
		/// The weight class (400 regular, 700 bold).
		/// </summary>
		internal ushort QDrU32b16;

		/// <summary>
		/// The embedding permissions (bit 2 print and preview, bit 3 editable).
		/// </summary>
		internal ushort hpPKMioAE;

		/// <summary>
		/// The selection flags: bit 0 italic, 1 underscore, 4 strikeout, 5 bold.
		/// </summary>
		internal ushort selection;

		/// <summary>
		/// Typographic ascender, descender and line gap.
		/// </summary>
		internal short GjBkBnYDq;

		internal short PVXdXPmFG;

		internal short eg1nrL1nL;

		/// <summary>
		/// The ascent and descent of the Windows metrics.
		/// </summary>
		internal ushort FlPxEPymJ;

		internal ushort e3BIrrHoe;

		internal Os2Table(FontBinaryReader reader)
		{
			reader.MmvQll9oe(); // version
			n8gG0HUrl = reader.ReadInt16();
			QDrU32b16 = reader.MmvQll9oe();
			reader.MmvQll9oe(); // width class
			hpPKMioAE = reader.MmvQll9oe();
			reader.sT7nMwcPQ(22); // sub- and superscript sizes and offsets, strikeout, family class
			reader.sT7nMwcPQ(10); // panose
			reader.sT7nMwcPQ(16); // unicode ranges
			reader.sT7nMwcPQ(4); // vendor
			selection = reader.MmvQll9oe();
			reader.MmvQll9oe(); // first char
			reader.MmvQll9oe(); // last char
			GjBkBnYDq = reader.ReadInt16();
			PVXdXPmFG = reader.ReadInt16();
			eg1nrL1nL = reader.ReadInt16();
			FlPxEPymJ = reader.MmvQll9oe();
			e3BIrrHoe = reader.MmvQll9oe();
		}

		/// <summary>
		/// The style that the selection flags give.
		/// </summary>
		internal System.Drawing.FontStyle fmm()
		{
			System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
			if ((selection & 0x20) != 0)
			{
				style |= System.Drawing.FontStyle.Bold;
			}
			if ((selection & 0x01) != 0)
			{
				style |= System.Drawing.FontStyle.Italic;
			}
			return style;
		}
	}
}
