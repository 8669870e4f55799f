namespace Measurement
{
	/// <summary>
	/// Measures the borders that meet at the corners of a cell.
	/// </summary>
	internal static class BorderMeasure
	{
	}
}
