namespace SortOrders
{
	/// <summary>
	/// The order a sort condition sorts in.
	/// </summary>
	internal enum SortConditionOrder
	{
		None,
		Ascending,
		Descending
	}
}
