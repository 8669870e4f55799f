/*
 * Computes spreadsheet math functions, builds ADDRESS reference strings, and evaluates formula
 * cells on demand, including circular references. Most function methods evaluate their argument
 * nodes through EvaluateFormula2. They then convert the result with UakMmRXli under the workbook's
 * Date1904 flag and hand back any non-double value unchanged. GetCellValue tracks each formula
 * cell with a calc state: 0 before evaluation, 1 while evaluating, 2 when done. Re-entering a
 * state-1 cell either starts iteration or yields a fallback value. With iteration on, circular
 * cells are registered through IterationTable into dependencyTable and dependencyList.
 * IterateCircularCells re-evaluates them, then clears both, and RecalcDependents calculates the
 * cells of an array-formula range in order until a requested cell is done.
 */
using System;
using System.Collections;
using Aspose.Cells;

namespace FormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Tangent of the single argument in radians. Any argument count other than one throws a
        /// formula CellsException naming the sheet and cell. A converted value that is not a
        /// double, such as an error value, is returned unchanged.
        /// </summary>
        private object CalcTan(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            FormulaTokens3.FormulaNode argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            object value = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2(argNode, cell), tXQulkerJN.Settings.Date1904);
            if (value is double) return Math.Tan((double)value);
            return value;
        }

        /// <summary>
        /// Hyperbolic tangent, with the same argument-count and pass-through rules as CalcTan.
        /// </summary>
        private object CalcTanh(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            FormulaTokens3.FormulaNode argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            object value = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2(argNode, cell), tXQulkerJN.Settings.Date1904);
            if (value is double) return Math.Tanh((double)value);
            return value;
        }

        /// <summary>
        /// Inverse hyperbolic sine computed as ln(x + sqrt(x² + 1)), which is defined for every
        /// real x; for example, x = 0 gives ln(1) = 0.
        /// </summary>
        private object CalcAsinh(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode argNode;
            object value;
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            value = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2(argNode, cell), tXQulkerJN.Settings.Date1904);
            if (value is double)
            {
                double number = (double)value;
                return Math.Log(number + Math.Sqrt(number * number + 1.0));
            }
            return value;
        }

        private object CalcAcosh(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object value;
            FormulaTokens3.FormulaNode argNode;
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            value = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2(argNode, cell), tXQulkerJN.Settings.Date1904);
            if (value is double)
            {
                double number = (double)value;
                // The inverse hyperbolic cosine is only defined for x ≥ 1, so smaller inputs
                // return Num; at x = 1 the result is ln(1 + 0) = 0.
                if (number < 1.0) return ErrorValues2.ErrorValue.Num;
                return Math.Log(number + Math.Sqrt(number * number - 1.0));
            }
            return value;
        }

        private object CalcAtanh(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object value;
            FormulaTokens3.FormulaNode argNode;
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            value = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2(argNode, cell), tXQulkerJN.Settings.Date1904);
            if (value is double)
            {
                double number = (double)value;
                // The domain is the open interval (-1, 1). At either end the log argument would be
                // zero or would divide by zero, so both ends return Num.
                if (number <= -1.0 || number >= 1.0)
                {
                    return ErrorValues2.ErrorValue.Num;
                }
                else
                {
                    // For example, x = 0.5 gives ln(1.5 / 0.5) / 2 = ln(3) / 2 ≈ 0.5493.
                    return Math.Log((1.0 + number) / (1.0 - number)) / 2.0;
                }
            }
            return value;
        }

        /// <summary>
        /// Arctangent in radians of the single argument, for example 1 gives π/4 ≈ 0.7854.
        /// </summary>
        private object CalcAtan(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            FormulaTokens3.FormulaNode argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            object value = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2(argNode, cell), tXQulkerJN.Settings.Date1904);
            if (value is double)
            {
                double number = (double)value;
                return Math.Atan(number);
            }
            return value;
        }

        private object CalcAtan2(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // Exactly two arguments are required: the first is the x coordinate and the second is
            // y. They are evaluated and converted in that order, and an error in x is returned
            // before y is evaluated.
            if (node.method_7() == null || node.method_7().Count != 2)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }

            FormulaTokens3.FormulaNode argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            object x = EvaluateFormula2(argNode, cell);
            x = Conversions.ValueConverter.UakMmRXli(x, tXQulkerJN.Settings.Date1904);
            if (x is ErrorValues2.ErrorValue) return x;

            argNode = (FormulaTokens3.FormulaNode)node.method_7()[1];
            object y = EvaluateFormula2(argNode, cell);
            y = Conversions.ValueConverter.UakMmRXli(y, tXQulkerJN.Settings.Date1904);
            if (y is ErrorValues2.ErrorValue) return y;

            // When both coordinates are zero there is no defined angle, so NumZero is returned
            // instead of Math.Atan2's value.
            if ((double)y == 0 && (double)x == 0)
            {
                return ErrorValues2.ErrorValue.NumZero;
            }
            // Math.Atan2 takes y first. A first argument of 0 and a second of 1 therefore give
            // Math.Atan2(1, 0) = π/2, and results lie in (-π, π].
            return Math.Atan2((double)y, (double)x);
        }

        private object CalcSqrt(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode argNode;
            object value;
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            value = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2(argNode, cell), tXQulkerJN.Settings.Date1904);
            if (value is double)
            {
                // Negative inputs have no real square root and return Num; zero returns 0.
                if ((double)value < 0) return ErrorValues2.ErrorValue.Num;
                return Math.Sqrt((double)value);
            }
            return value;
        }

        private object CalcExp(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode argNode;
            object value;
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            value = EvaluateFormula2(argNode, cell);
            value = Conversions.ValueConverter.UakMmRXli(value, tXQulkerJN.Settings.Date1904);
            if (value is ErrorValues2.ErrorValue) return value;
            // Inputs above about 709.78 overflow a double to infinity, which is reported as Num
            // instead of being returned.
            double number = Math.Exp((double)value);
            if (double.IsInfinity(number)) return ErrorValues2.ErrorValue.Num;
            return number;
        }

        private object CalcLn(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode argNode;
            object value;
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            value = EvaluateFormula2(argNode, cell);
            value = Conversions.ValueConverter.UakMmRXli(value, tXQulkerJN.Settings.Date1904);
            if (value is ErrorValues2.ErrorValue) return value;
            double number = (double)value;
            // The logarithm is undefined at zero and below, so those inputs return Num rather than
            // Math.Log's NaN or negative infinity.
            if (number <= 0) return ErrorValues2.ErrorValue.Num;
            return Math.Log(number);
        }

        private object CalcLog10(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode argNode;
            object value;
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            value = EvaluateFormula2(argNode, cell);
            value = Conversions.ValueConverter.UakMmRXli(value, tXQulkerJN.Settings.Date1904);
            if (value is ErrorValues2.ErrorValue) return value;
            // The same domain rule applies in base 10; for example, 1000 gives 3.
            if ((double)value <= 0) return ErrorValues2.ErrorValue.Num;
            return Math.Log10((double)value);
        }

        private object CalcSign(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object value;
            FormulaTokens3.FormulaNode argNode;
            if (node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, $"非法公式{cell.GetCells().GetWorksheet().Name}!{cell.Name}");
            }
            argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            value = EvaluateFormula2(argNode, cell);
            value = Conversions.ValueConverter.UakMmRXli(value, tXQulkerJN.Settings.Date1904);
            if (value is ErrorValues2.ErrorValue)
            {
                return value;
            }
            // Returns -1, 0 or 1 as doubles. Negative zero is neither below nor above zero, so it
            // yields 0.0.
            double number = (double)value;
            if (number < 0) return -1.0;
            if (number > 0) return 1.0;
            return 0.0;
        }

        /// <summary>
        /// Only the first argument is read, and its raw evaluated value is handled by type. Null
        /// gives 0 and errors pass through. Arrays go to ArrayOperations.VMEKY5qJI, and doubles
        /// give their absolute value. A DateTime becomes a serial number under the workbook's date
        /// system first. Booleans give 1 or 0, and any other type gives Value.
        /// </summary>
        private object CalcAbs(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object value;
            FormulaTokens3.FormulaNode argNode = (FormulaTokens3.FormulaNode)node.method_7()[0];
            value = EvaluateFormula2(argNode, cell);
            if (value == null) return 0.0;
            if (value is ErrorValues2.ErrorValue) return value;
            if (value is Array)
            {
                return ArrayOperators.ArrayOperations.VMEKY5qJI(tXQulkerJN, value);
            }
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Double: return Math.Abs((double)value);
                case TypeCode.DateTime: return Math.Abs(CellsHelper.GetDoubleFromDateTime((DateTime)value, tXQulkerJN.Settings.Date1904));
                // Strings fall to the default branch, so text is not parsed as a number here.
                case TypeCode.String:
                default: return ErrorValues2.ErrorValue.Value;
                case TypeCode.Boolean: return ((bool)value) ? 1.0 : 0.0;
            }
        }

        /// <summary>
        /// Builds a reference string from 1-based row and column numbers. Optional arguments are
        /// abs_num (third), the A1/R1C1 selector (fourth) and a sheet name (fifth). A row or column
        /// below 1, an abs_num outside 1–8, or an error in any converted argument returns an error
        /// value.
        /// </summary>
        private object CalcAddress(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            int row = 0, column = 0;
            FormulaTokens3.FormulaNode rowNode;
            object rowValue;
            FormulaTokens3.FormulaNode columnNode;
            object columnValue;
            bool absoluteRow = true, absoluteColumn = true;

            rowNode = (FormulaTokens3.FormulaNode)node.method_7()[0];    // 第一个参数，行数
            rowValue = EvaluateFormula2(rowNode, cell);
            rowValue = Conversions.ValueConverter.UakMmRXli(rowValue, tXQulkerJN.Settings.Date1904);
            if (rowValue is ErrorValues2.ErrorValue) return rowValue;
            row = (int)FormulaNumberConversion.NumberConverter.dqh(rowValue);
            if (row < 1) return ErrorValues2.ErrorValue.Value;

            columnNode = (FormulaTokens3.FormulaNode)node.method_7()[1]; // 第二个参数，列数
            columnValue = EvaluateFormula2(columnNode, cell);
            columnValue = Conversions.ValueConverter.UakMmRXli(columnValue, tXQulkerJN.Settings.Date1904);
            if (columnValue is ErrorValues2.ErrorValue) return columnValue;
            column = (int)FormulaNumberConversion.NumberConverter.dqh(columnValue);
            if (column < 1) return ErrorValues2.ErrorValue.Value;

            // The indices become zero-based for CellIndexToName; the R1C1 branch adds 1 back.
            row--; column--;

            if (node.method_7().Count > 2)    // 第三个参数，abs_num
            {
                FormulaTokens3.FormulaNode absNode;
                object absValue;

                absNode = (FormulaTokens3.FormulaNode)node.method_7()[2];
                absValue = EvaluateFormula2(absNode, cell);

                // A null result whose node has method_9()[0] equal to 22 is treated as abs_num 1.
                // Any other null goes through UakMmRXli, and if it is still null, both flags stay
                // absolute.
                if (absValue == null && absNode.method_9()[0] == 22) absValue = 1.0;
                else absValue = Conversions.ValueConverter.UakMmRXli(absValue, tXQulkerJN.Settings.Date1904);

                if (absValue is ErrorValues2.ErrorValue) return absValue;

                if (absValue != null)
                {
                    // Values 5–8 repeat the flags of 1–4. 1 makes both parts absolute, 2 keeps the
                    // row absolute and the column relative, 3 is the reverse, and 4 makes both
                    // relative.
                    switch ((int)FormulaNumberConversion.NumberConverter.dqh(absValue))
                    {
                        case 1: break;

                        case 2: absoluteColumn = false; break;

                        case 3: absoluteRow = false; break;

                        case 4: absoluteRow = absoluteColumn = false; break;

                        case 5: break;

                        case 6: absoluteColumn = false; break;

                        case 7: absoluteRow = false; break;

                        case 8: absoluteRow = absoluteColumn = false; break;

                        default: return ErrorValues2.ErrorValue.Value;
                    }
                }
            }

            // The fourth argument selects A1 style when true or omitted, and R1C1 style when false.
            // An error in it is returned.
            bool a1Style = true;
            if (node.method_7().Count > 3)
            {
                FormulaTokens3.FormulaNode styleNode;
                styleNode = (FormulaTokens3.FormulaNode)node.method_7()[3];
                object styleValue = EvaluateFormula2(styleNode, cell);
                // A number counts as true when nonzero, so 0 selects R1C1 and any other number
                // selects A1.
                if (styleValue is bool) a1Style = (bool)styleValue;
                else if (styleValue != null)
                {
                    styleValue = Conversions.ValueConverter.UakMmRXli(styleValue, tXQulkerJN.Settings.Date1904);
                    if (styleValue is ErrorValues2.ErrorValue) return styleValue;
                    a1Style = FormulaNumberConversion.NumberConverter.dqh(styleValue) != 0;
                }
            }

            string sheetName = null;
            // The fifth argument, when present and not null, is converted through d1n5m9ip3. A
            // name accepted by NumericText.KYbv85kHv is wrapped in single quotes before use.
            if (node.method_7().Count > 4)
            {
                object sheetValue;
                sheetValue = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[4], cell);
                if (sheetValue != null)
                {
                    sheetValue = Conversions.ValueConverter.d1n5m9ip3(sheetValue);
                    if (sheetValue is ErrorValues2.ErrorValue) return sheetValue;
                    sheetName = (string)sheetValue;
                    if (sheetName != null && NumericTextParsing.NumericText.KYbv85kHv(sheetName)) sheetName = "'" + sheetName + "'";
                }
            }

            string address = "";
            if (a1Style)
            {
                // CellIndexToName gives a relative name such as C2 for zero-based (1, 2). An
                // absolute row inserts $ before the first digit (C$2), and an absolute column adds
                // a $ prefix, giving $C$2.
                address = CellsHelper.CellIndexToName(row, column);
                if (absoluteRow)
                {
                    int digitIndex = 0;

                    for (; digitIndex < address.Length; digitIndex++)
                        if (address[digitIndex] >= '0' && address[digitIndex] <= '9') break;

                    if (digitIndex < address.Length) address = address.Insert(digitIndex, "$");
                }
                if (absoluteColumn) address = address.Insert(0, "$");
            }
            else
            {
                // R1C1 output uses the 1-based numbers in both forms. Row 2, column 3 gives R2C3
                // when absolute and R[2]C[3] when relative.
                address = absoluteRow ? "R" + (row + 1) : "R[" + (row + 1) + "]";
                address += absoluteColumn ? "C" + (column + 1) : "C[" + (column + 1) + "]";
            }

            // A sheet name, when given, is joined with "!", as in Sheet1!$C$2.
            if (sheetName != null) address = sheetName + "!" + address;
            return address;
        }

        /// <summary>
        /// Calculates, row by row, the uncalculated formula cells in the source's array-formula
        /// range that hkkNedql1 matches with the source's formula data, stopping once target is
        /// done. Missing rows, missing cells and non-formula cells are skipped. Meeting a cell
        /// whose state is not 0 ends the scan of that row only.
        /// </summary>
        internal void RecalcDependents(Aspose.Cells.Cell source, Aspose.Cells.Cell target)
        {
            Aspose.Cells.CellArea area = source.GetArrayFormula().GetRange();
            for (int rowIndex = area.StartRow; rowIndex <= area.EndRow; rowIndex++)
            {
                Aspose.Cells.Row row = source.GetCells().Rows.pgyvkqntG(rowIndex);
                if (row == null)
                {
                    continue;
                }
                for (int columnIndex = area.StartColumn; columnIndex <= area.EndColumn; columnIndex++)
                {
                    Aspose.Cells.Cell current = row.GetCellOrNull(columnIndex);
                    if (current == null || !current.IsFormula)
                    {
                        continue;
                    }
                    if (!ArrayOperators.ArrayOperations.hkkNedql1(current.GetFormulaData(), source.GetFormulaData()))
                    {
                        continue;
                    }
                    if (current.GetCalcState() == 0)
                    {
                        // Setting state 1 before evaluation lets GetCellValue detect a reference
                        // back to this cell while it is still being evaluated.
                        current.SetCalcState(1);

                        FormulaTokens3.FormulaNode parsed = tXQulkerJN.Worksheets.GetFormulaManager().ParseCellFormula(current);
                        // With KeepStoredValues set and ShouldRecalc true, evaluation is skipped and the
                        // cell is just marked done, keeping its stored value.
                        if (KeepStoredValues && tXQulkerJN.Worksheets.GetFormulaManager().ShouldRecalc) parsed = null;

                        if (parsed != null)
                        {
                            object result = EvaluateFormula2(parsed, current);

                            // If the cell was flagged as iterating during its own evaluation,
                            // outside an iteration pass, the fresh result is discarded and the
                            // value already stored is kept. Otherwise the result is stored with
                            // state 2.
                            if (current.IsIterating() && !inIteration)
                            {
                                current.SetIterating(false);
                                current.SetCalcState(2);
                            }
                            else
                            {
                                current.SetCalculatedValue(result, 2);
                            }
                        }
                        else
                        {
                            current.SetCalcState(2);
                        }

                        // Cells after target stay at state 0 and are evaluated later on demand.
                        if (current == target)
                        {
                            return;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Re-evaluates the registered circular cells in dependencyList order for at most
        /// MaxIteration passes, each pass starting from the values stored by the previous one. The
        /// loop re-reads dependencyList.Count, so entries registered during evaluation join the
        /// same pass. A pass converges only if CriteriaHelper.cvT4rc2Qw returns true for every
        /// entry; a null or non-boolean result forces another pass. dependencyList must already
        /// exist, which IterationTable ensures.
        /// </summary>
        private void IterateCircularCells()
        {
            inIteration = true;
            int initialCount = dependencyList.Count;
            for (int iteration = 0; iteration < tXQulkerJN.Settings.MaxIteration; iteration++)
            {
                bool converged = true;
                for (int index = 0; index < dependencyList.Count; index++)
                {
                    var entry = (IterativeCalculation.IterationEntry)dependencyList[index];
                    object result = EvaluateFormula2(entry.J4FNNUPQ3, entry.vhRhAF8Q9);
                    object diff = FunctionCriteria.CriteriaHelper.cvT4rc2Qw(result, entry.RY1umYL8W, "Diff", tXQulkerJN.Settings.Date1904);

                    if (diff == null || !(diff is bool) || !((bool)diff))
                    {
                        converged = false;
                    }

                    // The entry and the cell both take the new value, so the next comparison and
                    // later reads of the cell see it.
                    entry.RY1umYL8W = result;
                    entry.vhRhAF8Q9.SetCalculatedValue(result, 2);
                }
                if (converged)
                {
                    break;
                }
            }
            for (int stateIndex = 0; stateIndex < iterationStates.Count; stateIndex++)
            {
                ((RangeValueCaching.CacheEntry)iterationStates[stateIndex]).s1fPpbdWP = false;
            }
            // Only entries added after iteration began have their iterating flag cleared here. The
            // cells registered earlier keep it, so their pending outer evaluation sees IsIterating
            // with inIteration false and keeps the iterated value stored in them.
            for (int entryIndex = initialCount; entryIndex < dependencyList.Count; entryIndex++)
            {
                ((IterativeCalculation.IterationEntry)dependencyList[entryIndex]).vhRhAF8Q9.SetIterating(false);
            }
            // Emptying both collections and resetting inIteration means a later circular reference
            // starts a fresh registration.
            dependencyTable.Clear();
            dependencyList.Clear();
            inIteration = false;
        }

        /// <summary>
        /// Returns a cell's value, evaluating its formula on demand. Non-formula cells return their
        /// stored calculation value. Any state other than 0 or 1 returns the calculated value
        /// without re-evaluation.
        /// </summary>
        internal object GetCellValue(Aspose.Cells.Cell cell)
        {
            if (!cell.IsFormula)
            {
                return cell.GetCalculationValue();
            }
            switch (cell.GetCalcState())
            {
                case 0:
                    break;

                // Re-entering a cell that is mid-evaluation. With iteration on, the cell is
                // registered once under "Sheet!A1" and its current value is used as the first
                // guess. Without iteration it is marked done and yields #REF!, or, when KeepStoredValues
                // is set, its existing value.
                case 1:
                    if (tXQulkerJN.Settings.Iteration)
                    {
                        IterativeCalculation.IterationEntry existing;
                        IterativeCalculation.IterationEntry entry;
                        FormulaTokens3.FormulaNode formulaNode;
                        string key = cell.GetCells().GetWorksheet().Name + "!" + cell.Name;
                        // A cell that is already registered means evaluation has come back around
                        // to it, which starts iteration unless a pass is already running. The
                        // entry's value is returned: the final iterated value, or the current
                        // guess when a pass is running.
                        if (IterationTable()[key] != null)
                        {
                            existing = (IterativeCalculation.IterationEntry)IterationTable()[key];
                            if (!inIteration) IterateCircularCells();
                            return existing.RY1umYL8W;
                        }
                        // On first encounter, the entry holds the parsed formula, the cell, and
                        // the cell's current Value as the starting guess. It is added to the table
                        // and list before evaluation, so the reference back to this cell finds it.
                        entry = new IterativeCalculation.IterationEntry();
                        formulaNode = tXQulkerJN.Worksheets.GetFormulaManager().ParseCellFormula(cell);
                        entry.J4FNNUPQ3 = formulaNode;
                        entry.LCDZOkd0D = 1;
                        entry.RY1umYL8W = cell.Value;
                        entry.Yy9PYmQ49 = false;
                        entry.EbH9tV6oj = dependencyTable.Count;
                        entry.vhRhAF8Q9 = cell;
                        cell.SetIterating(true);
                        IterationTable()[key] = entry;
                        dependencyList.Add(entry);
                        EvaluateFormula2(formulaNode, cell);
                        return cell.GetCalculationValue();
                    }
                    else
                    {
                        // Marking the cell done stops the cycle from recursing further. With
                        // KeepStoredValues, the iterating flag also makes the outer evaluation of
                        // this cell keep its stored value.
                        cell.SetCalcState(2);
                        if (KeepStoredValues)
                        {
                            cell.SetIterating(true);
                            return cell.Value;
                        }
                        return ErrorValues2.ErrorValue.Ref;
                    }

                default:
                    return cell.GetCalculationValue();
            }
            // This applies when the formula manager reports flag 1 for this cell's formula data
            // and the GetFormulaHeader cell is uncalculated with a non-array formula. In that case
            // the header's range is first calculated through RecalcDependents up to this cell,
            // which may leave this cell already done.
            if (cell.GetFormulaData() != null && tXQulkerJN.Worksheets.GetFormulaManager().HasFormulaFlag(1, cell.GetFormulaData()))
            {
                var arrayCell = cell.GetFormulaHeader();
                if (arrayCell != null && arrayCell.GetCalcState() == 0 && arrayCell.GetArrayFormula() != null && !arrayCell.GetArrayFormula().IsArray())
                {
                    RecalcDependents(arrayCell, cell);
                }
            }
            // If that pass has calculated this cell, its value is returned without evaluating
            // again.
            if (cell.GetCalcState() != 0)
            {
                return cell.GetCalculationValue();
            }
            cell.SetCalcState(1);
            FormulaTokens3.FormulaNode parsed = tXQulkerJN.Worksheets.GetFormulaManager().ParseCellFormula(cell);
            // As in RecalcDependents, KeepStoredValues with ShouldRecalc true skips evaluation, so
            // the cell is marked done and its existing Value is returned.
            if (KeepStoredValues && tXQulkerJN.Worksheets.GetFormulaManager().ShouldRecalc)
            {
                parsed = null;
            }
            if (parsed != null)
            {
                object result = EvaluateFormula2(parsed, cell);
                if (cell.IsIterating() && !inIteration)
                {
                    cell.SetIterating(false);
                    cell.SetCalcState(2);
                    return cell.GetCalculationValue();
                }
                else
                {
                    // An array header spreads its result over its range through FillRangeValues;
                    // any other cell stores the result directly with state 2.
                    if (cell.IsArrayHeader)
                    {
                        FormulaManagement.FormulaManager.FillRangeValues(result, cell);
                    }
                    else
                    {
                        cell.SetCalculatedValue(result, 2);
                    }
                }
                // Scalar results are returned as computed. A null or array result is replaced by
                // the cell's own calculation value, read after storing or FillRangeValues.
                if (result != null && !(result is Array))
                {
                    return result;
                }
                return cell.GetCalculationValue();
            }
            else
            {
                cell.SetCalcState(2);
                return cell.Value;
            }
        }

        /// <summary>
        /// Creates dependencyTable and dependencyList together on first use, so code running after
        /// a call here can use both. IterateCircularCells later clears them rather than discarding
        /// them.
        /// </summary>
        internal Hashtable IterationTable()
        {
            if (dependencyTable == null)
            {
                dependencyTable = new Hashtable();
                dependencyList = new ArrayList();
            }
            return dependencyTable;
        }
    }
}
