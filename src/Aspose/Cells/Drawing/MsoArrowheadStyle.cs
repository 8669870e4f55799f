namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The arrowhead at an end of a line.
	/// </summary>
	public enum MsoArrowheadStyle
	{
		None = 0,
		Arrow = 1,
		ArrowStealth = 2,
		ArrowDiamond = 3,
		ArrowOval = 4,
		ArrowOpen = 5
	}
}
