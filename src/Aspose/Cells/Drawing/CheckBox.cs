namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a check box control.
	/// </summary>
	public class CheckBox : Shape
	{
		internal CheckBox(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.CheckBox, shapes)
		{
		}
	}
}
