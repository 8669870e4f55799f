/*
 * Holds an untyped ArrayList that starts empty when the list is constructed.
 */
using System.Collections;
namespace Lists
{
	internal class ItemList
	{
		public ArrayList Items;
		internal ItemList()
		{
			this.Items = new ArrayList();
		}
	}
}
