namespace Spreadsheet.DrawingRecords2
{
	/// <summary>
	/// The drawing options that a drawing record writes.
	/// </summary>
	internal class ShapeOptions
	{
	}
}
