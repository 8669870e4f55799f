using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The filters of a pivot table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFilterCollection : CollectionBase
	{
		public PivotFilter this[int index]
		{
			get { return (PivotFilter)InnerList[index]; }
		}

		/// <summary>
		/// Adds a filter and returns its index.
		/// </summary>
		internal int Add(PivotFilter filter)
		{
			return InnerList.Add(filter);
		}
	}
}
