using Aspose.Cells;
using FormulaTokens2;

namespace I8Cj3Y8cUdWqXRpEqEG
{
	/// <summary>
	/// Moves and checks the cell references of stored formulas when cells are inserted, deleted or copied.
	/// </summary>
	/// <remarks>
	/// Each member hands the encoded tokens to the token walker of BiffRecordCodec that does the
	/// work; start -1 means the whole token stream after its 4-byte length.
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
	}
}
