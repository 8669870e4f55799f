namespace CellModel
{
	/// <summary>
	/// A cell, or a merged area, as the sheet renderer draws it: its style, value and span.
	/// </summary>
	internal class MergedCell
	{
	}
}
