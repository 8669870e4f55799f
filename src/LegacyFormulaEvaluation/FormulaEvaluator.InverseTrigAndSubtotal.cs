using System;

using System.Collections;

namespace LegacyFormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        private object ArcCosine(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell)
        {
            if (token.method_7().Count != 1)
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(339628) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(339670) + cell.Name);
            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode) token.method_7()[0];
            object value = Conversions.ValueConverter.UakMmRXli(EvaluateCell(argument, cell), Workbook.Settings.Date1904);
            // A non-double after conversion, such as an error value, is passed through unchanged
            // as the result.
            if (!(value is double))
                return value;
            double number = (double)value;
            // The valid domain is -1 to 1 inclusive; anything outside it gives #NUM! instead of
            // the NaN that Math.Acos would return.
            if (System.Math.Abs(number) > 1)
                return ErrorValues2.ErrorValue.Num;
            return System.Math.Acos(number);
        }

        private object ArcSine(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell)
        {
            if (token.method_7().Count != 1)
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(339676) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(339718) + cell.Name);
            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode) token.method_7()[0];
            object value = Conversions.ValueConverter.UakMmRXli(EvaluateCell(argument, cell), Workbook.Settings.Date1904);
            if (!(value is double))
                return value;
            double number = (double)value;
            // Written as !(number > 1) so the range test reads the same as in ArcCosine; values
            // outside -1 to 1 give #NUM!.
            if (!(number > 1) && number >= -1)
                return System.Math.Asin((double) value);
            return ErrorValues2.ErrorValue.Num;
        }

        private object HyperbolicSine(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell)
        {
            if (token.method_7().Count != 1)
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(339724) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(339766) + cell.Name);
            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode) token.method_7()[0];
            object value = Conversions.ValueConverter.UakMmRXli(EvaluateCell(argument, cell), Workbook.Settings.Date1904);
            if (value is double)
                return System.Math.Sinh((double) value);
            return value;
        }

        private object HyperbolicCosine(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell)
        {
            if (token.method_7().Count != 1)
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(339772) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(339814) + cell.Name);
            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode) token.method_7()[0];
            object value = Conversions.ValueConverter.UakMmRXli(EvaluateCell(argument, cell), Workbook.Settings.Date1904);
            if (value is double)
                return System.Math.Cosh((double) value);
            return value;
        }

        private object KthLargestOrSmallest(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell, bool smallest)
        {
            if (token.method_7() == null || token.method_7().Count != 2)
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(339820) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(339862) + cell.Name);
            FormulaTokens3.FormulaNode firstToken = (FormulaTokens3.FormulaNode) token.method_7()[0];
            object first = EvaluateCell(firstToken, cell);
            if (first != null && first is ErrorValues2.ErrorValue)
                return first;
            FormulaTokens3.FormulaNode secondToken = (FormulaTokens3.FormulaNode) token.method_7()[1];
            object second = EvaluateCell(secondToken, cell);
            if (second != null && second is ErrorValues2.ErrorValue)
                return second;
            if (first is object[][])
            {
                object[][] rows = (object[][]) first;
                if (!(second is double))
                    return ErrorValues2.ErrorValue.Value;
                // For the largest value a fractional k is rounded up, e.g. 2.1 gives 2.1 → 3. For
                // the smallest value it is truncated, e.g. 2.9 gives 2.
                int k = smallest ? (int)FormulaNumberConversion.NumberConverter.dqh(second) : (int)System.Math.Ceiling(FormulaNumberConversion.NumberConverter.dqh(second));
                if (k <= 0)
                    return ErrorValues2.ErrorValue.Num;
                // Every row is read with the width of row 0; null rows are skipped and only double
                // items are ranked.
                object[] firstRow = rows[0];
                ArrayList numbers = new ArrayList();
                for (int row = 0; row < rows.Length; row++)
                    if (rows[row] != null)
                        for (int column = 0; column < firstRow.Length; column++)
                        {
                            object item = rows[row][column];
                            if (item is double)
                                numbers.Add(item);
                        }
                numbers.Sort();
                if (k > numbers.Count)
                    return ErrorValues2.ErrorValue.Num;
                // After the ascending sort the k-th smallest is at index k-1 and the k-th largest
                // at Count-k. For example, with 5 numbers and k=2 the largest case reads index 3.
                if (smallest)
                    return numbers[k - 1];
                return numbers[numbers.Count - k];
            }
            // A single scalar counts as a one-element set, so only k equal to 1 returns it and any
            // other k gives #NUM!.
            if (!(first is double))
                return ErrorValues2.ErrorValue.Num;
            if (second is double)
            {
                int k = smallest ? (int)FormulaNumberConversion.NumberConverter.dqh(second) : (int)System.Math.Ceiling(FormulaNumberConversion.NumberConverter.dqh(second));
                if (k == 1)
                    return first;
            }
            return ErrorValues2.ErrorValue.Num;
        }

        private object SubtotalAggregate(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode functionToken = (FormulaTokens3.FormulaNode) token.method_7()[0];
            object functionValue = EvaluateCell(functionToken, cell);
            functionValue = Conversions.ValueConverter.UakMmRXli(functionValue, Workbook.Settings.Date1904);
            if (functionValue is ErrorValues2.ErrorValue)
                return functionValue;
            int function = (int)FormulaNumberConversion.NumberConverter.dqh(functionValue);
            bool ignoreHidden = false;
            // Function codes 1 to 11 use every row and 101 to 111 skip hidden rows; the hundreds
            // digit is split off below, e.g. 109 gives ignoreHidden true and function 9.
            if (function > 111 || function < 1)
                return ErrorValues2.ErrorValue.Value;
            if (function >= 100)
                ignoreHidden = true;
            function %= 100;
            // Codes 12 to 99 pass the range check above but only reach this point after the
            // modulo, so they are rejected here as #VALUE!.
            if (function > 11)
                return ErrorValues2.ErrorValue.Value;
            ArrayList values = new ArrayList();
            int count = 0;
            for (int index = 1; index < token.method_7().Count; index++)
            {
                int startRow = 0;
                int endRow = 0;
                int startColumn = 0;
                int endColumn = 0;
                Aspose.Cells.Worksheet worksheet = null;
                object argument = EvaluateCell((FormulaTokens3.FormulaNode) token.method_7()[index], cell);
                if (argument == null)
                    continue;
                if (argument is ReferenceModels.RangeReference)
                {
                    ReferenceModels.RangeReference reference = (ReferenceModels.RangeReference) argument;
                    worksheet = Workbook.Worksheets[reference.cnsZcMBPg];
                    startRow = reference.sWWc4RHLu.StartRow;
                    startColumn = reference.sWWc4RHLu.StartColumn;
                    endRow = reference.sWWc4RHLu.EndRow;
                    endColumn = reference.sWWc4RHLu.EndColumn;
                }
                if (worksheet != null)
                {
                    Aspose.Cells.Cells cells = worksheet.Cells;
                    Aspose.Cells.Cell rangeCell = null;
                    for (int row = startRow; row <= endRow; row++)
                    {
                        Aspose.Cells.Row currentRow = cells.Rows.pgyvkqntG(row);
                        if (currentRow != null)
                            if (!ignoreHidden || !currentRow.IsHidden)
                                for (int column = startColumn; column <= endColumn; column++)
                                {
                                    rangeCell = currentRow.A9AL3P4xs(column, true, false);
                                    if (rangeCell != null)
                                        if (!rangeCell.IsFormula || !rangeCell.Formula.StartsWith(Resources2.FeatureFlags.IUuZohKNx(339868)))
                                        {
                                            object cellValue = CalculateCell(rangeCell);
                                            if (cellValue != null)
                                            {
                                                // The first error value in a range aborts the whole
                                                // aggregate and is returned as its result.
                                                if (cellValue is ErrorValues2.ErrorValue)
                                                    return cellValue;
                                                // Function 2 counts only numbers and dates, function
                                                // 3 counts every non-null value, and all others
                                                // collect numbers, turning dates into serial numbers
                                                // under the workbook's 1900 or 1904 date system.
                                                switch (function)
                                                {
                                                    default:
                                                        switch (System.Type.GetTypeCode(cellValue.GetType()))
                                                        {
                                                            case System.TypeCode.Double:
                                                                values.Add(cellValue);
                                                                continue;
                                                            case System.TypeCode.DateTime:
                                                                values.Add((object) Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime) cellValue, Workbook.Settings.Date1904));
                                                                continue;
                                                            default:
                                                                continue;
                                                        }
                                                    case 2:
                                                        switch (System.Type.GetTypeCode(cellValue.GetType()))
                                                        {
                                                            case System.TypeCode.Double:
                                                            case System.TypeCode.DateTime:
                                                                count++;
                                                                continue;
                                                            default:
                                                                continue;
                                                        }
                                                    case 3:
                                                        break;
                                                }
                                                // Reached only for function 3, since the other cases
                                                // continue before this line.
                                                count++;
                                            }
                                        }
                                }
                    }
                    // A range argument is fully handled here, so the literal and array handling
                    // below never sees it.
                    continue;
                }
                if (argument is ErrorValues2.ErrorValue)
                    return argument;
                // Literal arguments are counted by type for functions 2 and 3; other functions
                // fall through to collect numbers and dates.
                switch (function)
                {
                    case 2:
                        switch (System.Type.GetTypeCode(argument.GetType()))
                        {
                            case System.TypeCode.Double:
                            case System.TypeCode.DateTime:
                                count++;
                                break;
                        }
                        continue;
                    case 3:
                        count++;
                        continue;
                }
                switch (System.Type.GetTypeCode(argument.GetType()))
                {
                    case System.TypeCode.Double:
                        values.Add(argument);
                        continue;
                    case System.TypeCode.DateTime:
                        values.Add((object) Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime) argument, Workbook.Settings.Date1904));
                        continue;
                }
                // A double matrix takes its width from row 0, so every non-null row is assumed to
                // be at least that wide. It is fully handled here and skips the System.Array loop
                // below.
                if (argument is double[][])
                {
                    double[][] matrix = (double[][]) argument;
                    int width = matrix[0].Length;
                    for (int row = 0; row < matrix.Length; row++)
                        if (matrix[row] != null)
                        {
                            for (int column = 0; column < width; column++)
                            {
                                switch (function)
                                {
                                    default:
                                        values.Add((object) matrix[row][column]);
                                        continue;
                                    case 2:
                                        count++;
                                        continue;
                                    case 3:
                                        break;
                                }
                                count++;
                            }
                        }
                    continue;
                }
                // Jagged object arrays are walked row by row; null items are skipped and an error
                // item ends the aggregate.
                if (!(argument is System.Array))
                    continue;
                System.Array outer = (System.Array) argument;
                for (int row = 0; row < outer.Length; row++)
                {
                    System.Array inner = (System.Array) outer.GetValue(row);
                    for (int column = 0; column < inner.Length; column++)
                    {
                        object item = inner.GetValue(column);
                        if (item == null)
                            continue;
                        if (item is ErrorValues2.ErrorValue)
                            return item;
                        switch (function)
                        {
                            default:
                                switch (System.Type.GetTypeCode(item.GetType()))
                                {
                                    case System.TypeCode.Double:
                                        values.Add(item);
                                        continue;
                                    case System.TypeCode.DateTime:
                                        values.Add((object) Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime) item, Workbook.Settings.Date1904));
                                        continue;
                                    default:
                                        continue;
                                }
                            case 2:
                                switch (System.Type.GetTypeCode(item.GetType()))
                                {
                                    case System.TypeCode.Double:
                                    case System.TypeCode.DateTime:
                                        count++;
                                        continue;
                                    default:
                                        continue;
                                }
                            case 3:
                                break;
                        }
                        count++;
                    }
                }
            }
            // Counting functions return here, so the statistics helpers below only ever receive
            // the collected numbers.
            if (function == 2 || function == 3)
                return (double)count;
            // values holds only boxed doubles, because dates were turned into serial numbers when
            // they were added.
            double[] numbers = (double[]) values.ToArray(typeof(double));
            switch (function)
            {
                case 1:
                    return StatisticsLibrary.StatisticsFunctions.XrB1ek0Tu(numbers);
                default:
                    return ErrorValues2.ErrorValue.Value;
                case 4:
                    return StatisticsLibrary.StatisticsFunctions.WAZEUKMhl(numbers);
                case 5:
                    return StatisticsLibrary.StatisticsFunctions.koW4CFhpo(numbers);
                case 6:
                    return StatisticsLibrary.StatisticsFunctions.xBoWrNQKp(numbers);
                case 7:
                    return StatisticsLibrary.StatisticsFunctions.vKlVkYcWb(numbers);
                case 8:
                    return StatisticsLibrary.StatisticsFunctions.rcW5bZuPK(numbers);
                case 9:
                    return StatisticsLibrary.StatisticsFunctions.eye(numbers);
                case 10:
                    return StatisticsLibrary.StatisticsFunctions.eyf(numbers);
                case 11:
                    return StatisticsLibrary.StatisticsFunctions.o6QFEKcxp(numbers);
            }
        }

        private object SubstituteText(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell)
        {
            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode) token.method_7()[0];
            object value = EvaluateCell(argument, cell);
            value = Conversions.ValueConverter.d1n5m9ip3(value);
            if (value is ErrorValues2.ErrorValue)
                return value;
            string text = value.ToString();
            argument = (FormulaTokens3.FormulaNode) token.method_7()[1];
            value = EvaluateCell(argument, cell);
            value = Conversions.ValueConverter.d1n5m9ip3(value);
            if (value is ErrorValues2.ErrorValue)
                return value;
            string oldText = value.ToString();
            argument = (FormulaTokens3.FormulaNode) token.method_7()[2];
            value = EvaluateCell(argument, cell);
            value = Conversions.ValueConverter.d1n5m9ip3(value);
            if (value is ErrorValues2.ErrorValue)
                return value;
            string newText = value.ToString();
            // With three arguments every occurrence is replaced. An empty search text returns the
            // text unchanged, because String.Replace throws on an empty old value.
            if (token.method_7().Count == 3)
            {
                if (oldText.Length == 0)
                    return text;
                return text.Replace(oldText, newText);
            }
            argument = (FormulaTokens3.FormulaNode) token.method_7()[3];
            value = EvaluateCell(argument, cell);
            // A boolean instance number is rejected before numeric conversion, which could
            // otherwise turn it into 1 or 0.
            if (value != null && value is bool)
                return ErrorValues2.ErrorValue.Value;
            value = Conversions.ValueConverter.UakMmRXli(value, Workbook.Settings.Date1904);
            if (value is ErrorValues2.ErrorValue)
                return value;
            int instance = (int)FormulaNumberConversion.NumberConverter.dqh(value);
            if (instance <= 0)
                return ErrorValues2.ErrorValue.Value;
            int position = 0;
            // Each search resumes after the previous match, so matches never overlap. For example,
            // in "aaaa" with old "aa" and instance 2, the match at index 2 is the one replaced.
            for (int i = 0; i < instance; i++)
            {
                int found = text.IndexOf(oldText, position);
                // When fewer than instance matches exist, the text is returned unchanged.
                if (found == -1)
                    return text;
                position = found + oldText.Length;
            }
            return text.Substring(0, position - oldText.Length) + newText + text.Substring(position);
        }

        private object DistributionStatistic(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell, bool firstOption, bool secondOption, bool thirdOption, bool fourthOption)
        {
            ArrayList values = new ArrayList();
            for (int index = 0; index < token.method_7().Count; index++)
            {
                object value = EvaluateCell((FormulaTokens3.FormulaNode) token.method_7()[index], cell);
                // The converter adds accepted numbers to values itself. The four option flags
                // control which argument kinds it accepts.
                value = Conversions.ValueConverter.gDZcE7ada(values, value, cell, firstOption, secondOption, thirdOption, fourthOption, Workbook.Settings.Date1904, false);
                if (value != null && value is ErrorValues2.ErrorValue)
                    return value;
            }
            double[] numbers = new double[values.Count];
            for (int index = 0; index < values.Count; index++)
                numbers[index] = (double) values[index];
            string name = token.GetText();
            if (name != null)
            {
                // The name-to-index table is built lazily once and then shared through the cache
                // for all later calls.
                if (Caches.LookupCache.q0cKfU7QmT == null)
                {
                    System.Collections.Generic.Dictionary<string, int> dictionary = new System.Collections.Generic.Dictionary<string, int>(13);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(339892), 0);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(339908), 1);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(339922), 2);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(339940), 3);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(339952), 4);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(339978), 5);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(339990), 6);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340006), 7);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340024), 8);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340038), 9);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340048), 10);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340060), 11);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340072), 12);
                    Caches.LookupCache.q0cKfU7QmT = dictionary;
                }
                int functionIndex;
                if (Caches.LookupCache.q0cKfU7QmT.TryGetValue(name, out functionIndex))
                    switch (functionIndex)
                    {
                        case 0:
                            return StatisticsLibrary.StatisticsFunctions.cDmM7j3DJ(numbers);
                        case 1:
                            return StatisticsLibrary.StatisticsFunctions.PwkI4Se8E(numbers);
                        case 2:
                            return StatisticsLibrary.StatisticsFunctions.A76NJEmFP9(numbers);
                        case 3:
                            return StatisticsLibrary.StatisticsFunctions.bVvO4O8Bu(numbers);
                        case 4:
                            // This statistic works on integers, so each number is truncated toward
                            // zero first.
                            int[] integers = new int[numbers.Length];
                            for (int index = 0; index < integers.Length; index++)
                                integers[index] = (int) numbers[index];
                            return ConversionLibrary.ConversionFunctions.g9bKuX5Ne(integers);
                        case 5:
                            return StatisticsLibrary.StatisticsFunctions.eyk(numbers);
                        case 6:
                            return StatisticsLibrary.StatisticsFunctions.vKlVkYcWb(numbers);
                        case 7:
                            return StatisticsLibrary.StatisticsFunctions.rcW5bZuPK(numbers);
                        case 8:
                            return ConversionLibrary.ConversionFunctions.I9w8lyaWr(numbers);
                        case 9:
                        case 10:
                            return StatisticsLibrary.StatisticsFunctions.eyf(numbers);
                        case 11:
                        case 12:
                            return StatisticsLibrary.StatisticsFunctions.o6QFEKcxp(numbers);
                    }
            }
            // A null name, or one not in the table, gives a null result rather than an error
            // value.
            return null;
        }

        private object ExtendedFinancialCalc(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell)
        {
            // The first five arguments are always read, so the token must carry at least five.
            // Empty arguments count as 0.
            double[] values = new double[5];
            for (int index = 0; index < 5; index++)
            {
                object value = EvaluateCell((FormulaTokens3.FormulaNode) token.method_7()[index], cell);
                if (value == null)
                    values[index] = 0;
                else
                {
                    if (value is ErrorValues2.ErrorValue)
                        return value;
                    object number = Conversions.ValueConverter.BQYpk0n6i(Workbook, value, false);
                    if (number is ErrorValues2.ErrorValue)
                        return number;
                    values[index] = (double) number;
                }
            }
            // The factor defaults to 2 when the sixth argument is absent.
            double factor = 2;
            if (token.method_7().Count > 5)
            {
                object factorValue = EvaluateScalar((FormulaTokens3.FormulaNode) token.method_7()[5], cell);
                if (factorValue is ErrorValues2.ErrorValue)
                    return factorValue;
                factor = (double) factorValue;
            }
            // The switch flag defaults to false when the seventh argument is absent.
            bool noSwitch = false;
            if (token.method_7().Count > 6)
            {
                object switchValue = EvaluateCell((FormulaTokens3.FormulaNode) token.method_7()[6], cell);
                switchValue = Conversions.ValueConverter.Enggn44u5(switchValue, Workbook.Settings.Date1904);
                if (switchValue is ErrorValues2.ErrorValue)
                    return switchValue;
                noSwitch = (bool) switchValue;
            }
            return FormulaStatistics.StatisticsFunctions.Ie7NhUC6sF(values[0], values[1], values[2], values[3], values[4], factor, noSwitch);
        }

        private object SchedulePaymentCalc(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell)
        {
            double[] values = new double[token.method_7().Count];
            for (int index = 0; index < token.method_7().Count; index++)
            {
                object value = EvaluateCell((FormulaTokens3.FormulaNode) token.method_7()[index], cell);
                if (value == null)
                {
                    values[index] = 0;
                    // An empty fifth argument defaults to 12 instead of 0.
                    if (index == 4)
                        values[4] = 12;
                    continue;
                }
                if (value is ErrorValues2.ErrorValue)
                    return value;
                object number = Conversions.ValueConverter.BQYpk0n6i(Workbook, value, false);
                if (number is ErrorValues2.ErrorValue)
                    return number;
                values[index] = (double) number;
            }
            // When fewer than five arguments are given, 12 is passed in place of the fifth value.
            // Fewer than four arguments would make the reads of values[3] and earlier go out of
            // range.
            return FormulaStatistics.StatisticsFunctions.nAgNPiE6Q2(values[0], values[1], values[2], values[3], ((values.Length > 4) ? values[4] : 12));
        }

        private object ConvertToBase(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell)
        {
            double[] values = new double[2];
            for (int index = 0; index < 2; index++)
            {
                object value = EvaluateCell((FormulaTokens3.FormulaNode) token.method_7()[index], cell);
                if (value == null)
                    values[index] = 0;
                else
                {
                    if (value is ErrorValues2.ErrorValue)
                        return value;
                    object number = Conversions.ValueConverter.BQYpk0n6i(Workbook, value, false);
                    if (number is ErrorValues2.ErrorValue)
                        return number;
                    values[index] = (double) number;
                }
            }
            // This default option text is used when the third argument is absent or evaluates to
            // null.
            string option = Resources2.FeatureFlags.IUuZohKNx(340086);
            if (token.method_7().Count > 2)
            {
                object optionValue = EvaluateCell((FormulaTokens3.FormulaNode) token.method_7()[2], cell);
                if (optionValue != null)
                {
                    if (optionValue is ErrorValues2.ErrorValue)
                        return optionValue;
                    option = optionValue.ToString();
                }
            }
            return FormulaTextFunctions.TextFunctions.RjTNJ67H4(values[0], values[1], option);
        }

        private object FormatNumber(FormulaTokens3.FormulaNode token, Aspose.Cells.Cell cell)
        {
            object value = EvaluateCell((FormulaTokens3.FormulaNode) token.method_7()[0], cell);
            value = Conversions.ValueConverter.BQYpk0n6i(Workbook, value, false);
            if (value is ErrorValues2.ErrorValue)
                return value;
            double number = (double) value;
            value = EvaluateCell((FormulaTokens3.FormulaNode) token.method_7()[1], cell);
            // The two text arguments are passed as their ToString forms, and a null value here
            // is passed as empty text.
            if (value is ErrorValues2.ErrorValue)
                return value;
            string secondText = value == null ? string.Empty : value.ToString();
            value = EvaluateCell((FormulaTokens3.FormulaNode) token.method_7()[2], cell);
            if (value is ErrorValues2.ErrorValue)
                return value;
            string thirdText = value == null ? string.Empty : value.ToString();
            return FormulaTextFunctions.TextFunctions.VHtuSwddH(number, secondText, thirdText);
        }
    }
}
