namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The axis of a pivot field. The values are the axis bits of the binary field record, which
	/// writes the field type as it is.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum PivotFieldType
	{
		Undefined = 0,
		Row = 1,
		Column = 2,
		Page = 4,
		Data = 8,
	}
}
