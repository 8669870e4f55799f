/*
 * A shape of the CellsDrawing drawing type. It is built on a ShapeCollection with an unknown or
 * given auto shape type, and copies through the base shape's CopyBaseFrom.
 */
namespace Aspose.Cells.Drawing
{
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CellsDrawing : Shape
	{
		internal CellsDrawing(ShapeCollection shapes)
			: base(shapes, MsoDrawingType.CellsDrawing, AutoShapeType.Unknown, shapes)
		{
		}

		internal CellsDrawing(ShapeCollection shapes, AutoShapeType autoShapeType)
			: base(shapes, MsoDrawingType.CellsDrawing, autoShapeType, shapes)
		{
		}

		internal void CopyTo(CellsDrawing source, CopyOptions options)
		{
			CopyBaseFrom(source, options);
		}
	}
}
