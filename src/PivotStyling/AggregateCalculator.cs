namespace PivotStyling
{
	/// <summary>
	/// Computes a pivot subtotal from the collected values with the data field's function.
	/// </summary>
	internal static class AggregateCalculator
	{
	}
}
