namespace LegacyFormulaEvaluation
{
    using System;
    using System.Text;
    using System.Globalization;

    using Aspose.Cells;
    using FinancialHelpers;
    using FormulaStatistics;
    using FormulaArrayHelpers;
    using FormulaNumberConversion;

    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Shifts a date serial by a number of units, 1 by default. The serial is read in the
        /// workbook's 1900 or 1904 date system.
        /// </summary>
        private object EvaluateDateShift(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetArguments() == null || node.GetArguments().Count < 1 || node.GetArguments().Count > 2)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(334828) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(334870) + cell.Name);
            }
            var obj1 = this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell);
            obj1 = Conversions.ValueConverter.ConvertToNumber(this.Workbook, obj1, true);
            if (obj1 is ErrorValues2.ErrorValue)
                return obj1;
            DateTime dt = CellsHelper.GetDateTimeFromDouble((double)obj1, this.Workbook.Settings.Date1904);
            var num = 1;
            if (node.GetArguments().Count > 1)
            {
                obj1 = this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell);
                var obj2 = Conversions.ValueConverter.ConvertToNumber(this.Workbook, obj1, true);
                if (obj2 is ErrorValues2.ErrorValue)
                    return obj2;
                // A fractional shift count is truncated toward zero.
                num = (int)NumberConverter.ToDouble(obj2);
            }
            return ArrayFunctions.ShiftDate(dt, num);
        }

        /// <summary>
        /// Converts every element of a one- or two-level array result, using mode to pick the
        /// conversion. It needs exactly one argument.
        /// </summary>
        private object EvaluateArrayValues(FormulaTokens3.FormulaNode node, Cell cell, int mode)
        {
            if (node.GetArguments() == null || node.GetArguments().Count != 1)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(334876) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(334918) + cell.Name);
            }
            var obj1 = (FormulaTokens3.FormulaNode)node.GetArguments()[0];
            var obj2 = this.EvaluateCell(obj1, cell);
            // A scalar or null result is converted directly and returned without wrapping, so
            // callers get either a single value or a jagged array.
            if (obj2 == null || !(obj2 is Array))
            {
                return ArrayFunctions.ConvertValue(mode, obj2, this.Workbook.Settings);
            }
            var array = (Array)obj2;
            obj2 = array.GetValue(0);
            // The width of every row is taken from the first element. Rows are assumed to be no
            // wider than that, and a wider later row would overflow its row buffer.
            var numArray = new object[array.Length][];
            var num = 1;
            if (obj2 is Array)
            {
                var array2 = (Array)obj2;
                num = array2.Length;
            }
            for (var i = 0; i < array.Length; i++)
            {
                numArray[i] = new object[num];
                obj2 = array.GetValue(i);
                // A null row keeps its cells null rather than converting them.
                if (obj2 == null)
                {
                    continue;
                }
                if (obj2 is Array)
                {
                    var array3 = (Array)obj2;
                    for (var j = 0; j < array3.Length; j++)
                        numArray[i][j] = ArrayFunctions.ConvertValue(mode, array3.GetValue(j), this.Workbook.Settings);
                }
                else
                    numArray[i][0] = ArrayFunctions.ConvertValue(mode, obj2, this.Workbook.Settings);
            }
            return numArray;
        }

        /// <summary>
        /// Formats a number as text rounded to a fixed number of decimals, 2 by default. It takes 1
        /// to 3 arguments. A blank second argument also falls back to 2 decimals.
        /// </summary>
        private object EvaluateFixed(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetArguments() == null || node.GetArguments().Count < 1 || node.GetArguments().Count > 3)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(334946) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(334988) + cell.Name);
            }
            var obj1 = (FormulaTokens3.FormulaNode)node.GetArguments()[0];
            object obj2 = this.EvaluateCell(obj1, cell);
            obj2 = Conversions.ValueConverter.ToNumber(obj2, this.Workbook.Settings.Date1904);
            if (obj2 is ErrorValues2.ErrorValue)
                return obj2;
            object obj3;
            if (node.GetArguments().Count > 1)
            {
                obj1 = (FormulaTokens3.FormulaNode)node.GetArguments()[1];
                obj3 = this.EvaluateCell(obj1, cell);
                if (obj3 != null)
                {
                    obj3 = Conversions.ValueConverter.ToNumber(obj3, this.Workbook.Settings.Date1904);
                    if (obj3 is ErrorValues2.ErrorValue)
                        return obj3;
                }
                else
                    obj3 = 2.0;
            }
            else
                obj3 = 2.0;
            // The decimal count is truncated to an int. A negative count makes the factor a
            // fraction, so rounding lands on tens, hundreds and so on, and the decimal part of the
            // pattern is skipped.
            var num1 = (int)NumberConverter.ToDouble(obj3);
            var num2 = Math.Pow(10.0, num1);
            var num3 = (double)obj2;
            double num4;
            // Rounds half away from zero at the requested number of decimals, so both signs round
            // symmetrically. With 2 decimals, 2.345 becomes Math.Truncate(234.5 + 0.5) / 100, which is
            // 2.35, and -2.345 becomes -2.35. Truncating in double keeps large scaled values
            // intact.
            if (num3 > 0.0)
                num4 = Math.Truncate(num3 * num2 + 0.5) / num2;
            else
                num4 = Math.Truncate(num3 * num2 - 0.5) / num2;
            var flag = false;
            if (node.GetArguments().Count == 3)
            {
                obj1 = (FormulaTokens3.FormulaNode)node.GetArguments()[2];
                obj3 = this.EvaluateCell(obj1, cell);
                // A blank third argument makes the whole result null, not a formatted string.
                if (obj3 == null)
                    return null;
                // Only a real boolean turns the flag on. A number or text in the third argument
                // leaves it false.
                if (obj3 is bool)
                    flag = (bool)obj3;
            }
            // When the flag is on, the rounded value is returned as plain ToString output, with no
            // format pattern and no decimal padding.
            if (flag)
                return num4.ToString();
            // The pattern is built from the current culture's group and decimal separators, so the
            // text output differs between machines with different regional settings.
            var stringBuilder = new StringBuilder(Resources2.FeatureFlags.GetString(334924) + CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator + Resources2.FeatureFlags.GetString(334930));
            if (num1 > 0)
            {
                stringBuilder.Append(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                for (var i = 0; i < num1; i++)
                    stringBuilder.Append(Resources2.FeatureFlags.GetString(334940));
            }
            return num4.ToString(stringBuilder.ToString());
        }

        /// <summary>
        /// Rounds the first argument down toward zero to a multiple of the second. Exactly two
        /// arguments are required, and a wrong count throws instead of returning an error value.
        /// </summary>
        private object EvaluateMod(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetArguments().Count != 2)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(334994) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335036) + cell.Name);
            }
            var obj1 = (FormulaTokens3.FormulaNode)node.GetArguments()[0];
            var obj2 = this.EvaluateCell(obj1, cell);
            // A blank first argument yields 0 without evaluating the second argument.
            if (obj2 == null)
                return 0.0;
            obj2 = Conversions.ValueConverter.ToNumber(obj2, this.Workbook.Settings.Date1904);
            if (obj2 is ErrorValues2.ErrorValue)
                return obj2;
            // A zero dividend is returned as-is before the divisor is read, so a zero, missing or
            // erroring divisor never yields #DIV/0! here.
            if ((double)obj2 == 0.0)
                return obj2;
            obj1 = (FormulaTokens3.FormulaNode)node.GetArguments()[1];
            var obj3 = this.EvaluateCell(obj1, cell);
            // A blank divisor counts as zero and yields #DIV/0!.
            if (obj3 == null)
                return ErrorValues2.ErrorValue.DivideByZero;
            obj3 = Conversions.ValueConverter.ToNumber(obj3, this.Workbook.Settings.Date1904);
            if (obj3 is ErrorValues2.ErrorValue)
                return obj3;
            var num1 = (double)obj2;
            var num2 = (double)obj3;
            if (num2 == 0.0)
                return ErrorValues2.ErrorValue.DivideByZero;
            // Operands of opposite sign give a #NUM! error, not a rounded multiple, so only
            // same-sign pairs reach the truncation below.
            if (num1 * num2 < 0.0)
                return ErrorValues2.ErrorValue.Number;
            // Truncating the quotient toward zero gives the largest multiple of the divisor not
            // past the dividend, since both share a sign here. For 7.5 and 2, (int)3.75 is 3, so
            // the result is 6.
            return (int)(num1 / num2) * num2;
        }

        /// <summary>
        /// Every argument is coerced to a number, and the first non-double result, usually an error
        /// value, is returned immediately. Arguments after it are not evaluated.
        /// </summary>
        private object EvaluatePaymentSchedule(FormulaTokens3.FormulaNode node, Cell cell)
        {
            // Count is read before the null check, so a null argument list throws
            // NullReferenceException, not the formula error. The same ordering appears in the
            // later evaluators that read Count first.
            var count = node.GetArguments().Count;
            if (node.GetArguments() == null || count < 2 || count > 5)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335042) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335084) + cell.Name);
            }
            var obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double nper = (double)obj1;
            obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double pmt = (double)obj1;
            double fv = 0.0;
            // The third argument is optional, and fv stays 0 when only two arguments are given.
            if (count > 2)
            {
                obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[2], cell), this.Workbook.Settings.Date1904);
                if (!(obj1 is double))
                {
                    return obj1;
                }
                fv = (double)obj1;
            }
            double pv = 0.0;
            if (count > 3)
            {
                var obj2 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[3], cell), this.Workbook.Settings.Date1904);
                if (obj2 is double)
                    pv = (double)obj2;
                else
                    return obj2;
            }
            double value = 0.0;
            if (count > 4)
            {
                var obj3 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[4], cell), this.Workbook.Settings.Date1904);
                if (obj3 is double)
                {
                    value = (double)obj3;
                    // Any nonzero type is normalised to 1, so the callee sees only 0 or 1.
                    if (value != 0.0)
                        value = 1.0;
                }
                else
                    return obj3;
            }
            return StatisticsFunctions.PaymentSchedule(nper, pmt, fv, pv, value);
        }

        /// <summary>
        /// Takes 3 or 4 numeric arguments. The optional fourth argument is reduced to a boolean.
        /// </summary>
        private object EvaluateAnnuity(FormulaTokens3.FormulaNode node, Cell cell)
        {
            var count = node.GetArguments().Count;
            if (node.GetArguments() == null || count < 3 || count > 4)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335090) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335132) + cell.Name);
            }
            var obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double currentValue = (double)obj1;
            obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double targetValue = (double)obj1;
            double num = 0.0;
            var obj2 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[2], cell), this.Workbook.Settings.Date1904);
            if (obj2 is double)
            {
                num = (double)obj2;
                var flag = false;
                if (count > 3)
                {
                    var obj3 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[3], cell), this.Workbook.Settings.Date1904);
                    if (obj3 is double)
                        flag = (double)obj3 != 0.0;
                    else
                        return obj3;
                }
                return FinancialFunctions.Annuity(currentValue, targetValue, num, flag);
            }
            return obj2;
        }

        private object EvaluateThreeArgumentSeries(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetArguments() == null || node.GetArguments().Count != 3)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335138) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335180) + cell.Name);
            }
            var obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double currentValue = (double)obj1;
            obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double targetValue = (double)obj1;
            var num = 0.0;
            var obj2 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[2], cell), this.Workbook.Settings.Date1904);
            if (obj2 is double)
            {
                num = (double)obj2;
                return FinancialFunctions.ThreeArgumentSeries(currentValue, targetValue, num);
            }
            return obj2;
        }

        /// <summary>
        /// Needs exactly four numeric arguments. A null list and a wrong count throw different
        /// messages.
        /// </summary>
        private object EvaluateFourArgumentSeries(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetArguments() == null)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335186) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335228) + cell.Name);
            }
            var count = node.GetArguments().Count;
            if (count != 4)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335234) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335276) + cell.Name);
            }
            var numArray = new double[count];
            for (var index = 0; index < count; index++)
            {
                var obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[index], cell), this.Workbook.Settings.Date1904);
                if (!(obj1 is double))
                {
                    return obj1;
                }
                numArray[index] = (double)obj1;
            }
            // The first two values are truncated to int before the call, and the last one counts
            // as true when it is nonzero.
            return FinancialFunctions.FourArgumentSeries((int)numArray[0], (int)numArray[1], numArray[2], numArray[3] != 0.0);
        }

        private object EvaluateTwoValueTest(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetArguments() == null)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335282) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335324) + cell.Name);
            }
            var count = node.GetArguments().Count;
            if (count != 3)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335330) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335372) + cell.Name);
            }
            var numArray = new double[count];
            for (var index = 0; index < count; index++)
            {
                var obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[index], cell), this.Workbook.Settings.Date1904);
                if (!(obj1 is double))
                {
                    return obj1;
                }
                numArray[index] = (double)obj1;
            }
            // The third value is passed as true when it is nonzero.
            return FinancialFunctions.TwoValueTest(numArray[0], numArray[1], numArray[2] != 0.0);
        }

        /// <summary>
        /// Takes 3 to 5 numeric arguments. The rate defaults to 0 and due defaults to 1.
        /// </summary>
        private object EvaluateRateSeries(FormulaTokens3.FormulaNode node, Cell cell)
        {
            var count = node.GetArguments().Count;
            if (node.GetArguments() == null || count < 3 || count > 5)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335378) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335420) + cell.Name);
            }
            var obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double nper = (double)obj1;
            obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double pmt = (double)obj1;
            double fv = 0.0;
            obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[2], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            fv = (double)obj1;
            var rate = 0.0;
            if (count > 3)
            {
                var obj2 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[3], cell), this.Workbook.Settings.Date1904);
                if (obj2 is double)
                    rate = (double)obj2;
                else
                    return obj2;
            }
            // Due defaults to 1 here, not 0, when it is omitted, and it is passed through without
            // being normalised to 0 or 1.
            var due = 1.0;
            if (count > 4)
            {
                var obj3 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[4], cell), this.Workbook.Settings.Date1904);
                if (obj3 is double)
                    due = (double)obj3;
                else
                    return obj3;
            }
            return FinancialFunctions.RateSeries(nper, pmt, fv, rate, due);
        }

        private object EvaluateNetPresentValue(FormulaTokens3.FormulaNode node, Cell cell)
        {
            var count = node.GetArguments().Count;
            if (node.GetArguments() == null || count < 3 || count > 5)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335426) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335468) + cell.Name);
            }
            var obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double nper = (double)obj1;
            obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double pmt = (double)obj1;
            double fv = 0.0;
            obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[2], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            fv = (double)obj1;
            var rate = 0.0;
            if (count > 3)
            {
                var obj2 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[3], cell), this.Workbook.Settings.Date1904);
                if (obj2 is double)
                    rate = (double)obj2;
                else
                    return obj2;
            }
            // As with the rate series, due defaults to 1 and is passed on unnormalised.
            var due = 1.0;
            if (count > 4)
            {
                var obj3 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[4], cell), this.Workbook.Settings.Date1904);
                if (obj3 is double)
                    due = (double)obj3;
                else
                    return obj3;
            }
            return FinancialFunctions.NetPresentValue(nper, pmt, fv, rate, due);
        }

        private object EvaluateCompoundGrowth(FormulaTokens3.FormulaNode node, Cell cell)
        {
            var count = node.GetArguments().Count;
            if (node.GetArguments() == null || count != 3)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335474) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335516) + cell.Name);
            }
            var obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double pmt = (double)obj1;
            var pv = 0.0;
            obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (obj1 is double)
            {
                pv = (double)obj1;
                double nper = 0.0;
                var obj2 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[2], cell), this.Workbook.Settings.Date1904);
                if (obj2 is double)
                {
                    nper = (double)obj2;
                    // The period count is truncated to int before the call.
                    return FinancialFunctions.CompoundGrowth(pmt, pv, (int)nper);
                }
                return obj2;
            }
            return obj1;
        }

        private object EvaluatePowerPair(FormulaTokens3.FormulaNode node, Cell cell)
        {
            var count = node.GetArguments().Count;
            if (node.GetArguments() == null || count != 2)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335522) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335564) + cell.Name);
            }
            var obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double rate = (double)obj1;
            double nper = 0.0;
            var obj2 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (obj2 is double)
            {
                nper = (double)obj2;
                // Both values are passed as doubles, without truncation.
                return FinancialFunctions.PowerPair(rate, nper);
            }
            return obj2;
        }

        private object EvaluateCombinationPair(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetArguments() == null || node.GetArguments().Count != 2)
            {
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(335570) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(335612) + cell.Name);
            }
            var obj1 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            if (!(obj1 is double))
            {
                return obj1;
            }
            double num1 = (double)obj1;
            double num2 = 0.0;
            var obj2 = Conversions.ValueConverter.ToNumber(this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (obj2 is double)
            {
                num2 = (double)obj2;
                return FinancialFunctions.CombinationPair(num1, num2);
            }
            return obj2;
        }
    }
}
