namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents an embedded OLE object.
	/// </summary>
	public class OleObject : Shape
	{
		internal OleObject(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.OleObject, shapes)
		{
		}
	}
}
