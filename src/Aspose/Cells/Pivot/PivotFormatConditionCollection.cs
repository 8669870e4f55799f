using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The conditional formats of a pivot table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFormatConditionCollection : CollectionBase
	{
		public PivotFormatCondition this[int index]
		{
			get { return (PivotFormatCondition)InnerList[index]; }
		}

		/// <summary>
		/// Adds a new conditional format and returns its index.
		/// </summary>
		internal int bgk()
		{
			return InnerList.Add(new PivotFormatCondition());
		}
	}
}
