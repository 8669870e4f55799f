using System.Collections;

namespace CellStyleIndexing
{
	/// <summary>
	/// Takes the styles of a sheet's cells as they are written, each with its index, and counts
	/// the strings that the written cells use: those of the workbook's string table and those the
	/// cells add after it.
	/// </summary>
	internal abstract class ColumnIndexMap
	{
		/// <summary>
		/// The number of strings of the workbook's table, written before the added ones.
		/// </summary>
		internal int BaseCount;

		/// <summary>
		/// The strings that the written cells added, in the order they were added.
		/// </summary>
		internal ArrayList AddedStrings = new ArrayList();

		/// <summary>
		/// The number of string cells written.
		/// </summary>
		internal int TotalCount;

		/// <summary>
		/// The number of the workbook's own styles, written first as XFs 0 on.
		/// </summary>
		internal int t83I9rUfj;

		/// <summary>
		/// The styles that the written cells add after the workbook's own, numbered on from
		/// t83I9rUfj in the order they were added.
		/// </summary>
		internal ArrayList hdnDBoE8i = new ArrayList();

		internal int ItemCount
		{
			get { return this.BaseCount; }
		}

		internal ArrayList ExtraItems
		{
			get { return this.AddedStrings; }
		}

		internal abstract void ApplyStyle(Aspose.Cells.Style style, int index);

		/// <summary>
		/// The index under which a style of the workbook is written; a cell or row without a
		/// style of its own takes the default cell format, 15.
		/// </summary>
		internal int Map(int styleIndex)
		{
			return styleIndex < 0 ? 15 : styleIndex;
		}

		/// <summary>
		/// Puts the style in the workbook's styles, hands it on with its index and gives the
		/// index.
		/// </summary>
		internal int t8kuVhJqd(Aspose.Cells.Style style)
		{
			int index = style.GetWorksheets().QYFFgACZW(style);
			this.ApplyStyle(style, index);
			return index;
		}
	}
}
