using Aspose.Cells.Charts;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents the shape that holds a chart.
	/// </summary>
	public class ChartShape : Shape
	{
		private Chart chart;

		internal ChartShape(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.Chart, shapes)
		{
		}

		/// <summary>
		/// Ties the shape to the chart that it holds; the chart does this when it makes its shape.
		/// </summary>
		internal void SetChart(Chart chart)
		{
			this.chart = chart;
		}

		internal Chart GetChart()
		{
			return chart;
		}

		internal Chart method_69()
		{
			return chart;
		}
	}
}
