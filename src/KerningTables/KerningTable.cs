using System;
using System.Runtime.CompilerServices;

namespace KerningTables
{
	/// <summary>
	/// Copying this struct copies the Data reference, not the bytes, so both copies share and can
	/// mutate one array.
	/// </summary>
	internal struct KerningTable
	{
		internal byte Version;

		internal byte Flags;

		/// <summary>
		/// Null in default(KerningTable). Check it before reading Length.
		/// </summary>
		internal byte[] Data;

		/// <summary>
		/// The pixel size whose device widths the table holds (the first byte of the record).
		/// </summary>
		internal byte PixelSize
		{
			get { return Version; }
		}

		/// <summary>
		/// The device advance widths, in pixels, by glyph index.
		/// </summary>
		internal byte[] Widths
		{
			get { return Data; }
		}
	}
}
