namespace Metrics
{
	/// <summary>
	/// The scaled metrics of one character at one pixel size, in 26.6 fixed point where scaled.
	/// </summary>
	internal struct CharMetrics
	{
	}
}
