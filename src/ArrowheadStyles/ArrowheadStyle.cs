namespace ArrowheadStyles
{
	/// <summary>
	/// The style of an arrowhead at the end of a line.
	/// </summary>
	internal enum ArrowheadStyle
	{
		None,
		Triangle,
		Stealth,
		Diamond,
		Oval,
		Arrow
	}
}
