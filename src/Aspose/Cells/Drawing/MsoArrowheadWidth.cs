namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The width of an arrowhead.
	/// </summary>
	public enum MsoArrowheadWidth
	{
		Narrow = 0,
		Medium = 1,
		Wide = 2
	}
}
