namespace LineCompoundTypes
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
