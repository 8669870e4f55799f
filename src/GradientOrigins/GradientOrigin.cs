namespace GradientOrigins
{
	/// <summary>
	/// The point a gradient fill starts from.
	/// </summary>
	internal enum GradientOrigin
	{
	}
}
