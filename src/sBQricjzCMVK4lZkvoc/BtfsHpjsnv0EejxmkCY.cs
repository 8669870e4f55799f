namespace sBQricjzCMVK4lZkvoc
{
	/// <summary>
	/// The record of an item that a field reference of a calculated item's formula names.
	/// </summary>
	internal class BtfsHpjsnv0EejxmkCY
	{
		internal BtfsHpjsnv0EejxmkCY(ALs6oFj01hXg1hHQm00.GroupMember member)
		{
		}
	}
}
