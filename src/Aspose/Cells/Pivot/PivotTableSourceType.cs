namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The source of a pivot cache's data. The values are the source codes of the binary source
	/// record, which the cache writes and reads as a byte.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum PivotTableSourceType
	{
		ListDatabase = 1,
		External = 2,
		Consilidation = 4,
		PivotTable = 8,
	}
}
