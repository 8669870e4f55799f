namespace EmbeddedObjects
{
	/// <summary>
	/// An embedded object of a sheet, with the part that holds its data.
	/// </summary>
	internal class EmbeddedObjectEntry
	{
	}
}
