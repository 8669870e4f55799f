namespace YRCCTalxo0AVmh3bIOv
{
	/// <summary>
	/// Reads the line style of a cell border from the style text of an imported HTML element.
	/// </summary>
	internal class BorderStyleParser
	{
	}
}
