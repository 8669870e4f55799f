using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The vertical page breaks of a worksheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class VerticalPageBreakCollection : CollectionBase
	{
		public VerticalPageBreak this[int index]
		{
			get { return (VerticalPageBreak)InnerList[index]; }
		}

		/// <summary>
		/// Adds a break left of the column, from the row to the last row.
		/// </summary>
		public int Add(int row, int column)
		{
			return Add(row, 1048575, column);
		}

		/// <summary>
		/// Adds a break left of the column down the rows, keeping the breaks in column order; a
		/// column that already has a break keeps it, and its index is returned.
		/// </summary>
		public int Add(int startRow, int endRow, int column)
		{
			int index = 0;
			while (index < InnerList.Count && this[index].Column < column)
			{
				index++;
			}
			if (index < InnerList.Count && this[index].Column == column)
			{
				return index;
			}
			InnerList.Insert(index, new VerticalPageBreak(startRow, endRow, column));
			return index;
		}
	}
}
