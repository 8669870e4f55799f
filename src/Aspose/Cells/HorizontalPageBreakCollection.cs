using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The horizontal page breaks of a worksheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class HorizontalPageBreakCollection : CollectionBase
	{
		public HorizontalPageBreak this[int index]
		{
			get { return (HorizontalPageBreak)InnerList[index]; }
		}

		/// <summary>
		/// Adds a break above the row, from the column to the last column.
		/// </summary>
		public int Add(int row, int column)
		{
			return Add(row, column, 16383);
		}

		/// <summary>
		/// Adds a break above the row across the columns, keeping the breaks in row order; a row
		/// that already has a break keeps it, and its index is returned.
		/// </summary>
		public int Add(int row, int startColumn, int endColumn)
		{
			int index = 0;
			while (index < InnerList.Count && this[index].Row < row)
			{
				index++;
			}
			if (index < InnerList.Count && this[index].Row == row)
			{
				return index;
			}
			InnerList.Insert(index, new HorizontalPageBreak(row, startColumn, endColumn));
			return index;
		}

		/// <summary>
		/// The index of the break above the row, or -1.
		/// </summary>
		internal int I6OuiW0yj(int row)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				if (this[i].Row == row)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
