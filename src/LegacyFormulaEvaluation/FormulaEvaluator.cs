using System;
using System.Collections;
using Aspose.Cells;

namespace LegacyFormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		internal Calculation.CalcContext Host;

		internal bool IsEnabled;

		private ArrayList cacheEntries;

		private Hashtable referenceCache;

		private int[] maxDataRows;

		private ICustomFunction customFunction;

		private int recursionDepth;

		private bool customFunctionsEnabled;

		internal Workbook Workbook;

		private bool isIterating;

		private int calcStackSize;

		/// <summary>
		/// The recursion budget that CalculatePending raises by CalcStackSize after each overflow.
		/// </summary>
		internal int RecursionBudget
		{
			get { return calcStackSize; }
			set { calcStackSize = value; }
		}

		private ArrayList pendingCells;

		private Hashtable iterationCells;

		internal FormulaEvaluator(Workbook workbook)
		{
			Runtime3.Bootstrap.Initialize();
			pendingCells = new ArrayList();
			Workbook = workbook;
			cacheEntries = new ArrayList();
			referenceCache = new Hashtable();
			calcStackSize = workbook.Settings.CalcStackSize;
		}

		internal void Configure(bool enabled, ICustomFunction function)
		{
			customFunctionsEnabled = enabled;
			customFunction = function;
		}

		internal void Reset()
		{
			cacheEntries.Clear();
			referenceCache.Clear();
			customFunction = null;
			if (iterationCells != null)
			{
				iterationCells.Clear();
			}
			recursionDepth = 0;
			maxDataRows = null;
		}

		internal int GetMaxDataRow(int sheetIndex)
		{
			int sheetCount = Workbook.Worksheets.Count;
			// The per-sheet cache is rebuilt whenever the sheet count changes, so adding or
			// removing sheets never leaves a stale or short array.
			if (maxDataRows == null || sheetCount != maxDataRows.Length)
			{
				maxDataRows = new int[sheetCount];
				for (int i = 0; i < sheetCount; i++)
				{
					maxDataRows[i] = Workbook.Worksheets[i].Cells.MaxDataRow;
					// Empty sheets report a negative max row; clamping to 0 keeps later row
					// clipping from producing an empty range.
					if (maxDataRows[i] < 0)
					{
						maxDataRows[i] = 0;
					}
				}
			}
			return maxDataRows[sheetIndex];
		}

		internal RangeValueCaching.CacheEntry GetRangeValues(ReferenceModels.RangeReference range, bool createEntry, bool loadValues, bool useCachedMaxRows)
		{
			int sheetIndex = range.cnsZcMBPg;
			int startRow = range.sWWc4RHLu.StartRow;
			int startColumn = range.sWWc4RHLu.StartColumn;
			int endRow = range.sWWc4RHLu.EndRow;
			int endColumn = range.sWWc4RHLu.EndColumn;
			// Rows are normalised so rowCount in the cache stays positive; columns are assumed
			// already ordered.
			if (startRow > endRow)
			{
				int swap = startRow;
				startRow = endRow;
				endRow = swap;
			}
			int maxRow;
			if (useCachedMaxRows)
			{
				maxRow = GetMaxDataRow(sheetIndex);
			}
			else
			{
				maxRow = Workbook.Worksheets[sheetIndex].Cells.GetMaxRowIndex(0);
			}
			// Clips the range to the last row holding data so whole-column references do not
			// allocate millions of rows. The clip only applies when the data ends inside the
			// range, e.g. rows 0..1048575 with max row 40 become 0..40; if the data ends above
			// startRow the range is left as is.
			if (endRow > maxRow && maxRow > startRow)
			{
				endRow = maxRow;
			}
			return GetCacheEntry(sheetIndex, startRow, startColumn, endRow, endColumn, createEntry, loadValues);
		}

		internal RangeValueCaching.CacheEntry GetCacheEntry(int sheetIndex, int startRow, int startColumn, int endRow, int endColumn, bool createEntry, bool loadValues)
		{
			RangeValueCaching.CacheEntry entry = null;
			bool found = false;
			for (int i = 0; i < cacheEntries.Count; i++)
			{
				entry = (RangeValueCaching.CacheEntry)cacheEntries[i];
				if (entry.yiPNpruUd == sheetIndex && entry.jKcuwmi8H == startColumn && entry.cnsZcMBPg == startRow && entry.sWWc4RHLu == endRow && entry.ean == endColumn)
				{
					found = true;
					// A cache hit always fills in values if they are missing, even when the caller
					// asked only for the entry.
					loadValues = true;
					break;
				}
			}
			if (!found)
			{
				entry = null;
				if (createEntry)
				{
					entry = new RangeValueCaching.CacheEntry();
					entry.yiPNpruUd = sheetIndex;
					entry.cnsZcMBPg = startRow;
					entry.jKcuwmi8H = startColumn;
					entry.sWWc4RHLu = endRow;
					entry.ean = endColumn;
					// At most ten ranges stay cached; the oldest entry is evicted first, so a hit
					// depends on the exact same bounds being requested recently.
					if (cacheEntries.Count >= 10)
					{
						cacheEntries.RemoveAt(0);
					}
					cacheEntries.Add(entry);
				}
			}
			// When no entry was found and createEntry is false, entry is null here, so callers
			// must not pass loadValues true without createEntry.
			if (loadValues && entry.RplDdZxkL == null)
			{
				int rowCount = endRow - startRow + 1;
				int columnCount = endColumn - startColumn + 1;
				// Only the first row is allocated up front; rows with no stored Row object stay
				// null and callers treat a null row as all empty cells.
				object[][] values = new object[rowCount][];
				values[0] = new object[columnCount];
				entry.RplDdZxkL = values;
				RowCollection rows = Workbook.Worksheets[sheetIndex].Cells.Rows;
				// Starts at the first stored row at or after startRow, or -1 when none fall in the
				// range, leaving every row but the first null.
				int rowPosition = rows.akc(startRow, endRow);
				Cell cell = null;
				if (rowPosition != -1)
				{
					while (rowPosition < rows.Count)
					{
						Row row = rows.lCG8vbAyI(rowPosition);
						int index = row.Index;
						if (index > endRow)
						{
							break;
						}
						int rowOffset = index - startRow;
						values[rowOffset] = new object[columnCount];
						for (int i = 0; i < columnCount; i++)
						{
							cell = row.GetCellOrNull(startColumn + i);
							if (cell != null)
							{
								// Formula cells not in state 2 are stored as Cell objects so the
								// caller can evaluate them later; everything else is stored as its
								// current value.
								if (cell.IsFormula && cell.GetCalcState() != 2)
								{
									values[rowOffset][i] = cell;
								}
								else
								{
									values[rowOffset][i] = cell.GetCalculationValue();
								}
							}
						}
						rowPosition++;
					}
				}
			}
			return entry;
		}

		internal object EvaluateCell(FormulaTokens3.FormulaNode node, Cell cell)
		{
			object result = null;
			// A non-anchor member of an array formula has no formula of its own: its value comes
			// from evaluating the anchor and spreading the result over the array, then reading
			// back this cell.
			if (cell != null && cell.IsInArray)
			{
				byte[] arrayMemberForm = cell.GetFormulaData();
				// The anchor row and column are read from fixed offsets 3 and 5 of the member's
				// stored form.
				ushort anchorRow = BitConverter.ToUInt16(arrayMemberForm, 3);
				byte anchorColumn = arrayMemberForm[5];
				if (anchorRow != cell.Row || anchorColumn != cell.Column)
				{
					Cell anchorCell = cell.GetCells().aju(anchorRow, anchorColumn, false);
					switch (anchorCell.GetCalcState())
					{
					case 0:
					{
						FormulaManagement.FormulaManager formulaManager = Workbook.Worksheets.GetFormulaManager();
						FormulaTokens3.FormulaNode anchorNode = formulaManager.ParseCellFormula(anchorCell);
						if (anchorNode == null)
						{
							// If the anchor formula cannot be parsed, falls through to evaluate
							// this cell's own node instead.
							break;
						}
						result = EvaluateCell(anchorNode, anchorCell);
						FormulaManagement.FormulaManager.FillRangeValues(result, anchorCell);
						return cell.GetCalculationValue();
					}
					case 1:
						return (ErrorValues2.ErrorValue)7;
					case 2:
						return cell.GetCalculationValue();
					}
				}
			}
			switch (node.GetState())
			{
			case FormulaNodeKinds.TokenKind.EXPRESSION:
				result = EvaluateExpression(node, cell);
				break;
			case FormulaNodeKinds.TokenKind.VALUE:
				result = EvaluateOperator2(node, cell);
				break;
			case FormulaNodeKinds.TokenKind.RANGE_R1C1:
			case FormulaNodeKinds.TokenKind.RANGE_R1C1_PARTIAL:
				result = EvaluateFunction(node, cell);
				break;
			}
			return result;
		}

		private object EvaluateOperator2(FormulaTokens3.FormulaNode node, Cell cell)
		{
			byte b = node.method_9()[0];
			switch (b)
			{
			case 3:
			case 18:
				return EvaluateAddition(node, cell);
			case 4:
			case 19:
				return EvaluateOperator(node, cell);
			case 20:
				return EvaluateTimeFraction(node, cell);
			case 21:
			{
				FormulaTokens3.FormulaNode inner = (FormulaTokens3.FormulaNode)node.method_7()[0];
				return EvaluateCell(inner, cell);
			}
			case 22:
			case 23:
			case 24:
			case 25:
			case 26:
			case 27:
			case 28:
			case 29:
			case 30:
			case 31:
			case 32:
			case 33:
			case 34:
			case 35:
				break;
			case 36:
			case 68:
			case 100:
				return EvaluateExpression(node, cell);
			case 5:
				return EvaluateMultiplication(node, cell);
			case 6:
				return EvaluateSubtraction(node, cell);
			case 7:
				return EvaluateOperation(node, cell);
			case 8:
				return EvaluateConcatenation(node, cell);
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
				return EvaluateArrayOperation(node, cell);
			case 15:
				return EvaluateRangeIntersection(node, cell);
			case 16:
				return EvaluateArrayConcat(node, cell);
			case 17:
				return EvaluateRangeUnion(node, cell);
			}
			return null;
		}

		private object EvaluateTimeFraction(FormulaTokens3.FormulaNode node, Cell cell)
		{
			FormulaTokens3.FormulaNode operand = (FormulaTokens3.FormulaNode)node.method_7()[0];
			object value;
			switch (operand.GetState())
			{
			default:
				value = null;
				break;
			case FormulaNodeKinds.TokenKind.EXPRESSION:
				value = EvaluateExpression(operand, cell);
				break;
			case FormulaNodeKinds.TokenKind.VALUE:
				value = EvaluateOperator2(operand, cell);
				break;
			case FormulaNodeKinds.TokenKind.RANGE_R1C1:
				value = EvaluateFunction(operand, cell);
				break;
			}
			// Percent operator: the operand is converted to a number first, e.g. 25 becomes 0.25.
			// An empty operand yields 0 and a non-numeric one yields an error.
			value = Conversions.ValueConverter.UakMmRXli(value, Workbook.Settings.Date1904);
			if (value == null)
			{
				return 0.0;
			}
			if (Type.GetTypeCode(value.GetType()) != TypeCode.Double)
			{
				return (ErrorValues2.ErrorValue)8;
			}
			return (double)value / 100.0;
		}

		private object EvaluateArrayConcat(FormulaTokens3.FormulaNode node, Cell cell)
		{
			FormulaTokens3.FormulaNode leftNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
			FormulaTokens3.FormulaNode rightNode = (FormulaTokens3.FormulaNode)node.method_7()[1];
			object left = EvaluateCell(leftNode, cell);
			if (left is ErrorValues2.ErrorValue)
			{
				return left;
			}
			object right = EvaluateCell(rightNode, cell);
			if (right is ErrorValues2.ErrorValue)
			{
				return right;
			}
			// Both operands are flattened into one list and returned as a single-row array, so the
			// list join always yields a 1 x n result.
			ArrayList items = new ArrayList();
			Conversions.ValueConverter.N6ZstFp8Y(items, left);
			Conversions.ValueConverter.N6ZstFp8Y(items, right);
			object[][] result = new object[1][];
			result[0] = new object[items.Count];
			for (int i = 0; i < items.Count; i++)
			{
				result[0][i] = items[i];
			}
			return result;
		}

		private object EvaluateRangeUnion(FormulaTokens3.FormulaNode node, Cell cell)
		{
			FormulaTokens3.FormulaNode leftNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
			FormulaTokens3.FormulaNode rightNode = (FormulaTokens3.FormulaNode)node.method_7()[1];
			object left = EvaluateCell(leftNode, cell);
			if (left is ErrorValues2.ErrorValue)
			{
				return left;
			}
			object right = EvaluateCell(rightNode, cell);
			if (right is ErrorValues2.ErrorValue)
			{
				return right;
			}
			// Results are read as an array when there is no target cell or the target is part of
			// an array formula.
			bool asArray = cell == null || cell.IsInArray;
			if (left is string)
			{
				if (right is string && CellNameChecking.CellNameChecker.HHJk4T5HY((string)left) && CellNameChecking.CellNameChecker.HHJk4T5HY((string)right))
				{
					int startRow;
					int startColumn;
					CellsHelper.CellNameToIndex((string)left, out startRow, out startColumn);
					int endRow;
					int endColumn;
					CellsHelper.CellNameToIndex((string)right, out endRow, out endColumn);
					// Endpoints given as cell names may come in any order; the corners are swapped
					// so the range is always top-left to bottom-right.
					if (startRow > endRow)
					{
						int swap = endRow;
						endRow = startRow;
						startRow = swap;
					}
					if (startColumn > endColumn)
					{
						int swap = endColumn;
						endColumn = startColumn;
						startColumn = swap;
					}
					Worksheet sheet = cell == null ? Workbook.Worksheets[Workbook.Worksheets.ActiveSheetIndex] : cell.GetCells().GetWorksheet();
					return ReadRangeValues(node, sheet, cell, startRow, endRow, startColumn, endColumn, asArray);
				}
			}
			else if (left is ReferenceModels.RangeReference && right is ReferenceModels.RangeReference)
			{
				ReferenceModels.RangeReference first = (ReferenceModels.RangeReference)left;
				ReferenceModels.RangeReference second = (ReferenceModels.RangeReference)right;
				// Union and intersection are only defined on one sheet; references to different
				// sheets give an error.
				if (first.cnsZcMBPg != second.cnsZcMBPg)
				{
					return (ErrorValues2.ErrorValue)8;
				}
				// Union takes the bounding box of both ranges, e.g. A1:B2 and C3:D4 give A1:D4,
				// including cells in neither range.
				int startRow;
				if (first.sWWc4RHLu.StartRow < second.sWWc4RHLu.StartRow)
				{
					startRow = first.sWWc4RHLu.StartRow;
				}
				else
				{
					startRow = second.sWWc4RHLu.StartRow;
				}
				int startColumn;
				if (first.sWWc4RHLu.StartColumn < second.sWWc4RHLu.StartColumn)
				{
					startColumn = first.sWWc4RHLu.StartColumn;
				}
				else
				{
					startColumn = second.sWWc4RHLu.StartColumn;
				}
				int endRow;
				if (first.sWWc4RHLu.EndRow < second.sWWc4RHLu.EndRow)
				{
					endRow = second.sWWc4RHLu.EndRow;
				}
				else
				{
					endRow = first.sWWc4RHLu.EndRow;
				}
				int endColumn;
				if (first.sWWc4RHLu.EndColumn < second.sWWc4RHLu.EndColumn)
				{
					endColumn = second.sWWc4RHLu.EndColumn;
				}
				else
				{
					endColumn = first.sWWc4RHLu.EndColumn;
				}
				// For this particular parent function only the existence of the range matters, so
				// 1 is returned instead of reading cells.
				if (node.GetParent() != null && node.GetText() == Resources2.FeatureFlags.IUuZohKNx(326682))
				{
					if (endColumn >= startColumn && endRow >= startRow)
					{
						return 1.0;
					}
					return (ErrorValues2.ErrorValue)4;
				}
				// Without a target cell the combined reference itself is returned, leaving its
				// values unread.
				if (cell == null)
				{
					ReferenceModels.RangeReference result = default(ReferenceModels.RangeReference);
					result.cnsZcMBPg = first.cnsZcMBPg;
					result.sWWc4RHLu.StartRow = startRow;
					result.sWWc4RHLu.StartColumn = startColumn;
					result.sWWc4RHLu.EndRow = endRow;
					result.sWWc4RHLu.EndColumn = endColumn;
					return result;
				}
				return ReadRangeValues(node, Workbook.Worksheets[first.cnsZcMBPg], cell, startRow, endRow, startColumn, endColumn, asArray);
			}
			return null;
		}

		private object EvaluateRangeIntersection(FormulaTokens3.FormulaNode node, Cell cell)
		{
			FormulaTokens3.FormulaNode leftNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
			FormulaTokens3.FormulaNode rightNode = (FormulaTokens3.FormulaNode)node.method_7()[1];
			object left = EvaluateCell(leftNode, cell);
			if (left is ErrorValues2.ErrorValue)
			{
				return left;
			}
			object right = EvaluateCell(rightNode, cell);
			if (right is ErrorValues2.ErrorValue)
			{
				return right;
			}
			if (left is ReferenceModels.RangeReference && right is ReferenceModels.RangeReference)
			{
				ReferenceModels.RangeReference first = (ReferenceModels.RangeReference)left;
				ReferenceModels.RangeReference second = (ReferenceModels.RangeReference)right;
				if (first.cnsZcMBPg != second.cnsZcMBPg)
				{
					return (ErrorValues2.ErrorValue)8;
				}
				object intersection = RangeShifting.RangeShifter.TqnLV8mgd(first.sWWc4RHLu, second.sWWc4RHLu);
				// A null intersection means the ranges do not overlap, which yields an error
				// rather than an empty result.
				if (intersection == null)
				{
					return (ErrorValues2.ErrorValue)4;
				}
				if (node.GetParent() != null && node.GetText() == Resources2.FeatureFlags.IUuZohKNx(326696))
				{
					return 1.0;
				}
				CellArea cellArea = (CellArea)intersection;
				return ReadRangeValues(node, Workbook.Worksheets[first.cnsZcMBPg], cell, cellArea.StartRow, cellArea.EndRow, cellArea.StartColumn, cellArea.EndColumn, false);
			}
			return null;
		}

		private object EvaluateArrayOperation(FormulaTokens3.FormulaNode node, Cell cell)
		{
			FormulaTokens3.FormulaNode leftNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
			FormulaTokens3.FormulaNode rightNode = (FormulaTokens3.FormulaNode)node.method_7()[1];
			object left;
			switch (leftNode.GetState())
			{
			default:
				left = null;
				break;
			case FormulaNodeKinds.TokenKind.EXPRESSION:
				left = EvaluateExpression(leftNode, cell);
				break;
			case FormulaNodeKinds.TokenKind.VALUE:
				left = EvaluateOperator2(leftNode, cell);
				break;
			case FormulaNodeKinds.TokenKind.RANGE_R1C1:
				left = EvaluateFunction(leftNode, cell);
				break;
			}
			object right;
			switch (rightNode.GetState())
			{
			default:
				right = null;
				break;
			case FormulaNodeKinds.TokenKind.EXPRESSION:
				right = EvaluateExpression(rightNode, cell);
				break;
			case FormulaNodeKinds.TokenKind.VALUE:
				right = EvaluateOperator2(rightNode, cell);
				break;
			case FormulaNodeKinds.TokenKind.RANGE_R1C1:
				right = EvaluateFunction(rightNode, cell);
				break;
			}
			// When one side is an array, the comparison is applied element by element against the
			// other side as a scalar. The output width is taken from the first row, so the first
			// row must be non-null.
			if (left is Array)
			{
				object[][] source = (object[][])left;
				object[][] result = new object[source.Length][];
				int columnCount = source[0].Length;
				for (int i = 0; i < source.Length; i++)
				{
					object[] sourceRow = source[i];
					result[i] = new object[columnCount];
					if (sourceRow != null)
					{
						for (int j = 0; j < sourceRow.Length; j++)
						{
							object item = sourceRow[j];
							result[i][j] = CompareValues(item, right, node.method_9()[0]);
						}
					}
					else
					{
						// A null row stands for empty cells; it is compared once and that result
						// is copied across the whole row.
						object emptyResult = CompareValues(null, right, node.method_9()[0]);
						for (int j = 0; j < columnCount; j++)
						{
							result[i][j] = emptyResult;
						}
					}
				}
				return result;
			}
			if (right is Array)
			{
				object[][] source = (object[][])right;
				object[][] result = new object[source.Length][];
				int columnCount = source[0].Length;
				for (int k = 0; k < source.Length; k++)
				{
					object[] sourceRow = source[k];
					result[k] = new object[columnCount];
					if (sourceRow != null)
					{
						for (int l = 0; l < sourceRow.Length; l++)
						{
							object item = sourceRow[l];
							result[k][l] = CompareValues(left, item, node.method_9()[0]);
						}
					}
					else
					{
						object emptyResult = CompareValues(left, null, node.method_9()[0]);
						for (int l = 0; l < columnCount; l++)
						{
							result[k][l] = emptyResult;
						}
					}
				}
				return result;
			}
			// Under this sheet setting, blank or whitespace-only strings compare as zero, but only
			// in the scalar case and only when a target cell exists.
			if (cell != null && cell.GetCells().GetWorksheet().IsTransitionEvaluation())
			{
				if (left != null && left is string && ((string)left).Trim() == "")
				{
					left = 0.0;
				}
				if (right != null && right is string && ((string)right).Trim() == "")
				{
					right = 0.0;
				}
			}
			return CompareValues(left, right, node.method_9()[0]);
		}

		/// <summary>
		/// The value of a cell, calculated first when it holds a formula (CalculateCell).
		/// </summary>
		internal object GetCellValue(Cell cell)
		{
			return CalculateCell(cell);
		}

		/// <summary>
		/// The number an argument node stands for: its value converted as ValueConverter.ToNumber
		/// converts (an array by its first item, a blank as 0), or the error value. The first
		/// evaluator's handlers in the same branches call eaz for this.
		/// </summary>
		internal object EvaluateScalar(FormulaTokens3.FormulaNode node, Cell cell)
		{
			object value = EvaluateCell(node, cell);
			return Conversions.ValueConverter.ToNumber(value, Workbook.Settings.Date1904);
		}

		internal object get_Double(FormulaTokens3.FormulaNode node, Cell cell)
		{
			return EvaluateScalar(node, cell);
		}

		internal object EvaluateToken(FormulaTokens3.FormulaNode node, Cell cell)
		{
			return EvaluateScalar(node, cell);
		}

		/// <summary>
		/// The handler of the addition tokens (3 and their unary form 18).
		/// </summary>
		private object EvaluateAddition(FormulaTokens3.FormulaNode node, Cell cell)
		{
			return EvaluateComparison(node, cell);
		}

	}
}
