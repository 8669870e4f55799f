using System.Collections;
using System.Collections.Generic;
using Aspose.Cells;
using Spreadsheet.RichText;
using RichTextStrings;

namespace SharedStringTables
{
	/// <summary>
	/// The shared string table of a workbook: its strings (RichString, CellRichText for a string with
	/// runs) by index, as the readers find them and as the writers ask for them. A plain text is
	/// found again by its text; the number of cells that take a string is counted.
	/// </summary>
	internal class SharedStringList
	{
		private List<RichString> items = new List<RichString>();

		private Hashtable plainIndexes = new Hashtable();

		private int referenceCount;

		/// <summary>
		/// Appends a string; its index.
		/// </summary>
		internal int Add(RichString item)
		{
			int index = this.items.Count;
			Put(item, index);
			return index;
		}

		/// <summary>
		/// Puts a string at its index (the places before it that no string took stay empty).
		/// </summary>
		private void Put(RichString item, int index)
		{
			while (this.items.Count <= index)
			{
				this.items.Add(null);
			}
			this.items[index] = item;
			if (item != null)
			{
				item.StringIndex = index;
				if (!item.IsRichText() && item.mICNcajAJ != null && !this.plainIndexes.ContainsKey(item.mICNcajAJ))
				{
					this.plainIndexes[item.mICNcajAJ] = index;
				}
			}
		}

		/// <summary>
		/// The string at index of a binary table: with its runs (4 bytes each: first character,
		/// font index) or plain.
		/// </summary>
		internal void AddLocalName(string text, int index, byte[] runs)
		{
			Put(new CellRichText(text, runs, index), index);
		}

		internal void AddGlobalName(RichString item, int index)
		{
			Put(item, index);
		}

		/// <summary>
		/// Gives the cell the string at index (with its runs); an index the table does not hold
		/// gives an empty text.
		/// </summary>
		internal void SetCellString(Cell cell, int index)
		{
			RichString item = index >= 0 && index < this.items.Count ? this.items[index] : null;
			this.referenceCount++;
			if (item == null)
			{
				cell.SetLoadedValue("");
				return;
			}
			cell.SetLoadedValue(item.mICNcajAJ);
			if (item.IsRichText() && !cell.IsFormula)
			{
				ArrayList runs = ((CellRichText)item).GetFontSettings(cell.GetCells().GetWorksheets(), cell);
				if (runs != null && runs.Count != 0)
				{
					cell.SetRichText(item.mICNcajAJ, (ArrayList)runs.Clone());
				}
			}
		}

		/// <summary>
		/// The index of the cell's text in the table, which it joins when missing (a text with
		/// runs always joins as a new string); the cell counts as one more use.
		/// </summary>
		internal int GetIndex(Cell cell)
		{
			string text = cell.StringValue;
			this.referenceCount++;
			if (cell.IsRichText())
			{
				CellRichText rich = new CellRichText(text, null);
				rich.SetRuns(cell.GetRuns());
				return Add(rich);
			}
			object found = this.plainIndexes[text];
			if (found != null)
			{
				return (int)found;
			}
			return Add(new RichString(text, -1));
		}

		/// <summary>
		/// Ends the reading of a binary workbook: the cells hold their strings, the table starts
		/// again empty for the strings a save asks for.
		/// </summary>
		internal void ClearAfterLoad()
		{
			this.items.Clear();
			this.plainIndexes.Clear();
			this.referenceCount = 0;
		}

		/// <summary>
		/// The strings by index.
		/// </summary>
		internal List<RichString> Items
		{
			get { return this.items; }
		}

		internal List<RichString> Daovo36q9
		{
			get { return this.items; }
		}

		internal RichString[] StringTable
		{
			get { return this.items.ToArray(); }
		}

		/// <summary>
		/// The number of strings in the table.
		/// </summary>
		internal int GetItemCount()
		{
			return this.items.Count;
		}

		internal int method_3()
		{
			return this.items.Count;
		}

		internal int getTotalStringSize()
		{
			return this.items.Count;
		}

		/// <summary>
		/// The number of cells that take a string of the table (at least the number of strings).
		/// </summary>
		internal int GetTotalCount()
		{
			return System.Math.Max(this.referenceCount, this.items.Count);
		}

		internal int method_2()
		{
			return GetTotalCount();
		}

		internal uint getStringCount()
		{
			return (uint)GetTotalCount();
		}
	}
}
