/*
 * Evaluates a group of worksheet functions for the formula evaluator: inverse and hyperbolic
 * trigonometry, k-th smallest or largest, SUBTOTAL, SUBSTITUTE, a name-dispatched set of
 * statistics, and several fixed-arity numeric and text functions, plus a reader for a range header
 * stored in a byte buffer. The evaluators take the function node and its owning cell, pull
 * arguments in order from node.method_7(), evaluate each with EvaluateFormula2, and normalise them
 * with ValueConverter helpers under the workbook's Date1904 setting. An error value produced by an
 * argument is returned as the function result rather than thrown; only the trigonometric and
 * SMALL/LARGE evaluators throw, and only when the argument count is wrong. SUBTOTAL reads
 * worksheet cells directly when an argument is a range reference. The statistics dispatcher fills
 * a dictionary shared through Caches.LookupCache on its first call, and later calls reuse it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        #region ACOS

        /// <summary>
        /// Gets Arccosine of a value.
        /// </summary>
        /// <param name="node">The function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <returns>The result object.</returns>
        private object EvaluateAcos(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // ACOS takes exactly one argument. Any other count raises a formula exception whose
            // message carries the worksheet and cell names, instead of producing an error value in
            // the cell.
            if (node.method_7().Count != 1)
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355322) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355364) + cell.Name);

            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode) node.method_7()[0];
            object obj = EvaluateFormula2(argument, cell);

            // The argument goes through UakMmRXli with the workbook's Date1904 flag. Only a double
            // result is passed on to the arccosine; anything else, such as an error value or text
            // left unconverted, becomes the function result unchanged.
            obj = Conversions.ValueConverter.UakMmRXli(obj, this.tXQulkerJN.Settings.Date1904);
            if (!(obj is double))
                return obj;

            double d = (double) obj;
            // Arccosine is defined only on [-1, 1]. For example, 1.5 gives #NUM, while -1 gives
            // Math.Acos(-1), which is pi.
            return Math.Abs(d) > 1 ? (object) ErrorValues2.ErrorValue.Num : Math.Acos(d);
        }

        #endregion

        #region ASIN

        /// <summary>
        ///  Gets Arcsine of a value.
        /// </summary>
        /// <param name="node">Function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <returns>The result object.</returns>
        private object EvaluateAsin(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // ASIN follows the same one-argument rule as ACOS and throws on any other count.
            if (node.method_7().Count != 1)
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355370) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355412) + cell.Name);

            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode) node.method_7()[0];
            object obj = EvaluateFormula2(argument, cell);

            // As with ACOS, only a double reaches the arcsine; every other converted value is
            // returned as it is.
            obj = Conversions.ValueConverter.UakMmRXli(obj, this.tXQulkerJN.Settings.Date1904);
            if (!(obj is double))
                return obj;

            double d = (double) obj;
            // The domain test is written as "not >= -1", so a NaN input also yields #NUM. For
            // example, 0.5 gives about 0.5236, while -1.01 gives #NUM.
            return d > 1 || !(d >= -1) ? (object) ErrorValues2.ErrorValue.Num : Math.Asin(d);
        }

        #endregion

        #region SINH

        /// <summary>
        /// Gets Hyperbolic sine of a value.
        /// </summary>
        /// <param name="node">Function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <returns>The result object.</returns>
        private object EvaluateSinh(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // SINH requires exactly one argument and throws on any other count.
            if (node.method_7().Count != 1)
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355418) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355460) + cell.Name);

            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode) node.method_7()[0];
            object obj = EvaluateFormula2(argument, cell);

            obj = Conversions.ValueConverter.UakMmRXli(obj, this.tXQulkerJN.Settings.Date1904);
            // Hyperbolic sine has no domain limit, so any double goes straight to Math.Sinh. Very
            // large inputs come back as infinity, as Math.Sinh returns.
            return obj is double ? (object) Math.Sinh((double) obj) : obj;
        }

        #endregion

        #region COSH

        /// <summary>
        ///  Gets Hyperbolic cosine of a value.
        /// </summary>
        /// <param name="node">Function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <returns>The result object.</returns>
        private object EvaluateCosh(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // COSH requires exactly one argument and throws on any other count.
            if (node.method_7().Count != 1)
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355466) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355508) + cell.Name);

            FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode) node.method_7()[0];
            object obj = EvaluateFormula2(argument, cell);

            obj = Conversions.ValueConverter.UakMmRXli(obj, this.tXQulkerJN.Settings.Date1904);
            // Every double is accepted. Cosh is even, so 2 and -2 both give about 3.7622.
            return obj is double ? (object) Math.Cosh((double) obj) : obj;
        }

        #endregion

        #region SMALL and LARGE

        /// <summary>
        /// Gets the small or large values of an array.
        /// </summary>
        /// <remarks><c>=SMALL(array, n)</c></remarks>
        /// <param name="node">Function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <param name="isLarge">If this is a large function.</param>
        /// <returns>The result object.</returns>
        private object EvaluateIndex(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell, bool isLarge)
        {
            // Both the array and k are required. A null argument list counts as a wrong count and
            // throws.
            if (node.method_7() == null || node.method_7().Count != 2)
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355514) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355556) + cell.Name);

            FormulaTokens3.FormulaNode arrayArgument = (FormulaTokens3.FormulaNode) node.method_7()[0];
            object arrayValue = EvaluateFormula2(arrayArgument, cell);

            // A null array value skips these checks and falls through to #NUM at the end, because
            // null is neither an object[][] nor a double.
            if (arrayValue != null)
            {
                if (arrayValue is ErrorValues2.ErrorValue)
                    return arrayValue;

                // A range reference is replaced by the result of EvaluateRangeArgument, so the
                // branches below see the range's values rather than the reference.
                if (arrayValue is ReferenceModels.RangeReference)
                {
                    ReferenceModels.RangeReference range = (ReferenceModels.RangeReference) arrayValue;
                    arrayValue = this.EvaluateRangeArgument(node, range, cell);
                }
            }

            FormulaTokens3.FormulaNode kArgument = (FormulaTokens3.FormulaNode) node.method_7()[1];
            object kValue = EvaluateFormula2(kArgument, cell);
            // k is evaluated only after the array's own error check. When both arguments are
            // errors, the array's error is the one returned.
            kValue = Conversions.ValueConverter.UakMmRXli(kValue, this.tXQulkerJN.Settings.Date1904);

            if (kValue != null && kValue is ErrorValues2.ErrorValue)
                return kValue;

            if (arrayValue is object[][])
            {
                object[][] rows = (object[][]) arrayValue;
                if (kValue is double)
                {
                    // LARGE truncates k through the int cast, while SMALL rounds up first. For
                    // example, k = 2.3 becomes 2 for LARGE and 3 for SMALL.
                    int k = isLarge ? (int) FormulaNumberConversion.NumberConverter.dqh(kValue) : (int) Math.Ceiling(FormulaNumberConversion.NumberConverter.dqh(kValue));
                    // Zero or negative k gives #NUM. So LARGE with k = 0.7 truncates to 0 and
                    // fails, while SMALL with 0.7 rounds up to 1 and proceeds.
                    if (k <= 0)
                        return ErrorValues2.ErrorValue.Num;

                    // The width of row 0 bounds the column loop for every row. Null rows are
                    // skipped.
                    object[] firstRow = rows[0];

                    // The collector is built with k and with !isLarge as its second argument. It
                    // receives each number through tIpNrcHcq and is read back through D74KjDKc7
                    // and yqgup9FAT below.
                    KthValueCollecting.KthValueCollector list = new KthValueCollecting.KthValueCollector(k, !isLarge);

                    for (int i = 0; i < rows.Length; i++)
                        if (rows[i] != null)
                            for (int j = 0; j < firstRow.Length; j++)
                            {
                                object item = rows[i][j];

                                // Only doubles reach the collector. Text, booleans and error
                                // values inside the array are skipped, so an error cell in the
                                // range does not become the result here.
                                if (item is double)
                                {
                                    list.tIpNrcHcq((double) item);
                                }
                            }

                    // When D74KjDKc7 is below k, there are not enough collected values for the
                    // requested position, so the result is #NUM.
                    if (list.D74KjDKc7 < k)
                        return ErrorValues2.ErrorValue.Num;

                    // The value is read at position k - 1.
                    return list.yqgup9FAT(k - 1);
                }

                // An array with a non-numeric k, such as text that UakMmRXli left as it was, gives
                // #VALUE.
                return ErrorValues2.ErrorValue.Value;
            }

            // A single number acts as a one-element array, so only k resolving to 1 returns it.
            // For example, LARGE(5, 1) is 5, and SMALL(5, 0.4) rounds up to 1 and also gives 5.
            // Any other k, including a non-numeric one, is #NUM.
            if (arrayValue is double)
            {
                if (kValue is double)
                {
                    int k = isLarge ? (int) FormulaNumberConversion.NumberConverter.dqh(kValue) : (int) Math.Ceiling(FormulaNumberConversion.NumberConverter.dqh(kValue));
                    if (k == 1)
                        return arrayValue;
                }

                return ErrorValues2.ErrorValue.Num;
            }

            // Other shapes, such as null, text or a boolean array argument, give #NUM.
            return ErrorValues2.ErrorValue.Num;
        }

        #endregion

        #region Range header
        
        /// <summary>
        /// The buffer stores the bounds as first row, last row, first column, last column, which
        /// differs from the order of the out parameters. Rows are 32-bit integers at offset and
        /// offset + 4, read in machine byte order by BitConverter. Columns are read by wHdZDarrJ at
        /// offset + 8 and offset + 10, two bytes apart. BitConverter throws if fewer than four
        /// bytes remain at a row position.
        /// </summary>
        internal void ParseRangeHeader(byte[] data, int offset, out int firstRow, out int firstColumn, out int lastRow, out int lastColumn)
        {
            firstRow = System.BitConverter.ToInt32(data, offset);
            lastRow = System.BitConverter.ToInt32(data, offset + 4);
            firstColumn = Codecs.ByteReader.wHdZDarrJ(data, offset + 8);
            lastColumn = Codecs.ByteReader.wHdZDarrJ(data, offset + 10);
        }

        #endregion

        #region SUBTOTAL

        /// <summary>
        /// Gets the subtotal of the referenced values.
        /// </summary>
        /// <param name="node">Function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <returns>The result object.</returns>
        private object EvaluateSubtotal(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // The first argument is the function code. It is evaluated and converted like any
            // number, and an error in it is returned before any range is touched.
            FormulaTokens3.FormulaNode functionArgument = (FormulaTokens3.FormulaNode) node.method_7()[0];
            object value = EvaluateFormula2(functionArgument, cell);
            value = Conversions.ValueConverter.UakMmRXli(value, this.tXQulkerJN.Settings.Date1904);
            if (value is ErrorValues2.ErrorValue)
                return value;

            // The code is truncated and must fall in 1..111. A code of 100 or more switches on
            // hidden-row skipping and is reduced modulo 100. For example, 109 becomes 9 with
            // hidden rows skipped, 50 fails the > 11 test with #VALUE, and 100 passes both tests
            // as 0, then scans its arguments and ends at #VALUE in the final switch.
            int type = (int) FormulaNumberConversion.NumberConverter.dqh(value);
            bool ignoreHidden = false;
            if (type > 111 || type < 1)
                return ErrorValues2.ErrorValue.Value;
            if (type >= 100)
                ignoreHidden = true;
            type %= 100;
            if (type > 11)
                return ErrorValues2.ErrorValue.Value;

            // Codes 2 and 3 only increase count. Every other code collects numbers into values,
            // which is handed to a statistics function at the end.
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            double count = 0;
            for (int index = 1; index < node.method_7().Count; ++index)
            {
                Aspose.Cells.Worksheet worksheet = null;
                int startRow = 0, endRow = 0, startColumn = 0, endColumn = 0;
                object argumentValue = EvaluateFormula2((FormulaTokens3.FormulaNode) node.method_7()[index], cell);
                // A null argument is skipped entirely and is not counted, even for code 3.
                if (argumentValue == null)
                    continue;

                // Only a range reference sets worksheet, from the sheet index cnsZcMBPg and the
                // bounds in sWWc4RHLu. Such references go through the cell scan further down;
                // everything else is handled in the block below.
                if (argumentValue is ReferenceModels.RangeReference)
                {
                    ReferenceModels.RangeReference range = (ReferenceModels.RangeReference) argumentValue;
                    worksheet = this.tXQulkerJN.Worksheets[range.cnsZcMBPg];
                    startRow = range.sWWc4RHLu.StartRow;
                    startColumn = range.sWWc4RHLu.StartColumn;
                    endRow = range.sWWc4RHLu.EndRow;
                    endColumn = range.sWWc4RHLu.EndColumn;
                }

                if (worksheet == null)
                {
                    // An error value passed directly as an argument aborts the whole SUBTOTAL with
                    // that error.
                    if (argumentValue is ErrorValues2.ErrorValue)
                        return argumentValue;

                    // For codes 2 and 3, every non-reference argument ends in this switch. Code 2
                    // counts only doubles and dates. Code 3 counts any non-null value as one, so
                    // an inline array counts as 1 for code 3 and 0 for code 2, because its type
                    // code is Object.
                    switch (type)
                    {
                        case 2:
                            switch (System.Type.GetTypeCode(argumentValue.GetType()))
                            {
                                case System.TypeCode.Double:
                                case System.TypeCode.DateTime:
                                    ++count;
                                    break;
                            }
                            continue;
                        case 3:
                            ++count;
                            continue;
                    }

                    // For the remaining codes, a scalar double is collected as it is, and a
                    // DateTime is converted to its serial number using Date1904. Text and booleans
                    // fall through the array checks and are ignored by the continue at the end.
                    switch (System.Type.GetTypeCode(argumentValue.GetType()))
                    {
                        case System.TypeCode.Double:
                            values.Add(argumentValue);
                            continue;
                        case System.TypeCode.DateTime:
                            values.Add((object) Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime) argumentValue, this.tXQulkerJN.Settings.Date1904));
                            continue;
                    }

                    // For a double[][] argument, the column loop is bounded by the first row's
                    // length, null rows are skipped, and every element is collected.
                    if (argumentValue is double[][])
                    {
                        double[][] numArray = (double[][]) argumentValue;
                        int length = numArray[0].Length;
                        for (int rowIndex = 0; rowIndex < numArray.Length; ++rowIndex)
                            if (numArray[rowIndex] != null)
                            {
                                for (int columnIndex = 0; columnIndex < length; ++columnIndex)
                                {
                                    switch (type)
                                    {
                                        case 2:
                                            ++count;
                                            break;
                                        case 3:
                                            ++count;
                                            break;
                                        default:
                                            values.Add((object) numArray[rowIndex][columnIndex]);
                                            break;
                                    }
                                }
                            }
                    }

                    // For an object[][] argument, an error element aborts the whole SUBTOTAL,
                    // unlike SMALL/LARGE, which skip errors. Doubles and dates are collected, and
                    // other element types are skipped.
                    if (argumentValue is object[][])
                    {
                        foreach (object[] objArray in (object[][]) argumentValue)
                        {
                            foreach (object obj in objArray)
                            {
                                if (obj != null)
                                {
                                    if (obj is ErrorValues2.ErrorValue)
                                        return obj;
                                    switch (type)
                                    {
                                        case 2:
                                            switch (System.Type.GetTypeCode(obj.GetType()))
                                            {
                                                case System.TypeCode.Double:
                                                case System.TypeCode.DateTime:
                                                    ++count;
                                                    break;
                                            }
                                            break;
                                        case 3:
                                            ++count;
                                            break;
                                        default:
                                            switch (System.Type.GetTypeCode(obj.GetType()))
                                            {
                                                case System.TypeCode.Double:
                                                    values.Add(obj);
                                                    break;
                                                case System.TypeCode.DateTime:
                                                    values.Add((object) Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime) obj, this.tXQulkerJN.Settings.Date1904));
                                                    break;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    continue;
                }

                // The scan covers the rectangle inclusively. For example, rows 2..4 and columns
                // 0..1 visit six positions.
                Aspose.Cells.Cells cells = worksheet.Cells;
                int currentRow = startRow;
                while (currentRow <= endRow)
                {
                    // A row that pgyvkqntG returns as null is skipped as a whole. Hidden rows are
                    // skipped only for codes 101..111; codes 1..11 include them.
                    Aspose.Cells.Row row = cells.Rows.pgyvkqntG(currentRow);
                    if (row != null && (!ignoreHidden || !row.IsHidden))
                    {
                        int currentColumn = startColumn;
                        while (currentColumn <= endColumn)
                        {
                            // Positions where CheckCell yields null are skipped. Formula cells
                            // whose formula text starts with the resource string at 355562 are
                            // also left out of the subtotal.
                            Aspose.Cells.Cell checkCell = cells.CheckCell(currentRow, currentColumn);
                            if (checkCell != null && (!checkCell.IsFormula || !checkCell.Formula.StartsWith(Resources2.FeatureFlags.IUuZohKNx(355562))))
                            {
                                // Cell values follow the same rules as array elements: an error
                                // aborts with that error, code 2 counts numbers and dates, and the
                                // other codes collect them as doubles.
                                object cellValue = this.GetCellValue(checkCell);
                                if (cellValue != null)
                                {
                                    if (cellValue is ErrorValues2.ErrorValue)
                                        return cellValue;
                                    switch (type)
                                    {
                                        case 2:
                                            switch (System.Type.GetTypeCode(cellValue.GetType()))
                                            {
                                                case System.TypeCode.Double:
                                                case System.TypeCode.DateTime:
                                                    ++count;
                                                    break;
                                            }
                                            break;
                                        // Code 3 counts every non-null cell value, including text
                                        // and booleans.
                                        case 3:
                                            ++count;
                                            break;
                                        default:
                                            switch (System.Type.GetTypeCode(cellValue.GetType()))
                                            {
                                                case System.TypeCode.Double:
                                                    values.Add(cellValue);
                                                    break;
                                                case System.TypeCode.DateTime:
                                                    values.Add((object) Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime) cellValue, this.tXQulkerJN.Settings.Date1904));
                                                    break;
                                            }
                                            break;
                                    }
                                }
                            }
                            ++currentColumn;
                        }
                    }
                    ++currentRow;
                }
            }

            // Every entry in values is a double, so the ToArray conversion cannot meet another
            // type. Codes 2 and 3 return count as a double. Code 0, reached only from 100, falls
            // to default with #VALUE. An empty values list is passed to the statistics function as
            // an empty array.
            switch (type)
            {
                case 1:
                    return (object) StatisticsLibrary.StatisticsFunctions.XrB1ek0Tu((double[]) values.ToArray(typeof (double)));
                case 2:
                case 3:
                    return (object) count;
                case 4:
                    return StatisticsLibrary.StatisticsFunctions.WAZEUKMhl((double[]) values.ToArray(typeof(double)));
                case 5:
                    return StatisticsLibrary.StatisticsFunctions.koW4CFhpo((double[]) values.ToArray(typeof(double)));
                case 6:
                    return StatisticsLibrary.StatisticsFunctions.xBoWrNQKp((double[]) values.ToArray(typeof(double)));
                case 7:
                    return StatisticsLibrary.StatisticsFunctions.vKlVkYcWb((double[]) values.ToArray(typeof(double)));
                case 8:
                    return StatisticsLibrary.StatisticsFunctions.rcW5bZuPK((double[]) values.ToArray(typeof(double)));
                case 9:
                    return StatisticsLibrary.StatisticsFunctions.eye((double[]) values.ToArray(typeof(double)));
                case 10:
                    return StatisticsLibrary.StatisticsFunctions.eyf((double[]) values.ToArray(typeof(double)));
                case 11:
                    return StatisticsLibrary.StatisticsFunctions.o6QFEKcxp((double[]) values.ToArray(typeof(double)));
                default:
                    return ErrorValues2.ErrorValue.Value;
            }
        }

        #endregion

        #region SUBSTITUTE

        /// <summary>
        /// Gets substitued string.
        /// </summary>
        /// <param name="node">The function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <returns>SUBSTITUTE result.</returns>
        private object EvaluateSubstitute(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // SUBSTITUTE reads three required arguments in order: the text, the old text and the
            // new text. Each is converted with d1n5m9ip3, any error is returned at once, and the
            // result is turned into a string with ToString.
            FormulaTokens3.FormulaNode arg = (FormulaTokens3.FormulaNode) node.method_7()[0];

            object obj = EvaluateFormula2(arg, cell);

            obj = Conversions.ValueConverter.d1n5m9ip3(obj);
            if (obj is ErrorValues2.ErrorValue)
                return obj;

            string text = obj.ToString();

            arg = (FormulaTokens3.FormulaNode) node.method_7()[1];
            obj = EvaluateFormula2(arg, cell);
            obj = Conversions.ValueConverter.d1n5m9ip3(obj);

            if (obj is ErrorValues2.ErrorValue)
                return obj;

            string oldText = obj.ToString();

            arg = (FormulaTokens3.FormulaNode) node.method_7()[2];
            obj = EvaluateFormula2(arg, cell);

            obj = Conversions.ValueConverter.d1n5m9ip3(obj);
            if (obj is ErrorValues2.ErrorValue)
                return obj;

            string newText = obj.ToString();

            // With three arguments, every occurrence is replaced. An empty old text returns the
            // text unchanged, because string.Replace throws ArgumentException for an empty value
            // to search for.
            if (node.method_7().Count == 3)
                return oldText.Length == 0 ? text : text.Replace(oldText, newText);

            // The optional fourth argument selects one occurrence. A boolean there gives #VALUE at
            // once instead of being passed through UakMmRXli.
            arg = (FormulaTokens3.FormulaNode) node.method_7()[3];
            obj = EvaluateFormula2(arg, cell);

            if (obj != null && obj is bool)
                return ErrorValues2.ErrorValue.Value;

            obj = Conversions.ValueConverter.UakMmRXli(obj, this.tXQulkerJN.Settings.Date1904);
            if (obj is ErrorValues2.ErrorValue)
                return obj;

            // The occurrence number is truncated, and zero or negative numbers give #VALUE. For
            // example, 2.7 selects the second occurrence.
            int k = (int) FormulaNumberConversion.NumberConverter.dqh(obj);
            if (k <= 0)
                return ErrorValues2.ErrorValue.Value;

            int startIndex = 0;

            // Each search starts just after the previous match, so matches never overlap. If fewer
            // than k occurrences exist, the text is returned unchanged.
            for (int index = 0; index < k; ++index)
            {
                int position = text.IndexOf(oldText, startIndex);
                if (position == -1)
                    return (object) text;

                startIndex = position + oldText.Length;
            }
            // Example: text "a-a-a", old "a", new "b", k = 2. The first match is at 0, leaving
            // startIndex at 1; the second is at 2, leaving startIndex at 3. The result is "a-" +
            // "b" + "-a", which is "a-b-a".
            return (object) (text.Substring(0, startIndex - oldText.Length) + newText + text.Substring(startIndex));
        }

        #endregion
        
        #region percentile ...

        /// <summary>
        /// Gets k percentile.
        /// </summary>
        /// <param name="node">The function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <param name="sortExpressions">If need sort ecpressions.</param>
        /// <param name="needK">Need k parameters.</param>
        /// <param name="exclusive">Need Exclusive.</param>
        /// <param name="isPercentRank">Is Percentrank.</param>
        /// <returns>Percentile value.</returns>
        private object EvaluateNamedStatistic(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell, bool sortExpressions, bool needK, bool exclusive, bool isPercentRank)
        {
            // Every argument passes through gDZcE7ada together with arrayList and the four flags.
            // The numbers it supplies end up in arrayList; this method does not read the flags
            // itself.
            ArrayList arrayList = new ArrayList();
            for (int index = 0; index < node.method_7().Count; ++index)
            {
                object item = EvaluateFormula2((FormulaTokens3.FormulaNode) node.method_7()[index], cell);
                item = Conversions.ValueConverter.gDZcE7ada(arrayList, item, cell, sortExpressions, needK, exclusive, isPercentRank, this.tXQulkerJN.Settings.Date1904, false);
                // An error value returned by gDZcE7ada for any argument ends the evaluation with
                // that error.
                if (item != null && item is ErrorValues2.ErrorValue)
                    return item;
            }
            double[] numArray = new double[arrayList.Count];
            for (int index = 0; index < arrayList.Count; ++index)
                numArray[index] = (double) arrayList[index];
            // The function is chosen by the node's text through a dictionary of 13 names mapped to
            // indexes 0..12. The dictionary is built on the first call and stored in the shared
            // LookupCache.nPDK6ZwMTT, so later calls skip the construction.
            string methodName = node.GetText();
            if (methodName != null)
            {
                if (Caches.LookupCache.nPDK6ZwMTT == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(13)
                    {
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355586),
                            0
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355602),
                            1
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355616),
                            2
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355634),
                            3
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355646),
                            4
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355672),
                            5
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355684),
                            6
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355700),
                            7
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355718),
                            8
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355732),
                            9
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355742),
                            10
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355754),
                            11
                        },
                        {
                            Resources2.FeatureFlags.IUuZohKNx(355766),
                            12
                        }
                    };
                    Caches.LookupCache.nPDK6ZwMTT = dictionary;
                }
                int functionIndex;
                if (Caches.LookupCache.nPDK6ZwMTT.TryGetValue(methodName, out functionIndex))
                {
                    // Indexes 9 and 10 share eyf, and indexes 11 and 12 share o6QFEKcxp.
                    switch (functionIndex)
                    {
                        case 0:
                            return (object) StatisticsLibrary.StatisticsFunctions.cDmM7j3DJ(numArray);
                        case 1:
                            return (object) StatisticsLibrary.StatisticsFunctions.PwkI4Se8E(numArray);
                        case 2:
                            return (object) StatisticsLibrary.StatisticsFunctions.A76NJEmFP9(numArray);
                        case 3:
                            return (object) StatisticsLibrary.StatisticsFunctions.bVvO4O8Bu(numArray);
                        case 4:
                            // Index 4 truncates each value toward zero before calling g9bKuX5Ne.
                            // For example, 2.9 becomes 2 and -1.5 becomes -1.
                            int[] intValues = new int[numArray.Length];
                            for (int index = 0; index < intValues.Length; ++index)
                                intValues[index] = (int) numArray[index];
                            return (object) ConversionLibrary.ConversionFunctions.g9bKuX5Ne(intValues);
                        case 5:
                            return (object) StatisticsLibrary.StatisticsFunctions.eyk(numArray);
                        case 6:
                            return (object) StatisticsLibrary.StatisticsFunctions.vKlVkYcWb(numArray);
                        case 7:
                            return (object) StatisticsLibrary.StatisticsFunctions.rcW5bZuPK(numArray);
                        case 8:
                            return (object) ConversionLibrary.ConversionFunctions.I9w8lyaWr(numArray);
                        case 9:
                        case 10:
                            return (object) StatisticsLibrary.StatisticsFunctions.eyf(numArray);
                        case 11:
                        case 12:
                            return (object) StatisticsLibrary.StatisticsFunctions.o6QFEKcxp(numArray);
                    }
                }
            }
            // A null node text, or a name that is not in the dictionary, yields null.
            return (object) null;
        }

        #endregion

        #region Five-argument function

        /// <summary>
        /// Evaluates a function of five numeric arguments with an optional number and flag.
        /// </summary>
        /// <param name="node">The function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <returns>The result object.</returns>
        private object EvaluateFivePointFunction(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // The first five arguments are required. An empty argument counts as 0, an error is
            // returned as it is, and other values go through BQYpk0n6i, whose result must be a
            // double unless it is an error.
            double[] values = new double[5];
            for (int index = 0; index < 5; index++)
            {
                object argumentValue = this.EvaluateFormula2((FormulaTokens3.FormulaNode) node.method_7()[index], cell);
                if (argumentValue == null)
                {
                    values[index] = 0;
                    continue;
                }
                if (argumentValue is ErrorValues2.ErrorValue)
                    return argumentValue;
                object number = Conversions.ValueConverter.BQYpk0n6i(this.tXQulkerJN, argumentValue, false);
                if (number is ErrorValues2.ErrorValue)
                    return number;
                values[index] = (double)number;
            }
            // The sixth argument defaults to 2 and is evaluated through EvaluateToNumber. The
            // seventh is a flag that defaults to false and is converted by Enggn44u5 under
            // Date1904.
            double k = 2;
            if (node.method_7().Count > 5)
            {
                object kValue = this.EvaluateToNumber((FormulaTokens3.FormulaNode) node.method_7()[5], cell);
                if (kValue is ErrorValues2.ErrorValue)
                    return kValue;
                k = (double)kValue;
            }
            bool cumulative = false;
            if (node.method_7().Count > 6)
            {
                object flagValue = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[6], cell);
                flagValue = Conversions.ValueConverter.Enggn44u5(flagValue, this.tXQulkerJN.Settings.Date1904);
                if (flagValue is ErrorValues2.ErrorValue)
                    return flagValue;
                cumulative = (bool)flagValue;
            }
            // All five numbers, k and the flag are passed to Ie7NhUC6sF in argument order, and its
            // result is returned as is.
            return FormulaStatistics.StatisticsFunctions.Ie7NhUC6sF(values[0], values[1], values[2], values[3], values[4], k, cumulative);
        }

        /// <summary>
        /// Evaluates a function of four numeric arguments with an optional fifth one.
        /// </summary>
        /// <param name="node">The function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <returns>The result object.</returns>
        private object EvaluateFourPointFunction(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // The array is sized to the actual argument count. An empty argument becomes 0, except
            // in the fifth position, where it becomes 12.
            double[] numArray = new double[node.method_7().Count];
            for (int index = 0; index < node.method_7().Count; ++index)
            {
                object argumentValue = this.EvaluateFormula2((FormulaTokens3.FormulaNode) node.method_7()[index], cell);
                if (argumentValue == null)
                {
                    numArray[index] = 0.0;
                    if (index == 4)
                        numArray[4] = 12.0;
                }
                else
                {
                    if (argumentValue is ErrorValues2.ErrorValue)
                        return argumentValue;
                    object number = Conversions.ValueConverter.BQYpk0n6i(this.tXQulkerJN, argumentValue, false);
                    if (number is ErrorValues2.ErrorValue)
                        return number;
                    // Each non-empty argument must convert through BQYpk0n6i to a double. A
                    // conversion error is returned as the function result.
                    numArray[index] = (double) number;
                }
            }
            // A missing fifth argument is also replaced by 12. For example, four arguments run
            // with 12, while a fifth argument of 4 is used as it is. Arguments after the fifth are
            // evaluated and checked for errors but are not passed on.
            return FormulaStatistics.StatisticsFunctions.nAgNPiE6Q2(numArray[0], numArray[1], numArray[2], numArray[3], numArray.Length > 4 ? numArray[4] : 12.0);
        }
        #endregion

        #region Text function of two numbers
        /// <summary>
        /// Evaluates a text function of two numbers and an optional text argument.
        /// </summary>
        /// <param name="node">The function node.</param>
        /// <param name="cell">The owner cell.</param>
        /// <returns>The result object.</returns>
        private object EvaluateNumberTextFunction(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
        {
            // The two numeric arguments follow the same rules as the functions above: empty means
            // 0, and errors are returned.
            double[] f = new double[2];
            for (int index = 0; index < 2; index++)
            {
                object argumentValue = this.EvaluateFormula2((FormulaTokens3.FormulaNode) node.method_7()[index], cell);
                if (argumentValue == null)
                {
                    f[index] = 0;
                    continue;
                }
                if (argumentValue is ErrorValues2.ErrorValue)
                    return argumentValue;
                var number = Conversions.ValueConverter.BQYpk0n6i(this.tXQulkerJN, argumentValue, false);
                if (number is ErrorValues2.ErrorValue)
                    return number;
                f[index] = (double)number;
            }
            // The third argument is optional. It defaults to the resource string at 355780, and an
            // empty third argument keeps that default; any other value is used through ToString.
            string type = Resources2.FeatureFlags.IUuZohKNx(355780);
            if (node.method_7().Count > 2)
            {
                object typeValue = this.EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[2], cell);
                if (typeValue != null)
                {
                    if (typeValue is ErrorValues2.ErrorValue)
                        return typeValue;
                    type = typeValue.ToString();
                }
            }
            // Both numbers and the chosen text are passed to RjTNJ67H4, whose result becomes the
            // function value.
            return FormulaTextFunctions.TextFunctions.RjTNJ67H4(f[0], f[1], type);
        }
        #endregion
    }
}
