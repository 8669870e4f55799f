namespace GradientFillStopLists
{
	/// <summary>
	/// The stops of a gradient fill.
	/// </summary>
	internal class GradientFillStops
	{
	}
}
