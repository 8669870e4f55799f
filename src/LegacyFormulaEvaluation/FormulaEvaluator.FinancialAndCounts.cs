using System;
using System.Text;

namespace LegacyFormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Argument 0 is the value to match. The rest are read as pairs starting at index 1. With
        /// an even total argument count, the last argument is left out of the pairs. Example: 6
        /// arguments give (6-1)/2 = 2 pairs, at 1,2 and 3,4, and argument 5 is not read here.
        /// </summary>
        private object EvaluateSwitch(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // An error in the selector returns at once, before any pair is evaluated.
            object obj3 = EvaluateCell((FormulaTokens3.FormulaNode) node.method_7()[0], cell);
            if (obj3 is ErrorValues2.ErrorValue)
            {
                return obj3;
            }

            int index = 1;
            int num3 = (node.method_7().Count - 1) / 2;
            object[] objArray = new object[num3];
            string[] strArray = new string[num3];
            object[] objArray2 = new object[num3];
            int num = 0;

            while (num < num3)
            {
                objArray[num] = EvaluateCell((FormulaTokens3.FormulaNode) node.method_7()[(num * 2) + index], cell);
                object obj4 = EvaluateCell((FormulaTokens3.FormulaNode) node.method_7()[((num * 2) + index) + 1], cell);
                // The second item of each pair is turned into text and split by CriteriaHelper
                // into an operator string and an operand. An error from the conversion stops
                // evaluation before the switch runs.
                obj4 = Conversions.ValueConverter.d1n5m9ip3(obj4);
                if (obj4 is ErrorValues2.ErrorValue)
                {
                    return obj4;
                }
                string str = (string) obj4;
                object[] objArray3 = FunctionCriteria.CriteriaHelper.yOhfrQelX(str);
                strArray[num] = (string) objArray3[0];
                objArray2[num] = objArray3[1];
                num++;
            }

            return SwitchFunction.SwitchEvaluator.a5GSiQIxO(node,
                this, Workbook.Worksheets, cell, obj3, objArray, strArray, objArray2, 1);
        }

        private object EvaluateNot(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            if (node.method_7() == null || node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(338576) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(338618) + cell.Name);
            }
            object obj3 = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
            // An empty argument counts as zero, so the negation gives TRUE.
            if (obj3 == null)
            {
                return true;
            }
            if (obj3 is ErrorValues2.ErrorValue)
            {
                return obj3;
            }
            // Only booleans, numbers and dates can be negated; text and other types give #VALUE!.
            // Dates are compared through their serial number under the workbook's 1900/1904
            // setting.
            TypeCode code = Type.GetTypeCode(obj3.GetType());
            double num8;
            switch (code)
            {
                case TypeCode.Boolean:
                    return !((bool)obj3);
                case TypeCode.Double:
                    num8 = (double)obj3;
                    if (num8 == 0d)
                    {
                        return true;
                    }
                    return false;
                case TypeCode.DateTime:
                    num8 = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)obj3, Workbook.Settings.Date1904);
                    if (num8 == 0d)
                    {
                        return true;
                    }
                    return false;
                default:
                    return ErrorValues2.ErrorValue.Value;
            }
        }

        private object EvaluateThreeArgFinancial(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // Each argument is converted to a number. Anything that is not a double comes back
            // unchanged as the result, errors included.
            object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell), Workbook.Settings.Date1904);
            if (!(obj3 is double))
            {
                return obj3;
            }
            double num = (double)obj3;
            // The first argument must lie in [0, 1] and the third must be non-negative; otherwise
            // #NUM!. The second has no range check. The !(num <= 1) form also rejects NaN.
            if (num < 0d || !(num <= 1d))
            {
                return ErrorValues2.ErrorValue.Num;
            }
            obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], cell), Workbook.Settings.Date1904);
            if (!(obj3 is double))
            {
                return obj3;
            }
            double num2 = (double)obj3;
            obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], cell), Workbook.Settings.Date1904);
            if (!(obj3 is double))
            {
                return obj3;
            }
            double num3 = (double)obj3;
            if (num3 < 0d)
            {
                return ErrorValues2.ErrorValue.Num;
            }
            return FinancialDateHelpers.FinancialFunctions.eyu(num, num2, num3);
        }

        private object EvaluateIntegerWithFlag(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // First argument must be >= 0 and second > 0. The first is truncated to int when
            // passed on, so 2.9 becomes 2.
            object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell), Workbook.Settings.Date1904);
            if (!(obj3 is double))
            {
                return obj3;
            }
            double num = (double)obj3;
            if (num < 0d)
            {
                return ErrorValues2.ErrorValue.Num;
            }
            obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], cell), Workbook.Settings.Date1904);
            if (!(obj3 is double))
            {
                return obj3;
            }
            double num2 = (double)obj3;
            if (num2 <= 0d)
            {
                return ErrorValues2.ErrorValue.Num;
            }
            obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], cell), Workbook.Settings.Date1904);
            if (!(obj3 is double))
            {
                return obj3;
            }
            bool flag1;
            // Any non-zero third argument becomes true.
            if ((double)obj3 == 0d)
            {
                flag1 = false;
            }
            else
            {
                flag1 = true;
            }
            return FinancialHelpers.FinancialFunctions.VHtuSwddH((int)num, num2, flag1);
        }

        private object EvaluateFourArgFinancial(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell), Workbook.Settings.Date1904);
            if (!(obj3 is double))
            {
                return obj3;
            }
            double num = (double)obj3;
            obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], cell), Workbook.Settings.Date1904);
            if (!(obj3 is double))
            {
                return obj3;
            }
            double num3 = (double)obj3;
            obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], cell), Workbook.Settings.Date1904);
            if (!(obj3 is double))
            {
                return obj3;
            }
            double num4 = (double)obj3;
            // Only the third argument is range-checked; a negative value gives #NUM!.
            if (num4 < 0d)
            {
                return ErrorValues2.ErrorValue.Num;
            }
            obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[3], cell), Workbook.Settings.Date1904);
            if (!(obj3 is double))
            {
                return obj3;
            }
            bool flag1;
            // Any non-zero fourth argument becomes true.
            if ((double)obj3 == 0d)
            {
                flag1 = false;
            }
            else
            {
                flag1 = true;
            }
            return FinancialDateHelpers.FinancialFunctions.VHtuSwddH(num, num3, num4, flag1);
        }

        private object EvaluateSingleNumericFinancial(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell), Workbook.Settings.Date1904);
            if (obj3 is double)
            {
                double num = (double)obj3;
                return FinancialDateHelpers.FinancialFunctions.HHJk4T5HY(num);
            }
            return obj3;
        }

        private object EvaluateNumericUnaryFinancial(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            object obj3 = Conversions.ValueConverter.UakMmRXli(EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell), Workbook.Settings.Date1904);
            if (obj3 is double)
            {
                double num = (double)obj3;
                return FinancialDateHelpers.FinancialFunctions.RjTNJ67H4(num);
            }
            return obj3;
        }

        private object EvaluateNetPresentValue2(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            double num3 = 0d;
            object obj3 = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
            obj3 = Conversions.ValueConverter.UakMmRXli(obj3, Workbook.Settings.Date1904);
            if (obj3 is ErrorValues2.ErrorValue)
            {
                return obj3;
            }
            double num2 = (double)obj3;
            // A rate at or below -1 would make 1+rate zero or negative, so it is rejected as
            // division by zero. Example: rate -1 gives 1+rate = 0.
            if ((num2 + 1d) < double.Epsilon)
            {
                return ErrorValues2.ErrorValue.DivideByZero;
            }

            // index is the discount period and moves on only when a value is actually used.
            // Blanks, and array items that are neither number nor date, take no period. Example:
            // values 100, blank, 100 at rate 0.1 give 100/1.1 + 100/1.21.
            int index = 1;
            for (int i = 1; i < node.method_7().Count; i++)
            {
                FormulaTokens3.FormulaNode aC = (FormulaTokens3.FormulaNode) node.method_7()[i];
                obj3 = EvaluateCell(aC, cell);
                if (obj3 == null)
                {
                    continue;
                }
                if (obj3 is ErrorValues2.ErrorValue)
                {
                    return obj3;
                }
                double doublee1;
                switch (Type.GetTypeCode(obj3.GetType()))
                {
                    case TypeCode.Boolean:
                        doublee1 = (bool)obj3 ? 1d : 0d;
                        num3 += doublee1 / Math.Pow(1d + num2, index);
                        index++;
                        break;

                    case TypeCode.Double:
                        doublee1 = (double) obj3;
                        num3 += doublee1 / Math.Pow(1d + num2, index);
                        index++;
                        break;

                    case TypeCode.DateTime:
                        doublee1 = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime) obj3,
                            Workbook.Settings.Date1904);
                        num3 += doublee1 / Math.Pow(1d + num2, index);
                        index++;
                        break;

                    case TypeCode.String:
                        // Text must pass NumericText and then double.Parse, which follows the
                        // current culture. Either failing gives #VALUE!.
                        if (!NumericTextParsing.NumericText.kOm1K1CHu((string) obj3))
                        {
                            return ErrorValues2.ErrorValue.Value;
                        }

                        try
                        {
                            doublee1 = double.Parse((string) obj3);
                            num3 += doublee1 / Math.Pow(1d + num2, index);
                            index++;
                        }
                        catch
                        {
                            return ErrorValues2.ErrorValue.Value;
                        }

                        break;

                    // Arrays are read as arrays of rows; each element is expected to be an Array
                    // itself. Only numbers and dates inside are used. Booleans and text there are
                    // skipped, though they count as scalar arguments. Non-array objects are
                    // ignored.
                    case TypeCode.Object:
                        if (!(obj3 is Array))
                        {
                            break;
                        }

                        Array array2 = (Array) obj3;
                        for (int j = 0; j < array2.Length; j++)
                        {
                            Array array = (Array) array2.GetValue(j);
                            for (int k = 0; k < array.Length; k++)
                            {
                                object obj4 = array.GetValue(k);
                                if (obj4 == null)
                                {
                                    continue;
                                }
                                if (obj4 is ErrorValues2.ErrorValue)
                                {
                                    return obj4;
                                }

                                switch (Type.GetTypeCode(obj4.GetType()))
                                {
                                    case TypeCode.Double:
                                        doublee1 = (double) obj4;
                                        num3 += doublee1 / Math.Pow(1d + num2, index);
                                        index++;
                                        break;
                                    case TypeCode.DateTime:
                                        doublee1 =
                                            Aspose.Cells.CellsHelper.GetDoubleFromDateTime(
                                                (DateTime) obj4,
                                                Workbook.Settings.Date1904);
                                        num3 += doublee1 / Math.Pow(1d + num2, index);
                                        index++;
                                        break;
                                }
                            }
                        }

                        break;
                }
            }

            return num3;
        }

        private object EvaluateFivePointStatistic(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // Exactly five slots; blanks and non-numeric, non-text values leave 0 in their slot. A
            // sixth argument would overflow the array.
            double[] numArray = new double[5];
            for (int index = 0; index < node.method_7().Count; index++)
            {
                object obj3 = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[index], cell);
                if (obj3 == null)
                {
                    continue;
                }
                if (obj3 is ErrorValues2.ErrorValue)
                {
                    return obj3;
                }
                TypeCode code = Type.GetTypeCode(obj3.GetType());
                switch (code)
                {
                    case TypeCode.Double:
                        numArray[index] = (double)obj3;
                        break;
                    case TypeCode.String:
                        return ErrorValues2.ErrorValue.Value;
                }
            }

            return FormulaStatistics.StatisticsFunctions.SLCF2IS1C(numArray[0], numArray[1], numArray[2], numArray[3], numArray[4]);
        }

        private object EvaluateFivePointRatio(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            double[] numArray = new double[5];
            for (int index = 0; index < node.method_7().Count; index++)
            {
                object obj3 = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[index], cell);
                if (obj3 == null)
                {
                    continue;
                }
                if (obj3 is ErrorValues2.ErrorValue)
                {
                    return obj3;
                }
                TypeCode code = Type.GetTypeCode(obj3.GetType());
                switch (code)
                {
                    case TypeCode.Double:
                        numArray[index] = (double)obj3;
                        break;
                    case TypeCode.String:
                        return ErrorValues2.ErrorValue.Value;
                }
            }
            // When the first two inputs are both zero, #DIV/0! is returned before the helper is
            // called.
            if ((numArray[0] == 0d) && (numArray[1] == 0d))
            {
                return ErrorValues2.ErrorValue.DivideByZero;
            }
            return FormulaStatistics.StatisticsFunctions.SqcNNbn7Nc(numArray[0], numArray[1], numArray[2], numArray[3], numArray[4]);
        }

        private object EvaluateFivePointSum(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            double[] numArray = new double[5];
            for (int index = 0; index < node.method_7().Count; index++)
            {
                object obj3 = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[index], cell);
                if (obj3 == null)
                {
                    continue;
                }
                if (obj3 is ErrorValues2.ErrorValue)
                {
                    return obj3;
                }
                TypeCode code = Type.GetTypeCode(obj3.GetType());
                switch (code)
                {
                    case TypeCode.Double:
                        numArray[index] = (double)obj3;
                        break;
                    case TypeCode.String:
                        return ErrorValues2.ErrorValue.Value;
                }
            }

            return FormulaStatistics.StatisticsFunctions.hA1Nu2jrj4(numArray[0], numArray[1], numArray[2], numArray[3], numArray[4]);
        }

        private object EvaluateCountNumericValues(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // Throws instead of returning an error value when there are no arguments or more than
            // 30. Nested formulas must be kept within that argument limit.
            if (node.method_7() == null
              || node.method_7().Count == 0
              || node.method_7().Count > 30)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(338624) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(338666) + cell.Name);
            }
            double num2 = 0d;
            for (int index = 0; index < node.method_7().Count; index++)
            {
                FormulaTokens3.FormulaNode aC = (FormulaTokens3.FormulaNode) node.method_7()[index];
                object obj3 = EvaluateCell(aC, cell);
                if (obj3 == null)
                {
                    continue;
                }

                switch (Type.GetTypeCode(obj3.GetType()))
                {
                    case TypeCode.Double:
                        if (aC.method_9() == null || aC.method_9().Length <= 0)
                        {
                            num2 += 1d;
                            break;
                        }
                        switch (aC.method_9()[0])
                        {
                            case 23:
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
                                num2 += (double) obj3;
                                // The first token-code byte of the argument decides how a Double
                                // counts. For the listed codes the value itself is added, because
                                // it is already a count of an array or range and not a single
                                // number. Any other Double adds one.
                                break;
                            default:
                                num2 += 1d;
                                break;
                        }
                        break;

                    case TypeCode.String:
                        var str = (string) obj3;
                        // Text counts only when NumericText accepts it as a number; other text
                        // adds nothing.
                        if (NumericTextParsing.NumericText.kOm1K1CHu(str))
                        {
                            num2 += 1d;
                        }
                        break;

                    case TypeCode.Boolean:
                    case TypeCode.DateTime:
                        num2 += 1d;
                        break;

                    default:
                        if (obj3 is Array)
                        {
                            // An array argument contributes the count that ArrayOperations returns
                            // for it, not its element total.
                            num2 += ArrayOperators.ArrayOperations.WwPhGm61T(obj3);
                            break;
                        }

                        // Error values are skipped here and not propagated, so an argument that
                        // evaluates to an error adds nothing to the count.
                        if (obj3 is ErrorValues2.ErrorValue)
                        {
                            break;
                        }

                        num2 += 1d;
                        break;
                }
            }

            return num2;
        }

        private object EvaluateCountAllValues(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // Same argument rule as the numeric count: no arguments or more than 30 throws a
            // formula exception.
            if (node.method_7() == null
              || node.method_7().Count == 0
              || node.method_7().Count > 30)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(338672) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(338714) + cell.Name);
            }
            double num2 = 0d;
            for (int index = 0; index < node.method_7().Count; index++)
            {
                FormulaTokens3.FormulaNode ahc = (FormulaTokens3.FormulaNode) node.method_7()[index];
                object obj3 = EvaluateCell(ahc, cell);
                if (obj3 == null)
                {
                    continue;
                }

                switch (Type.GetTypeCode(obj3.GetType()))
                {
                    case TypeCode.Double:
                        if (ahc.method_9() == null || ahc.method_9().Length <= 0)
                        {
                            num2 = (num2 + 1d);
                            break;
                        }
                        // This list of token codes is wider than the numeric count's list. Keep
                        // the two lists apart when editing.
                        switch (ahc.method_9()[0])
                        {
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
                                num2 = (num2 + (double) obj3);
                                break;
                            default:
                                num2 = (num2 + 1d);
                                break;
                        }
                        break;

                    // Any non-null scalar counts once here, including empty strings and booleans.
                    case TypeCode.DateTime:
                    case TypeCode.String:
                    case TypeCode.Boolean:
                        num2 = (num2 + 1d);
                        break;

                    // Scalars of any other type, error values among them, are not counted in this
                    // variant. Arrays add their ArrayOperations count.
                    default:
                        if (obj3 is Array)
                        {
                            num2 = (num2 + ArrayOperators.ArrayOperations.tx71WPVp8(obj3));
                        }
                        break;
                }
            }

            return num2;
        }

        private object EvaluateIsBlank(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // Blank means null or an empty string; any other scalar gives 0, and errors give 0
            // too. The result is 1 or 0 as a double, not a boolean.
            FormulaTokens3.FormulaNode aC = (FormulaTokens3.FormulaNode)(node.method_7()[0]);
            object obj3 = EvaluateCell(aC, cell);
            if (obj3 != null)
            {
                if (obj3 is Array)
                {
                    // For an array the result comes from ArrayOperations rather than a single 1 or
                    // 0.
                    double num2 = ArrayOperators.ArrayOperations.HlQx7oHXf(obj3);
                    return num2;
                }
                if (obj3 is string)
                {
                    if (((string)obj3).Length == 0)
                    {
                        return 1d;
                    }
                    return 0d;
                }
                return 0d;
            }
            return 1d;
        }

        private object EvaluateConcatenate2(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            double doubleFromDateTime;
            StringBuilder builder = new StringBuilder();
            for (int index = 0; index < node.method_7().Count; index++)
            {
                FormulaTokens3.FormulaNode aC = (FormulaTokens3.FormulaNode)(node.method_7()[index]);
                object obj2 = EvaluateCell(aC, cell);
                if (obj2 == null)
                {
                    continue;
                }
                if (obj2 is ErrorValues2.ErrorValue)
                {
                    return obj2;
                }
                // Dates are appended as their serial number, not as formatted dates. The number
                // format follows the current culture.
                switch (Type.GetTypeCode(obj2.GetType()))
                {
                    case TypeCode.DateTime:
                        doubleFromDateTime = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)obj2, Workbook.Settings.Date1904);
                        builder.Append(doubleFromDateTime);
                        break;

                    case TypeCode.Boolean:
                        // Booleans use fixed resource strings, not bool.ToString().
                        if ((bool)obj2)
                        {
                            builder.Append(Resources2.FeatureFlags.IUuZohKNx(338720));
                        }
                        else
                        {
                            builder.Append(Resources2.FeatureFlags.IUuZohKNx(338732));
                        }
                        break;

                    case TypeCode.String:
                    default:
                        builder.Append(obj2.ToString());
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Walks up the parent chain until an ancestor's name matches the resource string. It stops
        /// at the first match and returns false when the root is reached.
        /// </summary>
        private bool HasNamedParent(FormulaTokens3.FormulaNode node)
        {
            FormulaTokens3.FormulaNode aC = node.GetParent();
            bool flag1 = false;
            while (aC != null)
            {
                string str3 = aC.GetText();
                if (str3 != null && str3 == Resources2.FeatureFlags.IUuZohKNx(338746))
                {
                    flag1 = true;
                }
                if (flag1)
                {
                    break;
                }
                aC = aC.GetParent();
            }
            return flag1;
        }

        private object EvaluateArrayLength(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            if (node.method_7() == null || node.method_7().Count != 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(338770) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(338812) + cell.Name);
            }
            FormulaTokens3.FormulaNode aC = (FormulaTokens3.FormulaNode)(node.method_7()[0]);
            // For the listed token codes, when more than one code byte is present, the result is 1
            // without evaluating the argument.
            if (aC.method_9() != null && aC.method_9().Length > 1)
            {
                switch (aC.method_9()[0])
                {
                    case 30:
                    case 31:
                        return 1d;
                }
            }
            object obj3 = EvaluateCell(aC, cell);
            if (obj3 is ErrorValues2.ErrorValue)
            {
                return obj3;
            }
            // An array gives its total element count across all dimensions; a plain number comes
            // back as it is.
            if (obj3 is Array)
            {
                Array array1 = (Array)obj3;
                return (double)array1.Length;
            }
            if (obj3 == null)
            {
                return ErrorValues2.ErrorValue.Value;
            }
            TypeCode code1 = Type.GetTypeCode(obj3.GetType());
            if (code1 == TypeCode.Double)
            {
                return obj3;
            }
            return ErrorValues2.ErrorValue.Value;
        }

        private object EvaluateRowOrColumn(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // With no argument, the host cell's position is used, 1-based. The resource name picks
            // row, otherwise column. Without a cell the result is 1.
            if (node.method_7() == null || node.method_7().Count == 0)
            {
                if (cell == null)
                {
                    return 1d;
                }
                if (node.GetText() == Resources2.FeatureFlags.IUuZohKNx(338914))
                {
                    return (double)(cell.Row + 1);
                }
                return (double)(cell.Column + 1);
            }
            if (node.method_7().Count > 1)
            {
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(338818) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(338860) + cell.Name);
            }
            FormulaTokens3.FormulaNode aC = (FormulaTokens3.FormulaNode)(node.method_7()[0]);
            // These argument token codes are rejected with an exception rather than an error
            // value. Only the first code byte is checked.
            if (aC.method_9() != null)
            {
                switch (aC.method_9()[0])
                {
                    case 23:
                    case 29:
                    case 30:
                    case 31:
                        throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(338866) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(338908) + cell.Name);
                }
            }
            object obj3 = EvaluateCell(aC, cell);
            if (obj3 is ErrorValues2.ErrorValue)
            {
                return obj3;
            }
            TypeCode code1 = Type.GetTypeCode(obj3.GetType());
            if (code1 == TypeCode.Double)
            {
                return obj3;
            }
            // An array result is passed back whole, so a range gives an array of positions for the
            // caller.
            if (obj3 is Array)
            {
                return obj3;
            }
            return ErrorValues2.ErrorValue.Value;
        }
    }
}
