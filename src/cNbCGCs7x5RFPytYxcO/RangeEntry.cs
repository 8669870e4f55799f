namespace cNbCGCs7x5RFPytYxcO
{
	/// <summary>
	/// A tracked range of a sheet.
	/// </summary>
	internal class RangeEntry
	{
	}
}
