namespace Items
{
	/// <summary>
	/// One run of a cell's rich text: its text, its font and its kind.
	/// </summary>
	internal class TextRun
	{
	}
}
