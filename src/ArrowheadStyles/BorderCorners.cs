namespace ArrowheadStyles
{
	/// <summary>
	/// The style of an arrowhead at the end of a line.
	/// </summary>
	internal enum BorderCorners
	{
		None,
		Triangle,
		Stealth,
		Diamond,
		Oval,
		Arrow
	}
}
