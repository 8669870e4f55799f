namespace GradientColorPositions
{
	/// <summary>
	/// The position of a gradient fill's colours.
	/// </summary>
	internal enum GradientColorPosition
	{
	}
}
