/*
 * Finds the position of a value inside a one-row or one-column block of values, in the manner of a
 * spreadsheet MATCH. EvaluateMatch evaluates the lookup value, an optional match type and the
 * lookup array from the node's arguments. It turns a range reference into the evaluator's cached
 * jagged array and hands everything to FindPosition. FindPosition picks the search direction,
 * dispatches on the lookup value's type to MatchNumber or MatchString, and turns their zero-based
 * index into a one-based position. Both matchers write the calculated value of any Cell they read
 * back into the shared array, so later reads of that array see plain values.
 */
using System;
using Aspose.Cells;

namespace LookupFunctions
{
	/// <summary>
	/// Holds the evaluator and workbook used to evaluate arguments, calculate cells found in the
	/// data and read the 1904 date setting.
	/// </summary>
	internal class MatchFunction
	{
		/// <summary>
		/// Evaluates argument nodes, supplies cached range values and calculates Cell entries met
		/// during the search.
		/// </summary>
		private LegacyFormulaEvaluation.FormulaEvaluator evaluator;
		private Aspose.Cells.Workbook workbook;
		internal MatchFunction(LegacyFormulaEvaluation.FormulaEvaluator evaluator, Aspose.Cells.Workbook workbook)
		{
			this.evaluator = evaluator;
			this.workbook = workbook;
		}
		/// <summary>
		/// Argument 0 is the lookup value, argument 1 the lookup array, and an optional argument 2
		/// the match type. An empty lookup value is treated as 0.0, and an error lookup value is
		/// returned unchanged.
		/// </summary>
		internal object EvaluateMatch(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			object lookupValue = evaluator.EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
			if (lookupValue == null)
			{
				lookupValue = 0.0;
			}
			if (lookupValue is ErrorValues2.ErrorValue)
			{
				return lookupValue;
			}
			// The match type defaults to 1 when only two arguments are given.
			int matchType = 1;
			if (node.method_7().Count == 3)
			{
				// The converted match type must be a double; anything else, such as an error, is
				// returned as the result.
				object type = Conversions.ValueConverter.UakMmRXli(evaluator.EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], cell), workbook.Settings.Date1904);
				if (type is double)
				{
					// The cast truncates before clamping, so 2.7 becomes 1 and -3 becomes -1. Both
					// -0.5 and 0.9 truncate to 0, which selects exact matching.
					matchType = (int)(double)type;
					if (matchType < 0)
					{
						matchType = -1;
					}
					else if (matchType > 0)
					{
						matchType = 1;
					}
				}
				else
				{
					return type;
				}
			}
			object lookupArray = evaluator.EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], cell);
			object[][] values = null;
			int startRow = 0;
			int endRow = 0;
			int startColumn = 0;
			int endColumn = 0;
			Aspose.Cells.Worksheet worksheet;
			// For a range reference, values come from the evaluator's cache for that sheet and
			// rectangle. A sheet with no cells (MaxRow -1) yields NotAvailable before the cache is
			// read.
			if (lookupArray is ReferenceModels.RangeReference)
			{
				ReferenceModels.RangeReference reference = (ReferenceModels.RangeReference)lookupArray;
				worksheet = workbook.Worksheets[reference.cnsZcMBPg];
				startRow = reference.sWWc4RHLu.StartRow;
				startColumn = reference.sWWc4RHLu.StartColumn;
				endRow = reference.sWWc4RHLu.EndRow;
				int maxRow = worksheet.Cells.MaxRow;
				if (maxRow == -1)
				{
					return ErrorValues2.ErrorValue.NotAvailable;
				}
				endColumn = reference.sWWc4RHLu.EndColumn;
				int index = worksheet.Index;
				values = (object[][])evaluator.GetCacheEntry(index, startRow, startColumn, endRow, endColumn, true, true).RplDdZxkL;
			}
			else
			{
				// An in-memory jagged array is used as it is, with bounds starting at 0 and the
				// column count taken from its first row; any other value gives NotAvailable.
				if (!(lookupArray is object[][]))
				{
					return ErrorValues2.ErrorValue.NotAvailable;
				}
				values = (object[][])lookupArray;
				startRow = 0;
				endRow = values.Length - 1;
				startColumn = 0;
				endColumn = values[0].Length - 1;
			}
			return this.FindPosition(lookupValue, values, startRow, endRow, startColumn, endColumn, matchType);
		}
		/// <summary>
		/// Searches the first column of the block, or row 0 when the block is a single row of
		/// several cells. Start and end are offsets within the array, not sheet coordinates: a 1x5
		/// block is searched across columns 0..4, and a 5x3 block down rows 0..4 of column 0.
		/// </summary>
		private object FindPosition(object lookupValue, object[][] values, int startRow, int endRow, int startColumn, int endColumn, int matchType)
		{
			bool vertical = true;
			int fixedIndex = 0;
			int start = 0;
			int end = endRow - startRow;
			// The assignment to vertical runs only when the block is one row tall, because &&
			// short-circuits; a one-cell block keeps vertical true.
			if (startRow == endRow && !(vertical = endColumn == startColumn))
			{
				fixedIndex = 0;
				start = 0;
				end = endColumn - startColumn;
			}
			object result = ErrorValues2.ErrorValue.InvalidValue;
			switch (Type.GetTypeCode(lookupValue.GetType()))
			{
			case TypeCode.Double:
				result = MatchNumber((double)lookupValue, values, start, end, fixedIndex, vertical, matchType);
				break;
			// Dates are converted to serial numbers using the workbook's 1904 setting, so they
			// compare as numbers.
			case TypeCode.DateTime:
				result = MatchNumber(CellsHelper.GetDoubleFromDateTime((DateTime)lookupValue, workbook.Settings.Date1904), values, start, end, fixedIndex, vertical, matchType);
				break;
			case TypeCode.String:
				result = MatchString((string)lookupValue, values, start, end, fixedIndex, vertical, matchType);
				break;
			default:
				// An array lookup value produces a jagged array of one-based positions with the
				// same shape. Null rows and null elements stay null, and the first non-double
				// result, such as NotAvailable, is returned instead of the whole array.
				if (lookupValue is Array)
				{
					Array array = (Array)lookupValue;
					object[][] results = new object[array.Length][];
					for (int k = 0; k < array.Length; k++)
					{
						Array row = (Array)array.GetValue(k);
						if (row == null)
						{
							continue;
						}
						results[k] = new object[row.Length];
						for (int l = 0; l < row.Length; l++)
						{
							lookupValue = row.GetValue(l);
							if (lookupValue == null)
							{
								continue;
							}
							switch (Type.GetTypeCode(lookupValue.GetType()))
							{
							case TypeCode.Double:
								result = MatchNumber((double)lookupValue, values, start, end, fixedIndex, vertical, matchType);
								break;
							case TypeCode.DateTime:
								result = MatchNumber(CellsHelper.GetDoubleFromDateTime((DateTime)lookupValue, workbook.Settings.Date1904), values, start, end, fixedIndex, vertical, matchType);
								break;
							case TypeCode.String:
								result = MatchString((string)lookupValue, values, start, end, fixedIndex, vertical, matchType);
								break;
							}
							if (!(result is double))
							{
								return result;
							}
							results[k][l] = (double)result + 1.0;
						}
					}
					return results;
				}
				// Any other scalar, such as a boolean, is matched by its string form.
				result = MatchString(lookupValue.ToString(), values, start, end, fixedIndex, vertical, matchType);
				break;
			}
			// A zero-based index of 2 becomes position 3.0.
			if (result is double)
			{
				return (double)result + 1.0;
			}
			return result;
		}
		/// <summary>
		/// Compares without regard to case by upper-casing both sides. Match types -1 and 1 use a
		/// binary search over data assumed to be sorted, and type 0 uses a linear scan. Returns a
		/// zero-based index as a double, or NotAvailable.
		/// </summary>
		private object MatchString(string lookupValue, object[][] values, int start, int end, int fixedIndex, bool vertical, int matchType)
		{
			int found = -1;
			string text = lookupValue;
			text = text.ToUpper();
			switch (matchType)
			{
			default:
				return ErrorValues2.ErrorValue.NotAvailable;
			// Type -1 assumes descending data: while the lookup text sorts before the probed text,
			// the probe is kept as a candidate and the search moves right, ending on the last
			// entry not below the lookup.
			case -1:
			{
				int middle = -1;
				while (start <= end)
				{
					middle = (start + end) / 2;
					object value = null;
					if (vertical)
					{
						// A Cell is calculated once and stored back into the array in its place.
						if (values[middle] != null && values[middle][fixedIndex] != null)
						{
							value = values[middle][fixedIndex];
							if (value is Aspose.Cells.Cell)
							{
								value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
								values[middle][fixedIndex] = value;
							}
						}
					}
					else if (values[fixedIndex] != null && values[fixedIndex][middle] != null)
					{
						value = values[fixedIndex][middle];
						if (value is Aspose.Cells.Cell)
						{
							value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
							values[fixedIndex][middle] = value;
						}
					}
					// An empty probe cannot steer the search, so the right half is tried first and
					// the left half only if the right gives an error. The outcome of that
					// recursion is returned directly.
					if (value == null)
					{
						object result = MatchString(text, values, middle + 1, end, fixedIndex, vertical, matchType);
						if (result is ErrorValues2.ErrorValue)
						{
							result = MatchString(text, values, start, middle - 1, fixedIndex, vertical, matchType);
						}
						return result;
					}
					string text2 = value.ToString().ToUpper();
					// CompareTo uses the current culture's string ordering.
					int comparison = text.CompareTo(text2);
					// On an exact hit the scan continues forward past empty entries and returns
					// the last index of the run of equal texts, so duplicates resolve to the final
					// one.
					if (comparison == 0)
					{
						found = middle;
						for (int next = middle + 1; next <= end; next++)
						{
							value = null;
							if (vertical)
							{
								if (values[next] != null && values[next][fixedIndex] != null)
								{
									value = values[next][fixedIndex];
									if (value is Aspose.Cells.Cell)
									{
										value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
										values[next][fixedIndex] = value;
									}
								}
							}
							else if (values[fixedIndex] != null && values[fixedIndex][next] != null)
							{
								value = values[fixedIndex][next];
								if (value is Aspose.Cells.Cell)
								{
									value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
									values[fixedIndex][next] = value;
								}
							}
							if (value != null)
							{
								text2 = value.ToString().ToUpper();
								if (text2 != text)
								{
									return (double)found;
								}
								found = next;
							}
						}
						return (double)found;
					}
					if (comparison < 0)
					{
						found = middle;
						start = middle + 1;
					}
					else
					{
						end = middle - 1;
					}
				}
				if (found != -1)
				{
					return (double)found;
				}
				return ErrorValues2.ErrorValue.NotAvailable;
			}
			case 0:
				break;
			// Type 1 mirrors -1 for ascending data: when the lookup sorts after the probe, the
			// probe becomes the candidate, ending on the last entry not above the lookup.
			case 1:
			{
				int middle = -1;
				while (start <= end)
				{
					middle = (start + end) / 2;
					object value = null;
					if (vertical)
					{
						if (values[middle] != null && values[middle][fixedIndex] != null)
						{
							value = values[middle][fixedIndex];
							if (value is Aspose.Cells.Cell)
							{
								value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
								values[middle][fixedIndex] = value;
							}
						}
					}
					else if (values[fixedIndex] != null && values[fixedIndex][middle] != null)
					{
						value = values[fixedIndex][middle];
						if (value is Aspose.Cells.Cell)
						{
							value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
							values[fixedIndex][middle] = value;
						}
					}
					if (value == null)
					{
						object result = MatchString(text, values, middle + 1, end, fixedIndex, vertical, matchType);
						if (result is ErrorValues2.ErrorValue)
						{
							result = MatchString(text, values, start, middle - 1, fixedIndex, vertical, matchType);
						}
						return result;
					}
					string text4 = value.ToString().ToUpper();
					int comparison = text.CompareTo(text4);
					if (comparison == 0)
					{
						found = middle;
						for (int next = middle + 1; next <= end; next++)
						{
							value = null;
							if (vertical)
							{
								if (values[next] != null && values[next][fixedIndex] != null)
								{
									value = values[next][fixedIndex];
									if (value is Aspose.Cells.Cell)
									{
										value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
										values[next][fixedIndex] = value;
									}
								}
							}
							else if (values[fixedIndex] != null && values[fixedIndex][next] != null)
							{
								value = values[fixedIndex][next];
								if (value is Aspose.Cells.Cell)
								{
									value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
									values[fixedIndex][next] = value;
								}
							}
							if (value != null)
							{
								text4 = value.ToString().ToUpper();
								if (text4 != text)
								{
									return (double)found;
								}
								found = next;
							}
						}
						return (double)found;
					}
					if (comparison > 0)
					{
						found = middle;
						start = middle + 1;
					}
					else
					{
						end = middle - 1;
					}
				}
				if (found != -1)
				{
					return (double)found;
				}
				return ErrorValues2.ErrorValue.NotAvailable;
			}
			}
			// Exact matching walks every entry in order and returns the first one that
			// TextComparer.gtmyiFmsO reports as equal. It passes the original lookup text, not the
			// upper-cased copy.
			for (int index = start; index <= end; index++)
			{
				object value = null;
				if (vertical)
				{
					if (values[index] != null && values[index][fixedIndex] != null)
					{
						value = values[index][fixedIndex];
						if (value is Aspose.Cells.Cell)
						{
							value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
							values[index][fixedIndex] = value;
						}
					}
				}
				else if (values[fixedIndex] != null && values[fixedIndex][index] != null)
				{
					value = values[fixedIndex][index];
					if (value is Aspose.Cells.Cell)
					{
						value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
						values[fixedIndex][index] = value;
					}
				}
				if (value != null)
				{
					string text5 = value.ToString();
					int comparison = LookupTextComparison.TextComparer.gtmyiFmsO(lookupValue, text5, true);
					if (comparison == 0)
					{
						return (double)index;
					}
				}
			}
			return ErrorValues2.ErrorValue.NotAvailable;
		}
		/// <summary>
		/// Scans the entries in order for every match type, skipping empty and non-double entries.
		/// Two numbers count as equal when their difference is below double.Epsilon.
		/// </summary>
		private object MatchNumber(double lookupValue, object[][] values, int start, int end, int fixedIndex, bool vertical, int matchType)
		{
			int found = -1;
			int index;
			object value;
			double number;
			for (index = start; index <= end; index++)
			{
				value = null;
				if (vertical)
				{
					if (values[index] != null && values[index][fixedIndex] != null)
					{
						value = values[index][fixedIndex];
						if (value is Aspose.Cells.Cell)
						{
							value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
							values[index][fixedIndex] = value;
						}
					}
				}
				else if (values[fixedIndex] != null && values[fixedIndex][index] != null)
				{
					value = values[fixedIndex][index];
					if (value is Aspose.Cells.Cell)
					{
						value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
						values[fixedIndex][index] = value;
					}
				}
				if (value != null && value is double)
				{
					number = (double)value;
					if (!(Math.Abs(lookupValue - number) >= double.Epsilon))
					{
						// Types 0 and -1 return the first equal entry. Type 1 continues to the
						// last equal value in the run, skipping non-numeric entries in between.
						if (matchType != 1)
						{
							return (double)index;
						}
						found = index;
						for (index++; index <= end; index++)
						{
							value = null;
							if (vertical)
							{
								if (values[index] != null && values[index][fixedIndex] != null)
								{
									value = values[index][fixedIndex];
									if (value is Aspose.Cells.Cell)
									{
										value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
										values[index][fixedIndex] = value;
									}
								}
							}
							else if (values[fixedIndex] != null && values[fixedIndex][index] != null)
							{
								value = values[fixedIndex][index];
								if (value is Aspose.Cells.Cell)
								{
									value = evaluator.CalculateCell((Aspose.Cells.Cell)value);
									values[fixedIndex][index] = value;
								}
							}
							if (value != null && value is double)
							{
								number = (double)value;
								if (!(Math.Abs(lookupValue - number) < double.Epsilon))
								{
									return (double)found;
								}
								found = index;
							}
						}
						return (double)found;
					}
					// Type -1 assumes descending data: entries not below the lookup are kept, and
					// the first smaller one stops the scan. For [9, 7, 5, 3] and lookup 6, index 1
					// is kept and the scan stops at 5, so FindPosition returns 2.
					if (matchType == -1)
					{
						if (!(lookupValue <= number))
						{
							if (found == -1)
							{
								return ErrorValues2.ErrorValue.NotAvailable;
							}
							return (double)found;
						}
						found = index;
					}
					else if (matchType == 1)
					{
						if (!(lookupValue >= number))
						{
							if (found == -1)
							{
								return ErrorValues2.ErrorValue.NotAvailable;
							}
							return (double)found;
						}
						found = index;
					}
				}
			}
			// A type 0 search that reaches this point has found no equal number.
			if (matchType == 0)
			{
				return ErrorValues2.ErrorValue.NotAvailable;
			}
			if (found != -1)
			{
				return (double)found;
			}
			return ErrorValues2.ErrorValue.NotAvailable;
		}
	}
}
