namespace g1tkZGtHhGTngB4dEkY
{
	/// <summary>
	/// An entry of an entry collection.
	/// </summary>
	internal class BaseEntry
	{
	}
}
