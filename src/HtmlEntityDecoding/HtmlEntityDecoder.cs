namespace HtmlEntityDecoding
{
	/// <summary>
	/// Replaces the character entities of an HTML text with the characters they stand for.
	/// </summary>
	internal class HtmlEntityDecoder
	{
		/// <summary>
		/// The text with its named and numbered entities ("&amp;amp;", "&amp;#160;") decoded.
		/// </summary>
		internal static string ht6N2UlnT(string text)
		{
			return System.Net.WebUtility.HtmlDecode(text);
		}
	}
}
