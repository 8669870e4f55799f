using Aspose.Cells.Drawing;

namespace PolygonDrawings
{
	/// <summary>
	/// Created as MsoDrawingType.Polygon. shapes is passed for both collection arguments.
	/// </summary>
	internal class FormControlShape : Shape
	{
		internal FormControlShape(ShapeCollection shapes)
			: base(shapes, MsoDrawingType.Polygon, shapes)
		{
		}
	}
}
