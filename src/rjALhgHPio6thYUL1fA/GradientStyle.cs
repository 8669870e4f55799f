namespace rjALhgHPio6thYUL1fA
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
