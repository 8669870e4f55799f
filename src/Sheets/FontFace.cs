using Buffers2;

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
	}
}
