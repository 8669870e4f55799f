namespace Pivot.Cache
{
	/// <summary>
	/// A reference of a calculated item's formula to a pivot cache field and the items it names.
	/// </summary>
	internal class ItemRef
	{
		internal ItemRef()
		{
		}

		internal ItemRef(int fieldIndex)
		{
		}

		internal ItemRef(int fieldIndex, int itemIndex)
		{
		}
	}
}
