namespace Aspose.Cells
{
	/// <summary>
	/// A block of cells of a worksheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Range : System.Collections.IEnumerable
	{
		private int firstRow;

		private int firstColumn;

		private int rowCount;

		private int columnCount;

		private Cells cells;

		private string name;

		internal Range(int firstRow, int firstColumn, int rowCount, int columnCount, Cells cells)
		{
			this.firstRow = firstRow;
			this.firstColumn = firstColumn;
			this.rowCount = rowCount;
			this.columnCount = columnCount;
			this.cells = cells;
		}

		public int FirstRow
		{
			get { return this.firstRow; }
		}

		public int FirstColumn
		{
			get { return this.firstColumn; }
		}

		public int RowCount
		{
			get { return this.rowCount; }
		}

		public int ColumnCount
		{
			get { return this.columnCount; }
		}

		/// <summary>
		/// The cell at rowOffset and columnOffset from the range's first cell, made when missing.
		/// </summary>
		public Cell this[int rowOffset, int columnOffset]
		{
			get { return this.cells[this.firstRow + rowOffset, this.firstColumn + columnOffset]; }
		}

		/// <summary>
		/// The sheet of the range; null for a range made without cells.
		/// </summary>
		public Worksheet Worksheet
		{
			get { return this.cells == null ? null : this.cells.GetWorksheet(); }
		}

		/// <summary>
		/// The name the range goes by (a defined name or a table); null when it has none.
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		internal void M5VupUCZG(string value)
		{
			this.name = value;
		}

		internal void SetSourceName(string value)
		{
			this.name = value;
		}

		internal CellArea GetCellArea()
		{
			CellArea area = new CellArea();
			area.StartRow = this.firstRow;
			area.StartColumn = this.firstColumn;
			area.EndRow = this.firstRow + this.rowCount - 1;
			area.EndColumn = this.firstColumn + this.columnCount - 1;
			return area;
		}

		/// <summary>
		/// The cells of the range that hold data or a style, row by row, left to right.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new CellIteration.CellAreaEnumerator(this.cells, this.GetCellArea());
		}

		/// <summary>
		/// The A1 address of the range, such as "B2:D5", or "B2" for one cell.
		/// </summary>
		public string GetAddress()
		{
			string first = CellsHelper.CellIndexToName(this.firstRow, this.firstColumn);
			if (this.rowCount == 1 && this.columnCount == 1)
			{
				return first;
			}
			return first + ":" + CellsHelper.CellIndexToName(this.firstRow + this.rowCount - 1, this.firstColumn + this.columnCount - 1);
		}

		/// <summary>
		/// The sheet and address of the range, such as "Sheet1!B2:D5" ('' around a sheet name that
		/// needs them).
		/// </summary>
		public string RefersTo
		{
			get
			{
				Worksheet sheet = this.Worksheet;
				if (sheet == null)
				{
					return this.GetAddress();
				}
				string sheetName = NumericTextParsing.NumericText.NeedsQuotes(sheet.Name) ? "'" + sheet.Name + "'" : sheet.Name;
				return sheetName + "!" + this.GetAddress();
			}
		}

		/// <summary>
		/// Gives every cell of the range the style of the workbook's style list at styleIndex.
		/// </summary>
		internal void TViknTksF(int styleIndex)
		{
			for (int row = this.firstRow; row < this.firstRow + this.rowCount; row++)
			{
				for (int column = this.firstColumn; column < this.firstColumn + this.columnCount; column++)
				{
					this.cells[row, column].SetStyleIndex(styleIndex);
				}
			}
		}

		/// <summary>
		/// Gives every cell of the range the style. Only a whole style (flag.All) is applied, as a
		/// styled row does.
		/// </summary>
		public void ApplyStyle(Style style, StyleFlag flag)
		{
			if (!flag.All)
			{
				throw new CellsException(ExceptionType.Limitation, "Only a whole style can be applied to a range.");
			}
			for (int row = this.firstRow; row < this.firstRow + this.rowCount; row++)
			{
				for (int column = this.firstColumn; column < this.firstColumn + this.columnCount; column++)
				{
					this.cells[row, column].SetStyle(style);
				}
			}
		}
	}
}
