namespace CellPaintTracking
{
	/// <summary>
	/// Made, and dropped at once, when the cell painter draws a cell's borders.
	/// </summary>
	internal class UsageTracker
	{
	}
}
