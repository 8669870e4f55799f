namespace o9MpW6N9zGVbBYR49CkZ
{
	/// <summary>
	/// One entry of an external part's link list.
	/// </summary>
	internal class LinkEntry
	{
		// The drawing the entry stands for and the number of shape ids it has taken.
		internal int DrawingId;

		internal int ShapeIdCount;

		internal int Id => DrawingId;

		internal int lnTZfAJch => DrawingId;

		internal int U3fuH1T01 => ShapeIdCount;
	}
}
