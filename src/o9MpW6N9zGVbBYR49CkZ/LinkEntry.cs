namespace o9MpW6N9zGVbBYR49CkZ
{
	/// <summary>
	/// One entry of an external part's link list.
	/// </summary>
	internal class LinkEntry
	{
	}
}
