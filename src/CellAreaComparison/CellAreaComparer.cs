using System.Collections;
using Aspose.Cells;

namespace CellAreaComparison
{
	/// <summary>
	/// Orders cell areas by their first row, then by their first column.
	/// </summary>
	internal class CellAreaComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			CellArea first = (CellArea)x;
			CellArea second = (CellArea)y;
			int result = first.StartRow.CompareTo(second.StartRow);
			return result != 0 ? result : first.StartColumn.CompareTo(second.StartColumn);
		}
	}
}
