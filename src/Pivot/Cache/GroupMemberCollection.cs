using System.Collections;
using CalculatedItemMembers;

namespace Pivot.Cache
{
	/// <summary>
	/// The items that a field reference of a calculated item's formula names.
	/// </summary>
	internal class GroupMemberCollection : CollectionBase
	{
		/// <summary>
		/// The item at a position.
		/// </summary>
		internal GroupMember GetItem(int index)
		{
			return (GroupMember)InnerList[index];
		}

		internal int Add(GroupMember member)
		{
			return InnerList.Add(member);
		}
	}
}
