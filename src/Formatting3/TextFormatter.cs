namespace Formatting3
{
	/// <summary>
	/// Prepares the text runs of a cell for layout.
	/// </summary>
	internal static class TextFormatter
	{
	}
}
