namespace EmbeddedObjects
{
	/// <summary>
	/// An embedded object of a sheet, with the part that holds its data.
	/// </summary>
	internal class EmbeddedObjectEntry
	{
		/// <summary>
		/// The name the sheet gives the object (its embedded object's name).
		/// </summary>
		internal string Name;

		/// <summary>
		/// Whether the sheet holds the object as an OLE object (not only as a picture).
		/// </summary>
		internal bool IsOleObject;
	}
}
