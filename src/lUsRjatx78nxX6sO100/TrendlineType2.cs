namespace lUsRjatx78nxX6sO100
{
	/// <summary>
	/// The type of a trendline.
	/// </summary>
	internal enum TrendlineType2
	{
		Exponential,
		Linear,
		Logarithmic,
		MovingAverage,
		Polynomial,
		Power
	}
}
