namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a combo box control.
	/// </summary>
	public class ComboBox : Shape
	{
		internal ComboBox(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.ComboBox, shapes)
		{
		}

		internal ComboBox(ShapeCollection shapes, object linkedObject) :
			base(shapes, MsoDrawingType.ComboBox, shapes)
		{
		}
	}
}
