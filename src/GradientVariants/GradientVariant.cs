namespace GradientVariants
{
	/// <summary>
	/// Which way the colours of a gradient run.
	/// </summary>
	internal enum GradientVariant
	{
		StartToEnd,
		EndToStart,
		CenterStartToEnd,
		CenterEndToStart
	}
}
