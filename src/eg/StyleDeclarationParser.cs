namespace eg
{
	/// <summary>
	/// Splits the text of an HTML style attribute into name and value pairs.
	/// </summary>
	internal class StyleDeclarationParser
	{
	}
}
