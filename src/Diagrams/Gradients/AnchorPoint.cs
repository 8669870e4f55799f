namespace Diagrams.Gradients
{
	/// <summary>
	/// The point from which a gradient brush spreads.
	/// </summary>
	internal enum AnchorPoint
	{
		Center,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
