namespace TrackedRanges
{
	/// <summary>
	/// A tracked range of a sheet.
	/// </summary>
	internal class RangeEntry
	{
		/// <summary>
		/// The range as a reference text ("A1:D20").
		/// </summary>
		internal string fdu;

		/// <summary>
		/// The number of header rows above the range, as text, or null.
		/// </summary>
		internal string ygRuKX36k;

		/// <summary>
		/// The package path of the part that describes the range.
		/// </summary>
		internal string HpuNTjLia;
	}
}
