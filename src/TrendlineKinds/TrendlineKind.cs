namespace TrendlineKinds
{
	/// <summary>
	/// The type of a trendline.
	/// </summary>
	internal enum TrendlineKind
	{
		Exponential,
		Linear,
		Logarithmic,
		MovingAverage,
		Polynomial,
		Power
	}
}
