namespace CalculatedItemMembers
{
	/// <summary>
	/// One item that a field reference of a pivot table's calculated item names: its field, its
	/// item and its flags.
	/// </summary>
	internal class GroupMember
	{
		internal ushort FieldIndex;

		internal ushort ItemIndex;

		internal ushort Flags;

		/// <summary>
		/// The index of the named item in its cache field: ItemIndex.
		/// </summary>
		internal int hB7ZClJjS
		{
			get { return this.ItemIndex; }
		}
	}
}
