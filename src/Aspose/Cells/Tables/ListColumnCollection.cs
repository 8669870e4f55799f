/*
 * Keeps a table's columns in order inside the inner list of CollectionBase and ties them to the
 * owning ListObject given at construction. Lookups go by position or by exact, case-sensitive
 * name, and CopyFrom builds fresh columns owned by this collection from another one.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells.Tables
{
	[ComVisible(true)]
	public class ListColumnCollection : CollectionBase
	{
		private ListObject parentTable;

		public ListColumn this[int index] => (ListColumn)base.InnerList[index];

		/// <summary>
		/// Returns the first column whose name matches exactly, or null when none does; IndexOfName
		/// gives -1 in the same case.
		/// </summary>
		public ListColumn this[string name]
		{
			get
			{
				foreach (ListColumn innerList in InnerList)
				{
					if (innerList.Name == name)
					{
						return innerList;
					}
				}
				return null;
			}
		}

		internal void Insert(int index, ListColumn listColumn)
		{
			base.InnerList.Insert(index, listColumn);
		}

		/// <summary>
		/// Appends to whatever is already here without clearing it; each copy is a new ListColumn
		/// created with this collection as its owner, then filled from the source column.
		/// </summary>
		internal void CopyFrom(ListColumnCollection listColumns)
		{
			for (int i = 0; i < listColumns.Count; i++)
			{
				ListColumn listColumn = listColumns[i];
				ListColumn listColumn2 = new ListColumn(this);
				listColumn2.QSnNf1Eyw(listColumn);
				base.InnerList.Add(listColumn2);
			}
		}

		internal int IndexOfName(string name)
		{
			for (int i = 0; i < base.InnerList.Count; i++)
			{
				ListColumn listColumn = (ListColumn)base.InnerList[i];
				if (listColumn.Name == name)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// True as soon as any column has a nonzero TotalsCalculation; an empty collection gives
		/// false.
		/// </summary>
		internal bool HasTotals()
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i].TotalsCalculation != 0)
				{
					return true;
				}
			}
			return false;
		}

		internal void Add(ListColumn listColumn)
		{
			base.InnerList.Add(listColumn);
		}

		internal ListObject GetParentTable()
		{
			return parentTable;
		}

		internal ListColumnCollection(ListObject listObject)
		{
			parentTable = listObject;
		}
	}
}
