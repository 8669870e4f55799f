namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a group of shapes.
	/// </summary>
	public class GroupShape : Shape
	{
		internal GroupShape(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.Group, shapes)
		{
		}
	}
}
