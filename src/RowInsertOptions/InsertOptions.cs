namespace RowInsertOptions
{
	/// <summary>
	/// The options of inserting rows.
	/// </summary>
	internal class InsertOptions
	{
		/// <summary>
		/// Whether each new row takes the height and settings of the row above.
		/// </summary>
		internal bool Tw6N0I2t9;

		/// <summary>
		/// Whether the cells of each new row take the styles of the cells above.
		/// </summary>
		internal bool PCYZn4Wtw;
	}
}
