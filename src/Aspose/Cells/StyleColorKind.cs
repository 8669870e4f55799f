namespace Aspose.Cells
{
	/// <summary>
	/// The colour of a style that a theme colour is set on: the font colour, or the foreground or
	/// background colour of the fill pattern.
	/// </summary>
	internal enum StyleColorKind
	{
		Font = 0,
		Foreground = 1,
		Background = 2
	}
}
