namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a list box control.
	/// </summary>
	public class ListBox : Shape
	{
		internal ListBox(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.ListBox, shapes)
		{
		}
	}
}
