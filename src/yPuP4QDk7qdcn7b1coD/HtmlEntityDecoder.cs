namespace yPuP4QDk7qdcn7b1coD
{
	/// <summary>
	/// Replaces the character entities of an HTML text with the characters they stand for.
	/// </summary>
	internal class HtmlEntityDecoder
	{
	}
}
