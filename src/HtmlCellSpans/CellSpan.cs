using System.Collections;
using Aspose.Cells;

namespace HtmlCellSpans
{
	/// <summary>
	/// A run of columns of one HTML row that is written as one table cell.
	/// </summary>
	internal class CellSpan
	{
		private SheetHtmlExport.SheetRowRenderer row;

		/// <summary>
		/// The cell that the span starts with; null for columns without a cell.
		/// </summary>
		internal Cell fpy;

		/// <summary>
		/// The first column of the span.
		/// </summary>
		internal int gj6yyUVID;

		/// <summary>
		/// The count of columns that the span covers.
		/// </summary>
		internal int uRqK2mFgP = 1;

		/// <summary>
		/// The count of rows that the span covers (more than one for a merged area).
		/// </summary>
		internal int fpz = 1;

		/// <summary>
		/// The index of the style in the workbook's style list; -1 when the cell has none of its
		/// own.
		/// </summary>
		internal int AX3tYyyIV = -1;

		/// <summary>
		/// The style of the span.
		/// </summary>
		internal Style caknsuUSr;

		/// <summary>
		/// The style is written inline, since a conditional format changes it.
		/// </summary>
		internal bool LaShvYNsp;

		/// <summary>
		/// The link of the span's cell.
		/// </summary>
		internal Hyperlink fqa;

		/// <summary>
		/// The span starts a merged area.
		/// </summary>
		internal bool WTTRXGMbY;

		/// <summary>
		/// The shape anchors that stand in the span.
		/// </summary>
		internal ArrayList fqb;

		/// <summary>
		/// The name of the link target that the span's cell is.
		/// </summary>
		internal string dkDFni58r;

		/// <summary>
		/// The text of the span may run on into the columns to its right.
		/// </summary>
		internal bool aGJX1gXEW;

		/// <summary>
		/// The last column that the text reaches; -1 while unknown.
		/// </summary>
		internal int ETxAcrDgl = -1;

		/// <summary>
		/// The span may still take in the next column.
		/// </summary>
		internal bool rwOfJ5R9f = true;

		/// <summary>
		/// The right border written on the span itself.
		/// </summary>
		internal Border VqO4VQ7aD;

		/// <summary>
		/// The bottom border written on the span itself.
		/// </summary>
		internal Border KrpHvtDJT;

		internal CellSpan(SheetHtmlExport.SheetRowRenderer row)
		{
			this.row = row;
		}

		/// <summary>
		/// The width of the span's columns in pixels.
		/// </summary>
		internal int f612cyF4O()
		{
			return row.GetSheetModel().GetWidthSum(gj6yyUVID, gj6yyUVID + uRqK2mFgP);
		}

		/// <summary>
		/// A merged area over several rows carries the height of its rows.
		/// </summary>
		internal bool method_0()
		{
			return WTTRXGMbY && fpz > 1;
		}

		/// <summary>
		/// The height in points of the rows that the span covers.
		/// </summary>
		internal double fqc()
		{
			Cells cells = row.GetSheetModel().GetSheet().Cells;
			double height = 0;
			for (int index = row.GetRowIndex(); index < row.GetRowIndex() + fpz; index++)
				height += cells.GetRowHeight(index);
			return height;
		}

		/// <summary>
		/// The span is written inside a link or carries a link target.
		/// </summary>
		internal bool AMUZ69TPn()
		{
			return fqa != null || dkDFni58r != null;
		}

		/// <summary>
		/// The span's number format is the general one, which shows fewer digits instead of
		/// filling a narrow cell with '#'.
		/// </summary>
		internal bool Sx1NiSOKU()
		{
			return caknsuUSr == null || (caknsuUSr.Number == 0 && string.IsNullOrEmpty(caknsuUSr.Custom));
		}
	}
}
