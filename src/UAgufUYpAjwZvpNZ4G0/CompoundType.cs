namespace UAgufUYpAjwZvpNZ4G0
{
	/// <summary>
	/// The compound type of a line: one stroke or several.
	/// </summary>
	internal enum CompoundType
	{
		SingleLine,
		ThickThin,
		ThinThick,
		Triple
	}
}
