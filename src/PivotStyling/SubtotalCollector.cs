namespace PivotStyling
{
	/// <summary>
	/// Collects the values of a pivot table's cells for a subtotal.
	/// </summary>
	internal static class SubtotalCollector
	{
	}
}
