using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The items of a pivot field.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotItemCollection : CollectionBase
	{
		private PivotField field;

		internal PivotItemCollection(PivotField field)
		{
			this.field = field;
		}

		/// <summary>
		/// The field that the items belong to.
		/// </summary>
		internal PivotField Field
		{
			get { return this.field; }
		}

		public PivotItem this[int index]
		{
			get { return (PivotItem)InnerList[index]; }
		}

		/// <summary>
		/// Adds an item and returns its index.
		/// </summary>
		internal int Add(PivotItem item)
		{
			return InnerList.Add(item);
		}
	}
}
