namespace ColumnWidthUnits
{
	/// <summary>
	/// How a column width is measured.
	/// </summary>
	internal enum ColumnFormat
	{
		Auto,
		Column,
		Page,
		DoubleLine
	}
}
