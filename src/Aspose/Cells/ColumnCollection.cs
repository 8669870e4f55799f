using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The columns of a sheet's cells that hold settings of their own.
	/// </summary>
	/// <remarks>
	/// Columns are kept in InnerList sorted by index, each index at most once. A column that is
	/// not in the list has the standard width and no style; the column record of a binary file
	/// that covers the columns past 255 fills the default column of method_0.
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ColumnCollection : CollectionBase
	{
		internal Cells cells;

		private double standardWidth = 8.43;

		private bool isStandardWidthSet;

		private Column defaultColumn;

		internal ColumnCollection(Cells cells)
		{
			this.cells = cells;
		}

		/// <summary>
		/// Binary search by column index: the list position, or the bitwise complement of the
		/// position where it would go.
		/// </summary>
		private int Search(int column, int start, int end)
		{
			while (start <= end)
			{
				int middle = (start + end) / 2;
				int difference = column - ((Column)InnerList[middle]).Index;
				if (difference == 0)
				{
					return middle;
				}
				if (difference < 0)
				{
					end = middle - 1;
				}
				else
				{
					start = middle + 1;
				}
			}
			return ~start;
		}

		/// <summary>
		/// The column of the given index, added with the standard width when missing.
		/// </summary>
		public Column this[int columnIndex]
		{
			get
			{
				int position = Search(columnIndex, 0, InnerList.Count - 1);
				if (position >= 0)
				{
					return (Column)InnerList[position];
				}
				Column column = new Column(columnIndex, this, this.standardWidth);
				InnerList.Insert(~position, column);
				return column;
			}
		}

		public Column GetColumnByIndex(int index)
		{
			return (Column)InnerList[index];
		}

		/// <summary>
		/// The list position of the column of the given index, or -1.
		/// </summary>
		internal int qj1L5l5M9(int column)
		{
			int position = Search(column, 0, InnerList.Count - 1);
			return position < 0 ? -1 : position;
		}

		/// <summary>
		/// Like qj1L5l5M9, searching only the list positions start to end.
		/// </summary>
		internal int bor(int column, int start, int end)
		{
			if (start < 0)
			{
				start = 0;
			}
			if (end >= InnerList.Count)
			{
				end = InnerList.Count - 1;
			}
			int position = Search(column, start, end);
			return position < 0 ? -1 : position;
		}

		/// <summary>
		/// The column of the given index, or null when it has no settings of its own.
		/// </summary>
		internal Column FindColumn(int column)
		{
			int position = qj1L5l5M9(column);
			return position == -1 ? null : (Column)InnerList[position];
		}

		/// <summary>
		/// The style index that a cell of a column without an entry takes: the default column's,
		/// or -1.
		/// </summary>
		internal int RCON39ndS(int column)
		{
			return this.defaultColumn == null ? -1 : this.defaultColumn.GetStyleIndex();
		}

		internal Column method_0()
		{
			if (this.defaultColumn == null)
			{
				this.defaultColumn = new Column(256, this, this.standardWidth);
			}
			return this.defaultColumn;
		}

		internal Column GetDefaultColumn()
		{
			return method_0();
		}

		internal void SetDefaultWidth(double width)
		{
			SetStandardWidthInCharacters(width);
		}

		/// <summary>
		/// The standard column width in characters.
		/// </summary>
		internal double GetStandardWidthInCharacters()
		{
			return this.standardWidth;
		}

		internal void SetStandardWidthInCharacters(double width)
		{
			this.standardWidth = width;
			this.isStandardWidthSet = true;
		}

		internal bool method_9()
		{
			return this.isStandardWidthSet;
		}

		/// <summary>
		/// Moves the columns at or after column count places to the right; columns pushed past
		/// the last column are dropped.
		/// </summary>
		internal void ShiftColumns(int column, int count)
		{
			for (int i = InnerList.Count - 1; i >= 0; i--)
			{
				Column entry = (Column)InnerList[i];
				if (entry.Index < column)
				{
					break;
				}
				if (entry.Index + count > 16383)
				{
					InnerList.RemoveAt(i);
				}
				else
				{
					entry.RCON39ndS(entry.Index + count);
				}
			}
		}

		/// <summary>
		/// The column records of the binary format, one for each column with settings.
		/// </summary>
		internal ArrayList QYx7GRaat()
		{
			ArrayList records = new ArrayList(InnerList.Count);
			int widthPadding = this.cells.GetWorksheets().GetWidthPadding();
			foreach (Column column in InnerList)
			{
				if (column.Index > 255)
				{
					break;
				}
				global::Biff.ColumnInfoRecord record = new global::Biff.ColumnInfoRecord();
				record.WriteColumnInfo(column, column.Index, widthPadding, column.Index, column.Index);
				records.Add(record);
			}
			return records;
		}
	}
}
