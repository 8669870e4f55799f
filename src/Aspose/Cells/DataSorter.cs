using System;
using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// Sorts the data of a range of cells.
	/// </summary>
	/// <remarks>
	/// The keys are Sorting.SortCriterion items in order of precedence; a key's column index
	/// (its row when sorting left to right) picks the line that decides the order. Values sort
	/// as numbers, then text, then logical values, then errors, blanks last either way.
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DataSorter
	{
		private Workbook workbook;

		private ArrayList criteria = new ArrayList();

		private CellArea sortArea;

		internal DataSorter(Workbook workbook)
		{
			Runtime3.Bootstrap.Initialize();
			this.workbook = workbook;
		}

		internal Workbook OwnerWorkbook
		{
			get { return this.workbook; }
		}

		public bool CaseSensitive { get; set; }

		/// <summary>
		/// Sorts the columns of the range (by rows) instead of its rows.
		/// </summary>
		public bool SortLeftToRight { get; set; }

		/// <summary>
		/// The sort keys (Sorting.SortCriterion).
		/// </summary>
		internal ArrayList GetCriteria()
		{
			return this.criteria;
		}

		internal ArrayList method_0()
		{
			return this.criteria;
		}

		/// <summary>
		/// The range that was last sorted.
		/// </summary>
		internal CellArea GetSortedArea()
		{
			return this.sortArea;
		}

		/// <summary>
		/// Sorts the lines (rows, or columns left to right) of the area by the keys, moving each
		/// line's values and styles together.
		/// </summary>
		public void Sort(Cells cells, CellArea area)
		{
			this.sortArea = area;
			if (this.criteria.Count == 0)
			{
				return;
			}
			bool byColumns = this.SortLeftToRight;
			int first = byColumns ? area.StartColumn : area.StartRow;
			int last = byColumns ? area.EndColumn : area.EndRow;
			int across = byColumns ? area.EndRow - area.StartRow + 1 : area.EndColumn - area.StartColumn + 1;
			int lineCount = last - first + 1;
			if (lineCount < 2)
			{
				return;
			}
			object[][] values = new object[lineCount][];
			int[][] styles = new int[lineCount][];
			for (int i = 0; i < lineCount; i++)
			{
				values[i] = new object[across];
				styles[i] = new int[across];
				for (int j = 0; j < across; j++)
				{
					Cell cell = byColumns ? cells.CheckCell(area.StartRow + j, first + i) : cells.CheckCell(first + i, area.StartColumn + j);
					values[i][j] = cell == null ? null : cell.Value;
					styles[i][j] = cell == null ? -1 : cell.GetStyleIndex();
				}
			}
			int[] order = new int[lineCount];
			for (int i = 0; i < lineCount; i++)
			{
				order[i] = i;
			}
			int offset = byColumns ? area.StartRow : area.StartColumn;
			Array.Sort(order, delegate(int x, int y)
			{
				for (int k = 0; k < this.criteria.Count; k++)
				{
					Sorting.SortCriterion criterion = (Sorting.SortCriterion)this.criteria[k];
					int index = criterion.GetColumnIndex() - offset;
					if (index < 0 || index >= across)
					{
						continue;
					}
					int result = this.CompareValues(values[x][index], values[y][index], criterion.GetSortOrder() == SortOrder.Descending);
					if (result != 0)
					{
						return result;
					}
				}
				// Lines that compare equal keep their order.
				return x.CompareTo(y);
			});
			for (int i = 0; i < lineCount; i++)
			{
				int source = order[i];
				if (source == i)
				{
					continue;
				}
				for (int j = 0; j < across; j++)
				{
					int row = byColumns ? area.StartRow + j : first + i;
					int column = byColumns ? first + i : area.StartColumn + j;
					if (values[source][j] == null && styles[source][j] == -1 && cells.CheckCell(row, column) == null)
					{
						continue;
					}
					Cell cell = cells[row, column];
					cell.PutValue(values[source][j]);
					cell.SetStyleIndex(styles[source][j]);
				}
			}
		}

		private static int Rank(object value)
		{
			if (value == null || (value is string && ((string)value).Length == 0))
			{
				return 4;
			}
			if (value is string)
			{
				return 1;
			}
			if (value is bool)
			{
				return 2;
			}
			if (value is double || value is int || value is long || value is float || value is decimal || value is DateTime)
			{
				return 0;
			}
			return 3;
		}

		private int CompareValues(object a, object b, bool descending)
		{
			int rankA = Rank(a);
			int rankB = Rank(b);
			if (rankA == 4 || rankB == 4)
			{
				// Blanks go last whatever the order.
				return rankA.CompareTo(rankB);
			}
			int result;
			if (rankA != rankB)
			{
				result = rankA.CompareTo(rankB);
			}
			else if (rankA == 0)
			{
				result = ToNumber(a).CompareTo(ToNumber(b));
			}
			else if (rankA == 2)
			{
				result = ((bool)a).CompareTo((bool)b);
			}
			else
			{
				result = string.Compare(a.ToString(), b.ToString(), this.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
			}
			return descending ? -result : result;
		}

		private static double ToNumber(object value)
		{
			if (value is DateTime)
			{
				return ((DateTime)value).ToOADate();
			}
			return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
