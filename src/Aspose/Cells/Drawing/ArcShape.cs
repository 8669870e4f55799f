namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents an arc shape.
	/// </summary>
	public class ArcShape : Shape
	{
		internal ArcShape(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.Arc, shapes)
		{
		}
	}
}
