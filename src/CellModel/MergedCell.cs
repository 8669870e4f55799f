using System.Collections;
using Aspose.Cells;

namespace CellModel
{
	/// <summary>
	/// A cell, or a merged area, as the sheet renderer draws it: its style, value and span.
	/// </summary>
	internal class MergedCell
	{
		private Cell cell;

		private Style style;

		private int firstRow;

		private int firstColumn;

		private int rowCount;

		private int columnCount;

		private ArrayList textDrawings;

		/// <summary>
		/// The direction of the span from the anchor cell: negative when the anchor is the right
		/// end of the span (right-to-left sheets).
		/// </summary>
		internal int rxg2PTLBK;

		/// <summary>
		/// The conditional format drawings of the cell (data bar, colour scale, icon set), by key.
		/// </summary>
		internal Hashtable PLDxr7y5k;

		/// <summary>
		/// The cell at (firstRow, firstColumn) spanning rowCount rows and columnCount columns,
		/// drawn with the style.
		/// </summary>
		internal MergedCell(Cell cell, Style style, int firstRow, int firstColumn, int rowCount, int columnCount)
		{
			this.cell = cell;
			this.style = style;
			this.firstRow = firstRow;
			this.firstColumn = firstColumn;
			this.rowCount = rowCount < 1 ? 1 : rowCount;
			this.columnCount = columnCount < 1 ? 1 : columnCount;
			textDrawings = new ArrayList();
		}

		/// <summary>
		/// The anchor cell.
		/// </summary>
		internal Cell f3QvjQdxJ()
		{
			return cell;
		}

		/// <summary>
		/// The style the cell is drawn with.
		/// </summary>
		internal Style method_7()
		{
			return style;
		}

		internal int method_23()
		{
			return firstRow;
		}

		internal int method_24()
		{
			return firstColumn;
		}

		/// <summary>
		/// The number of rows the cell spans.
		/// </summary>
		internal int method_25()
		{
			return rowCount;
		}

		/// <summary>
		/// The number of columns the cell spans.
		/// </summary>
		internal int method_27()
		{
			return columnCount;
		}

		/// <summary>
		/// True for a merged area of more than one cell.
		/// </summary>
		internal bool G0OoOmE8v()
		{
			return rowCount > 1 || columnCount > 1;
		}

		/// <summary>
		/// The down diagonal border of the style, or null.
		/// </summary>
		internal Border vYaKx6DxH
		{
			get { return GetBorder(BorderType.DiagonalDown); }
		}

		/// <summary>
		/// The up diagonal border of the style, or null.
		/// </summary>
		internal Border NMOjafIOR
		{
			get { return GetBorder(BorderType.DiagonalUp); }
		}

		private Border GetBorder(BorderType borderType)
		{
			if (style == null || style.GetBordersIfSet() == null)
			{
				return null;
			}
			return style.Borders[borderType];
		}

		/// <summary>
		/// The type of the cell's value; a cell that does not exist is empty.
		/// </summary>
		internal CellValueType method_19()
		{
			return cell == null ? CellValueType.IsNull : cell.Type;
		}

		/// <summary>
		/// The horizontal alignment the text is drawn with: the style's, or for General the
		/// value's own (numbers and dates right, logical values and errors centred, text left).
		/// </summary>
		internal TextAlignmentType method_15()
		{
			TextAlignmentType alignment = style == null ? TextAlignmentType.General : style.HorizontalAlignment;
			if (alignment != TextAlignmentType.General)
			{
				return alignment;
			}
			switch (method_19())
			{
				case CellValueType.IsNumeric:
				case CellValueType.IsDateTime:
					return TextAlignmentType.Right;
				case CellValueType.IsBool:
				case CellValueType.IsError:
					return TextAlignmentType.Center;
				default:
					return TextAlignmentType.Left;
			}
		}

		/// <summary>
		/// The vertical alignment of the cell, which places its drawings.
		/// </summary>
		internal TextAlignmentType method_17()
		{
			return style == null ? TextAlignmentType.Bottom : style.VerticalAlignment;
		}

		/// <summary>
		/// The text drawings of the cell.
		/// </summary>
		internal ArrayList method_36()
		{
			return textDrawings;
		}
	}
}
