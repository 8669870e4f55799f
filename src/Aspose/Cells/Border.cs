using System.Drawing;
using App.Styling;

namespace Aspose.Cells
{
	/// <summary>
	/// One border of a cell style: its line style and colour.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Border
	{
		private WorksheetCollection worksheets;
		private CellBorderType lineStyle;
		private CellColor color = new CellColor(false);

		/// <summary>
		/// A new border has no line and an automatic colour; the worksheets resolve theme and
		/// palette colours.
		/// </summary>
		internal Border(WorksheetCollection worksheets)
		{
			this.worksheets = worksheets;
		}

		public CellBorderType LineStyle
		{
			get { return lineStyle; }
			set { lineStyle = value; }
		}

		/// <summary>
		/// The colour as drawn; Color.Empty sets it back to automatic.
		/// </summary>
		public Color Color
		{
			get
			{
				Color c = color.ToDrawingColor(worksheets == null ? null : worksheets.GetWorkbook());
				return c.IsEmpty ? c : Color.FromArgb(255, c);
			}
			set
			{
				color.ClearTints();
				if (value.IsEmpty)
					color.SetColor(ColorType.Automatic, 0);
				else
					color.SetColor(ColorType.RGB, value.ToArgb() & 0xFFFFFF);
			}
		}

		/// <summary>
		/// The colour as it is stored.
		/// </summary>
		internal CellColor InternalColor
		{
			get { return color; }
			set { color = value; }
		}

		internal CellColor ColorInfo => color;

		/// <summary>
		/// Takes the line style and colour of another border.
		/// </summary>
		internal void CopyFrom(Border border)
		{
			lineStyle = border.lineStyle;
			color.CopyFrom(border.color);
		}
	}
}
