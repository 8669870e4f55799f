namespace PivotAxisLayout
{
	/// <summary>
	/// The layout state of a pivot table's row or column axis while the table is drawn.
	/// </summary>
	internal class PivotAxisState
	{
	}
}
