namespace Diagrams.Gradients
{
	/// <summary>
	/// The shape in which a gradient brush spreads.
	/// </summary>
	internal enum GradientShape
	{
		Linear,
		Radial,
		Rectangle
	}
}
