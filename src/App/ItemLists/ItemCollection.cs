using System.Collections;

namespace App.ItemLists
{
	/// <summary>
	/// Wraps an untyped list, so callers cast each item themselves, as the bracket shape does with
	/// its adjustments.
	/// </summary>
	internal class ItemCollection
	{
		internal ItemCollection()
		{
			this.Items = new ArrayList();
		}

		public ArrayList Items;
	}
}
