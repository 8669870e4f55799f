/*
 * Evaluates a set of worksheet functions for the partial FormulaEvaluator: linear and exponential
 * trend fitting, array stacking, paired and single-set statistics, summing, and criteria-based
 * aggregation. Most methods take a function node, evaluate its arguments one by one through
 * EvaluateFormula2 against the given cell, and return either a result or the first ErrorValue met.
 * Values become numbers through ValueConverter helpers, which get the workbook's Date1904 setting
 * from tXQulkerJN.Settings. The criteria methods split each criteria text with
 * CriteriaHelper.yOhfrQelX into parallel formulas and values arrays. They pass these, with the
 * ranges, an integer mode and a flag, to ConditionalFunctions.
 */
using System;
using System.Collections;
using Aspose.Cells;
using ErrorValues2;
using MatrixFunctions;
using Conversions;
using FormulaNodeKinds;
using FormulaTokens3;
using ReferenceModels;
using FunctionCriteria;
using StatisticsLibrary;
using ConditionalAggregates;
using ErrorValues;
using Resources2;
namespace FormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Fits a straight line to known y values and returns the fitted values at new x positions,
        /// as a jagged object array shaped like those positions. Arguments are read from method_7:
        /// index 0 holds the known y values, 1 the known x values, 2 the new x values and 3 a flag
        /// passed to the fit.
        /// </summary>
        private object EvaluateTrend(FormulaNode node, Cell cell)
        {
            // The known y argument must evaluate to an array. A null result or a scalar gives
            // null, and an error is passed back unchanged.
            FormulaNode formulaNode = (FormulaNode)node.method_7()[0];
            object obj = this.EvaluateFormula2(formulaNode, cell);
            if (obj == null)
            {
                return null;
            }
            if (obj is ErrorValue)
            {
                return obj;
            }
            if (!(obj is Array))
            {
                return null;
            }
            // The y values are flattened row by row, with every row given the first row's length.
            // For 2 rows of 3, y[i][j] goes to index i*3+j, giving 6 values.
            double[][] array3 = ValueConverter.VMEKY5qJI(obj, this.tXQulkerJN.Settings.Date1904);
            double[] array4 = array3[0];
            int num = array3.Length;
            int num2 = array4.Length;
            double[] array = new double[num * num2];
            for (int i = 0; i < num; i++)
            {
                array4 = array3[i];
                for (int j = 0; j < num2; j++)
                {
                    array[i * num2 + j] = array4[j];
                }
            }
            // The new x values (index 2) and the flag (index 3) are evaluated before the known x
            // values (index 1). So an error in the new x values is returned even if the known x
            // values also hold one.
            double[][] array2 = null;
            if (node.method_7().Count > 2)
            {
                formulaNode = (FormulaNode)node.method_7()[2];
                object obj2 = this.EvaluateFormula2(formulaNode, cell);
                if (obj2 is ErrorValue)
                {
                    return obj2;
                }
                array2 = ValueConverter.VMEKY5qJI(obj2, this.tXQulkerJN.Settings.Date1904);
            }
            // The flag starts true. Only a boolean result replaces it: a number, text or null
            // leaves it true.
            bool flag = true;
            if (node.method_7().Count > 3)
            {
                formulaNode = (FormulaNode)node.method_7()[3];
                object obj3 = this.EvaluateFormula2(formulaNode, cell);
                if (obj3 != null)
                {
                    flag = (obj3 as bool? ?? flag);
                }
            }
            double[][] array5 = null;
            if (node.method_7().Count > 1)
            {
                formulaNode = (FormulaNode)node.method_7()[1];
                object obj4 = this.EvaluateFormula2(formulaNode, cell);
                if (obj4 is ErrorValue)
                {
                    return obj4;
                }
                array5 = ValueConverter.VMEKY5qJI(obj4, this.tXQulkerJN.Settings.Date1904);
            }
            double[] xValues;
            if (array5 != null && array5.Length > 0)
            {
                // Known x values with one entry per row and as many rows as there are y values are
                // passed through MathFunctions.EbH9tV6oj before the first row is used. Otherwise
                // the first row is used as it stands.
                if (array5.Length == array.Length && array5[0].Length == 1)
                {
                    array5 = MathFunctions.EbH9tV6oj(array5);
                }
                xValues = array5[0];
                // An empty first row of known x values falls back to the positions 1, 2, 3, and so
                // on.
                if (xValues == null || xValues.Length == 0)
                {
                    xValues = new double[array.Length];
                    for (int k = 0; k < array.Length; k++)
                    {
                        xValues[k] = (double)(k + 1);
                    }
                }
            }
            else
            {
                // With no known x values, the x positions are 1 to n for n y values. They are also
                // stored in array5 so they can serve as the default new x values.
                xValues = new double[array.Length];
                for (int l = 0; l < array.Length; l++)
                {
                    xValues[l] = (double)(l + 1);
                }
                array5 = new double[1][];
                array5[0] = xValues;
            }
            // The x and y counts must match after flattening, or the result is #REF!. For example,
            // 6 y values and 5 x values give #REF!.
            if (xValues.Length != array.Length)
            {
                return ErrorValue.Ref;
            }
            // LCDZOkd0D fits y against x with the flag. Below, element 0 of its result multiplies
            // each x and element 1 is added, so it is read as slope and intercept.
            double[] array6 = MathFunctions.LCDZOkd0D(array, xValues, flag);
            // Without a new x argument, the fit is evaluated back at the known x positions, or at
            // the generated 1 to n positions.
            if (array2 == null)
            {
                array2 = array5;
            }
            object[][] array7 = new object[array2.Length][];
            for (int m = 0; m < array2.Length; m++)
            {
                if (array2 != null && array2.Length != 0)
                {
                    array7[m] = new object[array2[m].Length];
                    for (int n = 0; n < array2[m].Length; n++)
                    {
                        // Each output cell is slope * x + intercept. For example, slope 2,
                        // intercept 1 and x = 3 give 7.
                        array7[m][n] = array6[0] * array2[m][n] + array6[1];
                    }
                }
            }
            return array7;
        }

        /// <summary>
        /// Fits an exponential curve to positive known y values and returns the curve at new x
        /// positions. It takes the same four arguments as EvaluateTrend, but here the known x
        /// (index 1) is evaluated before the new x (index 2) and the flag (index 3).
        /// </summary>
        private object EvaluateGrowth(FormulaNode node, Cell cell)
        {
            FormulaNode formulaNode = (FormulaNode)node.method_7()[0];
            object obj2 = this.EvaluateFormula2(formulaNode, cell);
            if (obj2 == null)
            {
                return null;
            }
            if (obj2 is ErrorValue)
            {
                return obj2;
            }
            if (!(obj2 is Array))
            {
                return null;
            }
            // The y values are flattened row by row, using the first row's length, exactly as in
            // EvaluateTrend.
            double[][] array3 = ValueConverter.VMEKY5qJI(obj2, this.tXQulkerJN.Settings.Date1904);
            double[] array4 = array3[0];
            int num = array3.Length;
            int num2 = array4.Length;
            double[] array = new double[num * num2];
            for (int i = 0; i < num; i++)
            {
                array4 = array3[i];
                for (int j = 0; j < num2; j++)
                {
                    array[i * num2 + j] = array4[j];
                }
            }
            // The known x result is kept raw here and only converted to numbers after the new x
            // values and the flag are read.
            object obj = null;
            if (node.method_7().Count > 1)
            {
                formulaNode = (FormulaNode)node.method_7()[1];
                obj = this.EvaluateFormula2(formulaNode, cell);
                if (obj is ErrorValue)
                {
                    return obj;
                }
            }
            double[][] array2 = null;
            if (node.method_7().Count > 2)
            {
                formulaNode = (FormulaNode)node.method_7()[2];
                object obj3 = this.EvaluateFormula2(formulaNode, cell);
                if (obj3 is ErrorValue)
                {
                    return obj3;
                }
                array2 = ValueConverter.VMEKY5qJI(obj3, this.tXQulkerJN.Settings.Date1904);
            }
            bool flag = true;
            if (node.method_7().Count > 3)
            {
                formulaNode = (FormulaNode)node.method_7()[3];
                object obj4 = this.EvaluateFormula2(formulaNode, cell);
                if (obj4 != null)
                {
                    flag = (obj4 as bool? ?? flag);
                }
            }
            double[][] array5 = null;
            if (obj != null)
            {
                array5 = ValueConverter.VMEKY5qJI(obj, this.tXQulkerJN.Settings.Date1904);
            }
            double[] xValues;
            // The known x values are shaped as in EvaluateTrend, and an empty first row falls back
            // to 1 to n. Here the generated positions are not stored back in array5.
            if (array5 != null && array5.Length > 0)
            {
                if (array5.Length == array.Length && array5[0].Length == 1)
                {
                    array5 = MathFunctions.EbH9tV6oj(array5);
                }
                xValues = array5[0];
                if (xValues == null || xValues.Length == 0)
                {
                    xValues = new double[array.Length];
                    for (int k = 0; k < array.Length; k++)
                    {
                        xValues[k] = (double)(k + 1);
                    }
                }
            }
            else
            {
                xValues = new double[array.Length];
                for (int l = 0; l < array.Length; l++)
                {
                    xValues[l] = (double)(l + 1);
                }
            }
            // The counts of x and y values must match, or the result is #REF!.
            if (xValues.Length != array.Length)
            {
                return ErrorValue.Ref;
            }
            for (int m = 0; m < array.Length; m++)
            {
                // The known y values are replaced by their natural logarithms so a straight-line
                // fit gives an exponential curve. A zero or negative y gives #NUM!.
                if (!(array[m] > 0.0))
                {
                    return ErrorValue.Num;
                }
                array[m] = Math.Log(array[m]);
            }
            // The line is fitted to ln(y), so its slope and intercept describe ln of the curve.
            double[] array6 = MathFunctions.LCDZOkd0D(array, xValues, flag);
            // The new x values default to the known x values. If those are absent too, they
            // default to 1 to n for n y values.
            if (array2 == null)
            {
                array2 = array5;
                if (array2 == null)
                {
                    array2 = new double[1][];
                    array2[0] = new double[array.Length];
                    for (int n = 0; n < array.Length; n++)
                    {
                        array2[0][n] = (double)(n + 1);
                    }
                }
            }
            object[][] array7 = new object[array2.Length][];
            for (int num3 = 0; num3 < array2.Length; num3++)
            {
                if (array2 != null && array2.Length != 0)
                {
                    array7[num3] = new object[array2[num3].Length];
                    for (int num4 = 0; num4 < array2[num3].Length; num4++)
                    {
                        // Each output is exp(slope * x + intercept). For example, slope ln 2,
                        // intercept 0 and x = 3 give 8.
                        array7[num3][num4] = Math.Exp(array6[0] * array2[num3][num4] + array6[1]);
                    }
                }
            }
            return array7;
        }

        /// <summary>
        /// Converts every argument to a jagged double array, checks that they all have the same
        /// number of rows, and passes the list of arrays to MathFunctions.PeYA3e5J8 to combine.
        /// </summary>
        private object StackArrays(FormulaNode node, Cell cell)
        {
            // There is one slot per argument. Conversion stops at the first error, which is
            // returned before any row counts are compared.
            double[][][] array = new double[node.method_7().Count][][];
            for (int i = 0; i < node.method_7().Count; i++)
            {
                FormulaNode formulaNode = (FormulaNode)node.method_7()[i];
                object obj = this.EvaluateFormula2(formulaNode, cell);
                if (obj is ErrorValue)
                {
                    return obj;
                }
                double[][] array2 = ValueConverter.VMEKY5qJI(obj, this.tXQulkerJN.Settings.Date1904);
                // An argument that converts to null gives #VALUE!.
                if (array2 != null)
                {
                    array[i] = array2;
                }
                else
                {
                    return ErrorValue.Value;
                }
            }
            // The first array's row count is the reference. A 2-row argument followed by a 3-row
            // one gives #VALUE!. Column counts are not compared here.
            int num3 = -1;
            for (int l = 0; l < array.Length; l++)
            {
                double[][] array3 = array[l];
                if (l == 0)
                {
                    num3 = array3.Length;
                }
                else if (num3 != array3.Length)
                {
                    return ErrorValue.Value;
                }
            }
            return MathFunctions.PeYA3e5J8(array);
        }

        /// <summary>
        /// Computes a statistic over two numeric vectors from the first two arguments, using
        /// StatisticsFunctions.kS9AGlaHK. If either vector converts to null, the result is null.
        /// </summary>
        private object EvaluatePairStatistic(FormulaNode node, Cell cell)
        {
            FormulaNode formulaNode = (FormulaNode)node.method_7()[0];
            double[] array = ToDoubleVector(formulaNode, cell);
            if (array == null)
            {
                return null;
            }
            formulaNode = (FormulaNode)node.method_7()[1];
            double[] array2 = ToDoubleVector(formulaNode, cell);
            if (array2 == null)
            {
                return null;
            }
            // The out flag from kS9AGlaHK is not read. The raw double goes through
            // ValueConverter.aqERall6L to become the returned value.
            bool flag = false;
            double num = StatisticsFunctions.kS9AGlaHK(array, array2, out flag);
            return ValueConverter.aqERall6L(num);
        }

        /// <summary>
        /// Computes the geometric mean, the nth root of the product of all n values, over scalar
        /// and array arguments. Any value that is not positive gives #NUM!.
        /// </summary>
        private object EvaluateGeometricMean(FormulaNode node, Cell cell)
        {
            // num is the running product and num2 the count of values multiplied into it.
            double num = 1.0;
            int num2 = 0;
            for (int i = 0; i < node.method_7().Count; i++)
            {
                FormulaNode formulaNode = (FormulaNode)node.method_7()[i];
                object obj = this.EvaluateFormula2(formulaNode, cell);
                if (obj is Array)
                {
                    // Array arguments are flattened into arrayList by ValueConverter.gDZcE7ada. If
                    // it reports an error, that error is returned.
                    ArrayList arrayList = new ArrayList();
                    obj = ValueConverter.gDZcE7ada(arrayList, obj, cell, false, false, false, false, this.tXQulkerJN.Settings.Date1904, false);
                    if (obj is ErrorValue)
                    {
                        return obj;
                    }
                    for (int j = 0; j < arrayList.Count; j++)
                    {
                        // Array members must be positive, as scalars must. A long list of large
                        // values can overflow the product to infinity.
                        if (!((double)arrayList[j] > 0.0))
                        {
                            return ErrorValue.Num;
                        }
                        num *= (double)arrayList[j];
                    }
                    // The whole array counts toward n, one for each flattened value.
                    num2 += arrayList.Count;
                }
                else
                {
                    if (obj == null)
                    {
                        // An empty scalar argument counts as zero, so it gives #NUM!.
                        obj = 0.0;
                    }
                    else
                    {
                        // Non-null scalars are converted by BQYpk0n6i with its flag false. An
                        // error from the conversion is returned.
                        obj = ValueConverter.BQYpk0n6i(this.tXQulkerJN, obj, false);
                    }
                    if (obj is ErrorValue)
                    {
                        return obj;
                    }
                    double num3 = (double)obj;
                    // A scalar zero gives #NUM! at once, before any later arguments are
                    // evaluated.
                    if (num3 == 0.0)
                    {
                        return ErrorValue.Num;
                    }
                    // This also catches NaN, since every comparison with NaN is false.
                    if (!(num3 >= 0.0))
                    {
                        return ErrorValue.Num;
                    }
                    num *= num3;
                    num2++;
                }
            }
            // With no values at all, the mean is undefined and gives #NUM!.
            if (num2 == 0)
            {
                return ErrorValue.Num;
            }
            // Example: 2 and 8 give a product of 16 and n = 2, so 16^(1/2) = 4.
            return Math.Pow(num, 1.0 / (double)num2);
        }

        /// <summary>
        /// Evaluates a distribution statistic from a scalar x (argument 0) and two data arguments
        /// (arguments 1 and 2), computed by StatisticsFunctions.Lh5iRBIxQ.
        /// </summary>
        private object EvaluateDistribution(FormulaNode node, Cell cell)
        {
            object obj = this.EvaluateFormula2((FormulaNode)node.method_7()[0], cell);
            // The x value is converted with UakMmRXli. An empty result counts as 0, and an error
            // returns at once, before the two data arguments are evaluated.
            object obj2 = ValueConverter.UakMmRXli(obj, this.tXQulkerJN.Settings.Date1904);
            if (obj2 == null)
            {
                obj2 = 0.0;
            }
            else if (obj2 is ErrorValue)
            {
                return obj2;
            }
            object obj3 = this.EvaluateFormula2((FormulaNode)node.method_7()[1], cell);
            object obj4 = this.EvaluateFormula2((FormulaNode)node.method_7()[2], cell);
            // ValueConverter.dyy turns both data arguments together into an object array holding
            // two double arrays. An error from it is returned as it stands.
            object obj5 = ValueConverter.dyy(obj3, obj4, this.tXQulkerJN.Settings);
            if (obj5 is ErrorValue)
            {
                return obj5;
            }
            object[] array = (object[])obj5;
            return StatisticsFunctions.Lh5iRBIxQ((double)obj2, (double[])array[0], (double[])array[1]);
        }

        /// <summary>
        /// Computes the sample standard deviation from a running count, sum and sum of squares.
        /// Only values that are actually doubles count, and text, booleans and empty values are
        /// skipped.
        /// </summary>
        private object EvaluateSampleStdDev(FormulaNode node, Cell cell)
        {
            double result = 0.0;
            double num = 0.0;
            double num2 = 0.0;
            int num3 = 0;
            for (int i = 0; i < node.method_7().Count; i++)
            {
                FormulaNode formulaNode = (FormulaNode)node.method_7()[i];
                object obj = this.EvaluateFormula2(formulaNode, cell);
                if (obj is ErrorValue)
                {
                    return obj;
                }
                // Error values are checked only at the top level of each argument. Errors nested
                // inside an array are skipped like any other non-double.
                if (obj is double)
                {
                    double num4 = (double)obj;
                    num2 += num4;
                    num += num4 * num4;
                    num3++;
                }
                else if (obj is Array)
                {
                    // Arrays are walked two levels deep: only elements that are themselves arrays
                    // are entered. Doubles found directly at the first level are not counted.
                    foreach (object obj2 in ((Array)obj))
                    {
                        if (obj2 is Array)
                        {
                            foreach (object obj3 in ((Array)obj2))
                            {
                                if (obj3 is double)
                                {
                                    double num5 = (double)obj3;
                                    num2 += num5;
                                    num += num5 * num5;
                                    num3++;
                                }
                            }
                        }
                    }
                }
            }
            // The sample formula divides by n(n-1), so fewer than two values give #DIV/0!.
            if (num3 < 2)
            {
                return ErrorValue.DivideByZero;
            }
            // sqrt((n·Σx² − (Σx)²) / (n(n−1))). For 1, 2, 3: n = 3, Σx = 6 and Σx² = 14, so (42 −
            // 36) / 6 = 1 and the result is 1.
            result = Math.Sqrt(((double)num3 * num - num2 * num2) / ((double)num3 * (double)(num3 - 1)));
            return result;
        }

        /// <summary>
        /// Computes the population standard deviation. It gathers count, sum and sum of squares
        /// exactly as EvaluateSampleStdDev does, but divides by n² instead of n(n−1).
        /// </summary>
        private object EvaluatePopulationStdDev(FormulaNode node, Cell cell)
        {
            double result = 0.0;
            double num = 0.0;
            double num2 = 0.0;
            int num3 = 0;
            for (int i = 0; i < node.method_7().Count; i++)
            {
                FormulaNode formulaNode = (FormulaNode)node.method_7()[i];
                object obj = this.EvaluateFormula2(formulaNode, cell);
                if (obj is ErrorValue)
                {
                    return obj;
                }
                if (obj is double)
                {
                    double num4 = (double)obj;
                    num2 += num4;
                    num += num4 * num4;
                    num3++;
                }
                else if (obj is Array)
                {
                    foreach (object obj2 in ((Array)obj))
                    {
                        if (obj2 is Array)
                        {
                            foreach (object obj3 in ((Array)obj2))
                            {
                                if (obj3 is double)
                                {
                                    double num5 = (double)obj3;
                                    num2 += num5;
                                    num += num5 * num5;
                                    num3++;
                                }
                            }
                        }
                    }
                }
            }
            // One value is enough here, because the divisor is n². With no values the result is
            // #DIV/0!.
            if (num3 < 1)
            {
                return ErrorValue.DivideByZero;
            }
            // For 1, 2, 3: (42 − 36) / 9 ≈ 0.667, whose square root is about 0.816.
            result = Math.Sqrt(((double)num3 * num - num2 * num2) / ((double)num3 * (double)num3));
            return result;
        }

        /// <summary>
        /// Resolves a range reference for the function node. It picks the worksheet at index
        /// b.cnsZcMBPg and passes that sheet and the range's start and end rows and columns to
        /// EvaluateFallback.
        /// </summary>
        private object EvaluateRangeArgument(FormulaNode node, RangeReference b, Cell cell)
        {
            return this.EvaluateFallback(node, this.tXQulkerJN.Worksheets[b.cnsZcMBPg], cell, b.sWWc4RHLu.StartRow, b.sWWc4RHLu.EndRow, b.sWWc4RHLu.StartColumn, b.sWWc4RHLu.EndColumn);
        }

        /// <summary>
        /// Adds up all arguments into one double. It skips empty arguments and returns the first
        /// error, whether from an argument, an array element or a conversion.
        /// </summary>
        private object EvaluateSum(FormulaNode node, Cell b)
        {
            double num = 0.0;
            for (int i = 0; i < node.method_7().Count; i++)
            {
                FormulaNode formulaNode = (FormulaNode)node.method_7()[i];
                object obj = this.EvaluateFormula2(formulaNode, b);
                // An argument that evaluates to null adds nothing.
                if (obj == null)
                {
                    continue;
                }
                if (obj is ErrorValue)
                {
                    return obj;
                }
                // The flag is passed to BQYpk0n6i for every value of this argument. It stays true
                // unless the token test below clears it.
                bool flag = true;
                RangeReference rangeReference = obj as RangeReference;
                // A range reference is handed to EvaluateRangeArgument with the whole function
                // node, not the single argument node. The result is then summed like any other
                // value.
                if (rangeReference != null)
                {
                    obj = this.EvaluateRangeArgument(node, rangeReference, b);
                    flag = true;
                }
                else if (formulaNode.method_9() != null)
                {
                    // For an operator token, any first byte of method_9 other than 16 or 17 clears
                    // the flag. For other tokens, only the listed first-byte values clear it.
                    TokenKind tokenKind = formulaNode.GetState();
                    if (tokenKind == TokenKind.Operator)
                    {
                        byte b2 = formulaNode.method_9()[0];
                        if (b2 != 16 && b2 != 17)
                        {
                            flag = false;
                        }
                    }
                    else
                    {
                        byte b3 = formulaNode.method_9()[0];
                        switch (b3)
                        {
                            case 11:
                            case 23:
                            case 29:
                            case 33:
                            case 34:
                                flag = false;
                                break;
                        }
                    }
                }
                // For a jagged object array, null rows and null elements are skipped. An
                // ErrorValue element is returned before any conversion.
                if (obj is object[][])
                {
                    object[][] array = (object[][])obj;
                    foreach (object[] array2 in array)
                    {
                        if (array2 != null)
                        {
                            for (int j = 0; j < array2.Length; j++)
                            {
                                if (array2[j] != null)
                                {
                                    if (array2[j] is ErrorValue)
                                    {
                                        return array2[j];
                                    }
                                    object obj2 = ValueConverter.BQYpk0n6i(this.tXQulkerJN, array2[j], flag);
                                    if (obj2 is ErrorValue)
                                    {
                                        return obj2;
                                    }
                                    num += (double)obj2;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A scalar is converted with the same flag. The result must be a double or an
                    // error, because it is cast and added directly.
                    obj = ValueConverter.BQYpk0n6i(this.tXQulkerJN, obj, flag);
                    if (obj is ErrorValue)
                    {
                        return obj;
                    }
                    num += (double)obj;
                }
            }
            return num;
        }

        /// <summary>
        /// Evaluates a single-criterion conditional function: a range (argument 0), a criteria
        /// (argument 1) and an optional target range (argument 2). The function name picks the mode
        /// passed to ConditionalFunctions.
        /// </summary>
        private object EvaluateCriteriaFunction2(FormulaNode node, Cell cell)
        {
            // This first mode, 0, 1 or 2 by function name, is used only on the array-criteria
            // path. The non-array path below picks its mode by comparing the name again.
            int num = 0;
            string qualifiedFunctionName = node.GetText();
            if (qualifiedFunctionName != null)
            {
                if (!(qualifiedFunctionName == FeatureFlags.IUuZohKNx(354102)))
                {
                    if (!(qualifiedFunctionName == FeatureFlags.IUuZohKNx(354116)))
                    {
                        if (qualifiedFunctionName == FeatureFlags.IUuZohKNx(354138))
                        {
                            num = 2;
                        }
                    }
                    else
                    {
                        num = 1;
                    }
                }
                else
                {
                    num = 0;
                }
            }
            object obj = this.EvaluateFormula2((FormulaNode)node.method_7()[0], cell);
            if (obj is ErrorValue)
            {
                return obj;
            }
            // Array criteria are handled one element at a time only when the cell lies inside an
            // array formula.
            bool formulaInArray = cell != null && cell.IsInArray;
            object[] arrays = new object[]
            {
                obj
            };
            string[] formulas = new string[1];
            object[] values = new object[1];
            // The criteria is evaluated before the optional target. An error in the target is
            // returned even when the criteria is null.
            object obj2 = this.EvaluateFormula2((FormulaNode)node.method_7()[1], cell);
            // Without a third argument, the target defaults to the range itself.
            object obj3 = obj;
            if (node.method_7().Count == 3)
            {
                obj3 = this.EvaluateFormula2((FormulaNode)node.method_7()[2], cell);
                if (obj3 is ErrorValue)
                {
                    return obj3;
                }
            }
            // A null criteria gives 0.0 at once, without calling ConditionalFunctions.
            if (obj2 == null)
            {
                return 0.0;
            }
            // An error criteria is converted by AlignmentConverter.YaH9VX74N into obj2. It then
            // goes straight to the name dispatch below, with formulas[0] and values[0] left null.
            if (obj2 is ErrorValue)
            {
                obj2 = AlignmentConverter.YaH9VX74N((ErrorValue)obj2);
            }
            else
            {
                if (formulaInArray && obj2 is Array)
                {
                    Array array = (Array)obj2;
                    string[][] array2 = new string[array.Length][];
                    object[][] array3 = new object[array.Length][];
                    // Each top-level element becomes one row of parallel criteria-text and value
                    // arrays. A null element leaves its row null, and a scalar element gives a
                    // one-slot row.
                    for (int i = 0; i < array.Length; i++)
                    {
                        object value = array.GetValue(i);
                        if (value != null)
                        {
                            if (value is Array)
                            {
                                Array array4 = (Array)value;
                                array2[i] = new string[array4.Length];
                                array3[i] = new object[array4.Length];
                                for (int j = 0; j < array4.Length; j++)
                                {
                                    object obj4 = array4.GetValue(j);
                                    obj4 = ValueConverter.d1n5m9ip3(obj4);
                                    if (obj4 is ErrorValue)
                                    {
                                        return obj4;
                                    }
                                    string text = (string)obj4;
                                    object[] array5 = CriteriaHelper.yOhfrQelX(text);
                                    // Each element of a nested row fills its own slot.
                                    array2[i][j] = (string)array5[0];
                                    array3[i][j] = array5[1];
                                }
                            }
                            else
                            {
                                array2[i] = new string[1];
                                array3[i] = new object[1];
                                object obj5 = ValueConverter.d1n5m9ip3(value);
                                if (obj5 is ErrorValue)
                                {
                                    return obj5;
                                }
                                string text2 = (string)obj5;
                                object[] array6 = CriteriaHelper.yOhfrQelX(text2);
                                array2[i][0] = (string)array6[0];
                                array3[i][0] = array6[1];
                            }
                        }
                    }
                    // The whole grid of parsed criteria goes to lW5d2E2CU with the first mode. The
                    // per-name dispatch below is not reached.
                    return ConditionalFunctions.lW5d2E2CU(this, this.tXQulkerJN.Worksheets, cell, obj3, arrays, array2, array3, num);
                }
                // A scalar criteria is converted with d1n5m9ip3, returning any error. The text is
                // then split by yOhfrQelX, whose element 0 is the criteria text and element 1 the
                // value.
                object obj6 = ValueConverter.d1n5m9ip3(obj2);
                if (obj6 is ErrorValue)
                {
                    return obj6;
                }
                string text3 = (string)obj6;
                object[] array7 = CriteriaHelper.yOhfrQelX(text3);
                formulas[0] = (string)array7[0];
                values[0] = array7[1];
            }
            // The name is compared against three further strings to pass mode 0, 1 or 2 to
            // B4XsxxYjg with the flag false.
            string a2;
            if ((a2 = node.GetText()) != null)
            {
                if (a2 == FeatureFlags.IUuZohKNx(354156))
                {
                    return ConditionalFunctions.B4XsxxYjg(this, this.tXQulkerJN.Worksheets, cell, obj3, arrays, formulas, values, 0, false);
                }
                if (a2 == FeatureFlags.IUuZohKNx(354170))
                {
                    return ConditionalFunctions.B4XsxxYjg(this, this.tXQulkerJN.Worksheets, cell, obj3, arrays, formulas, values, 1, false);
                }
                if (a2 == FeatureFlags.IUuZohKNx(354192))
                {
                    return ConditionalFunctions.B4XsxxYjg(this, this.tXQulkerJN.Worksheets, cell, obj3, arrays, formulas, values, 2, false);
                }
            }
            // A name matching none of the three strings gives null.
            return null;
        }

        /// <summary>
        /// Evaluates a conditional function whose argument 0 is the target range, followed by range
        /// and criteria pairs. All pairs go to B4XsxxYjg with mode 0 and the flag true.
        /// </summary>
        private object EvaluateCriteriaPairs(FormulaNode node, Cell cell)
        {
            object obj = this.EvaluateFormula2((FormulaNode)node.method_7()[0], cell);
            if (obj is ErrorValue)
            {
                return obj;
            }
            int num = 1;
            // (Count − 1) / 2 pairs are read, with ranges at 1, 3, 5 and criteria at 2, 4, 6. With
            // 5 arguments there are 2 pairs. With 4 arguments there is 1 pair and argument 3 is
            // not read.
            int num2 = (node.method_7().Count - 1) / 2;
            object[] arrays = new object[num2];
            string[] formulas = new string[num2];
            object[] values = new object[num2];
            for (int i = 0; i < num2; i++)
            {
                // Range arguments are stored as evaluated. An error in a range is not checked
                // here.
                arrays[i] = this.EvaluateFormula2((FormulaNode)node.method_7()[i * 2 + num], cell);
                object obj2 = this.EvaluateFormula2((FormulaNode)node.method_7()[i * 2 + num + 1], cell);
                // Only null or array criteria go through d1n5m9ip3. Other scalars keep their own
                // type.
                if (obj2 == null || obj2 is Array)
                {
                    obj2 = ValueConverter.d1n5m9ip3(obj2);
                }
                if (obj2 is ErrorValue)
                {
                    return obj2;
                }
                // Text criteria are split by yOhfrQelX into criteria text and value.
                if (obj2 is string)
                {
                    string text = (string)obj2;
                    object[] array = CriteriaHelper.yOhfrQelX(text);
                    formulas[i] = (string)array[0];
                    values[i] = array[1];
                }
                else
                {
                    // A number, boolean or other non-text criteria gets the fixed criteria string
                    // from IUuZohKNx(354210) and is stored unchanged as the value.
                    formulas[i] = FeatureFlags.IUuZohKNx(354210);
                    values[i] = obj2;
                }
            }
            return ConditionalFunctions.B4XsxxYjg(this, this.tXQulkerJN.Worksheets, cell, obj, arrays, formulas, values, 0, true);
        }

        /// <summary>
        /// Evaluates a two-argument conditional function that uses its first argument both as the
        /// target and as the only criteria range.
        /// </summary>
        private object EvaluateLookupPair(FormulaNode node, Cell b)
        {
            // Any other number of arguments throws a formula CellsException. Its message includes
            // the worksheet name and the cell name from b.
            if (node.method_7() == null || node.method_7().Count != 2)
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(354222) + b.GetCells().GetWorksheet().Name + FeatureFlags.IUuZohKNx(354264) + b.Name);
            }
            object obj = this.EvaluateFormula2((FormulaNode)node.method_7()[0], b);
            object obj2 = this.EvaluateFormula2((FormulaNode)node.method_7()[1], b);
            // A missing criteria becomes the integer 0, not a double, before it is matched.
            if (obj2 == null)
            {
                obj2 = 0;
            }
            string[] array = new string[1];
            object[] array2 = new object[1];
            if (obj2 is string)
            {
                string text = (string)obj2;
                object[] array3 = CriteriaHelper.yOhfrQelX(text);
                array[0] = (string)array3[0];
                array2[0] = array3[1];
            }
            else
            {
                // Non-text criteria get the fixed criteria string from IUuZohKNx(354216) and are
                // kept unchanged as the value.
                array[0] = FeatureFlags.IUuZohKNx(354216);
                array2[0] = obj2;
            }
            // The call uses mode 2 with the flag false, and a one-element range list holding the
            // first argument.
            return ConditionalFunctions.B4XsxxYjg(this, this.tXQulkerJN.Worksheets, b, obj, new object[]
            {
            obj
            }, array, array2, 2, false);
        }

        /// <summary>
        /// Evaluates a conditional function made only of range and criteria pairs. The first pair's
        /// range is the target, and the call uses mode 2 with the flag true.
        /// </summary>
        private object EvaluateMultiCriteria(FormulaNode node, Cell cell)
        {
            int num = 0;
            // Count / 2 pairs start at index 0, with ranges at 0, 2, 4 and criteria at 1, 3, 5.
            // With 4 arguments there are 2 pairs, and a fifth unpaired argument is not read.
            int num2 = node.method_7().Count / 2;
            object[] arrays = new object[num2];
            string[] formulas = new string[num2];
            object[] values = new object[num2];
            for (int i = 0; i < num2; i++)
            {
                arrays[i] = this.EvaluateFormula2((FormulaNode)node.method_7()[i * 2 + num], cell);
                object obj = this.EvaluateFormula2((FormulaNode)node.method_7()[i * 2 + num + 1], cell);
                // Every criteria goes through d1n5m9ip3, and the result is cast to string. An
                // error it returns stops evaluation at that pair.
                obj = ValueConverter.d1n5m9ip3(obj);
                if (obj is ErrorValue)
                {
                    return obj;
                }
                string text = (string)obj;
                object[] array = CriteriaHelper.yOhfrQelX(text);
                formulas[i] = (string)array[0];
                values[i] = array[1];
            }
            // arrays[0], the first pair's range, is passed as the target.
            return ConditionalFunctions.B4XsxxYjg(this, this.tXQulkerJN.Worksheets, cell, arrays[0], arrays, formulas, values, 2, true);
        }
    }
}
