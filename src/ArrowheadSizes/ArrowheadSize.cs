namespace ArrowheadSizes
{
	/// <summary>
	/// The size of an arrowhead.
	/// </summary>
	internal enum ArrowheadSize
	{
		Small,
		Medium,
		Large
	}
}
