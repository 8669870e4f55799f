namespace PivotViewFieldData
{
	/// <summary>
	/// The view settings of one pivot table field, as its binary view field record holds them.
	/// </summary>
	internal class ColumnData
	{
		/// <summary>
		/// The first flag word of the record.
		/// </summary>
		internal ushort FirstFlags;

		/// <summary>
		/// The second flag byte of the record.
		/// </summary>
		internal byte SecondFlags;

		/// <summary>
		/// The number of items that auto show keeps.
		/// </summary>
		internal byte AutoShowCount;

		/// <summary>
		/// The data field that auto sort sorts by.
		/// </summary>
		internal short AutoSortField = -1;

		/// <summary>
		/// The data field that auto show ranks by.
		/// </summary>
		internal short AutoShowField = -1;

		/// <summary>
		/// The index of the field's number format, and its format string.
		/// </summary>
		internal short NumberFormatIndex;

		internal string NumberFormat;

		/// <summary>
		/// The field's subtotal caption.
		/// </summary>
		internal string SubtotalCaption;

		/// <summary>
		/// The number of the field's items that a page of the field list shows.
		/// </summary>
		internal short PageCount;

		internal short GetAutoShowField()
		{
			return this.AutoShowField;
		}

		internal short GetAutoSortField()
		{
			return this.AutoSortField;
		}
	}
}
