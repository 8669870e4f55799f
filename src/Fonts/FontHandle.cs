namespace Fonts
{
	/// <summary>
	/// A font of the page renderer: its family, size and style, with its metrics.
	/// </summary>
	internal class FontHandle
	{
	}
}
