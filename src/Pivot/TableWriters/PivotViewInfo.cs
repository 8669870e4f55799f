namespace Pivot.TableWriters
{
	/// <summary>
	/// The view that a pivot table record is written from: the table, its name and data caption.
	/// </summary>
	internal class PivotViewInfo
	{
	}
}
