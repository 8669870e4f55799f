namespace ey
{
	/// <summary>
	/// Reads colours, underlines and fill patterns from the style text of an imported HTML element.
	/// </summary>
	internal class ColorConverter
	{
	}
}
