/*
 * Evaluates a set of spreadsheet function calls. Each method takes a parsed call node and the cell
 * being calculated, and returns a number, a string, an array or an error value. Each method reads
 * the call's arguments from method_7 and evaluates each one through EvaluateFormula2 against the
 * same cell. Most numeric arguments are then converted with UakMmRXli using the workbook's
 * Date1904 setting. In most methods, evaluation runs left to right and stops at the first argument
 * that does not convert to a double; that converted value becomes the result. Checked numbers go
 * to FinancialFunctions, StatisticsFunctions or ArrayFunctions helpers, while EvaluateFixed and
 * EvaluateMod do their arithmetic here, and a wrong argument count raises CellsException naming
 * the worksheet and cell.
 */
using System;
using System.Text;
using Aspose.Cells;
using FormulaNode = FormulaTokens3.FormulaNode;
using ErrorValue = ErrorValues2.ErrorValue;
using FinancialHelpers;
using FormulaStatistics;
using FormulaArrayHelpers;
using FormulaNumberConversion;

namespace FormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Takes exactly one argument and converts every element with VHtuSwddH. The caller's c and
        /// the workbook settings are passed through unchanged on each call. A scalar result is
        /// converted once and returned directly.
        /// </summary>
        private object EvaluateArrayArgument(FormulaNode node, Cell b, int c)
        {
            // Any other argument count falls through to the CellsException at the end, whose
            // message joins two resource strings with the worksheet name and the cell name.
            if (node.method_7() != null && node.method_7().Count == 1)
            {
                FormulaNode argument = (FormulaNode)node.method_7()[0];
                object value = EvaluateFormula2(argument, b);
                // Only an array result takes the element-by-element path. A null or scalar value
                // goes straight to the single conversion after this block.
                if (value != null && value is Array)
                {
                    Array valueArray = (Array)value;
                    // The first element fixes the row width for every row: its length if it is
                    // itself an array, otherwise 1. For example, {{1,2,3},{4,5,6}} gives 2 rows of
                    // 3, and {7,8} gives 2 rows of 1.
                    object element = valueArray.GetValue(0);
                    // One row is built per element of the outer array, so the result is always
                    // jagged object[][] rather than the rectangular shape it came from.
                    object[][] result = new object[valueArray.Length][];
                    int length = 1;
                    if (element is Array)
                    {
                        Array el2 = (Array)element;
                        length = el2.Length;
                    }
                    for (int i = 0; i < valueArray.Length; i++)
                    {
                        // Each row is allocated before its element is inspected, so a null element
                        // leaves a row of nulls with the shared width.
                        result[i] = new object[length];
                        element = valueArray.GetValue(i);
                        // A nested array fills its row from column 0 onward. A plain element fills
                        // only column 0, and any remaining columns stay null.
                        if (element != null)
                            if (element is Array)
                            {
                                Array el2 = (Array)element;
                                for (int j = 0; j < el2.Length; j++)
                                    result[i][j] = ArrayFunctions.VHtuSwddH(c, el2.GetValue(j), tXQulkerJN.Settings);
                            }
                            else
                                result[i][0] = ArrayFunctions.VHtuSwddH(c, element, tXQulkerJN.Settings);
                    }
                    return result;
                }
                // Scalar and null results are converted directly with the same c and settings as
                // the array elements.
                return ArrayFunctions.VHtuSwddH(c, value, tXQulkerJN.Settings);
            }
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(350636) + b.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(350678) + b.Name);
        }

        /// <summary>
        /// Rounds the first argument half away from zero to a number of decimals, then renders it
        /// as text. The decimals come from the second argument, default 2. The third argument, when
        /// it is a bool, chooses plain fixed-point output over grouped output. Takes one to three
        /// arguments.
        /// </summary>
        private object EvaluateFixed(FormulaNode node, Cell cell)
        {
            int decimals;
            double factor, rounded;
            if (node.method_7() != null && node.method_7().Count >= 1 && node.method_7().Count <= 3)
            {
                FormulaNode c1 = (FormulaNode)node.method_7()[0];
                object number = EvaluateFormula2(c1, cell);
                // Only an ErrorValue from the conversion stops evaluation here. The later (double)
                // cast relies on the converter having produced a double.
                number = Conversions.ValueConverter.UakMmRXli(number, tXQulkerJN.Settings.Date1904);
                if (number is ErrorValue)
                    return number;

                object argValue;
                // A missing or null second argument both give 2 decimals. A non-null one goes
                // through the same conversion, and an error from it is returned before any
                // rounding.
                if (node.method_7().Count > 1)
                {
                    c1 = (FormulaNode)node.method_7()[1];
                    argValue = EvaluateFormula2(c1, cell);
                    if (argValue != null)
                    {
                        argValue = Conversions.ValueConverter.UakMmRXli(argValue, tXQulkerJN.Settings.Date1904);
                        if (argValue is ErrorValue)
                        {
                            return argValue;
                        }
                    }
                    else
                        argValue = 2.0;
                }
                else
                    argValue = 2.0;
                // The decimal count is truncated to int here and used both for rounding and for
                // the format. Negative counts round to the left of the decimal point: -2 gives
                // factor 0.01, so 1234 becomes Truncate(12.34 + 0.5) / 0.01 = 1200.
                decimals = (int)NumberConverter.dqh(argValue);

                // Pow(10, decimals) is the scale used by both rounding branches below, so both
                // branches always share one factor.
                factor = System.Math.Pow(10, decimals);
                rounded = (double)number;
                if (rounded > 0)
                {
                    // Rounds half away from zero by adding 0.5 before truncating toward zero:
                    // 2.345 at 2 decimals gives Truncate(234.5 + 0.5) = 235, then 2.35. Truncation
                    // stays in double, so large values or many decimals keep their magnitude.
                    rounded = System.Math.Truncate(rounded * factor + 0.5) / factor;

                }
                else
                {
                    // Mirror of the positive branch for zero and negatives: -2.345 at 2 decimals
                    // gives Truncate(-234.5 - 0.5) = -235, then -2.35. Zero also lands here and stays
                    // 0.
                    rounded = System.Math.Truncate(rounded * factor - 0.5) / factor;

                }

                // Grouped output is the default. Only a bool true in a third argument turns it
                // off; a non-bool third argument, such as a number, leaves grouping on.
                bool noCommas = false;

                if (node.method_7().Count == 3)
                {
                    c1 = (FormulaNode)node.method_7()[2];
                    argValue = EvaluateFormula2(c1, cell);
                    // A third argument that evaluates to null makes the whole function return null
                    // rather than falling back to grouped output.
                    if (argValue == null)
                        return null;
                    if (argValue is bool)
                        noCommas = (bool)argValue;
                }
                if (noCommas)
                {
                    // Without grouping the rounded value is printed in fixed-point form, padded
                    // with trailing zeros to the requested decimals.
                    return rounded.ToString("F" + (decimals > 0 ? decimals : 0));

                }
                // Builds a custom .NET numeric format by wrapping the current culture's group
                // separator between two resource strings. The output follows the culture of the
                // thread running the calculation, not a workbook setting.
                StringBuilder format = new StringBuilder(Resources2.FeatureFlags.IUuZohKNx(350684) + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator + Resources2.FeatureFlags.IUuZohKNx(350690));
                // A fractional part is added only for positive decimals: the culture's decimal
                // separator, then one resource-supplied placeholder per decimal, so 3 decimals
                // appends the separator and three placeholders.
                if (decimals > 0)
                {
                    format.Append(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                    for (int i = 0; i < decimals; i++)
                        format.Append(Resources2.FeatureFlags.IUuZohKNx(350700));
                }
                // The value is already rounded, so the format only lays out digits and separators.
                return rounded.ToString(format.ToString());

            }
            // Reached only when the argument list is null or has fewer than 1 or more than 3
            // entries.
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(350706) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(350748) + cell.Name);
        }

        /// <summary>
        /// Takes exactly two arguments and returns the first truncated toward zero to a whole
        /// multiple of the second. Count errors throw; value problems come back as error values.
        /// </summary>
        private object EvaluateMod(FormulaNode node, Cell cell)
        {
            FormulaNode c1;
            object number, significance;
            if (node.method_7().Count != 2)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(350754) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(350796) + cell.Name);

            c1 = (FormulaNode)node.method_7()[0];
            number = EvaluateFormula2(c1, cell);
            // An empty first argument gives 0.0 before the second argument is evaluated at all.
            if (number == null)
            {
                return 0.0;
            }
            number = Conversions.ValueConverter.UakMmRXli(number, tXQulkerJN.Settings.Date1904);
            if (number is ErrorValue)
                return number;
            // A zero first argument is returned as is, also before the second argument is
            // evaluated. So a zero divisor with a zero number gives 0 rather than Div0.
            if ((double)number == 0.0)
            {
                return number;
            }
            c1 = (FormulaNode)node.method_7()[1];
            significance = EvaluateFormula2(c1, cell);
            // A null second argument is treated like a zero divisor and gives Div0.
            if (significance == null)
            {
                return ErrorValue.Div0;
            }
            significance = Conversions.ValueConverter.UakMmRXli(significance, tXQulkerJN.Settings.Date1904);
            if (significance is ErrorValue)
                return significance;
            double numberValue = (double)number;
            double significanceValue = (double)significance;
            if (significanceValue == 0.0)
                return ErrorValue.Div0;

            // Opposite signs give Num: 7.5 with -2 has a product of -15 and fails. Equal signs, or
            // either value zero, pass this check.
            if (numberValue * significanceValue < 0.0)
                return ErrorValue.Num;
            // Truncates the quotient toward zero, then scales back to a multiple of significance:
            // 7.5 with 2 gives Truncate(3.75) = 3, then 6; -7.5 with -2 gives -6. Large quotients
            // stay in double.
            return System.Math.Truncate(numberValue / significanceValue) * significanceValue;
        }

        /// <summary>
        /// Takes two to five arguments and passes them in order to StatisticsFunctions.bbd. The
        /// fourth argument defaults to 0.0 and the fifth to 0.0 when absent.
        /// </summary>
        private object EvaluatePmt(FormulaNode node, Cell cell)
        {
            int count;
            double futureValue = 0.0, rate, periods, presentValue;
            count = node.method_7().Count;
            if (node.method_7() != null && count >= 2 && count <= 5)
            {
                // Each argument is evaluated only after the previous one converted to a double.
                // The first non-double is returned as the result, and the remaining arguments are
                // never evaluated.
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    rate = (double)obj1;
                    object obj2 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), tXQulkerJN.Settings.Date1904);
                    if (obj2 is double)
                    {
                        periods = (double)obj2;
                        // presentValue is set to 0.0 here, but the third argument is still read
                        // unconditionally just below.
                        presentValue = 0.0;
                        object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[2], cell), tXQulkerJN.Settings.Date1904);
                        if (obj3 is double)
                        {
                            presentValue = (double)obj3;
                            if (count > 3)
                            {
                                object obj4 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[3], cell), tXQulkerJN.Settings.Date1904);
                                if (obj4 is double)
                                    futureValue = (double)obj4;
                                else
                                    return obj4;
                            }
                            // The fifth argument is collapsed to 0.0 or 1.0: any non-zero value,
                            // such as 2 or -1, becomes 1.0 before the helper sees it.
                            double type = 0.0;
                            if (count > 4)
                            {
                                object obj5 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[4], cell), tXQulkerJN.Settings.Date1904);
                                if (obj5 is double)
                                {
                                    type = (double)obj5;
                                    if (type != 0.0)
                                        type = 1.0;
                                }
                                else
                                    return obj5;
                            }
                            // All five values reach the helper even when the call had fewer
                            // arguments, using the defaults set above.
                            return StatisticsFunctions.bbd(rate, periods, presentValue, futureValue, type);
                        }
                        return obj3;
                    }
                    return obj2;
                }
                return obj1;
            }
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(350802) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(350844) + cell.Name);
        }

        /// <summary>
        /// Takes three or four arguments and passes three doubles and a bool to
        /// FinancialFunctions.a5GSiQIxO. The bool is true only when a fourth argument is present
        /// and non-zero.
        /// </summary>
        private object EvaluatePresentValue(FormulaNode node, Cell cell)
        {
            int count;
            double first, second;
            count = node.method_7().Count;
            // Count is read before the null check on the argument list, so the null part of this
            // test only matters once Count has been read.
            if (node.method_7() != null && count >= 3 && count <= 4)
            {
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    first = (double)obj1;
                    object obj2 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), tXQulkerJN.Settings.Date1904);
                    if (obj2 is double)
                    {
                        second = (double)obj2;
                        double third = 0.0;
                        object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[2], cell), tXQulkerJN.Settings.Date1904);
                        if (obj3 is double)
                        {
                            third = (double)obj3;
                            // Without a fourth argument the flag stays false. With one, 0 gives
                            // false and 0.5 or -3 give true.
                            bool flag = false;
                            if (count > 3)
                            {
                                object obj4 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[3], cell), tXQulkerJN.Settings.Date1904);
                                if (obj4 is double)
                                    flag = ((double)obj4 != 0.0);
                                else
                                    return obj4;
                            }
                            // The result comes from the helper as is; any range checks on these
                            // values happen there, not here.
                            return FinancialFunctions.a5GSiQIxO(first, second, third, flag);
                        }
                        return obj3;
                    }
                    return obj2;
                }
                return obj1;
            }
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(350850) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(350892) + cell.Name);
        }

        /// <summary>
        /// Takes exactly three numeric arguments and passes them in order to
        /// FinancialFunctions.g9bKuX5Ne. The first non-double converted argument is returned
        /// instead.
        /// </summary>
        private object EvaluateDiscount(FormulaNode node, Cell cell)
        {
            double first;
            if (node.method_7() != null && node.method_7().Count == 3)
            {
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    first = (double)obj1;
                    object obj2 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), tXQulkerJN.Settings.Date1904);
                    if (obj2 is double)
                    {
                        double second = (double)obj2;
                        double third = 0.0;
                        object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[2], cell), tXQulkerJN.Settings.Date1904);
                        if (obj3 is double)
                        {
                            third = (double)obj3;
                            // Only reached when all three arguments converted to doubles, so the
                            // helper never sees an error value.
                            return FinancialFunctions.g9bKuX5Ne(first, second, third);
                        }
                        return obj3;
                    }
                    return obj2;
                }
                return obj1;
            }
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(350898) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(350940) + cell.Name);
        }

        /// <summary>
        /// Takes exactly four arguments. The first two are cut to Int32, the third is kept as a
        /// double, and the fourth becomes a non-zero flag for FinancialFunctions.RjTNJ67H4.
        /// </summary>
        private object EvaluateDayCountValue(FormulaNode node, Cell cell)
        {
            int count;
            double[] values;
            int i;

            // A null argument list and a wrong count throw separately, each with its own resource
            // strings around the worksheet and cell names.
            if (node.method_7() == null)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(350946) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(350988) + cell.Name);

            count = node.method_7().Count;
            if (count != 4)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(350994) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(351036) + cell.Name);

            values = new double[count];
            // All four arguments are converted in a loop. The first non-double stops the loop and
            // is returned, so later arguments are not evaluated.
            for (i = 0; i < count; i++)
            {
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[i], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    values[i] = (double)obj1;
                }
                else
                    return obj1;
            }
            // The (Int32) casts truncate toward zero: 3.9 becomes 3 and -3.9 becomes -3. The
            // fourth value gives true for anything but exactly 0.
            return FinancialFunctions.RjTNJ67H4((Int32)values[0], (Int32)values[1], values[2], values[3] != 0);

        }

        /// <summary>
        /// Takes exactly three arguments and passes the first two as doubles plus a flag to
        /// FinancialFunctions.eyx. The flag is true when the third argument is non-zero.
        /// </summary>
        private object EvaluateFlaggedPair(FormulaNode node, Cell cell)
        {
            int count;
            double[] values;
            int i;

            if (node.method_7() == null)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(351042) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(351084) + cell.Name);

            count = node.method_7().Count;
            if (count != 3)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(351090) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(351132) + cell.Name);

            // The array is sized from the checked count, which is always 3 here, so the indexes
            // used below are fixed.
            values = new double[count];
            for (i = 0; i < count; i++)
            {
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[i], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    values[i] = (double)obj1;
                }
                else
                    return obj1;
            }
            // The third value is turned into a bool by comparing with 0, so 0.0 gives false and 2
            // gives true.
            return FinancialFunctions.eyx(values[0], values[1], values[2] != 0);

        }

        /// <summary>
        /// Takes three to five arguments for FinancialFunctions.HHJk4T5HY. The fourth argument
        /// defaults to 0.0 and the fifth to 1.0. The fifth is passed as given, without the 0/1
        /// collapsing that EvaluatePmt applies.
        /// </summary>
        private object EvaluateLoanSchedule(FormulaNode node, Cell cell)
        {
            int count;
            double first, second;
            count = node.method_7().Count;
            if (node.method_7() != null && count >= 3 && count <= 5)
            {
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    first = (double)obj1;
                    object obj2 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), tXQulkerJN.Settings.Date1904);
                    if (obj2 is double)
                    {
                        second = (double)obj2;
                        double third = 0.0;
                        object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[2], cell), tXQulkerJN.Settings.Date1904);
                        if (obj3 is double)
                        {
                            third = (double)obj3;
                            double fourth = 0.0;
                            if (count > 3)
                            {
                                object obj4 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[3], cell), tXQulkerJN.Settings.Date1904);
                                if (obj4 is double)
                                    fourth = (double)obj4;
                                else
                                    return obj4;
                            }
                            // The default here is 1.0, unlike EvaluatePmt's 0.0, so omitting the
                            // fifth argument is not the same as passing 0.
                            double fifth = 1.0;
                            if (count > 4)
                            {
                                object obj5 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[4], cell), tXQulkerJN.Settings.Date1904);
                                if (obj5 is double)
                                    fifth = (double)obj5;
                                else
                                    return obj5;
                            }
                            // Receives five doubles in argument order. A fifth argument of 2
                            // reaches the helper as 2.0.
                            return FinancialFunctions.HHJk4T5HY(first, second, third, fourth, fifth);
                        }
                        return obj3;
                    }
                    return obj2;
                }
                return obj1;
            }
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(351138) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(351180) + cell.Name);
        }

        /// <summary>
        /// Same argument handling as EvaluateLoanSchedule: three to five arguments, fourth
        /// defaulting to 0.0, fifth to 1.0 and passed unnormalised. The result comes from
        /// FinancialFunctions.I9w8lyaWr instead.
        /// </summary>
        private object EvaluateAmortization(FormulaNode node, Cell cell)
        {
            int count;
            double first, second;
            count = node.method_7().Count;
            if (node.method_7() != null && count >= 3 && count <= 5)
            {
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    first = (double)obj1;
                    object obj2 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), tXQulkerJN.Settings.Date1904);
                    if (obj2 is double)
                    {
                        second = (double)obj2;
                        double third = 0.0;
                        object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[2], cell), tXQulkerJN.Settings.Date1904);
                        if (obj3 is double)
                        {
                            third = (double)obj3;
                            double fourth = 0.0;
                            if (count > 3)
                            {
                                object obj4 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[3], cell), tXQulkerJN.Settings.Date1904);
                                if (obj4 is double)
                                    fourth = (double)obj4;
                                else
                                    return obj4;
                            }
                            // As in EvaluateLoanSchedule, the default is 1.0 and any supplied
                            // value goes through as is.
                            double fifth = 1.0;
                            if (count > 4)
                            {
                                object obj5 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[4], cell), tXQulkerJN.Settings.Date1904);
                                if (obj5 is double)
                                    fifth = (double)obj5;
                                else
                                    return obj5;
                            }
                            return FinancialFunctions.I9w8lyaWr(first, second, third, fourth, fifth);
                        }
                        return obj3;
                    }
                    return obj2;
                }
                return obj1;
            }
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(351186) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(351228) + cell.Name);
        }

        /// <summary>
        /// Takes exactly three arguments. The first two go to FinancialFunctions.EYiP5KyOP as
        /// doubles and the third as an Int32.
        /// </summary>
        private object EvaluateDepreciation2(FormulaNode node, Cell cell)
        {
            int count;
            double first;
            double second = 0.0;
            object secondValue = null;
            count = node.method_7().Count;
            if (node.method_7() != null && count == 3)
            {
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    first = (double)obj1;
                    second = 0.0;
                    // The second argument is evaluated only inside the success branch for the
                    // first, so a non-double first argument returns before it is evaluated.
                    secondValue = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), tXQulkerJN.Settings.Date1904);
                }
                else
                    return obj1;
                if (secondValue is double)
                {
                    second = (double)secondValue;
                    double third = 0.0;
                    object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[2], cell), tXQulkerJN.Settings.Date1904);
                    if (obj3 is double)
                    {
                        third = (double)obj3;
                        // The (Int32) cast truncates the third value toward zero, so 2.7 becomes 2
                        // before the helper sees it.
                        return FinancialFunctions.EYiP5KyOP(first, second, (Int32)third);
                    }
                    return obj3;
                }
                return secondValue;
            }
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(351234) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(351276) + cell.Name);
        }

        /// <summary>
        /// Takes exactly two numeric arguments and returns FinancialFunctions.fx3HAF3jb of them. If
        /// the first does not convert to a double, it is returned and the second is never
        /// evaluated.
        /// </summary>
        private object EvaluateTwoValues(FormulaNode node, Cell cell)
        {
            int count;
            double first;
            double second = 0.0;
            object secondValue = null;
            count = node.method_7().Count;
            if (node.method_7() != null && count == 2)
            {
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    first = (double)obj1;
                }
                else
                    return obj1;
                secondValue = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), tXQulkerJN.Settings.Date1904);
                if (secondValue is double)
                {
                    second = (double)secondValue;
                    return FinancialFunctions.fx3HAF3jb(first, second);
                }
                return secondValue;

            }
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(351282) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(351324) + cell.Name);
        }

        /// <summary>
        /// Takes exactly two numeric arguments for FinancialFunctions.JIhYoaMJN, evaluated left to
        /// right with the same early return on a non-double. Any rounding of fractional inputs is
        /// left to the helper.
        /// </summary>
        private object EvaluateCombinations(FormulaNode node, Cell cell)
        {
            double first;
            double second = 0.0;
            object secondValue = null;
            if (node.method_7() != null && node.method_7().Count == 2)
            {
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    first = (double)obj1;
                }
                else
                    return obj1;
                secondValue = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), tXQulkerJN.Settings.Date1904);
                if (secondValue is double)
                {
                    second = (double)secondValue;
                    return FinancialFunctions.JIhYoaMJN(first, second);
                }
                return secondValue;

            }
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(351330) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(351372) + cell.Name);
        }

        /// <summary>
        /// Takes exactly two numeric arguments for FinancialFunctions.iTRpWyws2, with the same
        /// left-to-right early return on a non-double. A count other than 2, or a null argument
        /// list, throws CellsException.
        /// </summary>
        private object EvaluatePermutations(FormulaNode node, Cell cell)
        {
            double first;
            double second = 0.0;
            object secondValue = null;
            if (node.method_7() != null && node.method_7().Count == 2)
            {
                object obj1 = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), tXQulkerJN.Settings.Date1904);
                if (obj1 is double)
                {
                    first = (double)obj1;
                }
                else
                    return obj1;
                secondValue = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), tXQulkerJN.Settings.Date1904);
                if (secondValue is double)
                {
                    second = (double)secondValue;
                    return FinancialFunctions.iTRpWyws2(first, second);
                }
                return secondValue;

            }
            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(351378) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(351420) + cell.Name);
        }
    }
}
