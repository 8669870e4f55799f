namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The picture format of a shape.
	/// </summary>
	public class MsoFormatPicture
	{
	}
}
