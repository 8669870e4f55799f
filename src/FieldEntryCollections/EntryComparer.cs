namespace FieldEntryCollections
{
	/// <summary>
	/// Orders the entries of an entry collection.
	/// </summary>
	internal class EntryComparer
	{
	}
}
