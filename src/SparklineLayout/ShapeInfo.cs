/*
 * Records where a drawing shape sits for layout: its anchor cell, its position and size converted
 * to points, its z-order and an optional name. Left, top, width and height can later be adjusted
 * through setters. The covered row and column span, however, is read from the shape on every call.
 * An Items list starts empty, and an IsDirty flag is left for callers to use.
 */
using System.Windows.Forms;
namespace SparklineLayout
{
    class ShapeInfo
    {
	    /// <summary>
	    /// The placement of a shape: its anchor cell, its position and size in points, and its
	    /// z-order; name may be null.
	    /// </summary>
	    internal ShapeInfo(Aspose.Cells.Drawing.Shape shape, int zOrder, string name)
	    {
		    this.shape = shape;
		    this.zOrder = zOrder;
		    this.name = name;
		    // The anchor row and column are copied once here, unlike GetUpperRow and
		    // GetLeftColumn, which query the shape each time.
		    this.row = shape.UpperLeftRow;
		    this.column = shape.UpperLeftColumn;
		    // Scaling by 0.75, the ratio 72/96, gives points from 96-per-inch pixels; 100 becomes
		    // 75.
		    this.left = shape.GetLeft() * 0.75;
		    this.top = shape.GetTop() * 0.75;
		    // Inches times 72 gives points; 1.5 inches becomes 108.
		    this.width = shape.WidthInch * 72;
		    this.height = shape.HeightInch * 72;
		    this.Items = new System.Collections.ArrayList();
	    }

	    /// <summary>
	    /// The rows and columns the shape covers: upper row, lower row, left column, right column.
	    /// </summary>
	    internal int GetUpperRow() => this.shape.UpperLeftRow;

	    internal int GetLowerRow() => this.shape.LowerRightRow;

	    internal int GetLeftColumn() => this.shape.UpperLeftColumn;

	    internal int GetRightColumn() => this.shape.LowerRightColumn;

	    public double GetLeft()
	    {
		    return this.left;
	    }

	    public void SetLeft(double a)
	    {
		    this.left = a;
	    }

	    public double GetTop()
	    {
		    return this.top;
	    }

	    public void SetTop(double a)
	    {
		    this.top = a;
	    }

        public int GetRow()
        {
            return this.row;
        }

        public int GetColumn()
        {
            return this.column;
        }

	    public int GetRowOffset()
	    {
		    return this.rowOffset;
	    }

	    public int GetZOrder()
	    {
		    return this.zOrder;
	    }
	
	    public double GetWidth()
	    {
		    return this.width;
	    }

	    public void SetWidth(double a)
	    {
		    this.width = a;
	    }

	    public double GetHeight()
	    {
		    return this.height;
	    }

	    public void SetHeight(double a)
	    {
		    this.height = a;
	    }

	    internal Aspose.Cells.Drawing.MsoDrawingType GetDrawingType()
	    {
		    return this.shape.MsoDrawingType;
	    }

	    internal Aspose.Cells.Drawing.Shape GetShape()
	    {
		    return this.shape;
	    }

        private int row;
        private int rowOffset;
        private double left;
        private double top;
	
        private double width;
        private double height;
        private int column;
        private int zOrder;
	    private Aspose.Cells.Drawing.Shape shape;

        private int columnOffset;
        internal System.Collections.ArrayList Items;
	    internal bool IsDirty;

        private string name;
    }
}
