namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The length of an arrowhead.
	/// </summary>
	public enum MsoArrowheadLength
	{
		Short = 0,
		Medium = 1,
		Long = 2
	}
}
