namespace Gradients3
{
	/// <summary>
	/// Splits a rectangle into the filled parts that draw a two-colour gradient.
	/// </summary>
	internal static class GradientBuilder
	{
	}
}
