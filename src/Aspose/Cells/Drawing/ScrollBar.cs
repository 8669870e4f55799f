namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a scroll bar control.
	/// </summary>
	public class ScrollBar : Shape
	{
		internal ScrollBar(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.ScrollBar, shapes)
		{
		}
	}
}
