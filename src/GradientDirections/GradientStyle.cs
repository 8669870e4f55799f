namespace GradientDirections
{
	/// <summary>
	/// The direction of a two-colour gradient.
	/// </summary>
	internal enum GradientStyle
	{
		Horizontal,
		Vertical,
		DiagonalUp,
		DiagonalDown
	}
}
