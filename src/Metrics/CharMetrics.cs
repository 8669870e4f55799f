namespace Metrics
{
	/// <summary>
	/// The scaled metrics of one character at one pixel size, in 26.6 fixed point where scaled.
	/// </summary>
	internal struct CharMetrics
	{
		/// <summary>Horizontal scale from font units to 26.6 pixels, 16.16.</summary>
		internal int XScale;

		/// <summary>Vertical scale from font units to 26.6 pixels, 16.16.</summary>
		internal int YScale;

		/// <summary>Pixels per em, horizontally.</summary>
		internal ushort XPpem;

		/// <summary>Pixels per em, vertically.</summary>
		internal ushort YPpem;

		internal int Ascender;

		internal int Descender;

		internal int Height;

		internal int MaxAdvance;

		/// <summary>The advance of the character in whole pixels.</summary>
		internal int Advance;

		/// <summary>
		/// The width that the character takes on a line: its advance.
		/// </summary>
		internal int Width
		{
			get { return Advance; }
		}
	}
}
