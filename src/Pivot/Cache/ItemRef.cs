using CalculatedItemMembers;

namespace Pivot.Cache
{
	/// <summary>
	/// A reference of a calculated item's formula to a pivot cache field and the items it names.
	/// </summary>
	internal class ItemRef
	{
		private GroupMemberCollection members = new GroupMemberCollection();

		/// <summary>
		/// The reference's flags, the index of its cache field and the index of the function it
		/// applies.
		/// </summary>
		internal ushort Flags;
		internal ushort FieldIndex;
		internal ushort FunctionIndex;

		internal ItemRef()
		{
		}

		internal ItemRef(int fieldIndex)
		{
			this.FieldIndex = (ushort)fieldIndex;
		}

		/// <summary>
		/// A reference to one item of a field.
		/// </summary>
		internal ItemRef(int fieldIndex, int itemIndex)
			: this(fieldIndex)
		{
			GroupMember member = new GroupMember();
			member.FieldIndex = (ushort)fieldIndex;
			member.ItemIndex = (ushort)itemIndex;
			this.members.Add(member);
		}

		/// <summary>
		/// The items that the reference names.
		/// </summary>
		internal GroupMemberCollection GetMembers()
		{
			return this.members;
		}

		internal GroupMemberCollection method_1()
		{
			return this.members;
		}
	}
}
