namespace Rendering7
{
	/// <summary>
	/// Applies the borders of a pivot table's style to its cells, and works out the conditional
	/// format of a cell.
	/// </summary>
	internal static class BorderWriter
	{
	}
}
