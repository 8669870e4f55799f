namespace FontStateTracking
{
	/// <summary>
	/// The font attributes that a change tracker records.
	/// </summary>
	internal enum FontChange
	{
		All,
		LatinName,
		Italic,
		Bold,
		Underline,
		Family,
		Name,
		Color,
		Size,
		Strikeout,
		Subscript,
		Superscript,
		SizeTwips
	}
}
