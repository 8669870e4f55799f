namespace SubtotalLabelFormats
{
	/// <summary>
	/// The format of a subtotal label.
	/// </summary>
	internal class FormatSpec
	{
		/// <summary>
		/// The column of the label, counted from the subtotal's column.
		/// </summary>
		internal int ColumnOffset;

		/// <summary>
		/// The composite format the group value is put in ("{0}" stands for it).
		/// </summary>
		internal string Format;

		internal FormatSpec()
		{
		}
	}
}
