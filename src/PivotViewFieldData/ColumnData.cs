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
		internal ushort bgx;

		/// <summary>
		/// The second flag byte of the record.
		/// </summary>
		internal byte UH3OGF7Nn;

		/// <summary>
		/// The number of items that auto show keeps.
		/// </summary>
		internal byte jlBlUujTK;

		/// <summary>
		/// The data field that auto sort sorts by.
		/// </summary>
		internal short wQEwmYBBp = -1;

		/// <summary>
		/// The data field that auto show ranks by.
		/// </summary>
		internal short bgy = -1;

		/// <summary>
		/// The index of the field's number format, and its format string.
		/// </summary>
		internal short chihnSfSD;

		internal string OqXptaWdg;

		/// <summary>
		/// The field's subtotal caption.
		/// </summary>
		internal string UGJM5589e;

		/// <summary>
		/// The number of the field's items that a page of the field list shows.
		/// </summary>
		internal short PageCount;

		internal short method_2()
		{
			return this.bgy;
		}

		internal short method_3()
		{
			return this.wQEwmYBBp;
		}
	}
}
