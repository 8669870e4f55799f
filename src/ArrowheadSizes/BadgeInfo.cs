namespace ArrowheadSizes
{
	/// <summary>
	/// The size of an arrowhead.
	/// </summary>
	internal enum BadgeInfo
	{
		Small,
		Medium,
		Large
	}
}
