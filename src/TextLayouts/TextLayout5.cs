using System.Collections;
using CellModel;

namespace TextLayouts
{
	/// <summary>
	/// Lays out the text runs of a cell and draws them into a graphics context.
	/// </summary>
	internal class TextLayout5
	{
		internal TextLayout5(ArrayList runs, MergedCell cell, int row, int column, double[] scale, bool reordered)
		{
		}
	}
}
