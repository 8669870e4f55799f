namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The shading style of a gradient fill.
	/// </summary>
	public enum GradientStyleType
	{
		Horizontal,
		Vertical,
		DiagonalUp,
		DiagonalDown,
		FromCorner,
		FromCenter,
		Unknown
	}
}
