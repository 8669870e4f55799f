using System.Collections;
using Aspose.Cells;

namespace App.Caching.Reporting;

internal class CellCacheRecord
{
	/// <summary>
	/// -1 stays only when the constructor gets a null cell, leaving Cell and Style null too.
	/// </summary>
	internal int Column = -1;

	internal bool IsModified;

	internal bool IsVisible;

	internal int Priority = 1;

	internal int Depth = 1;

	internal Hyperlink Hyperlink;

	internal Cell Cell;

	internal int OutlineLevel = -1;

	internal Style Style;

	internal bool IsHidden;

	internal ArrayList Items;

	internal string Text;

	internal int Sx1NiSOKU => Column;

	/// <summary>
	/// The record starts a merged area (IsModified).
	/// </summary>
	internal bool AMUZ69TPn
	{
		get { return IsModified; }
		set { IsModified = value; }
	}

	/// <summary>
	/// The shape anchors that stand in the record's cell (Items).
	/// </summary>
	internal ArrayList caknsuUSr
	{
		get { return Items; }
		set { Items = value; }
	}

	internal CellCacheRecord(Cell cell)
	{
		if (cell != null)
		{
			Cell = cell;
			Column = cell.Column;
			// OutlineLevel stores the cell's row index, so it starts at zero here rather than -1.
			OutlineLevel = cell.Row;
			Style = cell.GetStyle();
		}
	}

	internal CellCacheRecord(int column)
	{
		Column = column;
	}
}
