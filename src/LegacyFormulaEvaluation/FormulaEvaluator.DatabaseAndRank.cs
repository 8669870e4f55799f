using System;
using System.Collections;
using Aspose.Cells;
using Conversions;

namespace LegacyFormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Evaluates a database-style aggregate in three steps. The first argument is a data range
        /// whose first row holds headers. The second names or numbers the field column. The third
        /// is a criteria range. A null, error or non-array argument ends the call with #N/A or the
        /// error itself. rows[0] is indexed without a length check, so an empty data range is not
        /// handled here. countNonEmpty enables counting of non-null matched values.
        /// </summary>
        private object EvaluateDatabaseFunction(FormulaTokens3.FormulaNode node, Cell cell, bool countNonEmpty)
        {
            object database = this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell);
            if (database is ErrorValues2.ErrorValue)
            {
                return database;
            }
            if (database == null)
            {
                return ErrorValues2.ErrorValue.NA;
            }
            if (!(database is Array))
            {
                return ErrorValues2.ErrorValue.NA;
            }
            object[][] rows = (object[][])database;
            object field = this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell);
            if (field is ErrorValues2.ErrorValue)
            {
                return field;
            }
            if (field == null)
            {
                return ErrorValues2.ErrorValue.NA;
            }
            // fieldIndex is the zero-based data column to aggregate, taken either from a 1-based
            // number or from a header name.
            int fieldIndex = -1;
            bool found = false;
            // headers is filled in both branches because the criteria lookup below needs it even
            // when the field was given as a number.
            string[] headers = new string[rows[0].Length];
            int column;
            if (field is double)
            {
                // A numeric field is 1-based and truncated. For example, 2.7 becomes column index
                // 1. Values below 1 or past the last column give #N/A.
                fieldIndex = (int)FormulaNumberConversion.NumberConverter.ToDouble(field) - 1;
                if (fieldIndex < 0 || fieldIndex >= rows[0].Length)
                {
                    return ErrorValues2.ErrorValue.NA;
                }
                column = 0;
                while (column < rows[0].Length)
                {
                    if (rows[0][column] != null)
                    {
                        headers[column] = rows[0][column].ToString().ToUpper();
                    }
                    column++;
                }
            }
            else
            {
                string fieldName = field.ToString().ToUpper();
                for (int i = 0; i < rows[0].Length; i++)
                {
                    if (rows[0][i] != null)
                    {
                        headers[i] = rows[0][i].ToString().ToUpper();
                        // Only the first header equal to the field name is used.
                        if (!found && headers[i] == fieldName)
                        {
                            found = true;
                            fieldIndex = i;
                        }
                    }
                }
                if (!found)
                {
                    return ErrorValues2.ErrorValue.NA;
                }
            }
            object criteriaValue = this.EvaluateCell((FormulaTokens3.FormulaNode)node.GetArguments()[2], cell);
            object[][] criteria = null;
            int[] criteriaColumns = null;
            if (criteriaValue == null)
            {
                return ErrorValues2.ErrorValue.NA;
            }
            if (criteriaValue is ErrorValues2.ErrorValue)
            {
                // Comments for the database-function evaluator, the two-array functions, the
                // five-argument numeric function and comparisons. Least obvious places first.
                return criteriaValue;
            }
            if (!(criteriaValue is Array))
            {
                return ErrorValues2.ErrorValue.NA;
            }
            // The criteria range keeps its rows, so after this call criteria[0] holds
            // the header names and each later row of criteria holds one set of conditions; the
            // loops below rely on that shape.
            criteria = ArrayTransposing.ArrayTransposer.Transpose((object[][])criteriaValue);
            criteriaColumns = new int[criteria[0].Length];
            bool missingColumn = false;
            // The header lookup is case-insensitive because both sides are upper-cased; the first
            // matching data column wins when headers repeat.
            for (int j = 0; j < criteria[0].Length; j++)
            {
                if (criteria[0][j] != null)
                {
                    string criteriaHeader = criteria[0][j].ToString().ToUpper();
                    found = false;
                    int headerIndex;
                    for (headerIndex = 0; headerIndex < headers.Length; headerIndex++)
                    {
                        if (headers[headerIndex] == criteriaHeader)
                        {
                            criteriaColumns[j] = headerIndex;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        missingColumn = true;
                        break;
                    }
                }
            }
            // When a criteria header matches no data header, the result depends on the function
            // name: #N/A for one name, #DIV/0! for a group of five, and 0 otherwise. No rows are
            // scanned.
            if (missingColumn)
            {
                string missingName;
                if ((missingName = node.GetName()) != null)
                {
                    if (missingName == Resources2.FeatureFlags.GetString(327032U))
                    {
                        return ErrorValues2.ErrorValue.NA;
                    }
                    if (missingName == Resources2.FeatureFlags.GetString(327044U) || missingName == Resources2.FeatureFlags.GetString(327064U) || missingName == Resources2.FeatureFlags.GetString(327080U) || missingName == Resources2.FeatureFlags.GetString(327098U) || missingName == Resources2.FeatureFlags.GetString(327110U))
                    {
                        return ErrorValues2.ErrorValue.DIV0;
                    }
                }
                return 0.0;
            }
            // Each condition cell is rewritten in place into a two-element array of operator and
            // operand, which the matching loop casts to object[] later. A cell starting with '=',
            // '<' or '>' is parsed as an operator criterion; any other cell gets a fixed operator
            // paired with its value.
            for (int criteriaRow = 1; criteriaRow < criteria.Length; criteriaRow++)
            {
                object[] conditions = criteria[criteriaRow];
                for (int k = 0; k < conditions.Length; k++)
                {
                    if (criteria[criteriaRow][k] != null)
                    {
                        string conditionText = criteria[criteriaRow][k].ToString();
                        // A criteria cell that converts to an empty string takes the fixed-operator
                        // path below; only null cells are skipped above.
                        if (conditionText.Length > 0 && (conditionText[0] == '=' || conditionText[0] == '<' || conditionText[0] == '>'))
                        {
                            criteria[criteriaRow][k] = FunctionCriteria.CriteriaHelper.ParseCriterion(conditionText);
                        }
                        else
                        {
                            // A string is replaced by its parsed value only when parsing succeeds;
                            // otherwise the original text is kept as the operand.
                            if (criteria[criteriaRow][k] is string)
                            {
                                object parsedValue = FunctionCriteria.CriteriaHelper.ParseValue((string)criteria[criteriaRow][k]);
                                if (parsedValue != null && !(parsedValue is ErrorValues2.ErrorValue))
                                {
                                    criteria[criteriaRow][k] = parsedValue;
                                }
                            }
                            criteria[criteriaRow][k] = new object[]
                            {
                            Resources2.FeatureFlags.GetString(326752U),
                            criteria[criteriaRow][k]
                            };
                        }
                    }
                }
            }
            ArrayList results = new ArrayList();
            int nonEmptyCount = 0;
            // Row 0 of the data range is the header row, so matching starts at row 1.
            for (int l = 1; l < rows.Length; l++)
            {
                object[] row = rows[l];
                found = true;
                if (criteria != null)
                {
                    // Criteria rows are ORed and the cells within one row are ANDed: a data row is
                    // kept as soon as one criteria row fully matches. A criteria range with only a
                    // header row leaves found true, so every data row is kept.
                    for (int m = 1; m < criteria.Length; m++)
                    {
                        object[] criteriaLine = criteria[m];
                        found = true;
                        for (int n = 0; n < criteriaLine.Length; n++)
                        {
                            if (criteriaLine[n] != null)
                            {
                                object[] condition = (object[])criteriaLine[n];
                                // criteriaColumns[n] maps criteria column n to its data column; it
                                // stays 0 for a criteria column whose header cell is null, but
                                // such a column's conditions are also null, so it is never read.
                                object matches = FunctionCriteria.CriteriaHelper.Matches(rows[l][criteriaColumns[n]], condition[1], (string)condition[0], this.Workbook.Settings.Date1904);
                                if (matches is ErrorValues2.ErrorValue)
                                {
                                    // An error from matching any condition aborts the whole
                                    // function with that error rather than skipping the row.
                                    return matches;
                                }
                                if (!(bool)matches)
                                {
                                    found = false;
                                    break;
                                }
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }
                if (found)
                {
                    object value = row[fieldIndex];
                    if (value != null)
                    {
                        // nonEmptyCount counts every non-null matching value before numeric
                        // conversion, so text cells are included, while results only holds
                        // converted numbers.
                        if (countNonEmpty)
                        {
                            nonEmptyCount++;
                        }
                        // For one function name values are collected as they are and more than one
                        // match gives #NULL early; for all other names, values that cannot be
                        // converted to numbers are dropped silently.
                        if (node.GetName() != Resources2.FeatureFlags.GetString(326758U))
                        {
                            value = ValueConverter.ToNumber(value, this.Workbook.Settings.Date1904);
                            if (!(value is ErrorValues2.ErrorValue))
                            {
                                results.Add(value);
                            }
                        }
                        else
                        {
                            results.Add(value);
                            if (results.Count > 1)
                            {
                                return ErrorValues2.ErrorValue.NULL;
                            }
                        }
                    }
                }
            }
            string functionName;
            if ((functionName = node.GetName()) != null)
            {
                if (functionName == Resources2.FeatureFlags.GetString(326770U))
                {
                    return (double)results.Count;
                }
                if (functionName == Resources2.FeatureFlags.GetString(326786U))
                {
                    return (double)nonEmptyCount;
                }
                if (functionName == Resources2.FeatureFlags.GetString(326804U))
                {
                    // For the single-value lookup, no match gives #N/A and more than one match
                    // gives #NULL.
                    if (results.Count == 0)
                    {
                        return ErrorValues2.ErrorValue.NA;
                    }
                    if (results.Count > 1)
                    {
                        return ErrorValues2.ErrorValue.NULL;
                    }
                    return results[0];
                }
                else
                {
                    // For these five names, an empty result gives #DIV/0!. Any other name with no
                    // results falls through to return 0.
                    if (functionName == Resources2.FeatureFlags.GetString(326816U) || functionName == Resources2.FeatureFlags.GetString(326836U) || functionName == Resources2.FeatureFlags.GetString(326852U) || functionName == Resources2.FeatureFlags.GetString(326870U) || functionName == Resources2.FeatureFlags.GetString(326882U))
                    {
                        if (results.Count == 0)
                        {
                            return ErrorValues2.ErrorValue.DIV0;
                        }
                    }
                }
            }
            if (results.Count == 0)
            {
                return 0.0;
            }
            double[] values = new double[results.Count];
            for (int index = 0; index < results.Count; index++)
            {
                // Unboxing to double assumes every collected value is a double, which holds when
                // ToNumber produced it.
                values[index] = (double)results[index];
            }
            string aggregateName;
            if ((aggregateName = node.GetName()) != null)
            {
                if (aggregateName == Resources2.FeatureFlags.GetString(326896U))
                {
                    return StatisticsLibrary.StatisticsFunctions.Average(values, 1, values.Length);
                }
                if (aggregateName == Resources2.FeatureFlags.GetString(326916U))
                {
                    return StatisticsLibrary.StatisticsFunctions.Max(values);
                }
                if (aggregateName == Resources2.FeatureFlags.GetString(326928U))
                {
                    return StatisticsLibrary.StatisticsFunctions.Min(values);
                }
                if (aggregateName == Resources2.FeatureFlags.GetString(326940U))
                {
                    return StatisticsLibrary.StatisticsFunctions.Product(values);
                }
                if (aggregateName == Resources2.FeatureFlags.GetString(326960U))
                {
                    return StatisticsLibrary.StatisticsFunctions.StandardDeviation(values);
                }
                if (aggregateName == Resources2.FeatureFlags.GetString(326976U))
                {
                    return StatisticsLibrary.StatisticsFunctions.StandardDeviationPopulation(values);
                }
                if (aggregateName == Resources2.FeatureFlags.GetString(326994U))
                {
                    return StatisticsLibrary.StatisticsFunctions.Sum(values);
                }
                if (aggregateName == Resources2.FeatureFlags.GetString(327006U))
                {
                    return StatisticsLibrary.StatisticsFunctions.Variance(values);
                }
                if (aggregateName == Resources2.FeatureFlags.GetString(327018U))
                {
                    return StatisticsLibrary.StatisticsFunctions.VariancePopulation(values);
                }
            }
            // A name that matches no known aggregate yields null.
            return null;
        }

        /// <summary>
        /// Ranks a scalar within the numeric values of the second argument. Errors from either
        /// argument are returned unchanged.
        /// </summary>
        private object EvaluateRankFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object number = this.EvaluateScalar((FormulaTokens3.FormulaNode)node.GetArguments()[0], cell);
            if (number is ErrorValues2.ErrorValue)
            {
                return number;
            }
            FormulaTokens3.FormulaNode arrayNode = (FormulaTokens3.FormulaNode)node.GetArguments()[1];
            object arrayValue = this.EvaluateCell(arrayNode, cell);
            // The array is converted to doubles before the error check, so conversion errors also
            // come back as error values.
            arrayValue = ValueConverter.ToNumberArray(arrayValue, cell, this.Workbook.Settings.Date1904, true);
            if (arrayValue is ErrorValues2.ErrorValue)
            {
                return arrayValue;
            }
            double[] array = (double[])arrayValue;
            return FormulaStatistics.StatisticsFunctions.Rank((double)number, array);
        }

        /// <summary>
        /// Evaluates functions over arrays. The first argumentCount arguments are converted to
        /// numeric arrays up front, and the first error ends evaluation. Scalar extras are then
        /// read from the argument list by position.
        /// </summary>
        private object EvaluateArrayFunction(FormulaTokens3.FormulaNode node, Cell cell, int argumentCount)
        {
            object[] arrays = new object[argumentCount];
            for (int i = 0; i < argumentCount; i++)
            {
                FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)node.GetArguments()[i];
                object argumentValue = this.EvaluateCell(argument, cell);
                argumentValue = ValueConverter.ToNumberArray(argumentValue, cell, this.Workbook.Settings.Date1904, true);
                if (argumentValue is ErrorValues2.ErrorValue)
                {
                    return argumentValue;
                }
                arrays[i] = argumentValue;
            }
            string text = node.GetName();
            if (text != null)
            {
                if (text == Resources2.FeatureFlags.GetString(327124U))
                {
                    return StatisticsLibrary.StatisticsFunctions.Correlation((double[])arrays[0], (double[])arrays[1]);
                }
                if (text == Resources2.FeatureFlags.GetString(327138U))
                {
                    return StatisticsLibrary.StatisticsFunctions.Covariance((double[])arrays[0], (double[])arrays[1]);
                }
                if (text == Resources2.FeatureFlags.GetString(327160U))
                {
                    // Arguments 1 and 2 were already converted as arrays in the loop above; here
                    // they are re-evaluated as scalars for this function.
                    object lower = this.EvaluateScalar((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell);
                    if (lower is ErrorValues2.ErrorValue)
                    {
                        return lower;
                    }
                    object upper = this.EvaluateScalar((FormulaTokens3.FormulaNode)node.GetArguments()[2], cell);
                    if (upper is ErrorValues2.ErrorValue)
                    {
                        return upper;
                    }
                    return FormulaStatistics.StatisticsFunctions.RangeStatistic((double[])arrays[0], (double)lower, (double)upper);
                }
                else
                {
                    if (text == Resources2.FeatureFlags.GetString(327172U))
                    {
                        object x = this.EvaluateScalar((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell);
                        if (x is ErrorValues2.ErrorValue)
                        {
                            return x;
                        }
                        // The third argument is optional; without it the two-argument overload is
                        // used.
                        if (node.GetArguments().Count >= 3)
                        {
                            object significance = this.EvaluateScalar((FormulaTokens3.FormulaNode)node.GetArguments()[2], cell);
                            if (significance is ErrorValues2.ErrorValue)
                            {
                                return significance;
                            }
                            return StatisticsLibrary.StatisticsFunctions.PercentRank((double[])arrays[0], (double)x, (double)significance);
                        }
                        return StatisticsLibrary.StatisticsFunctions.PercentRank((double[])arrays[0], (double)x);
                    }
                    else if (text == Resources2.FeatureFlags.GetString(327198U))
                    {
                        return StatisticsLibrary.StatisticsFunctions.Slope((double[])arrays[0], (double[])arrays[1]);
                    }
                    if (text == Resources2.FeatureFlags.GetString(327212U))
                    {
                        return StatisticsLibrary.StatisticsFunctions.StandardErrorYX((double[])arrays[0], (double[])arrays[1]);
                    }
                    if (text == Resources2.FeatureFlags.GetString(327226U))
                    {
                        // The three pairwise sum functions require arrays of equal length and
                        // return #VALUE! otherwise.
                        if (((double[])arrays[0]).Length != ((double[])arrays[1]).Length)
                        {
                            return ErrorValues2.ErrorValue.VALUE;
                        }
                        return ConversionLibrary.ConversionFunctions.SumX2MinusY2((double[])arrays[0], (double[])arrays[1]);
                    }
                    else if (text == Resources2.FeatureFlags.GetString(327246U))
                    {
                        if (((double[])arrays[0]).Length != ((double[])arrays[1]).Length)
                        {
                            return ErrorValues2.ErrorValue.VALUE;
                        }
                        return ConversionLibrary.ConversionFunctions.SumX2PlusY2((double[])arrays[0], (double[])arrays[1]);
                    }
                    else if (text == Resources2.FeatureFlags.GetString(327266U))
                    {
                        if (((double[])arrays[0]).Length != ((double[])arrays[1]).Length)
                        {
                            return ErrorValues2.ErrorValue.VALUE;
                        }
                        return ConversionLibrary.ConversionFunctions.SumXMinusY2((double[])arrays[0], (double[])arrays[1]);
                    }
                    else
                    {
                        if (text == Resources2.FeatureFlags.GetString(327284U))
                        {
                            object percent = this.EvaluateScalar((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell);
                            if (percent is ErrorValues2.ErrorValue)
                            {
                                return percent;
                            }
                            return StatisticsLibrary.StatisticsFunctions.TrimMean((double[])arrays[0], (double)percent);
                        }
                        if (text == Resources2.FeatureFlags.GetString(327304U))
                        {
                            object testValue = this.EvaluateScalar((FormulaTokens3.FormulaNode)node.GetArguments()[1], cell);
                            if (testValue is ErrorValues2.ErrorValue)
                            {
                                return testValue;
                            }
                            if (node.GetArguments().Count >= 3)
                            {
                                object sigma = this.EvaluateScalar((FormulaTokens3.FormulaNode)node.GetArguments()[2], cell);
                                if (sigma is ErrorValues2.ErrorValue)
                                {
                                    return sigma;
                                }
                                return StatisticsLibrary.StatisticsFunctions.ZTest((double[])arrays[0], (double)testValue, (double)sigma);
                            }
                            return StatisticsLibrary.StatisticsFunctions.ZTest((double[])arrays[0], (double)testValue);
                        }
                    }
                }
            }
            // Unrecognised names return null.
            return null;
        }

        /// <summary>
        /// Despite its name, this method reads up to five arguments. Null first, second or fourth
        /// arguments count as 0. A null third argument, or a third argument of zero after
        /// conversion, gives #DIV/0!, so the third argument is the divisor.
        /// </summary>
        private object EvaluateFourArgumentFunction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            FormulaTokens3.FormulaNode firstNode = (FormulaTokens3.FormulaNode)node.GetArguments()[0];
            FormulaTokens3.FormulaNode secondNode = (FormulaTokens3.FormulaNode)node.GetArguments()[1];
            FormulaTokens3.FormulaNode thirdNode = (FormulaTokens3.FormulaNode)node.GetArguments()[2];
            FormulaTokens3.FormulaNode fourthNode = (FormulaTokens3.FormulaNode)node.GetArguments()[3];
            object first = this.EvaluateCell(firstNode, cell);
            object second = this.EvaluateCell(secondNode, cell);
            object third = this.EvaluateCell(thirdNode, cell);
            object fourth = this.EvaluateCell(fourthNode, cell);
            if (first == null)
            {
                first = 0.0;
            }
            if (second == null)
            {
                second = 0.0;
            }
            if (third == null)
            {
                return ErrorValues2.ErrorValue.DIV0;
            }
            if (fourth == null)
            {
                fourth = 0.0;
            }
            // Conversions run in argument order, so the first error found is the one returned.
            first = ValueConverter.ToNumber(first, this.Workbook.Settings.Date1904);
            if (first is ErrorValues2.ErrorValue)
            {
                return first;
            }
            second = ValueConverter.ToNumber(second, this.Workbook.Settings.Date1904);
            if (second is ErrorValues2.ErrorValue)
            {
                return second;
            }
            third = ValueConverter.ToNumber(third, this.Workbook.Settings.Date1904);
            if (third is ErrorValues2.ErrorValue)
            {
                return third;
            }
            fourth = ValueConverter.ToNumber(fourth, this.Workbook.Settings.Date1904);
            if (fourth is ErrorValues2.ErrorValue)
            {
                return fourth;
            }
            double firstNumber = (double)first;
            double secondNumber = (double)second;
            double thirdNumber = (double)third;
            if (thirdNumber == 0.0)
            {
                return ErrorValues2.ErrorValue.DIV0;
            }
            double fourthNumber = (double)fourth;
            // The optional fifth argument defaults to 2 when it is omitted, but an argument that
            // evaluates to null is taken as 0.
            double fifthNumber = 2.0;
            if (node.GetArguments().Count > 4)
            {
                FormulaTokens3.FormulaNode fifthNode = (FormulaTokens3.FormulaNode)node.GetArguments()[4];
                object fifth = this.EvaluateCell(fifthNode, cell);
                fifth = ValueConverter.ToNumber(fifth, this.Workbook.Settings.Date1904);
                if (fifth == null)
                {
                    fifthNumber = 0.0;
                }
                else
                {
                    if (fifth is ErrorValues2.ErrorValue)
                    {
                        return fifth;
                    }
                    fifthNumber = (double)fifth;
                }
            }
            return FormulaStatistics.StatisticsFunctions.Calculate(firstNumber, secondNumber, thirdNumber, fourthNumber, fifthNumber);
        }

        /// <summary>
        /// Flag value 3 marks a two-operand comparison; any other node takes its single operand,
        /// which is converted to a number when it is a plain operand.
        /// </summary>
        private object EvaluateComparison(FormulaTokens3.FormulaNode node, Cell cell)
        {
            if (node.GetFlags()[0] == 3)
            {
                FormulaTokens3.FormulaNode leftNode = (FormulaTokens3.FormulaNode)node.GetArguments()[0];
                FormulaTokens3.FormulaNode rightNode = (FormulaTokens3.FormulaNode)node.GetArguments()[1];
                object left;
                switch (leftNode.GetKind())
                {
                    default:
                        left = null;
                        break;
                    case FormulaNodeKinds.TokenKind.Operand:
                        left = this.EvaluateOperand(leftNode, cell);
                        break;
                    case FormulaNodeKinds.TokenKind.Operator:
                        left = this.EvaluateOperator2(leftNode, cell);
                        break;
                    case FormulaNodeKinds.TokenKind.Function:
                        left = this.EvaluateFunction(leftNode, cell);
                        break;
                }
                object right;
                switch (rightNode.GetKind())
                {
                    default:
                        right = null;
                        break;
                    case FormulaNodeKinds.TokenKind.Operand:
                        right = this.EvaluateOperand(rightNode, cell);
                        break;
                    case FormulaNodeKinds.TokenKind.Operator:
                        right = this.EvaluateOperator2(rightNode, cell);
                        break;
                    case FormulaNodeKinds.TokenKind.Function:
                        right = this.EvaluateFunction(rightNode, cell);
                        break;
                }
                // When this cell setting is on, text operands compare as 0 instead of as strings.
                if (cell != null && cell.GetCells().GetWorksheet().IsTransitionEvaluation())
                {
                    if (left != null && left is string)
                    {
                        left = 0.0;
                    }
                    if (right != null && right is string)
                    {
                        right = 0.0;
                    }
                }
                // Both operands are evaluated before comparing; an operand of any other token kind
                // compares as null.
                return FormulaComparisons.ComparisonOperators.Compare(this.Workbook, left, right, true);
            }
            FormulaTokens3.FormulaNode operandNode = (FormulaTokens3.FormulaNode)node.GetArguments()[0];
            switch (operandNode.GetKind())
            {
                default:
                    return null;
                case FormulaNodeKinds.TokenKind.Operand:
                    {
                        object operand = this.EvaluateOperand(operandNode, cell);
                        operand = ValueConverter.ToNumber(operand, this.Workbook.Settings.Date1904);
                        return operand;
                    }
                case FormulaNodeKinds.TokenKind.Operator:
                    return this.EvaluateOperator2(operandNode, cell);
                case FormulaNodeKinds.TokenKind.Function:
                    return this.EvaluateFunction(operandNode, cell);
            }
        }
    }
}
