namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The line format of a shape.
	/// </summary>
	public class MsoLineFormat
	{
	}
}
