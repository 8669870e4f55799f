using System.Collections;
using Aspose.Cells;

namespace PageBreakComparison
{
	/// <summary>
	/// Orders vertical page breaks by column, the order in which the page break record lists
	/// them.
	/// </summary>
	internal class PageBreakComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((VerticalPageBreak)x).Column.CompareTo(((VerticalPageBreak)y).Column);
		}
	}
}
