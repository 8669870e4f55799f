using Aspose.Cells;

namespace Measurement
{
	/// <summary>
	/// Measures the borders that meet at the corners of a cell.
	/// </summary>
	internal static class BorderMeasure
	{
		/// <summary>
		/// Half the spacing of a double border's two lines, in points (its line width factor).
		/// </summary>
		private const float DoubleSpacing = 0.667f;

		/// <summary>
		/// How far the line of a double edge that lies in the first cell (row, column) is moved in
		/// from its end at the given side, where the edge meets the double border of that side:
		/// in by the spacing when the first cell has it (the line meets its inner line), out by
		/// the spacing when only the cell across the edge has it (the line meets its outer line),
		/// else 0.
		/// </summary>
		internal static float AsyuylQO8(Cells cells, int row, int column, int otherRow, int otherColumn, BorderType side)
		{
			return Inset(IsDouble(cells, row, column, side), IsDouble(cells, otherRow, otherColumn, side));
		}

		/// <summary>
		/// The same for the line of a double edge that lies in the cell across the edge.
		/// </summary>
		internal static float u0imgeo8l(Cells cells, int row, int column, int otherRow, int otherColumn, BorderType side)
		{
			return Inset(IsDouble(cells, otherRow, otherColumn, side), IsDouble(cells, row, column, side));
		}

		/// <summary>
		/// How far the white middle line of a double edge is moved in from its end: out by the
		/// spacing when the double edge goes on past the end (the border of nextSide of the cell
		/// at nextRow, nextColumn), so that the crossing stays clear; else 0.
		/// </summary>
		internal static float eus(Cells cells, int row, int column, int otherRow, int otherColumn, BorderType side,
			int nextRow, int nextColumn, BorderType nextSide)
		{
			return IsDouble(cells, nextRow, nextColumn, nextSide) ? -DoubleSpacing : 0f;
		}

		private static float Inset(bool own, bool across)
		{
			if (own)
			{
				return DoubleSpacing;
			}
			return across ? -DoubleSpacing : 0f;
		}

		private static bool IsDouble(Cells cells, int row, int column, BorderType side)
		{
			if (row < 0 || column < 0)
			{
				return false;
			}
			Style style = cells.GetCellStyle(row, column);
			if (style == null || style.GetBordersIfSet() == null)
			{
				return false;
			}
			return style.Borders[side].LineStyle == CellBorderType.Double;
		}
	}
}
