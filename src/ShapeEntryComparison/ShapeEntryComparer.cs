using System.Collections;
using Drawing.Anchors;

namespace ShapeEntryComparison
{
	/// <summary>
	/// Orders shape anchors by the value that the HTML export reads as their row (GetLeftColumn),
	/// then by GetTopRow.
	/// </summary>
	internal class ShapeEntryComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			ShapeAnchor first = (ShapeAnchor)x;
			ShapeAnchor second = (ShapeAnchor)y;
			int result = first.GetLeftColumn().CompareTo(second.GetLeftColumn());
			return result != 0 ? result : first.GetTopRow().CompareTo(second.GetTopRow());
		}
	}
}
