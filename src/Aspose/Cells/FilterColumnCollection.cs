using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The filtered columns of an autofilter.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FilterColumnCollection : CollectionBase
	{
		private AutoFilter autoFilter;

		internal FilterColumnCollection(AutoFilter autoFilter)
		{
			this.autoFilter = autoFilter;
		}

		/// <summary>
		/// The autofilter that the columns belong to.
		/// </summary>
		internal AutoFilter GetAutoFilter()
		{
			return this.autoFilter;
		}

		internal FilterColumn GetByIndex(int index)
		{
			return (FilterColumn)InnerList[index];
		}

		/// <summary>
		/// Adds the column in the order of the field indexes; a column for a field that already
		/// has one takes its place.
		/// </summary>
		internal void dxHNOSgKe(FilterColumn column)
		{
			int i = 0;
			while (i < InnerList.Count && ((FilterColumn)InnerList[i]).FieldIndex < column.FieldIndex)
			{
				i++;
			}
			if (i < InnerList.Count && ((FilterColumn)InnerList[i]).FieldIndex == column.FieldIndex)
			{
				InnerList[i] = column;
			}
			else
			{
				InnerList.Insert(i, column);
			}
		}
	}
}
