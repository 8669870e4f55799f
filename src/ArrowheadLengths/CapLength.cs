namespace ArrowheadLengths
{
	/// <summary>
	/// The length of an arrowhead.
	/// </summary>
	internal enum CapLength
	{
		Short,
		Medium,
		Long
	}
}
