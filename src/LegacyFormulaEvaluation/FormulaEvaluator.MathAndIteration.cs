using System;
using System.Collections;
using Aspose.Cells;

namespace LegacyFormulaEvaluation
{
    /// <summary>
    /// 此类是核心计算类
    /// </summary>
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Takes exactly one argument; any other count raises a formula exception naming the sheet
        /// and cell. Non-numeric results, such as error values, pass through unchanged.
        /// </summary>
        private object Tan(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.method_7().Count != 1)
                throw new CellsException(
                    ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(341896) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(341938) + cell.Name);
            FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
            object e = Conversions.ValueConverter.UakMmRXli(EvaluateCell(c, cell), Workbook.Settings.Date1904);
            if (e is double)
				return Math.Tan((double) e);
            return e;
        }

        /// <summary>
        /// Takes exactly one argument. Only a double is transformed; anything else, including error
        /// values, is returned as is.
        /// </summary>
        private object Tanh(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.method_7().Count != 1)
                throw new CellsException(
                    ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(341944) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(341986) + cell.Name);
            FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
            object e = Conversions.ValueConverter.UakMmRXli(EvaluateCell(c, cell), Workbook.Settings.Date1904);
            if (e is double)
            {
                return Math.Tanh((double) e);
            }
            return e;
        }

        /// <summary>
        /// Computes asinh as ln(g + sqrt(g² + 1)), which is defined for every real g. For example,
        /// g = 0 gives ln(1) = 0.
        /// </summary>
        private object Asinh(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object e = null;
            if (!Resources2.FeatureFlags.iew(15452))
            {
                if (node.method_7().Count != 1)
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(341992) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342034) + cell.Name);
                FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
                e = Conversions.ValueConverter.UakMmRXli(EvaluateCell(c, cell), Workbook.Settings.Date1904);
            }
            // If the flag check skips evaluation, e stays null, so this test fails and null is
            // returned.
            if (e is double)
            {
                double g = (double)e;
                return Math.Log(g + Math.Sqrt(g * g + 1.0));
            }
            return e;
        }

        /// <summary>
        /// Computes acosh as ln(g + sqrt(g² − 1)). For example, g = 1 gives ln(1) = 0.
        /// </summary>
        private object Acosh(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object e = null;
            if (!Resources2.FeatureFlags.iew(15456))
            {
                if (node.method_7().Count != 1)
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(342040) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342082) + cell.Name);
                FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
                e = Conversions.ValueConverter.UakMmRXli(EvaluateCell(c, cell), Workbook.Settings.Date1904);
                if (!(e is double))
                    return e;
            }
            double g = (double)e;
            // The square root is only real for g ≥ 1, so smaller inputs yield #NUM! instead of
            // NaN.
            if (g < 1.0)
                return ErrorValues2.ErrorValue.Num;
            return Math.Log(g + Math.Sqrt(g * g - 1.0));
        }

        /// <summary>
        /// Computes atanh as ln((1 + g) / (1 − g)) / 2. For example, g = 0.5 gives ln(3) / 2 ≈
        /// 0.5493.
        /// </summary>
        private object Atanh(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object e = null;
            if (!Resources2.FeatureFlags.iew(15460))
            {
                if (node.method_7().Count != 1)
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(342088) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342130) + cell.Name);
                FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
                e = Conversions.ValueConverter.UakMmRXli(EvaluateCell(c, cell), Workbook.Settings.Date1904);
                if (!(e is double))
                    return e;
            }
            double g = (double)e;
            // The interval is open: at ±1 the quotient becomes zero or infinite, so those values
            // fall through to #NUM! along with everything outside.
            if (g > -1.0 && g < 1.0)
                return Math.Log((1.0 + g) / (1.0 - g)) / 2.0;
            return ErrorValues2.ErrorValue.Num;
        }

        private object Atan(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.method_7().Count != 1)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(342136) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342178) + cell.Name);
            FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode) node.method_7()[0];
            object e = Conversions.ValueConverter.UakMmRXli(EvaluateCell(c, cell), Workbook.Settings.Date1904);
            if (e is double)
            {
                double g = (double)e;
                return Math.Atan(g);
            }
            return e;
        }

        /// <summary>
        /// The spreadsheet ATAN2 takes x first and y second. Math.Atan2 takes y first, so the
        /// second argument (g) is passed first. For example, ATAN2(1, 1) gives Math.Atan2(1, 1) =
        /// π/4.
        /// </summary>
        private object Atan2(FormulaTokens3.FormulaNode node, Cell cell)
        {
            FormulaTokens3.FormulaNode c = null;
            object e = null;
            if (!Resources2.FeatureFlags.iew(15464))
            {
                if (node.method_7() == null || node.method_7().Count != 2)
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(342184) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342226) + cell.Name);
                c = (FormulaTokens3.FormulaNode)node.method_7()[0];
                // An error in the first argument is returned before the second is evaluated, so
                // the second argument's side effects are skipped.
                e = EvaluateCell(c, cell);
                e = Conversions.ValueConverter.UakMmRXli(e, Workbook.Settings.Date1904);
                if (e is ErrorValues2.ErrorValue)
                    return e;
                c = (FormulaTokens3.FormulaNode)node.method_7()[1];
            }
            object g = EvaluateCell(c, cell);
            g = Conversions.ValueConverter.UakMmRXli(g, Workbook.Settings.Date1904);
            if (g is ErrorValues2.ErrorValue)
                return g;
            // Math.Atan2(0, 0) would return 0, but the spreadsheet result for a zero vector is
            // #DIV/0!.
            if ((double)g == 0.0 && (double)e == 0.0)
                return ErrorValues2.ErrorValue.DivideByZero;
            return Math.Atan2((double)g, (double)e);
        }

        /// <summary>
        /// Negative inputs yield #NUM! rather than the NaN that Math.Sqrt would produce.
        /// </summary>
        private object Sqrt(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object e = null;
            if (!Resources2.FeatureFlags.iew(15468))
            {
                if (node.method_7().Count != 1)
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(342232) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342274) + cell.Name);
                FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
                e = Conversions.ValueConverter.UakMmRXli(EvaluateCell(c, cell), Workbook.Settings.Date1904);
            }
            if (e is double)
            {
                if ((double)e < 0.0)
                    return ErrorValues2.ErrorValue.Num;
                return Math.Sqrt((double)e);
            }
            return e;
        }

        private object Exp(FormulaTokens3.FormulaNode node, Cell b)
        {
            object e = null;
            if (!Resources2.FeatureFlags.iew(15472))
            {
                if (node.method_7().Count != 1)
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(342280) + b.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342322) + b.Name);
                FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
                e = EvaluateCell(c, b);
                e = Conversions.ValueConverter.UakMmRXli(e, Workbook.Settings.Date1904);
            }
            if (e is ErrorValues2.ErrorValue)
                return e;
            // Math.Exp overflows to infinity for arguments above about 709.78. That case is
            // reported as #NUM! so that no infinite double is stored in a cell.
            double d = Math.Exp((double)e);
            if (double.IsInfinity(d))
                return ErrorValues2.ErrorValue.Num;
            return d;
        }

        private object Ln(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object e = null;
            if (!Resources2.FeatureFlags.iew(15476))
            {
                if (node.method_7().Count != 1)
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(342328) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342370) + cell.Name);
                FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
                e = EvaluateCell(c, cell);
                e = Conversions.ValueConverter.UakMmRXli(e, Workbook.Settings.Date1904);
            }
            if (e is ErrorValues2.ErrorValue)
                return e;
            double d = (double)e;
            // Zero and negative inputs have no real logarithm. They map to #NUM! rather than to −∞
            // or NaN from Math.Log.
            if (d <= 0.0)
                return ErrorValues2.ErrorValue.Num;
            return Math.Log(d);
        }

        private object Log10(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object e = null;
            if (!Resources2.FeatureFlags.iew(15480))
            {
                if (node.method_7().Count != 1)
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(342376) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342418) + cell.Name);
                FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
                e = EvaluateCell(c, cell);
                e = Conversions.ValueConverter.UakMmRXli(e, Workbook.Settings.Date1904);
            }
            if (e is ErrorValues2.ErrorValue)
                return e;
            // Same domain rule as Ln: only strictly positive values are accepted.
            if ((double)e <= 0.0)
                return ErrorValues2.ErrorValue.Num;
            return Math.Log10((double)e);
        }

        /// <summary>
        /// The result is always the double −1, 0 or 1, never an integer, so callers can treat it
        /// like any other number.
        /// </summary>
        private object Sign(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object e = null;
            if (!Resources2.FeatureFlags.iew(15484))
            {
                if (node.method_7().Count != 1)
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(342424) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342466) + cell.Name);
                FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
                e = EvaluateCell(c, cell);
                e = Conversions.ValueConverter.UakMmRXli(e, Workbook.Settings.Date1904);
                if (!(e is ErrorValues2.ErrorValue))
                {
                    double g = (double)e;
                    if (g < 0.0)
                        return -1.0;
                    if (g > 0.0)
                        return 1.0;
                    return 0.0;
                }
            }
            return e;
        }

        /// <summary>
        /// Takes one argument; the count is not checked here. An empty value counts as 0, and
        /// booleans become 1 or 0. Dates are turned into their serial number under the workbook's
        /// 1900/1904 setting before the absolute value is taken.
        /// </summary>
        private object Abs(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object obj = null;
            if (!Resources2.FeatureFlags.iew(15488))
            {
                FormulaTokens3.FormulaNode c = (FormulaTokens3.FormulaNode)node.method_7()[0];
                obj = EvaluateCell(c, cell);
                if (obj == null)
                    return 0.0;
                if (obj is ErrorValues2.ErrorValue)
                    return obj;
                // Array results skip the scalar switch. They fall through to the array helper,
                // which receives the workbook and the whole array.
                if (!(obj is Array))
                {
                    switch (Type.GetTypeCode(obj.GetType()))
                    {
                        case TypeCode.Double:
                            return Math.Abs((double)obj);
                        case TypeCode.DateTime:
                            return Math.Abs(CellsHelper.GetDoubleFromDateTime((DateTime)obj, Workbook.Settings.Date1904));
                        case TypeCode.Boolean:
                            return (bool)obj ? 1.0 : 0.0;
                        // Text is not coerced to a number here, so both text and unknown types
                        // give #VALUE!.
                        case TypeCode.String:
                            return ErrorValues2.ErrorValue.Value;
                        default:
                            return ErrorValues2.ErrorValue.Value;
                    }
                }
            }
            return ArrayOperators.ArrayOperations.VMEKY5qJI(Workbook, obj);
        }

        /// <summary>
        /// Builds a cell address string from a row, a column, an optional absolute-reference mode
        /// and an optional sheet name. The row and column are 1-based on input. Values below 1 give
        /// #VALUE!.
        /// </summary>
        private object BuildAddress(FormulaTokens3.FormulaNode node, Cell b)
        {
            int num1 = 0;
            int num2 = 0;
            bool flag1 = false;
            bool flag2 = false;
            if (!Resources2.FeatureFlags.iew(15492))
            {
                FormulaTokens3.FormulaNode referenceExpression1 = (FormulaTokens3.FormulaNode)node.method_7()[0];
                object obj1 = EvaluateCell(referenceExpression1, b);
                object obj2 = Conversions.ValueConverter.UakMmRXli(obj1, Workbook.Settings.Date1904);
                if (obj2 is ErrorValues2.ErrorValue)
                    return obj2;
                num1 = (int)FormulaNumberConversion.NumberConverter.dqh(obj2);
                if (num1 < 1)
                    return ErrorValues2.ErrorValue.Value;
                FormulaTokens3.FormulaNode referenceExpression2 = (FormulaTokens3.FormulaNode)node.method_7()[1];
                object expressionValue1 = EvaluateCell(referenceExpression2, b);
                object object1 = Conversions.ValueConverter.UakMmRXli(expressionValue1, Workbook.Settings.Date1904);
                if (object1 is ErrorValues2.ErrorValue)
                    return object1;
                num2 = (int)FormulaNumberConversion.NumberConverter.dqh(object1);
                if (num2 < 1)
                    return ErrorValues2.ErrorValue.Value;
                // The helper that builds the name is 0-based. For example, row 2 and column 3
                // become indices 1 and 2, which name cell C2.
                num1--;
                num2--;
                // Both parts start out absolute. Mode 1 or 5 keeps both absolute, 2 or 6 keeps
                // only the row absolute, 3 or 7 keeps only the column absolute, and 4 or 8 makes
                // both relative.
                flag1 = true;
                flag2 = true;
                if (node.method_7().Count > 2)
                {
                    FormulaTokens3.FormulaNode referenceExpression3 = (FormulaTokens3.FormulaNode)node.method_7()[2];
                    object o = EvaluateCell(referenceExpression3, b);
                    // An argument written as an empty placeholder (token 22) evaluates to null and
                    // is treated as mode 1. A null from any other token leaves the default
                    // absolute mode in place.
                    if (o == null && referenceExpression3.method_9()[0] == 22)
                        o = (object)1.0;
                    else
                        o = Conversions.ValueConverter.UakMmRXli(o, Workbook.Settings.Date1904);
                    if (o is ErrorValues2.ErrorValue)
                        return o;
                    if (o != null)
                    {
                        switch ((int)FormulaNumberConversion.NumberConverter.dqh(o))
                        {
                            case 1:
                            case 5:
                                break;
                            case 2:
                            case 6:
                                flag2 = false;
                                break;
                            case 3:
                            case 7:
                                flag1 = false;
                                break;
                            case 4:
                            case 8:
                                flag1 = flag2 = false;
                                break;
                            default:
                                return ErrorValues2.ErrorValue.Value;
                        }
                    }
                }
            }
            // The fourth argument is evaluated so that its errors and side effects occur, but its
            // value does not change the result.
            bool flag3 = true;
            if (node.method_7().Count > 3)
            {
                FormulaTokens3.FormulaNode referenceExpression4 = (FormulaTokens3.FormulaNode)node.method_7()[3];
                EvaluateCell(referenceExpression4, b);
            }
            string str1 = (string) null;
            if (node.method_7().Count > 4)
            {
                object expressionValue2 = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[4], b);
                if (expressionValue2 != null)
                {
                    object obj3 = Conversions.ValueConverter.d1n5m9ip3(expressionValue2);
                    if (obj3 is ErrorValues2.ErrorValue)
                        return obj3;
                    str1 = (string) obj3;
                    // A sheet name that the numeric-text check accepts is wrapped in delimiters
                    // before being prefixed, so that it is not read as a number.
                    if (str1 != null && NumericTextParsing.NumericText.KYbv85kHv(str1))
                        str1 = Resources2.FeatureFlags.IUuZohKNx(342472) + str1 + Resources2.FeatureFlags.IUuZohKNx(342478);
                }
            }
            string str2 = "";
            if (flag3)
            {
                str2 = CellsHelper.CellIndexToName(num1, num2);
                if (flag1)
                {
                    // The row marker goes in front of the first digit, which is where the column
                    // letters end. For example, in C2 it goes between C and 2.
                    for (int index = 0; index < str2.Length; ++index)
                    {
                        if ((int)str2[index] >= 48 && (int)str2[index] <= 57)
                        {
                            str2 = str2.Insert(index, Resources2.FeatureFlags.IUuZohKNx(342484));
                            break;
                        }
                    }
                }
                // The column marker is inserted at position 0 after the row marker, so inserting
                // the row marker never shifts it.
                if (flag2)
                    str2 = str2.Insert(0, Resources2.FeatureFlags.IUuZohKNx(342490));
            }
            // A sheet name, when given, is joined in front of the address with a separator.
            if (str1 != null)
                str2 = str1 + Resources2.FeatureFlags.IUuZohKNx(342496) + str2;
            return (object)str2;
        }

        /// <summary>
        /// Recalculates the formula cells in a's shared-formula area that share a's formula, until
        /// cell b is reached. The area state is set to 1 while the walk runs. It is set to 0 if b
        /// is reached, and to 2 if the whole area is walked without reaching b.
        /// </summary>
        internal void RecalculateChain(Cell a, Cell b)
        {
            if (Resources2.FeatureFlags.iew(15496))
                return;
            CellArea area = a.GetArrayFormula().GetRange();
            a.GetArrayFormula().SetChainState(1);
            // The helper decides the walk direction for this area. When it returns true, cells are
            // visited from the bottom-right backwards; otherwise they are visited from the
            // top-left forwards.
            if (FormulaAreaTests.FormulaAreaTester.o6QFEKcxp(a.GetArrayFormula().GetTokens(), -1, -1, a.Row, a.Column, area))
            {
                int endRow1 = area.EndRow;
                while (endRow1 >= area.StartRow)
                {
                    Row row = a.GetCells().Rows.pgyvkqntG(endRow1);
                    if (row != null)
                    {
                        int endColumn = area.EndColumn;
                        while (endColumn >= area.StartColumn)
                        {
                            Cell cellOrNull = row.GetCellOrNull(endColumn);
                            if (cellOrNull != null && cellOrNull.IsFormula && ArrayOperators.ArrayOperations.hkkNedql1(cellOrNull.GetFormulaData(), a.GetFormulaData()))
                            {
                                // A cell that is not in state 0 is already in progress or done.
                                // This stops the scan of the current row only; the walk continues
                                // with the next row.
                                if (cellOrNull.GetCalcState() != (byte) 0)
                                    break;
                                // The cell is marked as in progress before evaluation, so that a
                                // reference back to it is seen as circular by CalculateCell.
                                cellOrNull.SetCalcState((byte) 1);
                                FormulaTokens3.FormulaNode node = Workbook.Worksheets.GetFormulaManager().ParseCellFormula(cellOrNull);
                                if (node != null)
                                {
                                    object obj = EvaluateCell(node, cellOrNull);
                                    cellOrNull.SetCalculatedValue(obj, (byte) 2);
                                }
                                else
                                    cellOrNull.SetCalcState((byte) 2);
                                if (cellOrNull == b)
                                {
                                    a.GetArrayFormula().SetChainState(0);
                                    return;
                                }
                            }
                            --endColumn;
                        }
                    }
                    endRow1--;
                }
            }
            else
            {
                for (int startRow = area.StartRow; startRow <= area.EndRow; startRow++)
                {
                    Row row = a.GetCells().Rows.pgyvkqntG(startRow);
                    if (row != null)
                    {
                        for (int startColumn = area.StartColumn; startColumn <= area.EndColumn; startColumn++)
                        {
                            Cell cellOrNull = row.GetCellOrNull(startColumn);
                            if (cellOrNull != null && cellOrNull.IsFormula && ArrayOperators.ArrayOperations.hkkNedql1(cellOrNull.GetFormulaData(), a.GetFormulaData()))
                            {
                                if (cellOrNull.GetCalcState() != (byte) 0)
                                    break;
                                cellOrNull.SetCalcState((byte) 1);
                                FormulaTokens3.FormulaNode node = Workbook.Worksheets.GetFormulaManager().ParseCellFormula(cellOrNull);
                                if (node != null)
                                {
                                    object obj = EvaluateCell(node, cellOrNull);
                                    cellOrNull.SetCalculatedValue(obj, (byte) 2);
                                }
                                else
                                    cellOrNull.SetCalcState((byte) 2);
                                if (cellOrNull == b)
                                {
                                    a.GetArrayFormula().SetChainState(0);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            a.GetArrayFormula().SetChainState(2);
        }

        /// <summary>
        /// Runs the cells collected during circular evaluation until every value matches its
        /// previous value, or until MaxIteration passes have run. Values are written back after
        /// each cell, so later cells in the same pass see the new values.
        /// </summary>
        private void CalculateIterativeCells()
        {
            if (Resources2.FeatureFlags.iew(15500))
            {
                this.isIterating = true;
                IterativeCalculation.IterationEntry[] entries = new IterativeCalculation.IterationEntry[this.iterationCells.Count];
                IEnumerator enumerator = this.iterationCells.Values.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    IterativeCalculation.IterationEntry current = (IterativeCalculation.IterationEntry)enumerator.Current;
                    // Entries are stored by the order in which they were registered, so each pass
                    // evaluates the cells in discovery order.
                    entries[current.EbH9tV6oj] = current;
                    // Each cell is marked done first. A nested CalculateCell then returns its
                    // current value instead of recursing again.
                    current.vhRhAF8Q9.SetCalcState((byte) 2);
                }
                for (int index1 = 0; index1 < Workbook.Settings.MaxIteration; ++index1)
                {
                    bool flag = true;
                    for (int index2 = 0; index2 < entries.Length; ++index2)
                    {
                        IterativeCalculation.IterationEntry entry = entries[index2];
                        object expressionValue = EvaluateCell(entry.J4FNNUPQ3, entry.vhRhAF8Q9);
                        object obj = FunctionCriteria.CriteriaHelper.cvT4rc2Qw(expressionValue, entry.RY1umYL8W, Resources2.FeatureFlags.IUuZohKNx(342502), Workbook.Settings.Date1904);
                        // One unequal or non-comparable value in a pass forces another pass.
                        if (obj == null || !(obj is bool) || !(bool)obj)
                            flag = false;
                        entry.RY1umYL8W = expressionValue;
                        entry.vhRhAF8Q9.SetCalculatedValue(expressionValue, (byte) 2);
                    }
                    if (flag)
                        break;
                }
                for (int index = 0; index < entries.Length; ++index)
                    entries[index].vhRhAF8Q9.SetIterating(true);
                // The table is cleared so that the next circular chain starts empty.
                this.iterationCells.Clear();
                this.isIterating = false;
            }
        }

        /// <summary>
        /// Cell state follows the values set in this file: 0 means not yet calculated, 1 means in
        /// progress, and 2 means done. Cells that are not formulas, or that are in any other state,
        /// return their stored value.
        /// </summary>
        internal object CalculateCell(Cell a)
        {
            object obj = null;
            if (!Resources2.FeatureFlags.iew(15504))
            {
                if (!a.IsFormula || (a.GetCalcState() != 0 && a.GetCalcState() != 1))
                    return a.GetCalculationValue();
                // Reaching a cell that is already in progress means a circular reference.
                if (a.GetCalcState() == 1)
                {
                    if (Workbook.Settings.Iteration)
                    {
                        string key = a.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(342508) + a.Name;
                        // The key is the sheet name, a separator and the cell name, so cells with
                        // the same name on different sheets stay distinct.
                        if (this.GetIterationTable()[(object) key] != null)
                        {
                            IterativeCalculation.IterationEntry existing = (IterativeCalculation.IterationEntry)this.GetIterationTable()[(object)key];
                            // The first cell that closes the loop triggers the iteration. Calls
                            // made during iteration read the cached value instead, which prevents
                            // endless recursion.
                            if (!this.isIterating)
                                this.CalculateIterativeCells();
                            return existing.RY1umYL8W;
                        }
                        IterativeCalculation.IterationEntry entry = new IterativeCalculation.IterationEntry();
                        FormulaTokens3.FormulaNode iterationNode = Workbook.Worksheets.GetFormulaManager().ParseCellFormula(a);
                        entry.J4FNNUPQ3 = iterationNode;
                        entry.LCDZOkd0D = (byte) 1;
                        // The last stored value is used as the starting point for the first
                        // comparison.
                        entry.RY1umYL8W = a.Value;
                        entry.Yy9PYmQ49 = false;
                        entry.EbH9tV6oj = this.iterationCells.Count;
                        entry.vhRhAF8Q9 = a;
                        this.GetIterationTable()[(object) key] = (object) entry;
                        EvaluateCell(iterationNode, a);
                        return a.GetCalculationValue();
                    }
                    // Without iteration enabled, the cell is marked done with #CIRCULAR so that
                    // later visits stop here.
                    a.SetCalcState((byte) 2);
                    return ErrorValues2.ErrorValue.CircularReference;
                }
                // For a shared-formula member, the cells of the shared area are calculated first,
                // up to this cell. The chain runs only if the head cell is not yet calculated and
                // the chain state is 0.
                if (a.GetFormulaData() != null && Workbook.Worksheets.GetFormulaManager().HasFormulaFlag(1, a.GetFormulaData()))
                {
                    Cell head = a.GetFormulaHeader();
                    if (head != null && head.GetCalcState() == 0 && head.GetArrayFormula() != null && !head.GetArrayFormula().IsArray() && head.GetArrayFormula().GetChainState() == 0)
                        RecalculateChain(head, a);
                }
                // The chain may already have calculated this cell, so its state is checked again
                // before evaluating.
                if (a.GetCalcState() != 0)
                    return a.GetCalculationValue();
                a.SetCalcState((byte) 1);
                FormulaTokens3.FormulaNode node = Workbook.Worksheets.GetFormulaManager().ParseCellFormula(a);
                if (node == null)
                {
                    a.SetCalcState((byte) 2);
                    return a.Value;
                }
                obj = EvaluateCell(node, a);
                // The flag set during evaluation means the value was already stored elsewhere, for
                // example by iteration. It is cleared, and the stored value wins.
                if (a.IsIterating())
                {
                    a.SetIterating(false);
                    a.SetCalcState((byte) 2);
                    return a.GetCalculationValue();
                }
                // An array formula header spreads its result over its whole range instead of
                // storing a single value.
                if (!a.IsArrayHeader)
                    a.SetCalculatedValue(obj, (byte) 2);
                else
                    FormulaManagement.FormulaManager.FillRangeValues(obj, a);
            }
            // A scalar result is returned directly. An array result is returned as the cell's
            // stored value.
            if (obj != null && !(obj is Array))
                return obj;
            return a.GetCalculationValue();
        }

		/// <summary>
		/// Creates the table lazily, on first use.
		/// </summary>
		internal Hashtable GetIterationTable()
		{
			if (this.iterationCells == null)
			{
				this.iterationCells = new Hashtable();
			}
			return this.iterationCells;
		}

		/// <summary>
		/// Works through pending cells from the end of the list, using the stack depth budget to
		/// limit recursion. If the depth exception occurs, the budget is raised by CalcStackSize
		/// and the states of unfinished cells are reset. The budget is restored afterwards.
		/// </summary>
		internal void CalculatePending()
		{
            if (Resources2.FeatureFlags.iew(15508))
                return;
            bool flag = true;
            this.RecursionBudget += Workbook.Settings.CalcStackSize;
            while (this.pendingCells.Count > 0)
            {
                if (flag)
                {
                    // Cells already done are dropped. All other cells are reset to state 0,
                    // because an interrupted evaluation can leave them marked as in progress, and
                    // they would then be seen as circular.
                    for (int i = 0; i < this.pendingCells.Count; i++)
                    {
                        Cell cell = (Cell)this.pendingCells[i];
                        if (cell.GetCalcState() == 2)
                        {
                            // The index is stepped back so the element that moved into this slot
                            // is not skipped.
                            this.pendingCells.RemoveAt(i--);
                        }
                        else
                        {
                            cell.SetCalcState(0);
                        }
                    }
                    flag = false;
                }
                try
                {
					// The cell is removed before it is calculated, so a failure does not cause it
					// to be retried endlessly. Cells pushed deeper in the list are still retried
					// on the next loop.
					Cell cell = (Cell)this.pendingCells[this.pendingCells.Count - 1];
                    this.pendingCells.RemoveAt(this.pendingCells.Count - 1);
                    this.CalculateCell(cell);
                }
                catch (CalculationInterruption.CalculationStoppedException)
                {
                    flag = true;
                    this.RecursionBudget += Workbook.Settings.CalcStackSize;
                }
            }
			this.RecursionBudget = Workbook.Settings.CalcStackSize;
		}
    }
}
