namespace SortOrders
{
	/// <summary>
	/// The order a sort condition sorts in.
	/// </summary>
	internal enum SortOrder2
	{
		None,
		Ascending,
		Descending
	}
}
