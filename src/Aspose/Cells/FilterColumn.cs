namespace Aspose.Cells
{
	/// <summary>
	/// A column of an auto filter and the filter set on it.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FilterColumn
	{
		private FilterColumnCollection columns;
		private int fieldIndex;
		private bool hideArrow;
		private bool showButton = true;
		private object filter;
		private FilterType filterType;

		internal FilterColumn(FilterColumnCollection columns, int fieldIndex)
		{
			this.columns = columns;
			this.fieldIndex = fieldIndex;
		}

		internal FilterColumn(FilterColumnCollection columns, int fieldIndex, bool hideArrow, bool showButton)
		{
			this.columns = columns;
			this.fieldIndex = fieldIndex;
			this.hideArrow = hideArrow;
			this.showButton = showButton;
		}

		/// <summary>
		/// The offset of the column within the filter range.
		/// </summary>
		public int FieldIndex
		{
			get { return this.fieldIndex; }
			set { this.fieldIndex = value; }
		}

		/// <summary>
		/// The filter of the column, one of the filter classes as FilterType tells.
		/// </summary>
		public object Filter
		{
			get { return this.filter; }
			set { this.filter = value; }
		}

		public FilterType FilterType
		{
			get { return this.filterType; }
			set { this.filterType = value; }
		}

		/// <summary>
		/// Whether the drop-down arrow of the column is hidden.
		/// </summary>
		internal bool method_0()
		{
			return this.hideArrow;
		}

		internal void method_1(bool hideArrow)
		{
			this.hideArrow = hideArrow;
		}

		/// <summary>
		/// Whether the column shows its filter button.
		/// </summary>
		internal bool method_2()
		{
			return this.showButton;
		}

		/// <summary>
		/// The collection that holds the column.
		/// </summary>
		internal FilterColumnCollection method_4()
		{
			return this.columns;
		}
	}
}
