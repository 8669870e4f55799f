using System;

namespace GlyphTables
{
	/// <summary>
	/// The flags of one component of a composite glyph, as the glyf table stores them.
	/// </summary>
	[Flags]
	internal enum CompositeFlags : ushort
	{
		ArgsAreWords = 0x0001,
		HasScale = 0x0008,
		MoreComponents = 0x0020,
		HasXYScale = 0x0040,
		HasTwoByTwo = 0x0080,
		HasInstructions = 0x0100
	}
}
