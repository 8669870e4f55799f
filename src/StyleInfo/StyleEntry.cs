using FontStyles;
using Aspose.Cells;
namespace StyleInfo
{
	/// <summary>
	/// Per-style export details: font information, number format and the wrap, shrink and merge
	/// flags.
	/// </summary>
	internal class StyleEntry
	{
		internal string Label;

		internal FontStyleInfo FontInfo;

		private string formatCode;

		private string numberFormat;

		internal Style CellStyle;

		internal bool IsMarked;

		internal bool IsWrapped;

		internal bool IsShrinkToFit;

		internal bool IsMerged;

		/// <summary>
		/// Whether the style's fill is written: it has a pattern.
		/// </summary>
		internal bool HasFill;

		/// <summary>
		/// The export details of a style of the workbook, named by its index in the style list.
		/// </summary>
		internal StyleEntry(Style style, int index)
		{
			this.CellStyle = style;
			this.formatCode = index.ToString(System.Globalization.CultureInfo.InvariantCulture);
			this.numberFormat = style.Custom;
			this.FontInfo = new FontStyleInfo(style.Font);
			this.IsWrapped = style.IsTextWrapped;
			this.IsShrinkToFit = style.ShrinkToFit;
			this.HasFill = style.Pattern != BackgroundType.None;
		}


		internal string GetNumberFormat()
		{
			return this.numberFormat;
		}


		internal void SetNumberFormat(string value)
		{
			this.numberFormat = value;
		}


		internal string GetFormatCode()
		{
			return this.formatCode;
		}
	}
}
