using System;
using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The auto filter of a worksheet range.
	/// </summary>
	/// <remarks>
	/// The range's first row holds the drop-downs; the filter columns are counted from its first
	/// column (field index 0). Setting a filter marks the filter for a refresh, which hides the
	/// rows of the range that fail a filter.
	/// </remarks>
	public class AutoFilter
	{
		private Worksheet worksheet;

		private CellArea area;

		private bool hasRange;

		private FilterColumnCollection filterColumns;

		private DataSorter sorter;

		/// <summary>
		/// True while filters were set that the hidden rows do not follow yet.
		/// </summary>
		internal bool bhx;

		internal AutoFilter()
		{
			this.filterColumns = new FilterColumnCollection(this);
			this.IsEmpty = true;
		}

		internal AutoFilter(Worksheet worksheet) : this()
		{
			this.worksheet = worksheet;
		}

		/// <summary>
		/// True while no filter range was read or set.
		/// </summary>
		internal bool IsEmpty { get; set; }

		// ----- range -----

		/// <summary>
		/// The range of the filter as a reference such as "A1:C20"; null when none is set.
		/// </summary>
		public string Range
		{
			get { return this.hasRange ? App.CellFormatting.EnumConverters.CellAreaToReference(this.area) : null; }
			set
			{
				if (value == null || value.Length == 0)
				{
					this.hasRange = false;
					return;
				}
				this.SetArea(App.CellFormatting.EnumConverters.ParseCellArea(value));
			}
		}

		private void SetArea(CellArea value)
		{
			this.area = value;
			this.hasRange = true;
			this.IsEmpty = false;
		}

		internal CellArea GetArea()
		{
			return this.area;
		}

		internal CellArea method_7()
		{
			return this.area;
		}

		/// <summary>
		/// The filter covers columns startColumn to endColumn, with its drop-downs in row and its
		/// data down to the last row that holds data.
		/// </summary>
		public void SetRange(int row, int startColumn, int endColumn)
		{
			CellArea value = default(CellArea);
			value.StartRow = row;
			value.EndRow = row;
			value.StartColumn = startColumn;
			value.EndColumn = endColumn;
			if (this.worksheet != null)
			{
				int lastRow = this.worksheet.Cells.MaxDataRow;
				if (lastRow > row)
				{
					value.EndRow = lastRow;
				}
			}
			this.SetArea(value);
		}

		/// <summary>
		/// Takes the range of the sheet's filter database name.
		/// </summary>
		internal void SetRangeFromName(Name name)
		{
			int[] nameArea = name.GetArea(0, 0, false);
			if (nameArea == null)
			{
				return;
			}
			CellArea value = default(CellArea);
			value.StartRow = nameArea[1];
			value.StartColumn = nameArea[2];
			value.EndRow = nameArea[3];
			value.EndColumn = nameArea[4];
			this.SetArea(value);
		}

		/// <summary>
		/// The row of the drop-downs.
		/// </summary>
		internal ushort GetDropDownRow()
		{
			return (ushort)this.area.StartRow;
		}

		/// <summary>
		/// The number of columns of the range; 0 without a range.
		/// </summary>
		internal int GetCount()
		{
			return this.hasRange ? this.area.EndColumn - this.area.StartColumn + 1 : 0;
		}

		/// <summary>
		/// The number of drop-downs: one for each column of the range, a span of columns merged on
		/// the drop-down row counting once.
		/// </summary>
		internal int GetDropDownCount()
		{
			if (!this.hasRange)
			{
				return 0;
			}
			int count = 0;
			int column = this.area.StartColumn;
			while (column <= this.area.EndColumn)
			{
				int next = column + 1;
				if (this.worksheet != null)
				{
					CellAreas.CellAreaCollection merged = this.worksheet.Cells.GetMergedAreas();
					for (int i = 0; i < merged.Count; i++)
					{
						CellArea span = merged.GetCellArea(i);
						if (this.area.StartRow >= span.StartRow && this.area.StartRow <= span.EndRow && column >= span.StartColumn && column <= span.EndColumn)
						{
							next = span.EndColumn + 1;
							break;
						}
					}
				}
				count++;
				column = next;
			}
			return count;
		}

		// ----- filters -----

		internal FilterColumnCollection FilterColumnCollection
		{
			get { return this.filterColumns; }
		}

		/// <summary>
		/// True when a column holds a filter, so that the sheet is filtered.
		/// </summary>
		internal bool method_6()
		{
			return this.filterColumns.Count > 0;
		}

		private FilterColumn GetFilterColumn(int fieldIndex)
		{
			for (int i = 0; i < this.filterColumns.Count; i++)
			{
				FilterColumn column = this.filterColumns.GetByIndex(i);
				if (column.FieldIndex == fieldIndex)
				{
					return column;
				}
			}
			FilterColumn added = new FilterColumn(this.filterColumns, fieldIndex);
			this.filterColumns.dxHNOSgKe(added);
			return added;
		}

		private void SetFilter(int fieldIndex, FilterType type, object filter)
		{
			FilterColumn column = this.GetFilterColumn(fieldIndex);
			column.FilterType = type;
			column.Filter = filter;
			this.bhx = true;
		}

		public void Custom(int fieldIndex, FilterOperatorType operatorType, object criteria)
		{
			CustomFilterCollection filters = new CustomFilterCollection();
			filters.FBQZ7myd9(MakeCustomFilter(operatorType, criteria));
			this.SetFilter(fieldIndex, FilterType.CustomFilters, filters);
		}

		public void Custom(int fieldIndex, FilterOperatorType firstOperator, object firstCriteria, bool isAnd, FilterOperatorType secondOperator, object secondCriteria)
		{
			CustomFilterCollection filters = new CustomFilterCollection();
			filters.And = isAnd;
			filters.FBQZ7myd9(MakeCustomFilter(firstOperator, firstCriteria));
			filters.FBQZ7myd9(MakeCustomFilter(secondOperator, secondCriteria));
			this.SetFilter(fieldIndex, FilterType.CustomFilters, filters);
		}

		private static CustomFilter MakeCustomFilter(FilterOperatorType operatorType, object criteria)
		{
			CustomFilter filter = new CustomFilter();
			filter.FilterOperatorType = operatorType;
			filter.Criteria = criteria;
			return filter;
		}

		/// <summary>
		/// Shows the rows of the top (or bottom) count items, or count percent, of the column.
		/// </summary>
		public void FilterTop10(int fieldIndex, bool isTop, bool isPercent, int itemCount)
		{
			this.SetFilter(fieldIndex, FilterType.Top10, new Top10Filter(isTop, isPercent, itemCount));
		}

		/// <summary>
		/// Shows the rows whose cell of the column is blank.
		/// </summary>
		public void MatchBlanks(int fieldIndex)
		{
			MultipleFilterCollection filters = new MultipleFilterCollection();
			filters.MatchBlank = true;
			this.SetFilter(fieldIndex, FilterType.MultipleFilters, filters);
		}

		/// <summary>
		/// Shows the rows whose cell of the column is not blank.
		/// </summary>
		public void MatchNonBlanks(int fieldIndex)
		{
			this.Custom(fieldIndex, FilterOperatorType.NotEqual, "");
		}

		// ----- sort -----

		/// <summary>
		/// The sort state of the filter, made on first use.
		/// </summary>
		internal DataSorter Sorter
		{
			get
			{
				if (this.sorter == null)
				{
					this.sorter = new DataSorter(this.worksheet == null ? null : this.worksheet.Workbook);
				}
				return this.sorter;
			}
		}

		/// <summary>
		/// The sort state of the filter; null while none was made.
		/// </summary>
		internal DataSorter bhv
		{
			get { return this.sorter; }
		}

		// ----- applying -----

		/// <summary>
		/// Hides the data rows of the range that fail a filter of a column and shows the others.
		/// </summary>
		public void Refresh()
		{
			this.bhx = false;
			if (this.worksheet == null || !this.hasRange)
			{
				return;
			}
			Cells cells = this.worksheet.Cells;
			int lastRow = this.area.EndRow > this.area.StartRow ? this.area.EndRow : cells.MaxDataRow;
			for (int row = this.area.StartRow + 1; row <= lastRow; row++)
			{
				bool visible = true;
				for (int i = 0; i < this.filterColumns.Count && visible; i++)
				{
					FilterColumn column = this.filterColumns.GetByIndex(i);
					visible = this.Matches(column, cells.CheckCell(row, this.area.StartColumn + column.FieldIndex), row, lastRow);
				}
				Row sheetRow = visible ? cells.CheckRow(row) : cells.Rows.GetRow(row, false, true);
				if (sheetRow != null)
				{
					sheetRow.IsHidden = !visible;
				}
			}
		}

		private bool Matches(FilterColumn column, Cell cell, int row, int lastRow)
		{
			switch (column.FilterType)
			{
				case FilterType.MultipleFilters:
					MultipleFilterCollection items = column.Filter as MultipleFilterCollection;
					return items == null || items.MatchesCell(cell);
				case FilterType.CustomFilters:
					CustomFilterCollection filters = column.Filter as CustomFilterCollection;
					if (filters == null || filters.Count == 0)
					{
						return true;
					}
					object value = cell == null ? null : cell.Value;
					bool result = filters.And;
					foreach (CustomFilter filter in filters)
					{
						bool match = MatchesCustom(filter, value);
						result = filters.And ? result && match : result || match;
					}
					return result;
				case FilterType.Top10:
					Top10Filter top = column.Filter as Top10Filter;
					return top == null || this.MatchesTop10(top, column.FieldIndex, cell, lastRow);
			}
			return true;
		}

		private static bool MatchesCustom(CustomFilter filter, object value)
		{
			object criteria = filter.Criteria;
			string text = value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			string criteriaText = criteria == null ? "" : Convert.ToString(criteria, System.Globalization.CultureInfo.InvariantCulture);
			int compare;
			double number;
			double criteriaNumber;
			if (IsNumber(value, out number) && IsNumber(criteria, out criteriaNumber))
			{
				compare = number.CompareTo(criteriaNumber);
			}
			else if (filter.FilterOperatorType == FilterOperatorType.Equal || filter.FilterOperatorType == FilterOperatorType.NotEqual)
			{
				compare = MatchesPattern(text, criteriaText) ? 0 : 1;
			}
			else
			{
				compare = string.Compare(text, criteriaText, StringComparison.OrdinalIgnoreCase);
			}
			switch (filter.FilterOperatorType)
			{
				case FilterOperatorType.Equal:
					return compare == 0;
				case FilterOperatorType.NotEqual:
					return compare != 0;
				case FilterOperatorType.LessThan:
					return compare < 0;
				case FilterOperatorType.LessOrEqual:
					return compare <= 0;
				case FilterOperatorType.GreaterThan:
					return compare > 0;
				case FilterOperatorType.GreaterOrEqual:
					return compare >= 0;
			}
			return true;
		}

		private static bool IsNumber(object value, out double number)
		{
			number = 0;
			if (value is double || value is int || value is long || value is float || value is decimal)
			{
				number = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
				return true;
			}
			string text = value as string;
			return text != null && text.Length != 0 && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
		}

		/// <summary>
		/// Text equal to a criteria in which '*' stands for any characters and '?' for one,
		/// case ignored.
		/// </summary>
		private static bool MatchesPattern(string text, string pattern)
		{
			string expression = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
			return System.Text.RegularExpressions.Regex.IsMatch(text, expression, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
		}

		/// <summary>
		/// Whether the cell's number is among the top (or bottom) items of the column's numbers:
		/// the rows of the number values that the count keeps.
		/// </summary>
		private bool MatchesTop10(Top10Filter filter, int fieldIndex, Cell cell, int lastRow)
		{
			double number;
			if (cell == null || !IsNumber(cell.Value, out number))
			{
				return false;
			}
			ArrayList rows = new ArrayList();
			ArrayList numbers = new ArrayList();
			for (int row = this.area.StartRow + 1; row <= lastRow; row++)
			{
				Cell other = this.worksheet.Cells.CheckCell(row, this.area.StartColumn + fieldIndex);
				double value;
				if (other != null && IsNumber(other.Value, out value))
				{
					rows.Add(row);
					numbers.Add(value);
				}
			}
			int count = filter.IsPercent ? (int)Math.Ceiling(numbers.Count * filter.Items / 100.0) : filter.Items;
			if (count <= 0)
			{
				return false;
			}
			Histograms.BoundedHistogram kept = new Histograms.BoundedHistogram(filter.IsTop, count);
			for (int i = 0; i < rows.Count; i++)
			{
				kept.Add(numbers[i], (int)rows[i]);
			}
			return kept.ToTable().Contains(cell.Row);
		}
	}
}
