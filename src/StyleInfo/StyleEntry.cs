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
