/*
 * Evaluates parsed formula nodes for a set of functions: a conditional aggregate over range and
 * criterion pairs, numeric date and financial functions, a discounted sum, five-argument
 * statistics, counting and summing over mixed values, an emptiness test, text joining, and row,
 * column or size lookups. Each method evaluates its argument nodes through EvaluateFormula2
 * against the same cell, then checks and converts the results. Numeric arguments go through
 * ValueConverter.ToNumber with the workbook's Date1904 setting, so the date system changes how
 * date values become numbers. Invalid data is returned as an ErrorValue rather than thrown. A
 * wrong argument count throws a CellsException whose message names the sheet and the cell.
 */
using System;
using System.Text;
using Aspose.Cells;

namespace FormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        #region 私有方法

        /// <summary>
        /// Child 0 is evaluated first, and an error there is returned before any range or criterion
        /// is evaluated.
        /// </summary>
        private object EvaluateCriteriaFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            if (value is ErrorValues2.ErrorValue) return value;

            int begin = 1;
            // Integer division drops an unpaired trailing child. With five children there are two
            // pairs, children 1 and 2 and children 3 and 4; with four children there is one pair
            // and child 3 is never evaluated.
            int count = (node.GetChildren().Count - 1) / 2;

            // The three arrays are filled in step, one slot per pair, so index i in each refers to
            // the same criterion.
            object[] argsRows = new object[count];
            string[] argsColumns = new string[count];
            object[] sheets = new object[count];

            for (int i = 0; i < count; i++)
            {
                // Each pair is a criteria range followed by its criterion.
                argsRows[i] = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[i * 2 + begin], cell);

                var itemRef = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[i * 2 + begin + 1], cell);
                // The criterion is converted to text before the error check, so a conversion error
                // is returned as is.
                itemRef = Conversions.ValueConverter.ToText(itemRef);
                if (itemRef is ErrorValues2.ErrorValue) return itemRef;

                var entry = (String)itemRef;
                // The split gives the operator in slot 0 and the value in slot 1.
                object[] arrRange = FunctionCriteria.CriteriaHelper.SplitRange(entry);
                argsColumns[i] = (String)arrRange[0];
                sheets[i] = arrRange[1];
            }

            // The sheet collection is passed along with the parallel arrays, so the aggregate can
            // resolve ranges that point to other sheets.
            return ConditionalAggregates.ConditionalFunctions.Evaluate(this, tXQulkerJN.Worksheets, cell, value, argsRows, argsColumns, sheets, 1, true);
        }

        /// <summary>
        /// Takes exactly one argument and sends it to array operations or to comparison operators,
        /// depending on whether it evaluated to an array.
        /// </summary>
        private object EvaluateArrayOrValue(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object value;
            if (node.GetChildren() == null || node.GetChildren().Count != 1)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(354270) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(354312) + cell.Name);

            value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            // An argument that evaluates to null gives true without reaching either helper.
            if (value == null) return true;

            if (value is ErrorValues2.ErrorValue) return value;
            if (value is Array)
                return ArrayOperators.ArrayOperations.Evaluate(this.tXQulkerJN, value);
            else
                return FormulaComparisons.ComparisonOperators.Evaluate(this.tXQulkerJN, value);
        }

        /// <summary>
        /// Takes three numeric arguments, checks the first and third, and passes the three numbers
        /// to FinancialFunctions.Calculate.
        /// </summary>
        private object EvaluateFinancialDateFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);
            if (!(value is double)) return value;

            double month = (double)value;
            // The negated test also rejects NaN, which fails both plain comparisons, so only
            // values from 0 to 1 inclusive get past; 1.5 or -0.2 give InvalidNumber.
            if (month < 0 || !(month <= 1))
                return ErrorValues2.ErrorValue.InvalidNumber;

            // The second argument has no range check; any number is passed on.
            value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[1], cell);
            value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);
            if (!(value is double)) return value;

            double date = (double)value;
            value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[2], cell);
            value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);
            if (!(value is double)) return value;

            double day = (double)value;
            // Zero is accepted for the third argument; only negative values are rejected.
            if (day < 0) return ErrorValues2.ErrorValue.InvalidNumber;
            return FinancialDateHelpers.FinancialFunctions.Calculate(month, date, day);
        }

        /// <summary>
        /// Takes three numeric arguments and passes the first, cut down to an integer, the second,
        /// and a flag read from the third.
        /// </summary>
        private object EvaluateFinancialIntervalFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);
            if (!(value is double)) return value;

            double firstValue = (double)value;
            // The check runs before the cast to int, so 2.9 passes and becomes 2 and -0.5 is
            // rejected; a fraction above zero is not rejected.
            if (firstValue < 0) return ErrorValues2.ErrorValue.InvalidNumber;

            bool option = true;
            value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[1], cell);
            value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);
            if (!(value is double)) return value;

            double secondValue = (double)value;
            // Unlike the first argument, zero is rejected here as well as negative values.
            if (secondValue <= 0) return ErrorValues2.ErrorValue.InvalidNumber;

            value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[2], cell);
            value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);

            if (value is double)
            {
                // Only an exact zero clears the flag; 0.5 or -3 leave it true.
                if ((double)value == 0) option = false;
                return FinancialHelpers.FinancialFunctions.Compute((int)firstValue, secondValue, option);
            }

            return value;
        }

        /// <summary>
        /// Takes four numeric arguments; each non-numeric result stops evaluation and is returned,
        /// so later arguments are evaluated only when the earlier ones converted.
        /// </summary>
        private object EvaluateFinancialPeriodFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);
            if (!(value is double)) return value;

            double firstValue = (double)value;
            value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[1], cell);
            value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);

            if (value is double)
            {
                double secondValue = (double)value;
                value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[2], cell);
                value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);

                if (value is double)
                {
                    double thirdValue = (double)value;
                    // The third argument is the only one with a range check; the first two pass
                    // with any value.
                    if (thirdValue < 0) return ErrorValues2.ErrorValue.InvalidNumber;

                    value = EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[3], cell);
                    value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);

                    if (value is double)
                    {
                        bool option = true;
                        // As in the interval function, only an exact zero in the fourth argument
                        // turns the flag off.
                        if ((double)value == 0) option = false;
                        return FinancialDateHelpers.FinancialFunctions.Compute(firstValue, secondValue, thirdValue, option);
                    }
                    else
                        return value;
                }
                else
                    return value;
            }
            else
                return value;
        }

        /// <summary>
        /// Converts the single argument to a number with the workbook's date system and hands it to
        /// ComputeSerial; a conversion failure is returned unchanged.
        /// </summary>
        private object EvaluateDateSerialFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);
            if (!(value is double)) return value;
            double days = (double)value;

            return FinancialDateHelpers.FinancialFunctions.ComputeSerial(days);
        }

        /// <summary>
        /// Same flow as the serial function, but the number goes to ComputeValue.
        /// </summary>
        private object EvaluateNumericDateFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object value = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            value = Conversions.ValueConverter.ToNumber(value, tXQulkerJN.Settings.Date1904);
            if (!(value is double)) return value;
            double days = (double)value;

            return FinancialDateHelpers.FinancialFunctions.ComputeValue(days);
        }

        /// <summary>
        /// Adds each numeric value divided by (1 + rate) raised to its position, where position
        /// counts only values that contributed. With rate 0.1 and values 110 and 121 the result is
        /// 110/1.1 + 121/1.21 = 100 + 100 = 200.
        /// </summary>
        private object EvaluateNetPresentValue(FormulaTokens3.FormulaNode node, Cell cell)
        {
            double value = 0;
            object obj = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.GetChildren()[0], cell);
            obj = Conversions.ValueConverter.ToNumber(obj, tXQulkerJN.Settings.Date1904);
            // Only an error is checked before the cast, so the rate must convert to a double for
            // the cast to succeed.
            if (obj is ErrorValues2.ErrorValue) return obj;
            double rate = (double)obj;
            // A rate of -1 or less would make the divisor zero or negative, so it gives
            // DivisionByZero.
            if (rate + 1 < double.Epsilon)
                return ErrorValues2.ErrorValue.DivisionByZero;

            // The exponent starts at 1, so the first cash flow is discounted by one full period.
            int n = 1;
            for (int i = 1; i < node.GetChildren().Count; i++)
            {
                var param = (FormulaTokens3.FormulaNode)node.GetChildren()[i];
                obj = this.EvaluateFormula2(param, cell);

                // Null arguments are skipped without advancing n, so blanks do not shift the
                // periods of later values.
                if (obj == null) continue;
                if (obj is ErrorValues2.ErrorValue) return obj;

                switch (Type.GetTypeCode(obj.GetType()))
                {
                    case TypeCode.DBNull:
                    // DBNull and decimal values are ignored and do not take a period.
                    case TypeCode.Decimal:
                        break;
                    case TypeCode.Double:
                        double num2 = (double)obj;
                        value = value + num2 / Math.Pow(1 + rate, (double)n);
                        n++;
                        break;
                    case TypeCode.DateTime:
                        // Dates are turned into serial numbers under the workbook's date system
                        // before discounting.
                        num2 = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)obj, tXQulkerJN.Settings.Date1904);
                        value = value + num2 / Math.Pow(1 + rate, (double)n);
                        n++;
                        break;
                    case TypeCode.String:
                        // Text that is not numeric makes the whole result InvalidValue rather than
                        // being skipped.
                        if (!NumericTextParsing.NumericText.IsNumeric((string)obj))
                            return ErrorValues2.ErrorValue.InvalidValue;
                        try
                        {
                            // double.Parse uses the current culture, so a string that passed
                            // IsNumeric can still fail here and ends up as InvalidValue.
                            num2 = double.Parse((string)obj);
                            value = value + num2 / Math.Pow(1 + rate, (double)n);
                            n++;
                        }
                        catch
                        {
                            return ErrorValues2.ErrorValue.InvalidValue;
                        }
                        break;
                    case TypeCode.Object:
                        if (obj is Array)
                        {
                            Array array = (Array)obj;
                            for (int j = 0; j < array.Length; j++)
                            {
                                // Each element of the outer array is cast to Array, so an array
                                // argument has to be an array of rows.
                                Array array2 = (Array)array.GetValue(j);
                                for (int k = 0; k < array2.Length; k++)
                                {
                                    object obj2 = array2.GetValue(k);
                                    if (obj2 == null) continue;

                                    // An error inside an array stops the sum and is returned,
                                    // while text and booleans inside an array are skipped without
                                    // taking a period.
                                    if (obj2 is ErrorValues2.ErrorValue) return obj2;

                                    switch (Type.GetTypeCode(obj2.GetType()))
                                    {
                                        case TypeCode.Double:
                                            num2 = (double)obj2;
                                            value = value + num2 / Math.Pow(1 + rate, (double)n);
                                            n++;
                                            break;
                                        case TypeCode.DateTime:
                                            num2 = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)obj2, tXQulkerJN.Settings.Date1904);
                                            value = value + num2 / Math.Pow(1 + rate, (double)n);
                                            n++;
                                            break;
                                    }
                                }
                            }
                        }
                        break;
                    case TypeCode.Boolean:
                        // A boolean argument given directly counts as 1 or 0 and takes a period,
                        // unlike a boolean inside an array.
                        num2 = ((bool)obj) ? 1 : 0;
                        value = value + num2 / Math.Pow(1 + rate, (double)n);
                        n++;
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Fills up to five numbers from the arguments, with 0 for any argument that is null,
        /// missing or not numeric, and passes them to StatisticsFunctions.Calculate.
        /// </summary>
        private object EvaluateFivePointFunction2(FormulaTokens3.FormulaNode node, Cell cell)
        {
            double[] d = new double[5];

            object obj;
            for (int i = 0; i < node.GetChildren().Count; i++)
            {
                var param = (FormulaTokens3.FormulaNode)node.GetChildren()[i];
                obj = this.EvaluateFormula2(param, cell);

                if (obj == null)
                {
                    continue;
                }
                else
                {
                    if (obj is ErrorValues2.ErrorValue) return obj;
                    var type = Type.GetTypeCode(obj.GetType());

                    switch (type)
                    {
                        case TypeCode.Double:
                            // The slot is the argument's position, so a skipped argument leaves a
                            // 0 in its slot instead of moving later arguments down.
                            d[i] = (double)obj;
                            break;
                        case TypeCode.String:
                            // Text gives InvalidValue at once; booleans and dates hit no case and
                            // stay 0.
                            return ErrorValues2.ErrorValue.InvalidValue;
                    }
                }
            }

            return FormulaStatistics.StatisticsFunctions.Calculate(d[0], d[1], d[2], d[3], d[4]);
        }

        /// <summary>
        /// Collects up to five numbers in the same way as the function above and passes them to
        /// Summarize.
        /// </summary>
        private object EvaluateGuardedSummary(FormulaTokens3.FormulaNode node, Cell cell)
        {
            double[] d = new double[5];

            for (var i = 0; i < node.GetChildren().Count; i++)
            {
                var param = (FormulaTokens3.FormulaNode)node.GetChildren()[i];
                var obj = this.EvaluateFormula2(param, cell);

                if (obj == null)
                {
                    continue;
                }
                else
                {
                    if (obj is ErrorValues2.ErrorValue) return obj;
                    var type = Type.GetTypeCode(obj.GetType());
                    switch (type)
                    {
                        case TypeCode.Double:
                            d[i] = (double)obj;
                            continue;
                        case TypeCode.String:
                            return ErrorValues2.ErrorValue.InvalidValue;
                    }
                }
            }
            // If the first two slots are both zero, whether given as zero, left null or omitted,
            // the result is DivisionByZero and Summarize is not called.
            if (d[0] == 0 && d[1] == 0) return ErrorValues2.ErrorValue.DivisionByZero;
            return FormulaStatistics.StatisticsFunctions.Summarize(d[0], d[1], d[2], d[3], d[4]);
        }

        /// <summary>
        /// Collects up to five numbers in the same way as the two functions above and passes them
        /// to StatisticsFunctions.Average.
        /// </summary>
        private object EvaluateFivePointAverage(FormulaTokens3.FormulaNode node, Cell cell)
        {
            double[] d = new double[5];

            object obj;
            for (int i = 0; i < node.GetChildren().Count; i++)
            {
                var param = (FormulaTokens3.FormulaNode)node.GetChildren()[i];
                obj = this.EvaluateFormula2(param, cell);

                if (obj == null)
                {
                    continue;
                }
                else
                {
                    if (obj is ErrorValues2.ErrorValue) return obj;
                    var type = Type.GetTypeCode(obj.GetType());
                    switch (type)
                    {
                        case TypeCode.Double:
                            d[i] = (double)obj;
                            break;
                        case TypeCode.String:
                            return ErrorValues2.ErrorValue.InvalidValue;
                    }
                }
            }
            return FormulaStatistics.StatisticsFunctions.Average(d[0], d[1], d[2], d[3], d[4]);
        }

        /// <summary>
        /// 统计数据
        /// </summary>
        private object EvaluateWeightedSum(FormulaTokens3.FormulaNode node, Cell cell)
        {
            // Running total: an argument adds its own value or adds 1, depending on its type and
            // on its first token byte.
            double c = 0;
            object d;
            // Zero arguments or more than 255 throw instead of giving an error value.
            if (node.GetChildren() == null || node.GetChildren().Count == 0 || node.GetChildren().Count > 255)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(354318) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(354360) + cell.Name);

            for (int i = 0; i < node.GetChildren().Count; i++)
            {
                var param = (FormulaTokens3.FormulaNode)node.GetChildren()[i];
                d = this.EvaluateFormula2(param, cell);

                if (d == null)
                {
                    continue;
                }
                else
                {
                    var type = Type.GetTypeCode(d.GetType());
                    switch (type)
                    {
                        case TypeCode.Double:
                            // A double adds its own value only when its node's first token byte is
                            // in the list below. For a result of 7.0 a first byte of 35 adds 7,
                            // another byte adds 1, and a node without token data adds 1.
                            if (param.GetTokenData() != null && param.GetTokenData().Length > 0)
                            {
                                switch (param.GetTokenData()[0])
                                {
                                    case 23:
                                    case 24:
                                    case 35:
                                    case 36:
                                    case 37:
                                    case 45:
                                    case 59:
                                    case 67:
                                    case 68:
                                    case 69:
                                    case 77:
                                    case 91:
                                    case 99:
                                    case 100:
                                    case 101:
                                    case 109:
                                    case 123:
                                        c += (double)d;
                                        break;
                                    default:
                                        c++;
                                        break;
                                }
                            }
                            else
                            {
                                c++;
                            }
                            break;
                        case TypeCode.Boolean:
                        case TypeCode.DateTime:
                            c++;
                            break;
                        default:
                            // Arrays add the total from SumValues; any other object that is not an
                            // error adds 1, and error values are skipped without stopping the
                            // loop.
                            if (d is Array)
                            {
                                c += ArrayOperators.ArrayOperations.SumValues(d);
                                break;
                            }
                            else if (!(d is ErrorValues2.ErrorValue))
                                c++;
                            break;
                        case TypeCode.String:
                            string iEncoded = (string)d;

                            // Text adds 1 only when IsNumeric accepts it; other text adds nothing.
                            if (NumericTextParsing.NumericText.IsNumeric(iEncoded))
                                c++;
                            break;
                    }
                }
            }

            return c;
        }

        /// <summary>
        /// Same shape as the previous method, but with a different list of token bytes, and with
        /// other rules for text, booleans and errors.
        /// </summary>
        private object EvaluateWeightedTotal(FormulaTokens3.FormulaNode node, Cell cell)
        {
            double c = 0;
            // The same limit of 1 to 255 arguments as above, with its own message.
            if (node.GetChildren() == null || node.GetChildren().Count == 0 || node.GetChildren().Count > 255)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(354366) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(354408) + cell.Name);

            for (int i = 0; i < node.GetChildren().Count; i++)
            {
                var param = (FormulaTokens3.FormulaNode)node.GetChildren()[i];
                var obj = this.EvaluateFormula2(param, cell);

                if (obj == null)
                {
                    continue;
                }
                else
                {
                    var type = Type.GetTypeCode(obj.GetType());
                    switch (type)
                    {
                        case TypeCode.Double:
                            // As above, a double adds its own value only for the listed first
                            // token bytes and otherwise adds 1; this list has more entries than
                            // the previous one.
                            if (param.GetTokenData() != null && param.GetTokenData().Length > 0)
                            {
                                switch (param.GetTokenData()[0])
                                {
                                    case 24:
                                    case 35:
                                    case 36:
                                    case 37:
                                    case 44:
                                    case 45:
                                    case 58:
                                    case 59:
                                    case 67:
                                    case 68:
                                    case 69:
                                    case 76:
                                    case 77:
                                    case 90:
                                    case 91:
                                    case 99:
                                    case 100:
                                    case 101:
                                    case 108:
                                    case 109:
                                    case 122:
                                    case 123:
                                        c += (double)obj;
                                        break;
                                    default:
                                        c++;
                                        break;
                                }
                            }
                            else
                            {
                                c++;
                            }
                            break;
                        case TypeCode.DateTime:
                            c++;
                            break;
                        default:
                            // Error values and any other non-array objects are skipped here, and
                            // arrays add the total from SumAll.
                            if (!(obj is Array)) continue;

                            c += ArrayOperators.ArrayOperations.SumAll(obj);
                            break;
                        case TypeCode.String:
                            // Any text adds 1 here, numeric or not.
                            c++;
                            break;
                        case TypeCode.Boolean:
                            c++;
                            break;
                    }
                }
            }

            return c;
        }

        /// <summary>
        /// 空值的个数
        /// </summary>
        private object EvaluateEmptyTest(FormulaTokens3.FormulaNode node, Cell cell)
        {
            // Only the first argument is read.
            FormulaTokens3.FormulaNode refParam = (FormulaTokens3.FormulaNode)node.GetChildren()[0];
            var obj = this.EvaluateFormula2(refParam, cell);
            if (obj != null)
            {
                // Arrays give the count from CountEmpty; a single null or zero-length string gives
                // 1; numbers, booleans and errors give 0.
                if (obj is Array)
                {
                    double count = ArrayOperators.ArrayOperations.CountEmpty(obj);
                    return count;
                }
                else if (obj is string)
                {
                    if (((string)obj).Length == 0) return 1.0;
                    else return 0.0;
                }
                else
                    return 0.0;
            }
            else return 1.0;
        }

        /// <summary>
        /// 连接文本
        /// </summary>
        private object EvaluateConcatenate(FormulaTokens3.FormulaNode node, Cell cell)
        {
            // Joins the text form of each argument in order; a null argument adds nothing and the
            // first error value is returned instead of the text.
            StringBuilder sb;
            sb = new StringBuilder();
            for (int i = 0; i < node.GetChildren().Count; i++)
            {
                var param = (FormulaTokens3.FormulaNode)node.GetChildren()[i];
                var obj = this.EvaluateFormula2(param, cell);

                if (obj == null)
                    continue;
                if (obj is ErrorValues2.ErrorValue) return obj;
                var type = Type.GetTypeCode(obj.GetType());

                double num;
                switch (type)
                {
                    case TypeCode.DateTime:
                        // Dates are appended as their serial number under the workbook's date
                        // system, not as formatted dates.
                        num = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)obj, tXQulkerJN.Settings.Date1904);
                        sb.Append(num.ToString());
                        continue;
                    case TypeCode.Double:
                        num = (double)obj;
                        // The number is formatted with the current culture, so the decimal
                        // separator depends on the running machine.
                        sb.Append(num.ToString());
                        continue;
                    case TypeCode.String:
                        sb.Append(obj.ToString());
                        continue;
                    case TypeCode.Boolean:
                        // True and false are written with two resource strings.
                        if ((bool)obj) sb.Append(Resources2.FeatureFlags.GetString(354414));
                        else sb.Append(Resources2.FeatureFlags.GetString(354426));
                        continue;
                    default:
                        // Arrays and other objects are appended with their own ToString.
                        sb.Append(obj.ToString());
                        continue;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Walks the ancestors of the node, starting with its parent, and returns true as soon as
        /// one has the name held in a resource string; the node's own name is not checked.
        /// </summary>
        private bool HasOuterReference(FormulaTokens3.FormulaNode a)
        {
            FormulaTokens3.FormulaNode t = a.GetParent();
            bool hasProps = false;
            while (t != null)
            {
                string name = t.GetName();
                if (name != null && name == Resources2.FeatureFlags.GetString(354440))
                    hasProps = true;
                if (hasProps) break;
                t = t.GetParent();
            }

            if (hasProps) return true;

            return false;
        }

        /// <summary>
        /// Needs exactly one argument. Gives an array's Length or a plain number unchanged; other
        /// results give InvalidValue.
        /// </summary>
        private object EvaluateCountOrLength(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetChildren() == null || node.GetChildren().Count != 1)
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(354464) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(354506) + cell.Name);

            FormulaTokens3.FormulaNode param = (FormulaTokens3.FormulaNode)node.GetChildren()[0];
            // When the argument has more than one token byte and the first is 30 or 31, the result
            // is 1 without evaluating the argument.
            if (param.GetTokenData() != null && param.GetTokenData().Length > 1)
            {
                switch (param.GetTokenData()[0])
                {
                    case 30:
                    case 31: return 1.0;
                }
            }

            var obj = this.EvaluateFormula2(param, cell);

            if (obj is ErrorValues2.ErrorValue) return obj;

            if (obj is Array)
            {
                Array arr = (Array)obj;
                // For an array of rows, Length counts the rows only, not every element.
                return (double)arr.Length;
            }
            else
            {
                // A null result is read as an empty type code here, so it gives an invalid value.
                var type = obj == null ? TypeCode.Empty : Type.GetTypeCode(obj.GetType());
                switch (type)
                {
                    case TypeCode.Double:
                        return obj;
                    default:
                        return ErrorValues2.ErrorValue.InvalidValue;
                }
            }
        }

        /// <summary>
        /// With no argument, gives the 1-based row or column of the current cell; with one
        /// argument, gives a number or array result unchanged.
        /// </summary>
        private object EvaluateRowOrColumn(FormulaTokens3.FormulaNode node, Cell b)
        {
            if (node.GetChildren() != null && node.GetChildren().Count != 0)
            {
                // More than one argument is rejected by throwing rather than by returning an error
                // value.
                if (node.GetChildren().Count > 1)
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(354512) + b.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(354554) + b.Name);

                FormulaTokens3.FormulaNode param = (FormulaTokens3.FormulaNode)node.GetChildren()[0];

                // An argument whose first token byte is 23, 29, 30 or 31 throws before it is
                // evaluated.
                if (param.GetTokenData() != null)
                {
                    switch (param.GetTokenData()[0])
                    {
                        case 23:
                        case 29:
                        case 30:
                        case 31:
                            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(354560) + b.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(354602) + b.Name);
                    }
                }

                var obj = this.EvaluateFormula2(param, b);
                if (obj is ErrorValues2.ErrorValue) return obj;

                var type = obj == null ? TypeCode.Empty : Type.GetTypeCode(obj.GetType());
                switch (type)
                {
                    case TypeCode.Double:
                        return obj;
                    default:
                        // Arrays are returned as they are; text, booleans, dates and null become
                        // InvalidValue.
                        if (obj is Array) return obj;
                        return ErrorValues2.ErrorValue.InvalidValue;
                }
            }
            else
            {
                // The cell's Row and Column are 0-based, so the cell at Row 4 gives 5. When the
                // name does not match the resource string, the column is returned. Without a cell
                // the result is 1.
                if (b == null) return 1.0;
                else if (node.GetName() == Resources2.FeatureFlags.GetString(354608)) return (double)(b.Row + 1);
                else return (double)(b.Column + 1);
            }
        }

        #endregion
    }
}
