namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a picture in a worksheet.
	/// </summary>
	public class Picture : Shape
	{
		internal Picture(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.Picture, shapes)
		{
		}
	}
}
