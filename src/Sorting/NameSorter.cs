using System;
using System.Collections;
using Aspose.Cells;

namespace Sorting
{
	/// <summary>
	/// Orders the defined names of a workbook.
	/// </summary>
	internal static class NameSorter
	{
		/// <summary>
		/// Sorts the names of the workbook by their text (ignoring case), workbook names before
		/// the names of sheets of the same text, and gives the map of old index to new index.
		/// </summary>
		internal static Hashtable SortNames(WorksheetCollection worksheets)
		{
			NameCollection names = worksheets.Names;
			int[] order = new int[names.Count];
			for (int i = 0; i < order.Length; i++)
			{
				order[i] = i;
			}
			Name[] items = new Name[names.Count];
			((ICollection)names).CopyTo(items, 0);
			Array.Sort(order, delegate(int x, int y)
			{
				int result = string.Compare(items[x].Text, items[y].Text, StringComparison.OrdinalIgnoreCase);
				if (result == 0)
				{
					result = items[x].SheetIndex.CompareTo(items[y].SheetIndex);
				}
				// Equal names keep their order.
				return result != 0 ? result : x.CompareTo(y);
			});
			Hashtable indexMap = new Hashtable();
			IList list = names;
			for (int i = 0; i < order.Length; i++)
			{
				list[i] = items[order[i]];
				indexMap[order[i]] = i;
			}
			return indexMap;
		}
	}
}
