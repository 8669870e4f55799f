using System.Collections;
using Aspose.Cells;
using FormulaTokenRewriting;

namespace FormulaReferenceShifting
{
	/// <summary>
	/// Moves and checks the cell references of stored formulas when cells are inserted, deleted or copied.
	/// </summary>
	/// <remarks>
	/// Each member hands the encoded tokens to the token walker of BiffRecordCodec that does the
	/// work; start -1 means the whole token stream after its 4-byte length. A name token holds
	/// the name's index in the workbook, so the sheets are not needed to mark names.
	/// </remarks>
	internal static class FormulaEvaluator
	{
		/// <summary>
		/// Rows were inserted or deleted at startIndex (delta rows): the row references move.
		/// </summary>
		internal static void UpdateRowReferences(Worksheet sheet, bool shiftReferences, int startIndex, int delta, int readBase, int writeBase, int start, int end, byte[] tokens)
		{
			if (tokens != null)
			{
				BiffRecordCodec.AdjustPtgTokens(sheet, shiftReferences, startIndex, delta, readBase, writeBase, start, end, tokens);
			}
		}

		/// <summary>
		/// The column counterpart of UpdateRowReferences; table column references move too.
		/// </summary>
		internal static void UpdateColumnReferences(Worksheet sheet, bool shiftReferences, int startIndex, int delta, int readBase, int writeBase, int start, int end, byte[] tokens)
		{
			if (tokens != null)
			{
				BiffRecordCodec.AdjustPtgTokensWithTables(sheet, shiftReferences, startIndex, delta, readBase, writeBase, start, end, tokens);
			}
		}

		internal static void ConvertFormulaPub(Worksheet sheet, bool shiftReferences, int startIndex, int delta, int readBase, int writeBase, int start, int end, byte[] tokens)
		{
			UpdateRowReferences(sheet, shiftReferences, startIndex, delta, readBase, writeBase, start, end, tokens);
		}

		internal static void ConvertColumnFormulaPub(Worksheet sheet, bool shiftReferences, int startIndex, int delta, int readBase, int writeBase, int start, int end, byte[] tokens)
		{
			UpdateColumnReferences(sheet, shiftReferences, startIndex, delta, readBase, writeBase, start, end, tokens);
		}

		/// <summary>
		/// Rows (isVertical) or columns were inserted or deleted at row or column: the references
		/// of the formula move by count.
		/// </summary>
		internal static void ShiftReferences(Worksheet sheet, bool shiftReferences, int row, int column, bool isVertical, int count, int start, int end, byte[] tokens)
		{
			if (isVertical)
			{
				UpdateRowReferences(sheet, shiftReferences, row, count, row, row, start, end, tokens);
			}
			else
			{
				UpdateColumnReferences(sheet, shiftReferences, column, count, column, column, start, end, tokens);
			}
		}

		/// <summary>
		/// Sets the flag of every defined name that the formula uses.
		/// </summary>
		internal static void MarkNameReferences(byte[] tokens, int start, int end, bool[] usedNames, WorksheetCollection worksheets)
		{
			if (tokens != null)
			{
				BiffRecordCodec.MarkUsedNames(tokens, start, end, usedNames);
			}
		}

		/// <summary>
		/// Of the names about to be removed (keys of removals, zero-based), those the formula uses
		/// are flagged true: they are only invalidated.
		/// </summary>
		internal static void RemoveNameReferences(byte[] tokens, int start, int end, SortedList removals, WorksheetCollection worksheets)
		{
			if (tokens != null)
			{
				BiffRecordCodec.MarkPresentEntries(tokens, start, end, removals);
			}
		}

		/// <summary>
		/// The names moved in the list: the name references of the formula follow indexMap (old
		/// zero-based index to new).
		/// </summary>
		internal static void RemapNameReferences(byte[] tokens, int start, int end, Hashtable indexMap, WorksheetCollection worksheets)
		{
			if (tokens != null)
			{
				BiffRecordCodec.RemapSheetIndexes(tokens, start, end, indexMap, worksheets);
			}
		}

		/// <summary>
		/// True when the formula refers to another workbook.
		/// </summary>
		internal static bool ReferencesOtherWorkbook(byte[] tokens, int start, int end, WorksheetCollection worksheets)
		{
			return tokens != null && BiffRecordCodec.ReferencesSheet(tokens, start, end, worksheets);
		}

		/// <summary>
		/// Cells of area were inserted (Down, Right) or deleted (Up, Left) and count rows or
		/// columns moved: when the area spans whole rows or columns, the references of the formula
		/// move with them. readRow/readColumn and writeRow/writeColumn are the cells that relative
		/// references are read from and written for.
		/// </summary>
		internal static void ShiftReferences(CellArea area, int count, ShiftType shiftType, Worksheet sheet, bool shiftReferences, byte[] tokens, int start, int end, int readRow, int readColumn, int writeRow, int writeColumn)
		{
			if (tokens == null)
			{
				return;
			}
			bool allColumns = area.StartColumn <= 0 && area.EndColumn >= 16383;
			bool allRows = area.StartRow <= 0 && area.EndRow >= 1048575;
			switch (shiftType)
			{
				case ShiftType.Down:
				case ShiftType.Up:
					if (allColumns)
					{
						UpdateRowReferences(sheet, shiftReferences, area.StartRow, shiftType == ShiftType.Down ? count : -count, readRow, writeRow, start, end, tokens);
					}
					break;
				case ShiftType.Right:
				case ShiftType.Left:
					if (allRows)
					{
						UpdateColumnReferences(sheet, shiftReferences, area.StartColumn, shiftType == ShiftType.Right ? count : -count, readColumn, writeColumn, start, end, tokens);
					}
					break;
			}
		}

		internal static void ConvertStringToFormulaPub(CellArea area, int count, ShiftType shiftType, Worksheet sheet, bool shiftReferences, byte[] tokens, int start, int end, int readRow, int readColumn, int writeRow, int writeColumn)
		{
			ShiftReferences(area, count, shiftType, sheet, shiftReferences, tokens, start, end, readRow, readColumn, writeRow, writeColumn);
		}

		// ----- the formulas of chart texts -----

		internal static void UpdataChartShareString(CellArea area, int count, ShiftType shiftType, Worksheet sheet, bool shiftReferences, byte[] tokens, int start, int end, int readRow, int readColumn, int writeRow, int writeColumn)
		{
			ShiftReferences(area, count, shiftType, sheet, shiftReferences, tokens, start, end, readRow, readColumn, writeRow, writeColumn);
		}

		internal static void UpdateData(Worksheet sheet, bool shiftReferences, int startIndex, int delta, int readBase, int writeBase, int start, int end, byte[] tokens)
		{
			UpdateRowReferences(sheet, shiftReferences, startIndex, delta, readBase, writeBase, start, end, tokens);
		}

		internal static void UpdateObjectIdData(Worksheet sheet, bool shiftReferences, int startIndex, int delta, int readBase, int writeBase, int start, int end, byte[] tokens)
		{
			UpdateColumnReferences(sheet, shiftReferences, startIndex, delta, readBase, writeBase, start, end, tokens);
		}

		internal static void MarkChartTextReference(byte[] tokens, int start, int end, bool[] usedNames, int sheetIndex)
		{
			MarkNameReferences(tokens, start, end, usedNames, null);
		}

		internal static void UpdateChartTextNamesReference(byte[] tokens, int start, int end, SortedList removals, int sheetIndex)
		{
			RemoveNameReferences(tokens, start, end, removals, null);
		}

		internal static void UpdateChartTextShareString(byte[] tokens, int start, int end, Hashtable indexMap, int sheetIndex)
		{
			RemapNameReferences(tokens, start, end, indexMap, null);
		}

		/// <summary>
		/// True when the formula uses the name of the zero-based index.
		/// </summary>
		internal static bool UpdateChartTextFormulaReference(byte[] tokens, int start, int end, int nameIndex, int sheetIndex)
		{
			return tokens != null && BiffRecordCodec.ReferencesNameIndex(tokens, start, end, nameIndex);
		}
	}
}
