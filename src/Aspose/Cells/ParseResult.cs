namespace Aspose.Cells
{
	/// <summary>
	/// The value and the number format found when a text is parsed.
	/// </summary>
	internal class ParseResult
	{
		internal ParseResult()
		{
		}
	}
}
