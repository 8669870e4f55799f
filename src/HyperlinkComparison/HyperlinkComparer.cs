using System.Collections;
using Aspose.Cells;

namespace HyperlinkComparison
{
	/// <summary>
	/// Orders hyperlinks by the first row of their area, then by its first column.
	/// </summary>
	internal class HyperlinkComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			CellArea first = ((Hyperlink)x).Area;
			CellArea second = ((Hyperlink)y).Area;
			int result = first.StartRow.CompareTo(second.StartRow);
			return result != 0 ? result : first.StartColumn.CompareTo(second.StartColumn);
		}
	}
}
