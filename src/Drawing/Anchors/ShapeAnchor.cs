using System.Collections;
using Aspose.Cells.Drawing;

namespace Drawing.Anchors
{
	internal class ShapeAnchor
	{
		/// <summary>
		/// The anchor of the shape at the index of the sheet's shapes, exported under the label.
		/// The HTML export reads GetLeftColumn as the row and GetTopRow as the column of the
		/// shape's upper left cell, so they are stored so.
		/// </summary>
		internal ShapeAnchor(Shape shape, int index, string label)
		{
			this.shape = shape;
			this.label = label;
			this.leftColumn = shape.UpperLeftRow;
			this.topRow = shape.UpperLeftColumn;
		}

		/// <summary>
		/// Gets the left column index of the shape.
		/// </summary>
		public int GetLeftColumn()
		{
			return this.leftColumn;
		}
		/// <summary>
		/// Gets the top row index of the shape.
		/// </summary>
		public int GetTopRow()
		{
			return this.topRow;
		}
		/// <summary>
		/// Column and row indexes are returned as stored, without any range check.
		/// </summary>
		private int leftColumn;
		private int topRow;
		private double leftOffset;
		private double topOffset;
		private double width;
		private double height;

		private int rightColumn;
		private int bottomRow;

      
		
		/// <summary>
		/// Gets the name of the shape.
		/// </summary>
		public string GetLabel()
		{
			return this.label;
		}

		/// <summary>
		/// Returned by GetShape as the same reference, not a copy, so callers that change it change
		/// the anchor's shape.
		/// </summary>
		private Shape shape;

		/// <summary>
		/// Gets the Shape object associated.
		/// </summary>
		/// <returns></returns>
		internal Shape GetShape()
		{
			return this.shape;
		}


		private int flags;

		internal ArrayList Entries;
		private string label;
	}
}
