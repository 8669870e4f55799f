using KerningTables;

namespace Sheets
{
	/// <summary>
	/// Row is unsigned 16-bit (0 to 65535) while Column is signed 16-bit; Items is null until
	/// assigned.
	/// </summary>
	internal class FontFace
	{
		internal ushort Row;

		internal short Column;

		private int reserved;

		internal KerningTable[] Items;

		/// <summary>
		/// Reads the table of device widths at the entry's offset: a version, the record count and
		/// the record size, then one record per pixel size (pixel size, largest width, one width
		/// per glyph). A missing entry leaves the table empty.
		/// </summary>
		internal FontFace(FontFileReading.FontBinaryReader reader, FontTableDirectory.FontTableEntry entry, int glyphCount)
		{
			if (entry == null)
			{
				return;
			}
			reader.BaseStream.Position = (long)entry.Offset;
			Row = reader.MmvQll9oe();
			Column = (short)reader.MmvQll9oe();
			reserved = (int)reader.nUpZ5jOyg();
			if (Column <= 0)
			{
				return;
			}
			Items = new KerningTable[Column];
			for (int i = 0; i < Column; i++)
			{
				long start = reader.BaseStream.Position;
				Items[i].Version = reader.ReadByte();
				Items[i].Flags = reader.ReadByte();
				Items[i].Data = reader.ReadBytes(glyphCount);
				if (reserved > 0)
				{
					reader.BaseStream.Position = start + reserved;
				}
			}
		}

		/// <summary>
		/// The device width records, one per pixel size.
		/// </summary>
		internal KerningTable[] WidthTables
		{
			get { return Items; }
		}
	}
}
