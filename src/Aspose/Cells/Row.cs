using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// One row of a sheet's cells, with its height and style.
	/// </summary>
	/// <remarks>
	/// The row keeps its cells in one list sorted by column, each column at most once. Methods
	/// that add or remove cells keep the cell count of the RowCollection in step, except aim,
	/// whose callers count the cells themselves. flags holds the row options as the binary row
	/// record stores them: bits 0-2 the outline level, 0x10 collapsed, 0x20 hidden, 0x40 a height
	/// of its own, 0x80 a style of its own, 0x100 always set, bits 16-27 the style index.
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Row
	{
		/// <summary>
		/// The zero-based row number.
		/// </summary>
		internal int index;

		internal RowCollection rows;

		private ArrayList cells;

		/// <summary>
		/// The height in twips (a twentieth of a point).
		/// </summary>
		private ushort height;

		private int flags = 0x100 | (15 << 16);

		internal Row()
		{
			Runtime3.Bootstrap.Initialize();
			this.cells = new ArrayList();
		}

		internal Row(int rowIndex, RowCollection rows, double height, bool isHeightMatched)
		{
			Runtime3.Bootstrap.Initialize();
			this.index = rowIndex;
			this.rows = rows;
			this.height = (ushort)height;
			this.cells = new ArrayList();
			this.IsHeightMatched = isHeightMatched;
		}

		internal Row(int rowIndex, RowCollection rows, double height, int cellCapacity)
		{
			Runtime3.Bootstrap.Initialize();
			this.index = rowIndex;
			this.rows = rows;
			this.height = (ushort)height;
			this.cells = new ArrayList(cellCapacity);
		}

		/// <summary>
		/// Gives the row and each of its cells the style. Only a full style is supported; a
		/// partial flag throws.
		/// </summary>
		public virtual void ApplyStyle(Style style, StyleFlag flag)
		{
			if (!flag.All)
			{
				throw new CellsException(ExceptionType.Limitation, Resources2.FeatureFlags.IUuZohKNx(220156));
			}
			SetStyleIndex(this.rows.cells.GetWorksheets().QYFFgACZW(style));
			foreach (Cell cell in this.cells)
			{
				cell.SetStyle(style);
			}
		}

		public int Index
		{
			get { return this.index; }
		}

		internal int InternalIndex
		{
			get { return this.index; }
		}

		internal int RowNumber
		{
			get { return this.index; }
		}

		/// <summary>
		/// Gives the row a new number; its cells follow, since they read their row from it.
		/// </summary>
		internal void y60TykDLH(int rowIndex)
		{
			this.index = rowIndex;
		}

		// ----- cells -----

		internal ArrayList OMrgASfB2()
		{
			return this.cells;
		}

		public int GetCellCount()
		{
			return this.cells.Count;
		}

		public Cell GetCellByIndex(int index)
		{
			return (Cell)this.cells[index];
		}

		internal IEnumerable GetCells()
		{
			return this.cells;
		}

		public IEnumerator GetEnumerator()
		{
			return this.cells.GetEnumerator();
		}

		public Cell LastCell
		{
			get { return this.cells.Count == 0 ? null : (Cell)this.cells[this.cells.Count - 1]; }
		}

		/// <summary>
		/// Binary search by column: the cell's index in the list, or the bitwise complement of
		/// the index where it would go.
		/// </summary>
		private int Search(int column)
		{
			int low = 0;
			int high = this.cells.Count - 1;
			// Cells are mostly added in column order, so the last one is tried first.
			if (high >= 0 && ((Cell)this.cells[high]).column < column)
			{
				return ~(high + 1);
			}
			while (low <= high)
			{
				int middle = (low + high) / 2;
				int difference = column - ((Cell)this.cells[middle]).column;
				if (difference == 0)
				{
					return middle;
				}
				if (difference < 0)
				{
					high = middle - 1;
				}
				else
				{
					low = middle + 1;
				}
			}
			return ~low;
		}

		/// <summary>
		/// The index of the cell in the given column, or -1.
		/// </summary>
		internal int lCG8vbAyI(int column)
		{
			int index = Search(column);
			return index < 0 ? -1 : index;
		}

		public Cell GetCellOrNull(int column)
		{
			int index = Search(column);
			return index < 0 ? null : (Cell)this.cells[index];
		}

		/// <summary>
		/// The cell in the given column, added when missing. The caller counts a new cell in the
		/// RowCollection.
		/// </summary>
		internal Cell aim(int column)
		{
			int index = Search(column);
			if (index >= 0)
			{
				return (Cell)this.cells[index];
			}
			Cell cell = new Cell(this, column);
			this.cells.Insert(~index, cell);
			return cell;
		}

		/// <summary>
		/// The cell in the given column; when missing and existingOnly is false it is added,
		/// counted in rows, given the row or column style when applyStyle is true, and the
		/// position cache of rows is moved when adjustCache is true (rowPosition is this row's
		/// index in rows) or cleared otherwise.
		/// </summary>
		internal Cell MxaoiY6NW(RowCollection rows, int column, bool existingOnly, bool applyStyle, bool adjustCache, int rowPosition)
		{
			int index = Search(column);
			if (index >= 0)
			{
				return (Cell)this.cells[index];
			}
			if (existingOnly)
			{
				return null;
			}
			index = ~index;
			Cell cell = new Cell(this, column);
			this.cells.Insert(index, cell);
			rows.cellCount++;
			if (adjustCache && rows.IsCacheValid())
			{
				if (rowPosition < rows.cachedRowIndex)
				{
					rows.cachedPosition++;
				}
				else if (rowPosition == rows.cachedRowIndex && index <= rows.cachedCellIndex)
				{
					rows.cachedCellIndex++;
					rows.cachedPosition++;
				}
			}
			else
			{
				rows.ResetCache();
			}
			if (applyStyle)
			{
				rows.ApplyDefaultStyle(cell, this);
			}
			return cell;
		}

		internal Cell A9AL3P4xs(int column, bool existingOnly, bool applyStyle)
		{
			return MxaoiY6NW(this.rows, column, existingOnly, applyStyle, false, -1);
		}

		internal Cell DEq1unbZr(int column)
		{
			return MxaoiY6NW(this.rows, column, false, false, false, -1);
		}

		public Cell GetOrCreateCell(int column)
		{
			return DEq1unbZr(column);
		}

		/// <summary>
		/// Removes count cells from the list index start on.
		/// </summary>
		internal void lnCZsL8bo(int start, int count)
		{
			if (count <= 0)
			{
				return;
			}
			this.cells.RemoveRange(start, count);
			if (this.rows != null)
			{
				this.rows.cellCount -= count;
			}
		}

		internal void ail(int index)
		{
			lnCZsL8bo(index, 1);
		}

		/// <summary>
		/// Removes the cells of the columns startColumn to endColumn.
		/// </summary>
		internal void RemoveCells(int startColumn, int endColumn)
		{
			int first = Search(startColumn);
			if (first < 0)
			{
				first = ~first;
			}
			int last = first;
			while (last < this.cells.Count && ((Cell)this.cells[last]).column <= endColumn)
			{
				last++;
			}
			lnCZsL8bo(first, last - first);
		}

		/// <summary>
		/// Removes all cells of the row.
		/// </summary>
		internal void pgyvkqntG()
		{
			lnCZsL8bo(0, this.cells.Count);
		}

		// ----- settings -----

		internal int method_8()
		{
			return this.flags;
		}

		internal void method_9(int flags)
		{
			this.flags = flags;
		}

		internal ushort method_13()
		{
			return this.height;
		}

		internal void method_14(ushort height)
		{
			this.height = height;
		}

		internal void xQwj6YpWX(ushort height)
		{
			method_14(height);
		}

		internal void SetHeightTwips(ushort height)
		{
			method_14(height);
		}

		/// <summary>
		/// The height in points.
		/// </summary>
		internal double GetHeightInPoints()
		{
			return this.height / 20.0;
		}

		private void SetFlag(int mask, bool value)
		{
			if (value)
			{
				this.flags |= mask;
			}
			else
			{
				this.flags &= ~mask;
			}
		}

		public bool IsHidden
		{
			get { return (this.flags & 0x20) != 0; }
			set { SetFlag(0x20, value); }
		}

		/// <summary>
		/// True while the height follows the content, false once it was set.
		/// </summary>
		public bool IsHeightMatched
		{
			get { return (this.flags & 0x40) == 0; }
			set { SetFlag(0x40, !value); }
		}

		/// <summary>
		/// Whether the outline group that ends at this row is collapsed.
		/// </summary>
		internal bool method_15()
		{
			return (this.flags & 0x10) != 0;
		}

		internal void method_19(bool collapsed)
		{
			SetFlag(0x10, collapsed);
		}

		internal void SetCollapsed(bool collapsed)
		{
			method_19(collapsed);
		}

		internal byte GetOutlineLevel()
		{
			return (byte)(this.flags & 7);
		}

		internal void method_25(byte level)
		{
			this.flags = (this.flags & ~7) | (level & 7);
		}

		internal void SetOutlineLevel(byte level)
		{
			method_25(level);
		}

		/// <summary>
		/// Whether the row has a style of its own.
		/// </summary>
		internal bool HasStyle()
		{
			return (this.flags & 0x80) != 0;
		}

		internal void method_21(bool hasStyle)
		{
			SetFlag(0x80, hasStyle);
		}

		/// <summary>
		/// Whether the row holds settings of its own: hidden, a set height, a style or an outline
		/// level.
		/// </summary>
		internal bool method_1()
		{
			return IsHidden || !IsHeightMatched || HasStyle() || GetOutlineLevel() != 0;
		}

		/// <summary>
		/// The style index of the row (15, the default, until one is set).
		/// </summary>
		internal int GetStoredStyleIndex()
		{
			return (this.flags >> 16) & 0xFFF;
		}

		internal void SetStoredStyleIndex(int styleIndex)
		{
			this.flags = (this.flags & ~(0xFFF << 16)) | ((styleIndex & 0xFFF) << 16);
		}

		/// <summary>
		/// The row's own style index, or -1 when it has none.
		/// </summary>
		internal int GetStyleIndex()
		{
			return HasStyle() ? GetStoredStyleIndex() : -1;
		}

		internal void SetStyleIndex(int styleIndex)
		{
			SetStoredStyleIndex(styleIndex);
			method_21(true);
		}

		/// <summary>
		/// The style of the workbook's list that the row shows.
		/// </summary>
		internal Style ain()
		{
			CellStyles.StyleCollection styles = this.rows.cells.GetWorksheets().GetStyles();
			int index = GetStoredStyleIndex();
			return index < styles.Count ? styles[index] : null;
		}

		public Style Style
		{
			get { return ain(); }
		}

		/// <summary>
		/// Whether both rows show the same style: both without one of their own, or both with the
		/// same index.
		/// </summary>
		internal bool aip(Row other)
		{
			if (other == null)
			{
				return !HasStyle();
			}
			if (HasStyle() != other.HasStyle())
			{
				return false;
			}
			return !HasStyle() || GetStoredStyleIndex() == other.GetStoredStyleIndex();
		}

		/// <summary>
		/// Takes the height, options and style of source; a style of another workbook is stored in
		/// this one's style list.
		/// </summary>
		internal void DeZcfebE7(Row source)
		{
			this.height = source.height;
			this.flags = source.flags;
			if (source.HasStyle() && source.rows != null && this.rows != null && source.rows.cells.GetWorksheets() != this.rows.cells.GetWorksheets())
			{
				Style style = source.ain();
				if (style != null)
				{
					SetStoredStyleIndex(this.rows.cells.GetWorksheets().QYFFgACZW(style));
				}
			}
		}

		internal void CopySettings(Row source)
		{
			DeZcfebE7(source);
		}

		internal void IxhH1MT2o(Row source, CopyOptions options)
		{
			DeZcfebE7(source);
		}
	}
}
