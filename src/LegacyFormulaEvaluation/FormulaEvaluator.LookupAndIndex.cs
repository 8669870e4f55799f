using System;
using System.Data;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using FormulaTextFunctions;
using FunctionCriteria;
using ArrayOperators;
using FormulaDateLookups;
using FormulaNumberConversion;
using DrawingUnitConstants;
namespace LegacyFormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		/// <summary>
		/// Evaluates a text search: argument 0 is the text searched, 1 the text to find, optional 2
		/// the start. Both texts are upper-cased before the search, and c is passed through to the
		/// search helpers unchanged.
		/// </summary>
		private object EvaluateLookup(FormulaTokens3.FormulaNode node, Cell b, bool c)
		{
			
			// Fewer than two arguments is a malformed formula, so it throws instead of returning
			// an error value.
			if (node.method_7() == null || node.method_7().Count < 2) 
			{
				
				Aspose.Cells.CellsException ex =
					new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Formula error must have two arguments" + b.Worksheet.Name + "worksheet, cell " + b.Name); 
				throw ex;
			}

			object fObj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], b);
			// An empty searched text yields 1 rather than an error value.
			if (fObj == null) return 1;
			if (fObj is ErrorValues2.ErrorValue) return fObj;

			string f = fObj.ToString().ToUpper();
			object findObj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], b);
			if (findObj == null) return ErrorValues2.ErrorValue.Value;
			if (findObj is ErrorValues2.ErrorValue) return findObj;

			// The value to find must reduce to a single cell. A jagged array with more than one
			// row, or more than one column, gives #VALUE!.
			if (findObj is System.Array) 
			{
				System.Array arr = (System.Array)findObj;
				if (arr.Length > 1) return ErrorValues2.ErrorValue.Value;
				arr = (System.Array)arr.GetValue(0);
				if (arr.Length > 1) return ErrorValues2.ErrorValue.Value;
				findObj = arr.GetValue(0);
				if (findObj == null) return ErrorValues2.ErrorValue.Value;
			}
			string find = findObj.ToString().ToUpper();
			// An empty search text gives #VALUE! here instead of matching at the first position.
			if (find == "") return ErrorValues2.ErrorValue.Value;

			object start = null;
			if (node.method_7().Count > 2) 
			{
				start = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], b);
				if (start == null) return ErrorValues2.ErrorValue.Value;
			}

			// When the searched text evaluated to a jagged array, the array-wise helper is used
			// and the upper-cased string f is not used.
			if (fObj is object[][])
			{
				return TextFunctions.fx3HAF3jb((object[][])fObj, find, start, c, Workbook.Settings);
			}

			return TextFunctions.JIhYoaMJN(f, find, start, c, Workbook.Settings);
		}

		/// <summary>
		/// Replaces count characters starting at a zero-based position with new text. It needs
		/// exactly four arguments, otherwise it throws.
		/// </summary>
		private object EvaluateReplace(FormulaTokens3.FormulaNode node, Cell b, bool c)
		{
			if (node.method_7() != null && node.method_7().Count == 4)
			{
				object tobj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], b);
				tobj = Conversions.ValueConverter.d1n5m9ip3(tobj);
				if (tobj is ErrorValues2.ErrorValue) return tobj;
				string t = (string)tobj;
			
				object postionobj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], b);
				if (postionobj == null) return ErrorValues2.ErrorValue.Value;
				// The position converter is called with true and the count converter with false,
				// so the two may be converted differently. Any negative result gives #VALUE!.
				int position = Conversions.ValueConverter.ZxcjsPgt3(Workbook, postionobj, true);
				if (position < 0) return ErrorValues2.ErrorValue.Value;

				object countobj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], b);
				
				if (countobj == null) return ErrorValues2.ErrorValue.Value;
				int count = Conversions.ValueConverter.ZxcjsPgt3(Workbook, countobj, false);
				if (count < 0) return ErrorValues2.ErrorValue.Value; 

				object nobj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[3], b);
				nobj = Conversions.ValueConverter.d1n5m9ip3(nobj);
				string n = (string)nobj;
				// With c set, the helper receives a one-based position. The branches below work on
				// zero-based indexes.
				if (c) return TextFunctions.uhlvpC0ok(t, position + 1, count, n);
				if (t == "")  return n;
				// A position past the end appends, so "abc" with position 5 gives "abc" + n.
				if (position >= t.Length) return t + n;
				// A span running past the end replaces the tail. For "abcdef", position 4 and
				// count 5, the result is "abcd" + n.
				if (position + count > t.Length) return t.Substring(0, position) + n;

				// Example: "abcdef" with position 1, count 2 and n "X" gives "aXdef".
				return t.Substring(0, position) + n + t.Substring(position + count);
			}
			Aspose.Cells.CellsException ex =
				new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Formula error must have four arguments" + b.Worksheet.Name + "worksheet, cell " + b.Name); 
			throw ex;
		}

		/// <summary>
		/// Keeps the last non-empty text of at most two arguments. A null second argument keeps the
		/// first text, and an error in either argument is returned as is. Arguments beyond the
		/// second are never read.
		/// </summary>
		private object EvaluateConcatenate(FormulaTokens3.FormulaNode node, Cell cell)
		{
			string result = null;

			object strObj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
			// A null first argument returns null without evaluating the second.
			if (strObj == null) return null;
			strObj = Conversions.ValueConverter.d1n5m9ip3(strObj);
			if (strObj is ErrorValues2.ErrorValue) return strObj;
	
			string str = (string)strObj;

			result = str;

			if (node.method_7().Count > 1)
			{
				strObj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], cell);
				if (strObj != null)
				{
					strObj = Conversions.ValueConverter.d1n5m9ip3(strObj);
					if (strObj is ErrorValues2.ErrorValue) return strObj;

					string strm = (string)strObj;

					result = strm;
				}
			}
			return result; 
		}

		/// <summary>
		/// Matching lookup over argument 1. The scan runs from the end, so the last non-null
		/// element that passes the criteria check with a non-negative result wins. The element at
		/// the same position in argument 2 is then returned.
		/// </summary>
		private object EvaluateLookupValue(FormulaTokens3.FormulaNode node, Cell b)
		{
			if (node.method_7() != null && node.method_7().Count >= 2)
			{
				object dateObj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], b);
				object strObj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], b);

				// With exactly two arguments, the call goes straight to the date helper and none
				// of the checks below apply.
				if (node.method_7().Count == 2) return DateFunctions.RjTNJ67H4(dateObj, strObj, Workbook.Settings.Date1904);
				
				object countObj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], b);

				if (dateObj == null) return ErrorValues2.ErrorValue.Na;
				if (countObj is ReferenceModels.RangeReference)
				{
					ReferenceModels.RangeReference range = (ReferenceModels.RangeReference)countObj;
					// A result range that spans more than one row and more than one column gives
					// #N/A, because only single-row or single-column results are indexed.
					if (range.sWWc4RHLu.StartRow != range.sWWc4RHLu.EndRow &&
						range.sWWc4RHLu.StartColumn != range.sWWc4RHLu.EndColumn) return ErrorValues2.ErrorValue.Na;
				}

				if (dateObj is System.Array) return ErrorValues2.ErrorValue.Value;
				if (strObj is System.Array)
				{
					System.Array arr = (System.Array)strObj;

					// A single-row lookup array is scanned across its columns and the result is
					// taken from row 0. Otherwise the array is scanned down its rows, reading
					// column 0.
					if (arr.Length == 1)
					{
						System.Array sarr = (System.Array)arr.GetValue(0);
						for (int j = sarr.Length - 1; j >= 0; j--)
						{
							object s = sarr.GetValue(j);

							if (s == null) continue;

							object serialNumobj = CriteriaHelper.LbnLWgJOo(dateObj, s, Workbook.Settings.Date1904, true);
							// An error from the criteria check stops the scan and is returned,
							// instead of skipping the element.
							if (serialNumobj is ErrorValues2.ErrorValue) return serialNumobj;

							double serialNum = (double)serialNumobj;

							if (serialNum < 0) continue;

							return GetElementAt(countObj, 0, j);
						}
					}
					else
					{
						for (int i = arr.Length - 1; i >= 0; i--)
						{
							System.Array sarr = (System.Array)arr.GetValue(i);

							object s = sarr.GetValue(0);

							if (s == null) continue;

							// Only the column scan skips error elements; the row scan passes them
							// to the criteria check.
							if (s is ErrorValues2.ErrorValue) continue;

							object serialNumobj = CriteriaHelper.LbnLWgJOo(dateObj, s, Workbook.Settings.Date1904, true);

							if (serialNumobj is ErrorValues2.ErrorValue) return serialNumobj;

							double serialNum = (double)serialNumobj;

							if (serialNum < 0) continue;

							return GetElementAt(countObj, i, 0);
						}
					}
				}
				// No match, or a lookup argument that is not an array, gives #N/A.
				return ErrorValues2.ErrorValue.Na;
			}
			Aspose.Cells.CellsException ex =
				new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Formula error must have two arguments" + b.Worksheet.Name + "worksheet, cell " + b.Name); 
			throw ex;
		}

		/// <summary>
		/// Reads element [b][c] from a jagged array or from a range offset by its start cell.
		/// Out-of-range indexes give null, not an error. A scalar counts as a 1x1 array.
		/// </summary>
		private object GetElementAt(object a, int b, int c)
		{
			if (a == null) return a;
			if (a is System.Array)
			{
				System.Array arr = (System.Array)a;
				if (b >= arr.Length) return null;
				object row = arr.GetValue(b);
				if (row is System.Array)
				{
					System.Array sarr = (System.Array)row;
					if (c >= sarr.Length) return null;
					return sarr.GetValue(c);
				}

				// A flat array element that is not itself an array can be addressed only as column
				// 0.
				if (c == 0) return row;
				return null;
			}

			//Range
			if (a is ReferenceModels.RangeReference)
			{
				ReferenceModels.RangeReference r = (ReferenceModels.RangeReference)a;
				int row = r.sWWc4RHLu.StartRow + b;
				int col = r.sWWc4RHLu.StartColumn + c;
				Cell cell = Workbook.Worksheets[r.cnsZcMBPg].Cells.aju(row, col, false);

				return CalculateCell(cell);
			}
			
			if (b == 0 && c == 0) return a;
			
			return null;
		}

		/// <summary>
		/// IF that works element by element when the condition is a jagged array. With two
		/// arguments, a false element becomes false.
		/// </summary>
		private object EvaluateArrayIf(FormulaTokens3.FormulaNode node, Cell b)
		{
			if (node.method_7() != null && (node.method_7().Count == 2 || node.method_7().Count == 3))
			{
				object condObj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], b);

				if (condObj is ErrorValues2.ErrorValue) return condObj;
				
				// Records whether the true argument was left empty, so that a true element can
				// yield the designator string instead of an evaluated value.
				bool omitted = ((FormulaTokens3.FormulaNode)node.method_7()[1]).IsMissingArgument();

				if (condObj is object[][])
				{
					object tobj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], b);
					object fobj = null;
					if (node.method_7().Count == 3) fobj = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], b);

					// The helper returns the condition, true and false values reshaped together,
					// and the loops index all three with the condition's [i][j].
					object[] sizes = ArrayOperations.dyq(new object[]{condObj, tobj, fobj});
					object[][] condArr = (object[][])sizes[0];
					object[][] trueArr = (object[][])sizes[1];
					object[][] falseArr = (object[][])sizes[2]; 
				
					object[][] result = new object[condArr.Length][];
					for (int i = 0; i < condArr.Length; i++)
					{
						if (condArr[i] != null)
						{
							object[] rarr = condArr[i];
							result[i] = new object[rarr.Length];
							for (int j = 0; j < rarr.Length; j++)
							{
								object r = Conversions.ValueConverter.Enggn44u5(rarr[j], Workbook.Settings.Date1904);
								if (r is bool)
								{
									if ((bool)r)
									{
										if (omitted) result[i][j] = DesignatorStrings.bcl;
										else
											if (trueArr != null && trueArr[i] != null) result[i][j] = trueArr[i][j];
									}
									else
									{
										if (node.method_7().Count == 2) result[i][j] = false;
										else
											if (falseArr != null && falseArr[i] != null) result[i][j] = falseArr[i][j];
									}
								}
								else return r;
							}
						}
					}
					return result;
				}

				//must be one condition, and not array!
				object condObjtemp = Conversions.ValueConverter.Enggn44u5(condObj, Workbook.Settings.Date1904);
				if (!(condObjtemp is bool)) return condObjtemp;
				
				if ((bool)condObjtemp) return EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], b);

				if (node.method_7().Count == 2) return false;
				
				return EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], b);
			}
			Aspose.Cells.CellsException ex =
				new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Formula error " + b.Worksheet.Name + "worksheet, cell " + b.Name); 
			throw ex;
		}

		/// <summary>
		/// INDEX over a jagged array or a range. A missing or empty row or column argument defaults
		/// to 1. A row or column of 0 selects the whole column or row.
		/// </summary>
		private object EvaluateIndex(FormulaTokens3.FormulaNode node, Cell b)
		{
			if (node.method_7() != null && (node.method_7().Count >= 2 && node.method_7().Count <= 4))
			{
				object r = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], b);

				object row = 1.0;
				if (node.method_7().Count > 1)
				{
					FormulaTokens3.FormulaNode nameNode = (FormulaTokens3.FormulaNode)node.method_7()[1];
					if (!nameNode.IsMissingArgument())
					{
						row = EvaluateCell(nameNode, b);
						row = Conversions.ValueConverter.UakMmRXli(row, Workbook.Settings.Date1904);
						if (row != null && row is ErrorValues2.ErrorValue) return row;
					}
				}

				object col = 1.0;
				if (node.method_7().Count > 2)
				{
					FormulaTokens3.FormulaNode nameNode = (FormulaTokens3.FormulaNode)node.method_7()[2];
					if (!nameNode.IsMissingArgument())
					{
						col = EvaluateCell(nameNode, b);
						col = Conversions.ValueConverter.UakMmRXli(col, Workbook.Settings.Date1904);
						if (col != null && col is ErrorValues2.ErrorValue) return col;
					}
				}

				if (row is double && col is double)
				{
					if (r is System.Array)
					{
						object[] objs = (object[])r;
						// The value is cast to object[], so each row is expected to be an
						// object[].
						if (objs.Length == 0) return ErrorValues2.ErrorValue.Ref;
						int rowInt = (int)NumberConverter.dqh(row);
						if (rowInt == 0)
						{
							int fieldCol = (int)NumberConverter.dqh(col);
							fieldCol--;
							if (fieldCol == -1) return r;
							object[] fobjs = (object[])objs[0];
							if (fieldCol > fobjs.Length - 1) return ErrorValues2.ErrorValue.Ref;
							// A single-row array yields the element itself; several rows yield a
							// one-column jagged array.
							if (objs.Length == 1) return fobjs[fieldCol];
					
							object[][] tempreturn = new object[objs.Length][];
							for (int i = 0; i < objs.Length; i++)
							{
								fobjs = (object[])objs[i];
								tempreturn[i] = new object[]{fobjs[fieldCol]};
							}
							return tempreturn;
						}
						else
						{
							rowInt--;
					
							if (rowInt > objs.Length - 1)
							{
								// A one-row array also accepts the row number as a column index.
								// For example, INDEX({1,2,3},3) gives 3.
								if (objs.Length == 1)
								{
									object[] dobjs = (object[])objs[0];
									if (rowInt < dobjs.Length) return dobjs[rowInt];
								}
								return ErrorValues2.ErrorValue.Ref;
							}
							else 
								if (rowInt >= 0 && rowInt <= objs.Length)
							{
								object fobjs = objs[rowInt];

								objs = (object[])fobjs;

								int colInt = (int)NumberConverter.dqh(col);
								if (colInt == 0)
								{
									if (objs.Length == 1) return objs[0];
									return new object[]{objs};
								}
								else
								{
									colInt--;
									if (colInt > objs.Length - 1) return ErrorValues2.ErrorValue.Ref;
									return objs[colInt];
								}
							}
							else return ErrorValues2.ErrorValue.Ref;
						}
					}

					//if object is reference, get range and then get value
					if (r is ReferenceModels.RangeReference)
					{
						ReferenceModels.RangeReference range = (ReferenceModels.RangeReference)r;
						Aspose.Cells.Cells ownerCells = Workbook.Worksheets[range.cnsZcMBPg].Cells;
						Aspose.Cells.CellArea area = range.sWWc4RHLu;
						int offsetRow = (int)NumberConverter.dqh(row);
						int offsetCol = (int)NumberConverter.dqh(col);
						if (offsetRow == 0)
						{
							int startCol = 0;
							int endCol = 0;
							if (offsetCol != 0)
							{
								offsetCol--;
								endCol = startCol = area.StartColumn + offsetCol;
							}
							else
							{
								startCol = area.StartColumn;
								endCol = area.EndColumn;
							}
							if (startCol > area.EndColumn) return ErrorValues2.ErrorValue.Ref;

							if (area.StartRow == area.EndRow) // a row
							{
								Cell acell = ownerCells.CheckCell(area.StartRow, startCol);
								if (acell != null)
									return CalculateCell(acell);
								return null;
							}
							else
								if (node.GetParent() != null)
							{
								string fname = node.GetParent().GetText();
								// Under GETPIVOTDATA the narrowed range itself is returned instead
								// of its values.
								if (fname != null && fname == "GETPIVOTDATA")
								{
									area.StartColumn = startCol;
									area.EndColumn = endCol;
									range.sWWc4RHLu = area;
									return range;
								}
							}
							return EvaluateFunction(node, ownerCells.GetWorksheet(), b, area.StartRow, area.EndRow, startCol, endCol, false, true);
						}
						else
							if (offsetCol == 0)
						{
							offsetRow--;
							int rowIndex = area.StartRow + offsetRow;
							if (rowIndex > area.EndRow) return ErrorValues2.ErrorValue.Ref;
							if (area.StartColumn == area.EndColumn) // a column
							{
								Cell acell = ownerCells.CheckCell(rowIndex, area.StartColumn);
								if (acell != null)
									return CalculateCell(acell);
								return null;
							}
							else
								if (node.GetParent() != null)
							{
								string fname = node.GetParent().GetText();
								if (fname != null && fname == "GETPIVOTDATA")
								{
									area.StartRow = rowIndex;
									area.EndRow = rowIndex;
									range.sWWc4RHLu = area;
									return range;
								}
							}
							return ReadRangeValues(node, ownerCells.GetWorksheet(), b, rowIndex, rowIndex, area.StartColumn, area.EndColumn, false);
						}
						else
						{
							offsetRow--;
							offsetCol--;

							// A single-row range treats the row number as a column. For example, a
							// row range with row=3 and col=1 reads the third cell.
							if (area.StartRow == area.EndRow && offsetRow > 0) //one way
							{
								offsetCol = offsetRow;
								offsetRow = 0;
							}

							// Only the upper bounds are checked here; zero-based offsets below
							// zero are not rejected at this point.
							if (area.StartRow + offsetRow <= area.EndRow &&
								area.StartColumn + offsetCol <= area.EndColumn)
							{
								int rowIndex = area.StartRow + offsetRow;
								int colIndex = area.StartColumn + offsetCol;
							
								if (node.GetParent() != null)
								{
									string fname = node.GetParent().GetText();
									// For INDIRECT, the decision uses the name of its inner
									// function.
									if (fname == "INDIRECT") fname = node.GetParent().GetParent().GetText();
									if (fname != null && (fname == "OFFSET" || fname == "GETPIVOTDATA"))
									{
										area.StartRow = area.EndRow = rowIndex;
										area.StartColumn = area.EndColumn = colIndex;
										range.sWWc4RHLu = area;
										return range;
									}
								}

								Cell cell = ownerCells.CheckCell(rowIndex, colIndex);
								if (cell != null)
									return CalculateCell(cell);
								return null;
							}
							else return ErrorValues2.ErrorValue.Ref;
						}
					}

					// A non-array, non-range value accepts only row 1 and column 1.
					if ((int)NumberConverter.dqh(row) == 1 &&
						(int)NumberConverter.dqh(col) == 1) return r;
					else return ErrorValues2.ErrorValue.Ref;
				}
				else 
				{
					return ErrorValues2.ErrorValue.Value;
				}
			}
			Aspose.Cells.CellsException ex =
				new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Formula error must have three arguments" + b.Worksheet.Name + "worksheet, cell " + b.Name); 
			throw ex;
		}

		/// <summary>
		/// With one argument, it resolves with the flag true. With two, the second argument decides
		/// the flag: zero gives false, any other number gives true, and a bool is used as
		/// is. Any other type gives #REF!, and more than two arguments throws.
		/// </summary>
		private object EvaluateNumericFlag(FormulaTokens3.FormulaNode node, Cell b)
		{
			if (node.method_7().Count == 1) return ResolveReference(node, b, true);

			object val; 
			if (node.method_7().Count == 2)
			{
				FormulaTokens3.FormulaNode testnode = (FormulaTokens3.FormulaNode)node.method_7()[1];
				
				val = EvaluateCell(testnode, b);
			}
			else
			{
				Aspose.Cells.CellsException ex =
					new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Wrong length " + b.Worksheet.Name + "worksheet, cell " + b.Name); 
				throw ex;
			}

			// A null second argument gives #REF!.
			if (val == null) return ErrorValues2.ErrorValue.Ref;
			switch (Type.GetTypeCode(val.GetType()))
			{
				case TypeCode.Double:
					double d = (double)val;
					if (Math.Abs(d) < Double.Epsilon)
						return ResolveReference(node, b, false);
					return ResolveReference(node, b, true);
				case TypeCode.Boolean:
					return ResolveReference(node, b, (bool)val);
			}
			return ErrorValues2.ErrorValue.Ref;
		}
	}
}
