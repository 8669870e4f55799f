namespace gsPUdDwnLONf9LATqrA
{
	/// <summary>
	/// Reads and sets the cell that a comment's or a shape's text is linked to.
	/// </summary>
	internal static class TextLinkService
	{
	}
}
