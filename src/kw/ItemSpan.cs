using System.Collections;

namespace kw
{
	/// <summary>
	/// An item line of a pivot table's row or column area: the item indexes of its path.
	/// </summary>
	internal class ItemSpan
	{
		internal ItemSpan(int[] path)
		{
		}

		internal ItemSpan(int[] path, ArrayList items)
		{
		}

		internal ItemSpan(int[] path, ArrayList children, bool hasChildren)
		{
		}
	}
}
