using Aspose.Cells;

namespace YtXHiLNZ32aQ5Ny8g2gH
{
	/// <summary>
	/// Tells whether the borders of two neighbouring cells let them be written as one HTML cell.
	/// </summary>
	internal class BorderMergeChecker
	{
		internal BorderMergeChecker(Style defaultStyle, Style spanStyle, Style nextStyle)
		{
		}
	}
}
