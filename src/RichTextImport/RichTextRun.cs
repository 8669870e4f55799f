namespace RichTextImport
{
	/// <summary>
	/// A run of rich text read from a shared string: its text and its font.
	/// </summary>
	internal class RichTextRun
	{
		internal RichTextRun()
		{
		}
	}
}
