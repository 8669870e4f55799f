namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// The cells that a pivot table's conditional format applies to.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum PivotConditionFormatScopeType
	{
		selection
	}
}
