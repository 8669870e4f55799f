namespace PivotCells
{
	/// <summary>
	/// Which edges of a pivot cell a border style is applied to.
	/// </summary>
	internal class BorderOptions
	{
	}
}
