namespace b7lE2KlcwvrcFQs8Xxu
{
	/// <summary>
	/// The options of inserting rows.
	/// </summary>
	internal class InsertOptions
	{
	}
}
