/*
 * Keeps a formula in parsed byte form together with a one-row or one-column cell range, and reads
 * that range's current values as snapshots. The Formula setter parses text into FormulaBytes and
 * the getter turns them back into text. GetValues runs Calculate first and then reads the cells.
 */
using System;

namespace SheetFormulas
{
	internal class CellRangeReader
	{
		internal byte[] FormulaBytes;
		internal string Label;
		internal string RangeName;
		internal int StartRow;
		internal int StartColumn;
		internal int EndRow;
		internal int EndColumn;
		internal bool IsFormulaCached;
		internal bool IsVolatile;
		internal bool IsRecalculating;
		internal bool IsLoaded;
		internal Aspose.Cells.Worksheet Sheet;
		internal CellRangeReader(Aspose.Cells.Worksheet sheet)
		{
			Sheet = sheet;
		}
		internal string Formula
		{
			get
			{
				return Sheet.GetWorksheets().method_4().ji294XGCB(-1, -1, FormulaBytes, 0, 0, false);
			}
			// Strips a leading "=" and qualifies an unqualified range with this sheet's quoted
			// name, so "A1:B3" on a sheet named Data becomes "'Data'!A1:B3". A single reference
			// such as "A1" is left unqualified. The "=" is added back before parsing.
			set
			{
				string text = value;
				if (value.StartsWith("="))
				{
					text = text.Substring(1);
				}
				if (text.IndexOf(':') != -1 && text.IndexOf('!') == -1)
				{
					text = "'" + Sheet.Name + "'!" + text;
				}
				FormulaBytes = Sheet.GetWorksheets().GetFormulaManager().HZTuntEqm("=" + text, 0, 0, default(FormulaParseContexts.ParseContext), default(FormulaTokenClasses.TokenClass), false, true);
			}
		}
		/// <summary>
		/// Cells are read from the worksheet named RangeName, not from Sheet. A single-row range
		/// yields one snapshot per column. Otherwise it yields one snapshot per row of StartColumn
		/// only, so extra columns are ignored. Missing cells get type IsNull and no value.
		/// </summary>
		internal RangeCellSnapshots.CellSnapshot[] GetValues()
		{
			RangeCellSnapshots.CellSnapshot[] array = null;
			this.Calculate();
			Aspose.Cells.Cells cells = Sheet.GetWorksheets()[RangeName].Cells;
			Aspose.Cells.Cell cell;
			int i;
			if (StartRow == EndRow)
			{
				array = new RangeCellSnapshots.CellSnapshot[EndColumn - StartColumn + 1];
				int index = 0;
				while (index < array.Length)
				{
					cell = cells.CheckCell(StartRow, index + StartColumn);
					array[index] = new RangeCellSnapshots.CellSnapshot();
					if (cell == null)
					{
						array[index].FBcZxXji9 = Aspose.Cells.CellValueType.IsNull;
					}
					else
					{
						array[index].FBcZxXji9 = cell.Type;
						array[index].sifN3pCWU = cell.Value;
					}
					index++;
				}
			}
			else
			{
				array = new RangeCellSnapshots.CellSnapshot[EndRow - StartRow + 1];
				for (i = 0; i < array.Length; i++)
				{
					cell = cells.CheckCell(StartRow + i, StartColumn);
					array[i] = new RangeCellSnapshots.CellSnapshot();
					if (cell == null)
					{
						array[i].FBcZxXji9 = Aspose.Cells.CellValueType.IsNull;
					}
					else
					{
						array[i].FBcZxXji9 = cell.Type;
						array[i].sifN3pCWU = cell.Value;
					}
				}
			}
			return array;
		}
		/// <summary>
		/// Passes the worksheets, this reader and FormulaBytes to
		/// CellCalculation.Calculator.JieueV5rY, and GetValues calls it on every read.
		/// </summary>
		internal void Calculate()
		{
			CellCalculation.Calculator.JieueV5rY(Sheet.GetWorksheets(), this, FormulaBytes, -1);
		}
	}
}
