namespace thJ2hvHnD69KkH5rV9J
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
