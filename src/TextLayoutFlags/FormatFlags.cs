namespace TextLayoutFlags
{
	/// <summary>
	/// The layout options of a text's format, kept by their numbers.
	/// </summary>
	internal enum FormatFlags
	{
	}
}
