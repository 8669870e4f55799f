namespace FillBrushKinds
{
	/// <summary>
	/// The kind of brush that a fill is painted with.
	/// </summary>
	internal enum BrushKind
	{
		Texture,
		Gradient,
		Hatch,
		Pattern
	}
}
