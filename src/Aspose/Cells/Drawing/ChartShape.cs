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

		/// <summary>
		/// The chart object, which is this shape: the chart's callers reach its placement and
		/// bounds through it.
		/// </summary>
		internal ChartShape ChartObject
		{
			get { return this; }
		}

		/// <summary>
		/// The shape whose placement, position and size the chart object has.
		/// </summary>
		internal Shape Properties
		{
			get { return this; }
		}

		private double Dpi
		{
			get
			{
				WorksheetCollection worksheets = this.GetWorksheets();
				return worksheets == null ? 96.0 : worksheets.GetDpi();
			}
		}

		/// <summary>
		/// The width in points.
		/// </summary>
		internal double WidthPt
		{
			get { return this.Width * 72.0 / this.Dpi; }
		}

		/// <summary>
		/// The height in points.
		/// </summary>
		internal double HeightPt
		{
			get { return this.Height * 72.0 / this.Dpi; }
		}

		/// <summary>
		/// The width in centimetres.
		/// </summary>
		internal double WidthCM
		{
			get { return this.Width / this.Dpi * 2.54; }
			set { this.Width = (int)(value / 2.54 * this.Dpi + 0.5); }
		}

		/// <summary>
		/// The height in centimetres.
		/// </summary>
		internal double HeightCM
		{
			get { return this.Height / this.Dpi * 2.54; }
			set { this.Height = (int)(value / 2.54 * this.Dpi + 0.5); }
		}

		/// <summary>
		/// Anchors the chart to the cells of its upper left and lower right corners.
		/// </summary>
		internal void MoveToRange(int upperLeftRow, int upperLeftColumn, int lowerRightRow, int lowerRightColumn)
		{
			this.SetAnchor(upperLeftRow, upperLeftColumn, lowerRightRow, lowerRightColumn, 0, 0, 0, 0);
		}

		/// <summary>
		/// Places the chart at the given offsets (in pixels) from its upper left cell, with the
		/// given size in pixels.
		/// </summary>
		internal void SetPlacement(int upperLeftRow, int top, int upperLeftColumn, int left, int height, int width)
		{
			int x = this.GetColumnDeltaPixels(0, 0, upperLeftColumn, 0) + left;
			int y = this.GetRowDeltaPixels(0, 0, upperLeftRow, 0) + top;
			this.SetBounds(x, y, width, height);
		}
	}
}
