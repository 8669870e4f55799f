using System;
using System.Collections;
using System.Collections.Generic;

namespace LegacyFormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Resolves an indirect reference: evaluates the first child to text and turns it into a
        /// value, a range reference or a position number. Any non-text result, unknown sheet,
        /// unparsable bound or unknown name yields the Ref error.
        /// </summary>
        private object ResolveReference(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell, bool a1Style)
        {
            bool inArray = cell != null && cell.IsInArray;
            // The argument is evaluated first so an error it produces is passed through unchanged
            // rather than replaced by Ref.
            object value = EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            if (value is ErrorValues2.ErrorValue)
            {
                return value;
            }
            if (!(value is string))
            {
                return ErrorValues2.ErrorValue.Ref;
            }
            string text = ((string)value).Trim();
            // In R1C1 mode the text must contain an R or a C before conversion. The conversion is
            // relative to the calling cell, so cell must not be null on this path.
            if (!a1Style)
            {
                if (text.IndexOf('R') == -1 && text.IndexOf('C') == -1)
                {
                    return ErrorValues2.ErrorValue.Ref;
                }
                // From here on the text is always in A1 form, so the sheet, range and name
                // branches below handle both styles the same way.
                text = FormulaHost.FormulaConverter.ConvertR1C1ToA1(text, cell.Row, cell.Column);
            }
            if (text.IndexOf(Resources2.FeatureFlags.GetString(337344)) != -1)
            {
                // Splitting on '!' gives exactly two parts for a plain sheet-qualified reference.
                // Any other count, or an empty sheet part, falls through to the Ref error at the
                // end of this block.
                string[] parts = text.Split(new char[]
                {
                    '!'
                });
                if (parts[0] != null && parts[0] != "")
                {
                    if (parts.Length == 2)
                    {
                        string sheetName = parts[0];
                        // A quoted sheet name loses its first and last character. For 'My Sheet'
                        // this gives My Sheet. A name that opens with a quote is assumed to close
                        // with one.
                        if (sheetName[0] == '\'')
                        {
                            sheetName = sheetName.Substring(1, sheetName.Length - 2);
                        }
                        int sheetIndex = this.Workbook.Worksheets.IndexOfSheet(sheetName);
                        if (sheetIndex == -1)
                        {
                            return ErrorValues2.ErrorValue.Ref;
                        }
                        Aspose.Cells.Worksheet worksheet = this.Workbook.Worksheets[sheetIndex];
                        // The reference part is upper-cased so that column letters and names
                        // compare case-insensitively in the parsing below.
                        parts[1] = parts[1].ToUpper();
                        if (parts[1].IndexOf(Resources2.FeatureFlags.GetString(337350)) != -1)
                        {
                            string[] bounds = parts[1].Split(new char[]
                            {
                                ':'
                            });
                            bool startRowAbsolute = false;
                            bool startColumnAbsolute = false;
                            bool startNoColumn = false;
                            bool startNoRow = false;
                            bool endRowAbsolute = false;
                            bool endColumnAbsolute = false;
                            bool endNoColumn = false;
                            bool endNoRow = false;
                            bool startParsed = CellReferenceParsing.CellReferenceHelper.TryParseCellReference(bounds[0], out int startRow, out int startColumn, true, ref startRowAbsolute, ref startColumnAbsolute, ref startNoColumn, ref startNoRow);
                            bool endParsed = CellReferenceParsing.CellReferenceHelper.TryParseCellReference(bounds[1], out int endRow, out int endColumn, true, ref endRowAbsolute, ref endColumnAbsolute, ref endNoColumn, ref endNoRow);
                            if (startParsed)
                            {
                                if (endParsed)
                                {
                                    // Both ends must agree on whether they omit the column or the
                                    // row. A whole-column bound mixed with a cell bound is
                                    // rejected with Ref.
                                    if (startNoColumn == endNoColumn && startNoRow == endNoRow)
                                    {
                                        // An omitted column or row on the end bound is stretched
                                        // to the last column (255) or last row (65535) of the
                                        // grid. The row is then clamped to the sheet's last used
                                        // row, so a whole-column range covers only populated rows.
                                        if (endNoColumn)
                                        {
                                            endColumn = 255;
                                        }
                                        if (endNoRow)
                                        {
                                            endRow = 65535;
                                        }
                                        if (endRow > worksheet.Cells.GetMaxRow(0))
                                        {
                                            endRow = worksheet.Cells.GetMaxRow(0);
                                        }
                                        // For the parent functions listed here the range is
                                        // returned as an area reference instead of its values, so
                                        // the enclosing function can work on the area itself.
                                        if (node.GetParent() != null)
                                        {
                                            string functionName;
                                            if ((functionName = node.GetParent().GetName()) != null)
                                            {
                                                if (functionName == Resources2.FeatureFlags.GetString(337356) || functionName == Resources2.FeatureFlags.GetString(337370) || functionName == Resources2.FeatureFlags.GetString(337388) || functionName == Resources2.FeatureFlags.GetString(337404))
                                                {
                                                    return new ReferenceModels.RangeReference
                                                    {
                                                        Area = new Aspose.Cells.CellArea
                                                        {
                                                            StartRow = startRow,
                                                            EndRow = endRow,
                                                            StartColumn = startColumn,
                                                            EndColumn = endColumn
                                                        },
                                                        SheetIndex = worksheet.Index
                                                    };
                                                }
                                            }
                                        }
                                        // Bounds are narrowed to ushort rows and byte columns. The
                                        // 65535 and 255 caps above keep them inside those ranges.
                                        return this.ReadRangeValues(node, worksheet, cell, (ushort)startRow, (ushort)endRow, (byte)startColumn, (byte)endColumn, true);
                                    }
                                }
                            }
                            return ErrorValues2.ErrorValue.Ref;
                        }
                        if (CellNameChecking.CellNameChecker.IsCellName(parts[1]))
                        {
                            int row;
                            int column;
                            // The characters named by the resource string are stripped before
                            // conversion, so marked and unmarked forms of the same cell give the
                            // same indices.
                            Aspose.Cells.CellsHelper.CellNameToIndex(parts[1].Replace(Resources2.FeatureFlags.GetString(337410), ""), out row, out column);
                            if (node.GetParent() != null)
                            {
                                string functionName;
                                if ((functionName = node.GetParent().GetName()) != null)
                                {
                                    if (functionName == Resources2.FeatureFlags.GetString(337416) || functionName == Resources2.FeatureFlags.GetString(337422))
                                    {
                                        return new ReferenceModels.RangeReference
                                        {
                                            Area = new Aspose.Cells.CellArea
                                            {
                                                StartRow = row,
                                                EndRow = row,
                                                StartColumn = column,
                                                EndColumn = column
                                            },
                                            SheetIndex = worksheet.Index
                                        };
                                    }
                                    if (functionName == Resources2.FeatureFlags.GetString(337438))
                                    {
                                        // Row and column indices are zero-based, so the position
                                        // functions add one. Index 0 reports as 1.
                                        return (double)row + 1.0;
                                    }
                                    if (functionName == Resources2.FeatureFlags.GetString(337448))
                                    {
                                        return (double)column + 1.0;
                                    }
                                    if (functionName == Resources2.FeatureFlags.GetString(337464) || functionName == Resources2.FeatureFlags.GetString(337476))
                                    {
                                        // For the functions listed here a single cell always
                                        // answers 1.0, whatever the cell holds.
                                        return 1.0;
                                    }
                                }
                            }
                            return this.ResolveReferenceValue(null, worksheet, cell, row, column);
                        }
                        // The name is looked up scoped to the resolved sheet. Element 1 of the
                        // result is the name's index, and -1 means not found, which leads to Ref.
                        int[] nameIndexes = this.Workbook.Worksheets.Names.FindName(sheetIndex, parts[1], false, false);
                        int nameIndex = nameIndexes[1];
                        if (nameIndex != -1)
                        {
                            Aspose.Cells.Name name = this.Workbook.Worksheets.Names[nameIndex];
                            if (name.IsReference())
                            {
                                // The area array holds the external-sheet index followed by the
                                // first row, first column, last row and last column. The external
                                // index is mapped to a book and a sheet, because the name may
                                // point into another workbook.
                                int[] area = name.GetReferenceArea(0, 0, false);
                                int externalIndex = area[0];
                                int firstRow = area[1];
                                int firstColumn = area[2];
                                int lastRow = area[3];
                                int lastColumn = area[4];
                                int bookIndex = this.Workbook.Worksheets.GetExternalSheets().GetBookIndex(externalIndex);
                                int targetSheetIndex = this.Workbook.Worksheets.GetExternalSheets().GetSheetIndex(externalIndex);
                                if (node.GetParent() != null)
                                {
                                    string functionName;
                                    if ((functionName = node.GetParent().GetName()) != null)
                                    {
                                        if (functionName == Resources2.FeatureFlags.GetString(337494))
                                        {
                                            return new ReferenceModels.RangeReference
                                            {
                                                Area = new Aspose.Cells.CellArea
                                                {
                                                    StartRow = firstRow,
                                                    EndRow = lastRow,
                                                    StartColumn = firstColumn,
                                                    EndColumn = lastColumn
                                                },
                                                SheetIndex = targetSheetIndex
                                            };
                                        }
                                        if (functionName == Resources2.FeatureFlags.GetString(337500))
                                        {
                                            return (double)firstRow + 1.0;
                                        }
                                        if (functionName == Resources2.FeatureFlags.GetString(337510))
                                        {
                                            return (double)firstColumn + 1.0;
                                        }
                                        // The count functions return an inclusive span. Rows 2 to
                                        // 4 give 4 - 2 + 1 = 3.
                                        if (functionName == Resources2.FeatureFlags.GetString(337526))
                                        {
                                            return (double)lastRow - (double)firstRow + 1.0;
                                        }
                                        if (functionName == Resources2.FeatureFlags.GetString(337538))
                                        {
                                            return (double)lastColumn - (double)firstColumn + 1.0;
                                        }
                                    }
                                }
                                // A one-cell name gives a single value. A larger area is handed to
                                // the function evaluator. Either way, when the book index differs
                                // from this workbook's own, the data is read through the external
                                // lookup instead.
                                if (firstRow == lastRow && firstColumn == lastColumn)
                                {
                                    if (bookIndex == this.Workbook.Worksheets.GetSelfBookIndex())
                                    {
                                        return this.ResolveReferenceValue(node, this.Workbook.Worksheets[targetSheetIndex], cell, firstRow, firstColumn);
                                    }
                                    return NameRemapping.RangeEvaluator.GetExternalCellValue(this.Workbook.Worksheets, bookIndex, targetSheetIndex, firstRow, firstColumn);
                                }
                                else
                                {
                                    if (bookIndex == this.Workbook.Worksheets.GetSelfBookIndex())
                                    {
                                        return this.EvaluateFunction(node, this.Workbook.Worksheets[targetSheetIndex], cell, (ushort)firstRow, (ushort)lastRow, (byte)firstColumn, (byte)lastColumn, inArray, true);
                                    }
                                    return NameRemapping.RangeEvaluator.GetExternalRangeValues(node, bookIndex, this.Workbook.Worksheets, targetSheetIndex, firstRow, firstColumn, lastRow, lastColumn, this.referenceCache, null);
                                }
                            }
                        }
                    }
                }
                return ErrorValues2.ErrorValue.Ref;
            }
            // With no sheet prefix, plain cells and ranges resolve on the calling cell's own
            // sheet, so cell must not be null here either.
            if (CellNameChecking.CellNameChecker.IsCellName(text))
            {
                int row;
                int column;
                Aspose.Cells.CellsHelper.CellNameToIndex(text.Replace(Resources2.FeatureFlags.GetString(337556), ""), out row, out column);
                if (node.GetParent() != null)
                {
                    string functionName;
                    if ((functionName = node.GetParent().GetName()) != null)
                    {
                        if (functionName == Resources2.FeatureFlags.GetString(337562))
                        {
                            return new ReferenceModels.RangeReference
                            {
                                Area = new Aspose.Cells.CellArea
                                {
                                    StartRow = row,
                                    EndRow = row,
                                    StartColumn = column,
                                    EndColumn = column
                                },
                                SheetIndex = cell.GetCells().GetWorksheet().Index
                            };
                        }
                        if (functionName == Resources2.FeatureFlags.GetString(337568))
                        {
                            return (double)row + 1.0;
                        }
                        if (functionName == Resources2.FeatureFlags.GetString(337578))
                        {
                            return (double)column + 1.0;
                        }
                    }
                }
                return this.ResolveReferenceValue(null, cell.GetCells().GetWorksheet(), cell, row, column);
            }
            if (text.IndexOf(Resources2.FeatureFlags.GetString(337594)) != -1)
            {
                string[] bounds = text.Split(new char[]
                {
                    ':'
                });
                bool startRowAbsolute = false;
                bool startColumnAbsolute = false;
                bool startNoColumn = false;
                bool startNoRow = false;
                bool endRowAbsolute = false;
                bool endColumnAbsolute = false;
                bool endNoColumn = false;
                bool endNoRow = false;
                if (CellReferenceParsing.CellReferenceHelper.TryParseCellReference(bounds[0], out int startRow, out int startColumn, true, ref startRowAbsolute, ref startColumnAbsolute, ref startNoColumn, ref startNoRow))
                {
                    if (CellReferenceParsing.CellReferenceHelper.TryParseCellReference(bounds[1], out int endRow, out int endColumn, true, ref endRowAbsolute, ref endColumnAbsolute, ref endNoColumn, ref endNoRow))
                    {
                        // The same rules apply as for the sheet-qualified range above: both bounds
                        // must agree on omitted parts, the ends are widened to the grid limits,
                        // and the rows are clamped to the last used row.
                        if (startNoColumn == endNoColumn)
                        {
                            if (startNoRow == endNoRow)
                            {
                                if (endNoColumn)
                                {
                                    endColumn = 255;
                                }
                                if (endNoRow)
                                {
                                    endRow = 65535;
                                }
                                if (endRow > cell.GetCells().GetWorksheet().Cells.GetMaxRow(0))
                                {
                                    endRow = cell.GetCells().GetWorksheet().Cells.GetMaxRow(0);
                                }
                                if (node.GetParent() != null)
                                {
                                    string functionName;
                                    if ((functionName = node.GetParent().GetName()) != null)
                                    {
                                        if (functionName == Resources2.FeatureFlags.GetString(337600) || functionName == Resources2.FeatureFlags.GetString(337614) || functionName == Resources2.FeatureFlags.GetString(337632) || functionName == Resources2.FeatureFlags.GetString(337648))
                                        {
                                            return new ReferenceModels.RangeReference
                                            {
                                                Area = new Aspose.Cells.CellArea
                                                {
                                                    StartRow = startRow,
                                                    EndRow = endRow,
                                                    StartColumn = startColumn,
                                                    EndColumn = endColumn
                                                },
                                                SheetIndex = cell.GetCells().GetWorksheet().Index
                                            };
                                        }
                                        // The functions listed here receive the raw cell grid, not
                                        // the range values that other callers get.
                                        if (functionName == Resources2.FeatureFlags.GetString(337654) || functionName == Resources2.FeatureFlags.GetString(337668))
                                        {
                                            return this.ReadCellGrid(node, cell.GetCells().GetWorksheet(), cell, (ushort)startRow, (ushort)endRow, (byte)startColumn, (byte)endColumn);
                                        }
                                    }
                                }
                                return this.ReadRangeValues(node, cell.GetCells().GetWorksheet(), cell, (ushort)startRow, (ushort)endRow, (byte)startColumn, (byte)endColumn, true);
                            }
                        }
                    }
                }
                return ErrorValues2.ErrorValue.Ref;
            }
            // As a last resort the text is tried as a workbook-level named range. If it matches
            // nothing, the result is Ref.
            Aspose.Cells.Range namedRange = this.Workbook.Worksheets.GetRangeByName(text);
            if (namedRange != null)
            {
                bool singleValue = false;
                // Inside an array formula, singleValue stays false, so the whole named range is
                // always returned as a grid.
                if (!inArray)
                {
                    if (node.GetParent() != null && node.GetParent().GetName() != null)
                    {
                        string functionName = node.GetParent().GetName();
                        bool handled = false;
                        // The function-name table is built once and shared through a static cache,
                        // so later calls only do the lookup. The integer codes must match the case
                        // labels in the switch below.
                        if (Caches.LookupCache.FunctionIndexes == null)
                        {
                            Dictionary<string, int> dictionary = new Dictionary<string, int>(11);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337684), 0);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337702), 1);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337720), 2);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337734), 3);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337748), 4);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337764), 5);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337770), 6);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337788), 7);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337798), 8);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337814), 9);
                            dictionary.Add(Resources2.FeatureFlags.GetString(337826), 10);
                            Caches.LookupCache.FunctionIndexes = dictionary;
                        }
                        int functionIndex;
                        if (Caches.LookupCache.FunctionIndexes.TryGetValue(functionName, out functionIndex))
                        {
                            switch (functionIndex)
                            {
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                    handled = true;
                                    break;
                                case 4:
                                case 5:
                                    return new ReferenceModels.RangeReference
                                    {
                                        Area = namedRange.GetCellArea(),
                                        SheetIndex = namedRange.Worksheet.Index
                                    };
                                case 6:
                                    // For this function only the first argument gets the range as
                                    // a reference. Any other argument position collapses to the
                                    // top-left cell's value.
                                    if (node.GetParent().GetChildren()[0] == (object)node)
                                    {
                                        return new ReferenceModels.RangeReference
                                        {
                                            Area = namedRange.GetCellArea(),
                                            SheetIndex = namedRange.Worksheet.Index
                                        };
                                    }
                                    singleValue = true;
                                    handled = true;
                                    break;
                                case 7:
                                    return (double)(namedRange.FirstRow + 1);
                                case 8:
                                    return (double)(namedRange.FirstColumn + 1);
                                case 9:
                                    return (double)namedRange.RowCount;
                                case 10:
                                    return (double)namedRange.ColumnCount;
                            }
                        }
                        // Functions that are not in the table let the circularity checker decide
                        // whether the context needs a single value.
                        if (!handled)
                        {
                            singleValue = References.CircularityChecker.RequiresSingleValue(node, true);
                        }
                    }
                    else
                    {
                        // When there is no parent function, the named range evaluates to its
                        // top-left cell.
                        singleValue = true;
                    }
                }
                if (singleValue)
                {
                    // In single-value mode only the cell at offset (0,0) of the named range is
                    // read.
                    Aspose.Cells.Cell firstCell = namedRange[0, 0];
                    return this.ResolveReferenceValue(null, firstCell.GetCells().GetWorksheet(), cell, firstCell.Row, firstCell.Column);
                }
                // The end row and column are inclusive. A range starting at row 3 with 4 rows ends
                // at row 3 + 4 - 1 = 6.
                return this.ReadCellGrid(node, namedRange.Worksheet, cell, namedRange.FirstRow, namedRange.FirstRow + namedRange.RowCount - 1, namedRange.FirstColumn, namedRange.FirstColumn + namedRange.ColumnCount - 1);
            }
            return ErrorValues2.ErrorValue.Ref;
        }

        private object EvaluateDate(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object value = EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            // The conversion honours the workbook's 1904 date system, so the same serial number
            // maps to a different date when that setting is on.
            return Conversions.ValueConverter.ToDateValue(value, this.Workbook.Settings.Date1904);
        }

        /// <summary>
        /// Evaluates a period-payment function with arguments rate, period, period count, present
        /// value, optional future value and optional type. The first argument that fails numeric
        /// conversion is returned as-is.
        /// </summary>
        private object EvaluateFinancialFunction(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            int argumentCount = node.GetChildren().Count;
            object value = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell), this.Workbook.Settings.Date1904);
            if (!(value is double))
            {
                return value;
            }
            double rate = (double)value;
            value = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[1], cell), this.Workbook.Settings.Date1904);
            if (!(value is double))
            {
                return value;
            }
            double period = (double)value;
            value = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[2], cell), this.Workbook.Settings.Date1904);
            if (!(value is double))
            {
                return value;
            }
            double periodCount = (double)value;
            // The period must lie between 1 and the period count inclusive. A NaN count also
            // fails, because the comparison is negated.
            if (period < 1.0 || !(period <= periodCount))
            {
                return ErrorValues2.ErrorValue.Num;
            }
            value = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[3], cell), this.Workbook.Settings.Date1904);
            if (!(value is double))
            {
                return value;
            }
            double presentValue = (double)value;
            double futureValue = 0.0;
            double paymentType = 0.0;
            // The future value and the type default to 0 when they are omitted. The type can only
            // be given together with the future value.
            if (argumentCount > 4)
            {
                value = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[4], cell), this.Workbook.Settings.Date1904);
                if (!(value is double))
                {
                    return value;
                }
                futureValue = (double)value;
                if (argumentCount > 5)
                {
                    value = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[5], cell), this.Workbook.Settings.Date1904);
                    if (!(value is double))
                    {
                        return value;
                    }
                    paymentType = (double)value;
                }
            }
            // Only a negative type is rejected. Any value of zero or more is passed on to the
            // payment calculation.
            if (paymentType < 0.0)
            {
                return ErrorValues2.ErrorValue.Num;
            }
            return FormulaStatistics.StatisticsFunctions.PeriodPayment(rate, period, periodCount, presentValue, futureValue, paymentType);
        }

        /// <summary>
        /// Computes an internal rate of return from an array argument. The first cash flow is kept
        /// apart from the rest, and the optional second argument is used as the accuracy, with a
        /// default of 0.1.
        /// </summary>
        private object EvaluateInternalRate(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object value = EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            // Input comes as an array of rows. A column range has several one-item rows, while a
            // single row holds every flow in row 0. The two shapes are walked differently below.
            if (value is Array)
            {
                Array rows = (Array)value;
                object item = rows.GetValue(0);
                double firstValue = 0.0;
                if (!(item is Array))
                {
                    return ErrorValues2.ErrorValue.Num;
                }
                object firstNumber = Conversions.ValueConverter.ToNumber(((Array)item).GetValue(0), this.Workbook.Settings.Date1904);
                if (!(firstNumber is double))
                {
                    return firstNumber;
                }
                firstValue = (double)firstNumber;
                ArrayList cashFlows = new ArrayList();
                // In a column, cells that are empty or hold anything other than a number or a date
                // are skipped. An error value stops the evaluation and is returned.
                if (rows.Length > 1)
                {
                    for (int i = 1; i < rows.Length; i++)
                    {
                        item = rows.GetValue(i);
                        if (item is Array)
                        {
                            object entry = ((Array)item).GetValue(0);
                            if (entry != null)
                            {
                                if (entry is ErrorValues2.ErrorValue)
                                {
                                    return entry;
                                }
                                switch (Type.GetTypeCode(entry.GetType()))
                                {
                                    case TypeCode.Double:
                                        cashFlows.Add(entry);
                                        break;
                                    case TypeCode.DateTime:
                                        // Dates become serial numbers under the workbook's date
                                        // system before being used as cash flows.
                                        cashFlows.Add(Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)entry, this.Workbook.Settings.Date1904));
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In a single row, every non-null item after the first must convert to a
                    // number. A failed conversion is returned as the result.
                    rows = (Array)rows.GetValue(0);
                    for (int j = 1; j < rows.Length; j++)
                    {
                        item = rows.GetValue(j);
                        if (item != null)
                        {
                            item = Conversions.ValueConverter.ToNumber(item, this.Workbook.Settings.Date1904);
                            if (!(item is double))
                            {
                                return item;
                            }
                            cashFlows.Add(item);
                        }
                    }
                }
                // At least one flow besides the first one is required. Otherwise the result is
                // Num.
                if (cashFlows.Count < 1)
                {
                    return ErrorValues2.ErrorValue.Num;
                }
                double[] values = (double[])cashFlows.ToArray(typeof(double));
                double accuracy = 0.1;
                if (node.GetChildren().Count > 1)
                {
                    object accuracyValue = EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[1], cell);
                    // A non-numeric accuracy argument is ignored, and the default stays in effect.
                    if (accuracyValue is double)
                    {
                        accuracy = (double)accuracyValue;
                    }
                }
                FinanceMath.InternalRateSolver solver = new FinanceMath.InternalRateSolver();
                return solver.Solve(firstValue, values, accuracy);
            }
            else if (value is ErrorValues2.ErrorValue)
            {
                return value;
            }
            else if (value is double)
            {
                // A scalar first argument has no series to solve. The result depends only on the
                // guess: Value when guess + 1 is not positive, Num otherwise, or the guess's own
                // error.
                if (node.GetChildren().Count > 1)
                {
                    object guess = EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[1], cell);
                    if (guess is double)
                    {
                        if ((double)guess + 1.0 <= double.Epsilon)
                        {
                            return ErrorValues2.ErrorValue.Value;
                        }
                        return ErrorValues2.ErrorValue.Num;
                    }
                    else if (!(guess is ErrorValues2.ErrorValue))
                    {
                        return ErrorValues2.ErrorValue.Value;
                    }
                    return guess;
                }
                return ErrorValues2.ErrorValue.Num;
            }
            else
            {
                return ErrorValues2.ErrorValue.Value;
            }
        }

        /// <summary>
        /// Returns whether the value is an error. An array result is checked element by element,
        /// and any other value gives false.
        /// </summary>
        private object EvaluateIsError(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object value = EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            if (value is ErrorValues2.ErrorValue)
            {
                return CellInformationFunctions.CellInfoFunctions.IsErrorValue((ErrorValues2.ErrorValue)value);
            }
            if (value is object[][])
            {
                return CellInformationFunctions.CellInfoFunctions.IsErrorArray((object[][])value);
            }
            return false;
        }

        /// <summary>
        /// Returns the second argument only for the seven error kinds listed here. Any other error
        /// kind, like any non-error value, is returned unchanged, and the fallback is not
        /// evaluated.
        /// </summary>
        private object EvaluateIfErrorFallback(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object value = EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            if (value is ErrorValues2.ErrorValue)
            {
                switch ((ErrorValues2.ErrorValue)value)
                {
                    case ErrorValues2.ErrorValue.DivideByZero:
                    case ErrorValues2.ErrorValue.Name:
                    case ErrorValues2.ErrorValue.NotAvailable:
                    case ErrorValues2.ErrorValue.Null:
                    case ErrorValues2.ErrorValue.Num:
                    case ErrorValues2.ErrorValue.Ref:
                    case ErrorValues2.ErrorValue.Value:
                        return EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[1], cell);
                    default:
                        return value;
                }
            }
            return value;
        }
    }
}
