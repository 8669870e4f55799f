namespace Aspose.Cells
{
	/// <summary>
	/// The border of a style that a theme colour is set on.
	/// </summary>
	internal enum BorderEdge
	{
		Left,
		Right,
		Top,
		Bottom,
		Horizontal
	}
}
