namespace ALs6oFj01hXg1hHQm00
{
	/// <summary>
	/// One item that a field reference of a pivot table's calculated item names: its field, its
	/// item and its flags.
	/// </summary>
	internal class GroupMember
	{
	}
}
