namespace CollectionEntries
{
	/// <summary>
	/// An entry of an entry collection.
	/// </summary>
	internal class BaseEntry
	{
	}
}
