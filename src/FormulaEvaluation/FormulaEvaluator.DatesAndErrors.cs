/*
 * Evaluates several worksheet functions for the partial FormulaEvaluator. One turns a text
 * argument into a cell, area or defined-name reference. Others convert a value through a
 * date-aware converter, check and forward six financial arguments, solve a rate from an array of
 * amounts, or map error values to booleans or to a substitute argument. Each method reads its
 * arguments by position from node.method_7() and evaluates them through EvaluateFormula2 against
 * the calling cell. Number conversions pass the Settings.Date1904 flag of tXQulkerJN, so date
 * serials follow that setting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;

using System.Web;
using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace FormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		/// <summary>
		/// Turns the text produced by the first argument into a value. It tries, in order, a
		/// sheet-qualified area, a sheet-qualified cell, a sheet-scoped defined name, a cell on the
		/// calling cell's own sheet, and a named range. When the parent node's text matches certain
		/// function names, it returns a RangeReference or a row, column or size number instead of
		/// the referenced contents. Text that no branch resolves ends in const_6.
		/// </summary>
		private object ResolveReference(FormulaTokens3.FormulaNode node, Cell cell, bool isA1Style)
		{
	        // With inArray true the first-cell shortcut below is never taken, so a named range is
	        // evaluated as a whole through EvaluateFallback.
	        bool inArray = cell != null && cell.IsInArray;
	        FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)node.method_7()[0];
	        object value = this.EvaluateFormula2(argument, cell);
	        // Error values propagate as they are; any other non-string result, such as a number,
	        // yields const_6.
	        if (value is ErrorValues2.ErrorValue)
	        {
	            return value;
	        }
	        if (!(value is string))
	        {
	            return ErrorValues2.ErrorValue.const_6;
	        }
	        // Surrounding whitespace is trimmed, so " A1 " resolves the same as "A1".
	        string text = ((string)value).Trim();
	        // In R1C1 mode the text must contain an R or a C, or const_6 is returned. Accepted
	        // text is rewritten to A1 form relative to cell.Row and cell.Column, so relative
	        // offsets depend on the calling cell, and cell must be non-null here.
	        if (!isA1Style)
	        {
	            if (text.IndexOf('R') == -1 && text.IndexOf('C') == -1)
	            {
	                return ErrorValues2.ErrorValue.const_6;
	            }
	            text = FormulaHost.FormulaConverter.ConvertR1C1(text, cell.Row, cell.Column);
	        }
	        // Text containing the FeatureFlags string 353128 is treated as sheet-qualified and
	        // split on '!'. Only a non-empty first part with exactly two parts goes on;
	        // "Sheet1!A1!B2" has three parts and gives const_6.
	        if (text.IndexOf(Resources2.FeatureFlags.IUuZohKNx(353128)) != -1)
	        {
	            string[] parts = text.Split(new char[]
	            {
	                '!'
	            });
	            if (parts[0] != null && !(parts[0] == ""))
	            {
	                if (parts.Length == 2)
	                {
	                    string sheetName = parts[0];
	                    // A quoted sheet name loses its first and last characters, so "'My Sheet'"
	                    // becomes "My Sheet" before IndexOfSheet looks it up.
	                    if (sheetName[0] == '\'')
	                    {
	                        sheetName = sheetName.Substring(1, sheetName.Length - 2);
	                    }
	                    int sheetIndex = this.tXQulkerJN.Worksheets.IndexOfSheet(sheetName);
	                    // A sheet name that IndexOfSheet cannot find gives const_6.
	                    if (sheetIndex == -1)
	                    {
	                        return ErrorValues2.ErrorValue.const_6;
	                    }
	                    Worksheet worksheet = this.tXQulkerJN.Worksheets[sheetIndex];
	                    // The reference part is upper-cased so the parsing and name lookups below
	                    // see one case.
	                    parts[1] = parts[1].ToUpper();
	                    // For an area, both ends split on ':' are parsed by ParseReferenceEnd. It
	                    // also reports whether each end is a whole row or a whole column.
	                    if (parts[1].IndexOf(Resources2.FeatureFlags.IUuZohKNx(353134)) != -1)
	                    {
	                        string[] areaParts = parts[1].Split(new char[]
	                        {
	                            ':'
	                        });
	                        bool firstFlagA = false;
	                        bool firstFlagB = false;
	                        bool firstIsWholeRow = false;
	                        bool firstIsWholeColumn = false;
	                        bool lastFlagA = false;
	                        bool lastFlagB = false;
	                        bool lastIsWholeRow = false;
	                        bool lastIsWholeColumn = false;
	                        int firstRow;
	                        int firstColumn;
	                        bool firstParsed = FormulaCompilation.FormulaSerializer.ParseReferenceEnd(areaParts[0], out firstRow, out firstColumn, true, ref firstFlagA, ref firstFlagB, ref firstIsWholeRow, ref firstIsWholeColumn);
	                        int lastRow;
	                        int lastColumn;
	                        bool lastParsed = FormulaCompilation.FormulaSerializer.ParseReferenceEnd(areaParts[1], out lastRow, out lastColumn, true, ref lastFlagA, ref lastFlagB, ref lastIsWholeRow, ref lastIsWholeColumn);
	                        if (firstParsed)
	                        {
	                            if (lastParsed)
	                            {
	                                // Both ends must agree on whole-row and whole-column; a
	                                // mismatch, or an end that fails to parse, gives const_6.
	                                // Whole-row ends are widened from column 0 to
	                                // GetMaxColumnIndex(0), and whole-column ends from row 0 to
	                                // GetMaxRowIndex(0).
	                                if (firstIsWholeRow == lastIsWholeRow && firstIsWholeColumn == lastIsWholeColumn)
	                                {
	                                    if (firstIsWholeRow)
	                                    {
	                                        firstColumn = 0;
	                                    }
	                                    if (lastIsWholeRow)
	                                    {
	                                        lastColumn = worksheet.Cells.GetMaxColumnIndex(0);
	                                    }
	                                    if (firstIsWholeColumn)
	                                    {
	                                        firstRow = 0;
	                                    }
	                                    if (lastIsWholeColumn)
	                                    {
	                                        lastRow = worksheet.Cells.GetMaxRowIndex(0);
	                                    }
	                                    return this.Evaluate(node, worksheet, cell, firstRow, lastRow, firstColumn, lastColumn, true);
	                                }
	                            }
	                        }
	                        return ErrorValues2.ErrorValue.const_6;
	                    }
	                    // For a single cell, when CellNameValidator.Yy9PYmQ49 accepts parts[1],
	                    // the FeatureFlags string 353140 is removed and the rest becomes
	                    // zero-based row and column indexes.
	                    if (CellNameValidation.CellNameValidator.Yy9PYmQ49(parts[1]))
	                    {
	                        int row = 0;
	                        int column = 0;
	                        CellsHelper.CellNameToIndex(parts[1].Replace(Resources2.FeatureFlags.IUuZohKNx(353140), ""), out row, out column);
	                        // The parent's text picks a shortcut. Two names give a one-cell
	                        // RangeReference on the target sheet's Index, and one gives the
	                        // 1-based row (zero-based row 4 gives 5.0). One gives the 1-based
	                        // column, and two more give 1.0. Any other parent reads the cell
	                        // through ResolveCellValue.
	                        if (node.GetParent() != null)
	                        {
	                            string functionName = node.GetParent().GetText();
	                            if (functionName != null)
	                            {
	                                if (functionName == Resources2.FeatureFlags.IUuZohKNx(353146) || functionName == Resources2.FeatureFlags.IUuZohKNx(353152))
	                                {
	                                    return new ReferenceModels.RangeReference
	                                    {
	                                        sWWc4RHLu = new CellArea { StartRow = row, EndRow = row, StartColumn = column, EndColumn = column },
	                                        cnsZcMBPg = worksheet.Index
	                                    };
	                                }
	                                if (functionName == Resources2.FeatureFlags.IUuZohKNx(353168))
	                                {
	                                    return (object)(row + 1d);
	                                }
	                                if (functionName == Resources2.FeatureFlags.IUuZohKNx(353178))
	                                {
	                                    return (object)(column + 1d);
	                                }
	                                if (functionName == Resources2.FeatureFlags.IUuZohKNx(353194))
	                                {
	                                    return (object)1d;
	                                }
	                                if (functionName == Resources2.FeatureFlags.IUuZohKNx(353206))
	                                {
	                                    return (object)1d;
	                                }
	                            }
	                        }
	                        return this.ResolveCellValue(null, worksheet, cell, row, column);
	                    }
	                    else
	                    {
	                        // Otherwise parts[1] is looked up as a defined name scoped to
	                        // sheetIndex. Element 1 of the returned array is the name's index, and
	                        // -1 means no match. Only names for which IsReference is true are
	                        // resolved; any other name falls through to const_6.
	                        int[] nameInfo = this.tXQulkerJN.Worksheets.Names.f60nenXeL(sheetIndex, parts[1], false, false);
	                        int nameIndex = nameInfo[1];
	                        if (nameIndex != -1)
	                        {
	                            Name name = this.tXQulkerJN.Worksheets.Names[nameIndex];
	                            if (name.IsReference())
	                            {
	                                int externIndex = 0;
	                                int firstRow = 0;
	                                int lastRow = 0;
	                                int firstColumn = 0;
	                                int lastColumn = 0;
	                                // GetArea packs the extern-sheet index and the bounds into one
	                                // array: index, first row, first column, last row, last
	                                // column. The extern-sheet entry then supplies the book index
	                                // and the sheet the name points to.
	                                int[] area = name.GetArea(0, 0, false);
	                                externIndex = area[0];
	                                firstRow = area[1];
	                                firstColumn = area[2];
	                                lastRow = area[3];
	                                lastColumn = area[4];
	                                int bookIndex = this.tXQulkerJN.Worksheets.GetExternSheets().GetEntrySheet(externIndex);
	                                int targetSheetIndex = this.tXQulkerJN.Worksheets.GetExternSheets().GetEntryFirst(externIndex);
	                                // The parent's text can ask for a RangeReference over the area
	                                // on targetSheetIndex, its 1-based first row or column, or its
	                                // inclusive height or width. Rows 2 to 5 give 5 - 2 + 1 = 4.0.
	                                if (node.GetParent() != null)
	                                {
	                                    string functionName = node.GetParent().GetText();
	                                    if (functionName != null)
	                                    {
	                                        if (functionName == Resources2.FeatureFlags.IUuZohKNx(353224))
	                                        {
	                                            return new ReferenceModels.RangeReference
	                                            {
	                                                sWWc4RHLu = new CellArea { StartRow = firstRow, EndRow = lastRow, StartColumn = firstColumn, EndColumn = lastColumn },
	                                                cnsZcMBPg = targetSheetIndex
	                                            };
	                                        }
	                                        if (functionName == Resources2.FeatureFlags.IUuZohKNx(353230))
	                                        {
	                                            return (object)(firstRow + 1d);
	                                        }
	                                        if (functionName == Resources2.FeatureFlags.IUuZohKNx(353240))
	                                        {
	                                            return (object)(firstColumn + 1d);
	                                        }
	                                        if (functionName == Resources2.FeatureFlags.IUuZohKNx(353256))
	                                        {
	                                            return (object)((double)lastRow - (double)firstRow + 1d);
	                                        }
	                                        if (functionName == Resources2.FeatureFlags.IUuZohKNx(353268))
	                                        {
	                                            return (object)((double)lastColumn - (double)firstColumn + 1d);
	                                        }
	                                    }
	                                }
	                                // A one-cell area reads a single value, and a larger one is
	                                // evaluated as an area. A book index equal to
	                                // GetSelfLinkIndex() is read from this workbook's own sheets.
	                                // Any other index is handed to NameRemapping.RangeEvaluator
	                                // together with the book index.
	                                if (firstRow == lastRow && firstColumn == lastColumn)
	                                {
	                                    if (bookIndex == this.tXQulkerJN.Worksheets.GetSelfLinkIndex())
	                                    {
	                                        return this.ResolveCellValue(node, this.tXQulkerJN.Worksheets[targetSheetIndex], cell, firstRow, firstColumn);
	                                    }
	                                    return NameRemapping.RangeEvaluator.Fi973KKdM(this.tXQulkerJN.Worksheets, bookIndex, targetSheetIndex, firstRow, firstColumn);
	                                }
	                                else
	                                {
	                                    if (bookIndex == this.tXQulkerJN.Worksheets.GetSelfLinkIndex())
	                                    {
	                                        return this.EvaluateCore(node, this.tXQulkerJN.Worksheets[targetSheetIndex], cell, firstRow, lastRow, firstColumn, lastColumn, inArray, true);
	                                    }
	                                    return NameRemapping.RangeEvaluator.eia(node, bookIndex, this.tXQulkerJN.Worksheets, targetSheetIndex, firstRow, firstColumn, lastRow, lastColumn, this.ResultCache, null);
								}
							}
						}
					}
	                    return ErrorValues2.ErrorValue.const_6;
	                }
	                return ErrorValues2.ErrorValue.const_6;
				}
	            return ErrorValues2.ErrorValue.const_6;
	        }
	        // Unqualified text accepted as a cell name is resolved on the calling cell's
	        // worksheet, so cell must not be null on this path. Only three parent names are
	        // checked here: a one-cell RangeReference, the 1-based row, or the 1-based column.
	        if (CellNameValidation.CellNameValidator.Yy9PYmQ49(text))
	        {
	            int cellRow;
	            int cellColumn;
	            CellsHelper.CellNameToIndex(text.Replace(Resources2.FeatureFlags.IUuZohKNx(353286), ""), out cellRow, out cellColumn);
	            if (node.GetParent() != null)
	            {
	                string functionName = node.GetParent().GetText();
	                if (functionName != null)
	                {
	                    if (functionName == Resources2.FeatureFlags.IUuZohKNx(353292))
	                    {
	                        return new ReferenceModels.RangeReference
	                        {
	                            sWWc4RHLu = new CellArea { StartRow = cellRow, EndRow = cellRow, StartColumn = cellColumn, EndColumn = cellColumn },
	                            cnsZcMBPg = cell.GetCells().GetWorksheet().Index
	                        };
	                    }
	                    if (functionName == Resources2.FeatureFlags.IUuZohKNx(353298))
	                    {
	                        return (double)(cellRow + 1);
	                    }
	                    if (functionName == Resources2.FeatureFlags.IUuZohKNx(353308))
	                    {
	                        return (double)(cellColumn + 1);
	                    }
	                }
	            }
	            return this.ResolveCellValue(null, cell.GetCells().GetWorksheet(), cell, cellRow, cellColumn);
	        }
	        // Last, the text is tried as a range name through GetRangeByName, and a miss gives
	        // const_6. useFirstCell decides between reading only the top-left cell and evaluating
	        // the whole area.
	        Range range = this.tXQulkerJN.Worksheets.GetRangeByName(text);
	        if (range != null)
	        {
	            bool useFirstCell = false;
	            if (!inArray)
	            {
	                // With no calling cell, the range is returned as a RangeReference without
	                // being evaluated.
	                if (cell == null)
	                {
	                    return new ReferenceModels.RangeReference
	                    {
	                        sWWc4RHLu = range.GetCellArea(),
	                        cnsZcMBPg = range.Worksheet.Index
	                    };
	                }
	                // A parent with text is matched against the table below. With no parent, or a
	                // parent whose text is null, only the first cell is read.
	                if (node.GetParent() != null && node.GetParent().GetText() != null)
	                {
	                    string functionName = node.GetParent().GetText();
	                    if (functionName != null)
	                    {
	                        // The table of eleven parent names is built on first use and kept in
	                        // the static Caches.LookupCache.ELkKxsiApY, so later calls only do a
	                        // dictionary lookup. Each name maps to a kind from 0 to 10 for the
	                        // switch below.
	                        if (Caches.LookupCache.ELkKxsiApY == null)
						{
							Dictionary<string, int> functionKinds = new Dictionary<string, int>(11);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353324), 0);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353342), 1);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353360), 2);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353374), 3);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353388), 4);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353404), 5);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353410), 6);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353428), 7);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353438), 8);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353454), 9);
							functionKinds.Add(Resources2.FeatureFlags.IUuZohKNx(353466), 10);
							Caches.LookupCache.ELkKxsiApY = functionKinds;
						}
						int functionKind;
						bool matched = Caches.LookupCache.ELkKxsiApY.TryGetValue(functionName, out functionKind);
						if (matched)
	                        switch (functionKind)
	                        {
	                        // Kinds 0 to 2 leave useFirstCell false, so the whole range is
	                        // evaluated.
	                        case 0:
	                        case 1:
	                        case 2:
	                            break;
	                        // Kind 3 evaluates the whole range only when this node is the parent's
	                        // second argument, compared by reference; in any other position it
	                        // reads the first cell.
	                        case 3:
	                            useFirstCell = node.GetParent().method_7()[1] != (object)node;
	                            break;
	                        // Kinds 4 and 5 always get the range as a RangeReference.
	                        case 4:
	                        case 5:
	                            return new ReferenceModels.RangeReference
	                            {
	                                sWWc4RHLu = range.GetCellArea(),
	                                cnsZcMBPg = range.Worksheet.Index
	                            };
	                        // Kind 6 gets a RangeReference when this node is the parent's first
	                        // argument, and the first cell's value otherwise.
	                        case 6:
	                            if (node.GetParent().method_7()[0] == (object)node)
	                            {
	                                return new ReferenceModels.RangeReference
	                                {
	                                    sWWc4RHLu = range.GetCellArea(),
	                                    cnsZcMBPg = range.Worksheet.Index
	                                };
	                            }
	                            useFirstCell = true;
	                            break;
	                        // Kinds 7 to 10 return the 1-based first row, the 1-based first
	                        // column, the row count or the column count. A range starting at
	                        // zero-based row 4 gives 5.0 for kind 7.
	                        case 7:
	                            return (double)(range.FirstRow + 1);
	                        case 8:
	                            return (double)(range.FirstColumn + 1);
	                        case 9:
	                            return (double)range.RowCount;
	                        case 10:
	                            return (double)range.ColumnCount;
	                        default:
	                            matched = false;
	                            break;
	                        }
	                        // For parent names outside the table,
	                        // References.CircularityChecker.RjTNJ67H4 decides.
	                        if (!matched)
	                        {
	                            useFirstCell = References.CircularityChecker.RjTNJ67H4(node, true);
	                        }
	                    }
	                    else
	                    {
	                        useFirstCell = References.CircularityChecker.RjTNJ67H4(node, true);
	                    }
	                }
	                else
	                {
	                    useFirstCell = true;
	                }
	            }
	            if (useFirstCell)
	            {
	                // range[0, 0] is the top-left cell. Its own sheet, row and column are passed,
	                // so the value is read from the range's sheet, not the calling cell's.
	                Cell firstCell = range[0, 0];
	                return this.ResolveCellValue(null, firstCell.GetCells().GetWorksheet(), cell, firstCell.Row, firstCell.Column);
	            }
	            // The bounds are inclusive: FirstRow 4 with RowCount 3 covers rows 4 to 6, and
	            // columns work the same way.
	            return this.EvaluateFallback(node, range.Worksheet, cell, range.FirstRow, range.FirstRow + range.RowCount - 1, range.FirstColumn, range.FirstColumn + range.ColumnCount - 1);
	        }
	        return ErrorValues2.ErrorValue.const_6;
		}

		/// <summary>
		/// Evaluates the first argument and passes it, with the Date1904 setting, to
		/// Conversions.ValueConverter.jJCyEr2BQ. Whatever that call returns, error or not, is
		/// returned as is.
		/// </summary>
		private object EvaluateAsDate(FormulaTokens3.FormulaNode node, Cell cell)
		{
			FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)node.method_7()[0];
			object value = this.EvaluateFormula2(argument, cell);
			return Conversions.ValueConverter.jJCyEr2BQ(value, this.tXQulkerJN.Settings.Date1904);
		}

		/// <summary>
		/// Reads four required and up to two optional arguments and converts each through
		/// UakMmRXli. It stops at the first value that is not a double and returns it, so later
		/// arguments are never evaluated and an early error hides later ones. The checked values go
		/// to StatisticsFunctions.SU4NJbP5al in argument order.
		/// </summary>
		private object EvaluatePaymentForPeriod(FormulaTokens3.FormulaNode node, Cell cell)
		{
			int count = node.method_7().Count;
	        object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
	        value = Conversions.ValueConverter.UakMmRXli(value, this.tXQulkerJN.Settings.Date1904);
	        if (!(value is double))
	        {
	            return value;
	        }
	        double rate = (double)value;
	        value = Conversions.ValueConverter.UakMmRXli(this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[1], cell), this.tXQulkerJN.Settings.Date1904);
	        if (!(value is double))
	        {
	            return value;
	        }
	        double period = (double)value;
	        value = Conversions.ValueConverter.UakMmRXli(this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[2], cell), this.tXQulkerJN.Settings.Date1904);
	        if (!(value is double))
	        {
	            return value;
	        }
	        double periodCount = (double)value;
	        // The period must lie from 1 to periodCount inclusive, or const_5 is returned; period
	        // 0, or 13 with periodCount 12, both fail. The negated comparison also rejects a NaN
	        // period or periodCount, because every comparison with NaN is false.
	        if (period < 1.0 || !(period <= periodCount))
	        {
	            return ErrorValues2.ErrorValue.const_5;
	        }
	        value = Conversions.ValueConverter.UakMmRXli(this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[3], cell), this.tXQulkerJN.Settings.Date1904);
	        if (!(value is double))
	        {
	            return value;
	        }
			double presentValue = (double)value;
	        // With four arguments both optional values stay 0.0. With five, only paymentType stays
	        // 0.0.
	        double futureValue = 0.0;
	        double paymentType = 0.0;
	        if (count > 4)
	        {
	            value = Conversions.ValueConverter.UakMmRXli(this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[4], cell), this.tXQulkerJN.Settings.Date1904);
	            if (!(value is double))
	            {
	                return value;
	            }
	            futureValue = (double)value;
	            if (count > 5)
	            {
	                value = Conversions.ValueConverter.UakMmRXli(this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[5], cell), this.tXQulkerJN.Settings.Date1904);
	                if (!(value is double))
	                {
	                    return value;
	                }
	                paymentType = (double)value;
	            }
	        }
	        // Only a negative paymentType is rejected; zero and anything above it, fractions
	        // included, is passed on.
	        if (paymentType < 0.0)
	        {
	            return ErrorValues2.ErrorValue.const_5;
	        }
	        return FormulaStatistics.StatisticsFunctions.SU4NJbP5al(rate, period, periodCount, presentValue, futureValue, paymentType);
		}

		/// <summary>
		/// Handles two shapes of first argument. An array is read as rows: the first item is the
		/// initial value and the rest are later amounts. These go to
		/// FinanceMath.InternalRateSolver.Solve with a guess that defaults to 0.1. A scalar never
		/// reaches the solver and only decides which error to return.
		/// </summary>
		private object EvaluateNumericArrayStatistic(FormulaTokens3.FormulaNode node, Cell cell)
		{
			FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)node.method_7()[0];
	        object value = this.EvaluateFormula2(argument, cell);
	        if (value is Array)
	        {
	            Array array = (Array)value;
	            value = array.GetValue(0);
	            // The first element must itself be an array, so a flat array gives const_5. Its
	            // first item, converted through UakMmRXli, is the initial value, and a non-double
	            // result such as an error is returned.
	            double firstValue = 0.0;
	            if (!(value is Array))
	            {
	                return ErrorValues2.ErrorValue.const_5;
	            }
	            object converted = Conversions.ValueConverter.UakMmRXli(((Array)value).GetValue(0), this.tXQulkerJN.Settings.Date1904);
	            if (!(converted is double))
	            {
	                return converted;
	            }
	            firstValue = (double)converted;
	            ArrayList values = new ArrayList();
	            // With more than one row, the data is read down the first column. Each later row's
	            // first item is kept if it is a double, or a DateTime turned into a serial with
	            // Date1904. An error item is returned at once, and nulls and other types such as
	            // strings are skipped. For {{-100},{60},{60}}, firstValue is -100 and amounts is
	            // [60, 60].
	            if (array.Length > 1)
	            {
	                for (int i = 1; i < array.Length; i++)
	                {
	                    value = array.GetValue(i);
	                    if (value is Array)
	                    {
	                        object item = ((Array)value).GetValue(0);
	                        if (item != null)
	                        {
	                            if (item is ErrorValues2.ErrorValue)
	                            {
	                                return item;
	                            }
	                            switch (Type.GetTypeCode(item.GetType()))
	                            {
	                            case TypeCode.Double:
	                                values.Add(item);
	                                break;
	                            case TypeCode.DateTime:
	                                values.Add(CellsHelper.GetDoubleFromDateTime((DateTime)item, this.tXQulkerJN.Settings.Date1904));
	                                break;
	                            }
	                        }
	                    }
	                }
	            }
	            else
	            {
	                // With a single row, the data is read across it from index 1. Every non-null
	                // item must convert to a double, or the converted result is returned, unlike
	                // the column layout, which skips such items. For {{-100, 60, 60}}, amounts is
	                // [60, 60].
	                array = (Array)array.GetValue(0);
	                for (int j = 1; j < array.Length; j++)
	                {
	                    value = array.GetValue(j);
	                    if (value != null)
	                    {
	                        value = Conversions.ValueConverter.UakMmRXli(value, this.tXQulkerJN.Settings.Date1904);
	                        if (!(value is double))
	                        {
	                            return value;
	                        }
	                        values.Add(value);
	                    }
	                }
	            }
	            // At least one amount after the initial value is required, so {{-100}} alone gives
	            // const_5.
	            if (values.Count < 1)
	            {
	                return ErrorValues2.ErrorValue.const_5;
	            }
	            // Every entry added above is a boxed double, which ToArray(typeof(double)) needs
	            // to build the double[].
	            double[] amounts = (double[])values.ToArray(typeof(double));
	            double guess = 0.1;
	            // The guess changes only for a double second argument; an error or text there is
	            // ignored and 0.1 is kept.
	            if (node.method_7().Count > 1)
	            {
	                argument = (FormulaTokens3.FormulaNode)node.method_7()[1];
	                value = this.EvaluateFormula2(argument, cell);
	                if (value is double)
	                {
	                    guess = (double)value;
	                }
	            }
	            FinanceMath.InternalRateSolver solver = new FinanceMath.InternalRateSolver();
	            return solver.Solve(firstValue, amounts, guess);
	        }
	        // For a scalar first argument, an error passes through. A double is checked against
	        // the second argument below. Any other value gives const_8.
	        if (value is ErrorValues2.ErrorValue)
	        {
	            return value;
	        }
	        if (value is double)
	        {
	            if (node.method_7().Count > 1)
	            {
	                argument = (FormulaTokens3.FormulaNode)node.method_7()[1];
	                value = this.EvaluateFormula2(argument, cell);
	                if (value is double)
	                {
	                    // double.Epsilon is the smallest positive double, so this holds when the
	                    // second argument is about -1 or less. For example, -1 gives 0, which is
	                    // at most double.Epsilon, so const_8; -0.5 gives 0.5, so const_5.
	                    if ((double)value + 1.0 <= 4.94065645841247E-324)
	                    {
	                        return ErrorValues2.ErrorValue.const_8;
	                    }
	                    return ErrorValues2.ErrorValue.const_5;
	                }
	                // A second-argument error is returned, a non-double gives const_8, and a
	                // missing second argument gives const_5.
	                if (value is ErrorValues2.ErrorValue)
	                {
	                    return value;
	                }
	                return ErrorValues2.ErrorValue.const_8;
	            }
	            return ErrorValues2.ErrorValue.const_5;
	        }
	        return ErrorValues2.ErrorValue.const_8;
		}

		/// <summary>
		/// Maps the first argument to booleans. An error value becomes true when it is const_0,
		/// const_2 to const_6 or const_8, and false otherwise; any non-error value becomes false. A
		/// scalar gives one boxed bool, and an array gives a jagged object[][] with one row per
		/// outer element.
		/// </summary>
		private object ConvertToBooleanMatrix(FormulaTokens3.FormulaNode node, Cell cell)
		{
            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)node.method_7()[0];
	        object value = this.EvaluateFormula2(argument, cell);
	        if (value is ErrorValues2.ErrorValue)
	        {
	            // A scalar error value becomes a single true or false. const_1 and const_7 give
	            // false, as they do in array elements below.
	            switch ((ErrorValues2.ErrorValue)value)
	            {
	            case ErrorValues2.ErrorValue.const_0:
	            case ErrorValues2.ErrorValue.const_2:
	            case ErrorValues2.ErrorValue.const_3:
	            case ErrorValues2.ErrorValue.const_4:
	            case ErrorValues2.ErrorValue.const_5:
	            case ErrorValues2.ErrorValue.const_6:
	            case ErrorValues2.ErrorValue.const_8:
	                return true;
	            default:
	                return false;
	            }
	        }
	        if (!(value is Array))
	        {
	            return false;
	        }
	        Array array = (Array)value;
	        value = array.GetValue(0);
	        object[][] result = new object[array.Length][];
	        // For two-dimensional input, every result row takes the length of the first row, and a
	        // null row is filled entirely with false.
	        if (value is Array)
	        {
	            int length = ((Array)value).Length;
	            for (int i = 0; i < array.Length; i++)
	            {
	                result[i] = new object[length];
	                value = array.GetValue(i);
	                if (value == null)
	                {
	                    for (int j = 0; j < length; j++)
	                    {
	                        result[i][j] = false;
	                    }
	                }
	                else
	                {
	                    Array row = (Array)value;
	                    for (int k = 0; k < row.Length; k++)
	                    {
	                        object item = row.GetValue(k);
	                        if (item is ErrorValues2.ErrorValue)
	                        {
	                            switch ((ErrorValues2.ErrorValue)item)
	                            {
	                            case ErrorValues2.ErrorValue.const_0:
	                            case ErrorValues2.ErrorValue.const_2:
	                            case ErrorValues2.ErrorValue.const_3:
	                            case ErrorValues2.ErrorValue.const_4:
	                            case ErrorValues2.ErrorValue.const_5:
	                            case ErrorValues2.ErrorValue.const_6:
	                            // In array elements const_7 is left out and becomes false, as in
	                            // the scalar case above.
	                            case ErrorValues2.ErrorValue.const_8:
	                                result[i][k] = true;
	                                break;
	                            default:
	                                result[i][k] = false;
	                                break;
	                            }
	                        }
	                        else
	                        {
	                            result[i][k] = false;
	                        }
	                    }
	                }
	            }
	        }
	        else
	        {
	            // One-dimensional input becomes a single column: element l goes to result[l][0],
	            // so {const_5, 5.0} gives {{true}, {false}}.
	            for (int l = 0; l < array.Length; l++)
	            {
	                result[l] = new object[1];
	                value = array.GetValue(l);
	                if (value is ErrorValues2.ErrorValue)
	                {
	                    switch ((ErrorValues2.ErrorValue)value)
	                    {
	                    case ErrorValues2.ErrorValue.const_0:
	                    case ErrorValues2.ErrorValue.const_2:
	                    case ErrorValues2.ErrorValue.const_3:
	                    case ErrorValues2.ErrorValue.const_4:
	                    case ErrorValues2.ErrorValue.const_5:
	                    case ErrorValues2.ErrorValue.const_6:
	                    case ErrorValues2.ErrorValue.const_8:
	                        result[l][0] = true;
	                        break;
	                    default:
	                        result[l][0] = false;
	                        break;
	                    }
	                }
	                else
	                {
	                    result[l][0] = false;
	                }
	            }
	        }
	        return result;
		}

		/// <summary>
		/// Returns the first argument unless it is an error in the set const_0, const_2 to const_6
		/// and const_8; then the second argument is evaluated and returned, whatever it is. The
		/// second argument is evaluated only in that case. Other errors such as const_1 and
		/// const_7, and all non-error values, arrays included, come back unchanged, with no
		/// element-by-element substitution.
		/// </summary>
		private object EvaluateIfErrorAlternative(FormulaTokens3.FormulaNode node, Cell cell)
		{
            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)node.method_7()[0];
	        object value = this.EvaluateFormula2(argument, cell);
	        if (value is ErrorValues2.ErrorValue)
	        {
	            switch ((ErrorValues2.ErrorValue)value)
	            {
	            case ErrorValues2.ErrorValue.const_0:
	            case ErrorValues2.ErrorValue.const_2:
	            case ErrorValues2.ErrorValue.const_3:
	            case ErrorValues2.ErrorValue.const_4:
	            case ErrorValues2.ErrorValue.const_5:
	            case ErrorValues2.ErrorValue.const_6:
	            case ErrorValues2.ErrorValue.const_8:
	                argument = (FormulaTokens3.FormulaNode)node.method_7()[1];
	                return this.EvaluateFormula2(argument, cell);
	            default:
	                return value;
	            }
	        }
	        return value;
		}
	}
}
