namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents the shape that holds a chart.
	/// </summary>
	public class ChartShape : Shape
	{
		internal ChartShape(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.Chart, shapes)
		{
		}
	}
}
