namespace LegacyFormulaEvaluation
{
    using System;
    using System.Text;
    using System.Collections.Generic;
    using Aspose.Cells;
    using System.Globalization;

    //Formula
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Evaluates a unary or binary operator node. Operator code 4 is handled as a two-operand
        /// comparison; every other code is treated as unary negation of the first child.
        /// </summary>
        private object EvaluateOperator(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object result;
            // Only the first operator code is inspected, so a node carrying several codes is
            // dispatched on the first one alone.
            if (node.GetOperatorCodes()[0] == 4)
            {
                FormulaTokens3.FormulaNode left = (FormulaTokens3.FormulaNode)node.GetChildren()[0];
                FormulaTokens3.FormulaNode right = (FormulaTokens3.FormulaNode)node.GetChildren()[1];
                object leftValue = null;
                // A child whose token kind is none of Operand, Operator or Function leaves its
                // value null, and the comparison then receives null for that side.
                switch (left.GetTokenKind())
                {
                    case FormulaNodeKinds.TokenKind.Operand:
                        leftValue = EvaluateOperand(left, cell);
                        break;

                    case FormulaNodeKinds.TokenKind.Operator:
                        leftValue = EvaluateOperator2(left, cell);
                        break;

                    case FormulaNodeKinds.TokenKind.Function:
                        leftValue = EvaluateFunction(left, cell);
                        break;
                }
                object rightValue = null;
                switch (right.GetTokenKind())
                {
                    case FormulaNodeKinds.TokenKind.Operand:
                        rightValue = EvaluateOperand(right, cell);
                        break;

                    case FormulaNodeKinds.TokenKind.Operator:
                        rightValue = EvaluateOperator2(right, cell);
                        break;

                    case FormulaNodeKinds.TokenKind.Function:
                        rightValue = EvaluateFunction(right, cell);
                        break;
                }
                // Both sides are evaluated before comparing, so an error on either side still
                // reaches Compare instead of short-circuiting here.
                return FormulaComparisons.ComparisonOperators.Compare(this.Workbook, leftValue, rightValue, false);
            }
            else
            {
                FormulaTokens3.FormulaNode operand = (FormulaTokens3.FormulaNode)node.GetChildren()[0];
                switch (operand.GetTokenKind())
                {
                    case FormulaNodeKinds.TokenKind.Operand:
                        result = EvaluateOperand(operand, cell);
                        // An empty operand negates to zero, so negating a blank cell gives 0.0
                        // rather than an error.
                        if (result == null) return 0.0;
                        if (result is ErrorValues2.ErrorValue) return result;
                        switch (System.Type.GetTypeCode(result.GetType()))
                        {
                            case TypeCode.Double: return -1.0 * ((double)result);
                            // Dates are negated as their serial numbers, which depend on the
                            // workbook's 1904 date setting; the same date gives different results
                            // under the two date systems.
                            case TypeCode.DateTime: return -1.0 * Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)result, this.Workbook.Settings.Date1904);
                            case TypeCode.String:
                                // Only text that NumericText accepts is parsed; any other text
                                // becomes #VALUE!. double.Parse here uses the current culture.
                                if (NumericTextParsing.NumericText.IsNumeric((string)result))
                                    return -1.0 * double.Parse((string)result);
                                else
                                    return ErrorValues2.ErrorValue.Value;
                            case TypeCode.Boolean:
                                if ((bool)result) return -1.0;
                                return 0.0;
                        }
                        // Arrays are negated element by element in place, so the array the operand
                        // returned is itself changed and then returned.
                        if (result is Object[][])
                        {
                            // Elements are walked row by row of that same array, and each row is
                            // written in place. Null elements are left as null rather than turned
                            // into zero.
                            foreach (Object[] row in ArrayTransposing.ArrayTransposer.Transpose((object[][])result))
                            {
                                for (int index = 0; index < row.Length; index++)
                                {
                                    object item = row[index];
                                    if (item != null)
                                    {
                                        switch (System.Type.GetTypeCode(item.GetType()))
                                        {
                                            case TypeCode.Double: row[index] = -1.0 * ((double)item); break;
                                            case TypeCode.DateTime: row[index] = -1.0 * Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)item, this.Workbook.Settings.Date1904); break;
                                            case TypeCode.Boolean:
                                                if ((bool)item) row[index] = -1.0;
                                                else row[index] = 0.0;
                                                break;
                                            // Text elements inside an array become #VALUE!, unlike
                                            // a single text operand, which is parsed when it looks
                                            // numeric.
                                            default: row[index] = ErrorValues2.ErrorValue.Value; break;
                                        }
                                    }
                                }
                            }
                            return result;
                        }
                        return ErrorValues2.ErrorValue.Value;

                    case FormulaNodeKinds.TokenKind.Operator:
                        result = EvaluateOperator2(operand, cell);
                        if (result == null) return 0.0;
                        if (result is ErrorValues2.ErrorValue) return result;
                        switch (System.Type.GetTypeCode(result.GetType()))
                        {
                            case TypeCode.Double: return -1.0 * ((double)result);
                            case TypeCode.DateTime: return -1.0 * Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)result, this.Workbook.Settings.Date1904);
                            case TypeCode.Boolean:
                                if ((bool)result) return -1.0;
                                // This returns the int 0 rather than 0.0, so a false result leaves
                                // this path boxed as an Int32, not a Double.
                                return 0;
                            case TypeCode.String:
                                if (NumericTextParsing.NumericText.IsNumeric((string)result))
                                    return -1.0 * double.Parse((string)result);
                                else
                                    return ErrorValues2.ErrorValue.Value;
                            default: 
                                // An array coming from a nested operator is negated only when
                                // HasNamedParent holds for the operand; otherwise the whole result
                                // becomes #VALUE!.
                                if (result is Object[][] && HasNamedParent(operand))
                                {
                                    foreach (Object[] row in ArrayTransposing.ArrayTransposer.Transpose((object[][])result))
                                    {
                                        for (int index = 0; index < row.Length; index++)
                                        {
                                            object item = row[index];
                                            if (item != null)
                                            {
                                                switch (System.Type.GetTypeCode(item.GetType()))
                                                {
                                                    case TypeCode.Double: row[index] = -1.0 * ((double)item); break;
                                                    case TypeCode.DateTime: row[index] = -1.0 * Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)item, this.Workbook.Settings.Date1904); break;
                                                    case TypeCode.Boolean:
                                                        if ((bool)item) row[index] = -1.0;
                                                        else row[index] = 0.0;
                                                        break;
                                                    default: row[index] = ErrorValues2.ErrorValue.Value; break;
                                                }
                                            }
                                        }
                                    }
                                    return result;
                                }
                                return ErrorValues2.ErrorValue.Value;
                        }

                    case FormulaNodeKinds.TokenKind.Function:
                        result = EvaluateFunction(operand, cell);
                        if (result == null) return 0.0;
                        if (result is ErrorValues2.ErrorValue) return result;
                        switch (System.Type.GetTypeCode(result.GetType()))
                        {
                            // Text from a function result is always #VALUE!, even when it looks
                            // numeric. DateTime and array results also fall through to #VALUE!.
                            case TypeCode.String:
                                return ErrorValues2.ErrorValue.Value;
                            case TypeCode.Double:
                                return -1.0 * ((double)result);
                            case TypeCode.Boolean:
                                if ((bool)result) return -1.0;
                                return 0;
                        }
                        return ErrorValues2.ErrorValue.Value;
                }
                // Reached only when the operand's token kind matches none of the three cases.
                return null;
            }
        }

        /// <summary>
        /// Evaluates a multiplication. Blanks count as zero, arrays are passed to the element-wise
        /// multiply, and scalars are converted to numbers before multiplying.
        /// </summary>
        private object EvaluateMultiplication(FormulaTokens3.FormulaNode node, Cell cell)
        {
            FormulaTokens3.FormulaNode left = (FormulaTokens3.FormulaNode)node.GetChildren()[0];
            FormulaTokens3.FormulaNode right = (FormulaTokens3.FormulaNode)node.GetChildren()[1];
            object leftValue = null;
            switch (left.GetTokenKind())
            {
                case FormulaNodeKinds.TokenKind.Operand:
                    leftValue = EvaluateOperand(left, cell);
                    break;

                case FormulaNodeKinds.TokenKind.Operator:
                    leftValue = EvaluateOperator2(left, cell);
                    break;

                case FormulaNodeKinds.TokenKind.Function:
                    leftValue = EvaluateFunction(left, cell);
                    break;
            }
            object rightValue = null;
            switch (right.GetTokenKind())
            {
                case FormulaNodeKinds.TokenKind.Operand:
                    rightValue = EvaluateOperand(right, cell);
                    break;

                case FormulaNodeKinds.TokenKind.Operator:
                    rightValue = EvaluateOperator2(right, cell);
                    break;

                case FormulaNodeKinds.TokenKind.Function:
                    rightValue = EvaluateFunction(right, cell);
                    break;
            }
            if (leftValue == null) leftValue = 0.0;
            else
            {
                // An array on the left is sent to the array multiply before the right side is
                // checked for errors or nulls.
                if (leftValue is Array)
                    return ArrayOperators.ArrayOperations.Multiply(this.Workbook, leftValue, rightValue);
                leftValue = Conversions.ValueConverter.ToNumber(leftValue, this.Workbook.Settings.Date1904);
            }
            // A left-hand error wins over the right-hand value, because it is checked first.
            if (leftValue is ErrorValues2.ErrorValue) return leftValue;
            // A null right side gives 0.0 even when the left side is a valid number.
            if (rightValue == null) return 0.0;

            // When the left side is a scalar and the right side is an array, the left value has
            // already been converted to a number at this point.
            if (rightValue is Array)
                return ArrayOperators.ArrayOperations.Multiply(this.Workbook, leftValue, rightValue);
            rightValue = Conversions.ValueConverter.ToNumber(rightValue, this.Workbook.Settings.Date1904);
            if (rightValue is ErrorValues2.ErrorValue) return rightValue;
            double leftNumber = (double)leftValue;
            double rightNumber = (double)rightValue;
            double product = leftNumber * rightNumber;
            // Products whose magnitude is below decimal's range are sent through decimal to round
            // off binary noise. For example, 0.1 * 3 gives 0.30000000000000004 as a double but 0.3
            // after the round trip. Larger products are returned unchanged, because
            // Convert.ToDecimal would overflow.
            if (System.Math.Abs(product) < 7.9228162514264338E+28)
                return (double)Convert.ToDecimal(product);
            return product;
        }

        /// <summary>
        /// Evaluates a division (token 6). A blank left side counts as zero, but a blank divisor
        /// gives #DIV/0!, so the two sides are treated differently.
        /// </summary>
        private object EvaluateSubtraction(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object leftValue;
            FormulaTokens3.FormulaNode left = (FormulaTokens3.FormulaNode)node.GetChildren()[0];
            FormulaTokens3.FormulaNode right = (FormulaTokens3.FormulaNode)node.GetChildren()[1];
            switch (left.GetTokenKind())
            {
                case FormulaNodeKinds.TokenKind.Operand:
                    leftValue = EvaluateOperand(left, cell);
                    break;

                case FormulaNodeKinds.TokenKind.Operator:
                    leftValue = EvaluateOperator2(left, cell);
                    break;

                case FormulaNodeKinds.TokenKind.Function:
                    leftValue = EvaluateFunction(left, cell);
                    break;
                default:
                    leftValue = null;
                    break;
            }
            if (leftValue == null)
            {
                leftValue = 0.0;
            }
            // The left-hand error is returned before the right side is evaluated at all.
            if (leftValue is ErrorValues2.ErrorValue)
                return leftValue;
            object rightValue;
            switch (right.GetTokenKind())
            {
                case FormulaNodeKinds.TokenKind.Operand:
                    rightValue = EvaluateOperand(right, cell);
                    break;

                case FormulaNodeKinds.TokenKind.Operator:
                    rightValue = EvaluateOperator2(right, cell);
                    break;

                case FormulaNodeKinds.TokenKind.Function:
                    rightValue = EvaluateFunction(right, cell);
                    break;
                default:
                    rightValue = null;
                    break;
            }
            if (rightValue == null)
                return ErrorValues2.ErrorValue.Div0;

            if (rightValue is ErrorValues2.ErrorValue)
                return rightValue;
            // Two scalars use the scalar subtraction; if either side is an array, the array
            // subtraction is used.
            if (!(leftValue is Array) && !(rightValue is Array))
                return FormulaComparisons.ComparisonOperators.Subtract(this.Workbook, leftValue, rightValue);
            return ArrayOperators.ArrayOperations.Subtract(this.Workbook, leftValue, rightValue);
        }

        /// <summary>
        /// Builds a time serial from hour, minute and second arguments and returns a fraction of a
        /// day.
        /// </summary>
        private object EvaluateTime(FormulaTokens3.FormulaNode node, Cell cell)
        {
            object[] parts = new object[3];
            for(int index=0; index<3; index++)
            {
                FormulaTokens3.FormulaNode part = (FormulaTokens3.FormulaNode)node.GetChildren()[index];
                parts[index] = EvaluateCell(part, cell);
                // Each argument is converted to a number first, so a later DateTime case applies
                // only if ToNumber can return a DateTime.
                parts[index] = Conversions.ValueConverter.ToNumber(parts[index], this.Workbook.Settings.Date1904);
                if (parts[index] is ErrorValues2.ErrorValue)
                    return parts[index];
                switch (System.Type.GetTypeCode(parts[index].GetType()))
                {
                    case TypeCode.Double:
                        // Fractional arguments are truncated toward zero by the int cast, so 1.9
                        // hours counts as 1.
                        parts[index] = (int)FormulaNumberConversion.NumberConverter.ToDouble(parts[index]);
                        break;
                    case TypeCode.DateTime:
                        switch (index)
                        {
                            case 0:
                                parts[0] = ((DateTime)parts[0]).Hour;
                                break;
                            case 1:
                                parts[1] = ((DateTime)parts[1]).Minute;
                                break;
                            case 2:
                                parts[2] = ((DateTime)parts[2]).Second;
                                break;
                        }
                        break;
                    default:
                        return ErrorValues2.ErrorValue.Value;
                }
            }
            // These casts assume every part has become an int in the loop above.
            int hours = (int)parts[0];
            int minutes = (int)parts[1];
            int seconds = (int)parts[2];
            // Overflow carries upward. For example, 0 h 0 m 3725 s becomes 1 h 2 m 5 s. Hours then
            // wrap at 24, so 25:00:00 gives the same value as 01:00:00.
            minutes += seconds / 60;
            seconds %= 60;
            hours += minutes / 60;
            minutes %= 60;
            hours %= 24;
            // The total is divided by the 86400 seconds in a day. For example, 12:00:00 gives
            // 43200 / 86400 = 0.5.
            double fraction = (((hours * 3600) + (minutes * 60) + seconds) / 86400.0);
            // Negative inputs can leave negative remainders after the C# % operator; any negative
            // total becomes #NUM!.
            if (fraction < 0.0) return ErrorValues2.ErrorValue.Num;
            return fraction;
        }

        /// <summary>
        /// Truncates a number toward zero to the given number of decimal digits; the digit count
        /// defaults to 0 when omitted.
        /// </summary>
        private object EvaluateTruncate(FormulaTokens3.FormulaNode node, Cell cell)
        {
            int digits = 0;
            FormulaTokens3.FormulaNode numberNode = (FormulaTokens3.FormulaNode)node.GetChildren()[0];
            object value = EvaluateCell(numberNode, cell);
            value = Conversions.ValueConverter.ToNumber(value, this.Workbook.Settings.Date1904);
            if (value is ErrorValues2.ErrorValue)
                return value;
            object digitsValue = null;
            if (node.GetChildren().Count == 2)
            {
                digitsValue = EvaluateCell((FormulaTokens3.FormulaNode)node.GetChildren()[1], cell);
                digitsValue = Conversions.ValueConverter.ToNumber(digitsValue, this.Workbook.Settings.Date1904);
                if (digitsValue is ErrorValues2.ErrorValue)
                    return digitsValue;
            }
            double number = (double)value;
            // Zero is returned before the digit count is read, so TRUNC(0, x) never evaluates the
            // cast of x.
            if (number == 0.0)
                return number;
            // Fractional digit counts are cut toward zero by the int cast.
            if (digitsValue != null) digits = (int)FormulaNumberConversion.NumberConverter.ToDouble(digitsValue);
            if (digits == 0)
            {
                if (number > 0.0)
                    return System.Math.Floor(number);
                return System.Math.Ceiling(number);
            }
            // Positive digit counts truncate on the invariant decimal text, which avoids
            // floating-point error from multiplying. For example, 1.005 with 2 digits gives 1 +
            // 0/10 + 0/100 = 1.00. Numbers written in exponent form skip this and use the scaling
            // path below.
            if (digits > 0)
            {
                double absolute = System.Math.Abs(number);
                string text = absolute.ToString(CultureInfo.InvariantCulture);
                if (text.IndexOf('E') == -1)
                {
                    int point = text.IndexOf('.');
                    // When the number has no more fractional digits than requested, it is returned
                    // unchanged.
                    if (point != -1 && point + digits < text.Length)
                    {
                        double truncated = System.Math.Floor(absolute);
                        double divisor = 10.0;
                        for (int position = 1; position <= digits; position++)
                        {
                            // Each fractional character is turned into its digit (the char minus
                            // '0') and added at its place value.
                            truncated += ((text[position + point] - 48) / divisor);
                            divisor *= 10.0;
                        }
                        if (number > 0.0)
                            return truncated;
                        return -truncated;
                    }
                    return number;
                }
            }
            // Negative digit counts truncate to the left of the point. For example, 1234 with -2
            // gives floor(12.34) / 0.01 = 1200. The rounding cleans up scaling noise, and it is
            // clamped to 0 decimals because Math.Round rejects a negative count.
            double factor = System.Math.Pow(10, digits);
            if (digits < 0)
                digits = 0;
            if (number > 0.0)
                return System.Math.Round(System.Math.Floor(number * factor) / factor, digits);
            else
                return System.Math.Round(System.Math.Ceiling(number * factor) / factor, digits);
        }

        /// <summary>
        /// Converts the text of a value to upper or lower case using the current culture. Non-text
        /// values are cased through their ToString form.
        /// </summary>
        private object EvaluateChangeCase(FormulaTokens3.FormulaNode node, Cell cell, bool toUpper)
        {
            FormulaTokens3.FormulaNode textNode = (FormulaTokens3.FormulaNode)node.GetChildren()[0];
            object value = EvaluateCell(textNode, cell);
            // A blank argument gives an empty string rather than an error.
            if (value == null) return "";
            if (value is ErrorValues2.ErrorValue)
                return value;
            if (toUpper)
                return value.ToString().ToUpper();
            return value.ToString().ToLower();
        }

        /// <summary>
        /// Trims text. Arrays are trimmed cell by cell in place and returned as text; the array
        /// path uses plain String.Trim, while scalars use TextFunctions.Trim.
        /// </summary>
        private object EvaluateTrim(FormulaTokens3.FormulaNode node, Cell cell)
        {
            FormulaTokens3.FormulaNode textNode = (FormulaTokens3.FormulaNode)node.GetChildren()[0];
            object value = EvaluateCell(textNode, cell);
            if (value == null) return "";
            if (value is ErrorValues2.ErrorValue)
                return value;
            if (value is Array)
            {
                // The array is treated as jagged, with each element a row array. A row that is not
                // itself an Array would throw on the cast.
                Array rows = (System.Array)value;
                for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
                {
                    Array row = (System.Array)rows.GetValue(rowIndex);
                    if (row != null)
                    {
                        for (int columnIndex = 0; columnIndex < row.Length; columnIndex++)
                        {
                            object item = row.GetValue(columnIndex);
                            if (item != null)
                                row.SetValue(item.ToString().Trim(), columnIndex);
                        }
                    }
                }
                return rows;
            }
            value = Conversions.ValueConverter.ToText(value);
            if (value is ErrorValues2.ErrorValue)
                return value;
            return TextUtilities.TextFunctions.Trim((string)value);
        }

        /// <summary>
        /// Converts text to a number. A blank gives 0, a boolean gives #VALUE!, and numbers and
        /// other non-text values pass through unchanged.
        /// </summary>
        private object EvaluateValue(FormulaTokens3.FormulaNode node, Cell cell)
        {
            FormulaTokens3.FormulaNode textNode = (FormulaTokens3.FormulaNode)node.GetChildren()[0];
            object value = EvaluateCell(textNode, cell);
            if (value == null)
                return 0.0;
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean:
                    return ErrorValues2.ErrorValue.Value;
                case TypeCode.String:
                    // Full-width spaces are removed before parsing, so text padded with them still
                    // converts.
                    string text = value.ToString().Replace("　", null);
                    if (text != null && text != "")
                    {
                        value = NumericTextParsing.NumericText.Parse(text, true);
                        // NumericText.Parse hands back text when it cannot parse, and that case
                        // becomes #VALUE!.
                        if (value is string)
                            return ErrorValues2.ErrorValue.Value;
                        return value;
                    }
                    return ErrorValues2.ErrorValue.Value;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Reads the value at row and column for a reference. The shape of the result depends on
        /// the function that directly encloses the reference node. Source values are copied into
        /// the target cell before it is read.
        /// </summary>
        private object ResolveReferenceValue(FormulaTokens3.FormulaNode node, Worksheet sheet, Cell sourceCell, int row, int column)
        {
            if (node != null && node.GetParent() != null)
            {
                string functionName = node.GetParent().GetName();
                if (functionName != null)
                {
                    int functionIndex;
                    // The name-to-index table is built lazily once and kept in a shared cache. The
                    // case numbers below rely on this exact order.
                    if (Caches.LookupCache.FunctionIndexes == null)
                    {
                        Dictionary<string, int> indexes = new Dictionary<string, int>(14);
                        indexes.Add("ROW", 0);
                        indexes.Add("COLUMN", 1);
                        indexes.Add("ROWS", 2);
                        indexes.Add("COLUMNS", 3);
                        indexes.Add("HYPERLINK", 4);
                        indexes.Add("INDEX", 5);
                        indexes.Add("ADDRESS", 6);
                        indexes.Add("AREAS", 7);
                        indexes.Add("CHOOSE", 8);
                        indexes.Add("INDIRECT", 9);
                        indexes.Add("OFFSET", 10);
                        indexes.Add("TRANSPOSE", 11);
                        indexes.Add("LOOKUP", 12);
                        indexes.Add("MATCH", 13);
                        Caches.LookupCache.FunctionIndexes = indexes;
                    }
                    if (Caches.LookupCache.FunctionIndexes.TryGetValue(functionName, out functionIndex))
                    {
                        switch (functionIndex)
                        {
                            // This lookup returns row + 1 for index 0, which is the entry added as
                            // ROW; so do not reorder the table without updating the cases.
                            case 0:
                                return (double)(row + 1);
                            case 9:
                                // When the reference is the second argument of the enclosing
                                // function, a one-cell reference is returned rather than the
                                // cell's value.
                                if (node.GetParent().GetChildren().Count > 1 && node.GetParent().GetChildren()[1] == node)
                                {
                                    ReferenceModels.RangeReference reference = new ReferenceModels.RangeReference();
                                    reference.Area.StartRow = reference.Area.EndRow = row;
                                    reference.Area.StartColumn = reference.Area.EndColumn = column;
                                    reference.SheetIndex = sheet.Index;
                                    return reference;
                                }
                                {
                                    Cell target = sheet.Cells.GetOrCreateCell(row, column, false);
                                    CopyCellValue(sourceCell, target);
                                    // Blank cells give null here, whereas the HYPERLINK entry
                                    // below returns whatever GetCellValue gives for them.
                                    if (target.GetCellKind() == CellKinds.CellErrorCode.空白) return null;
                                    object value = GetCellValue(target);
                                    return value;
                                }
                            case 1:
                                return (double)(column + 1);
                            case 2:
                            case 3:
                                return 1.0;
                            case 4:
                                {
                                    Cell target = sheet.Cells.GetOrCreateCell(row, column, false);
                                    CopyCellValue(sourceCell, target);
                                    object value = GetCellValue(target);
                                    return value;
                                }
                            case 5:
                            case 6:
                                {
                                    Cell target = sheet.Cells.GetOrCreateCell(row, column, false);
                                    CopyCellValue(sourceCell, target);
                                    object value = GetCellValue(target);
                                    // These entries return flags: 0 for blank, 1 for a number or
                                    // for the function name from FeatureFlags, and 0 otherwise.
                                    if (value == null) return 0.0;
                                    if (node.GetParent().GetName() == Resources2.FeatureFlags.GetString(327532)) return 1.0;
                                    if (Type.GetTypeCode(value.GetType()) == TypeCode.Double) return 1.0;
                                    return 0.0;
                                }
                            case 7:
                            case 8:
                                {
                                    // CheckCell does not create a missing cell, so a reference to
                                    // an absent cell gives null here.
                                    Cell target = sheet.Cells.CheckCell(row, column);
                                    if (target == null) return null;
                                    CopyCellValue(sourceCell, target);
                                    object value = GetCellValue(target);
                                    // For CHOOSE, arguments after the index are returned as raw
                                    // values; only the first argument is turned into a boolean.
                                    if (node.GetParent().GetName() == "CHOOSE" && node.GetParent().GetChildren()[0] != node) return value;
                                    if (value == null) return false;
                                    if (value is ErrorValues2.ErrorValue)
                                        return value;
                                    if (Type.GetTypeCode(value.GetType()) == TypeCode.Double)
                                    {
                                        double number = (double)value;
                                        // A number counts as false only when it is exactly zero;
                                        // Double.Epsilon is the smallest positive double.
                                        if (Math.Abs(number) < Double.Epsilon)
                                            return false;
                                        return true;
                                    }
                                    if (Type.GetTypeCode(value.GetType()) == TypeCode.Boolean)
                                        return value;
                                    // Only the texts TRUE and FALSE, in any case, convert to
                                    // booleans; any other text gives null.
                                    string text = value.ToString().ToUpper();
                                    switch (text)
                                    {
                                        case "TRUE":
                                            return true;
                                        case "FALSE":
                                            return false;
                                    }
                                    return null;
                                }
                            case 10:
                                {
                                    Cell target = sheet.Cells.GetOrCreateCell(row, column, false);
                                    CopyCellValue(sourceCell, target);
                                    CellKinds.CellErrorCode kind = target.GetCellKind();
                                    if (kind == CellKinds.CellErrorCode.空白) return null;
                                    object value = GetCellValue(target);
                                    return value;
                                }
                            case 11:
                            case 12:
                                {
                                    // These entries return a full reference carrying the sheet and
                                    // context, so the caller can resolve the cell again later.
                                    ReferenceModels.RangeReference reference = new ReferenceModels.RangeReference();
                                    reference.Area.StartRow = row;
                                    reference.Area.EndRow = row;
                                    reference.Area.StartColumn = column;
                                    reference.Area.EndColumn = column;
                                    reference.Context = this.Workbook.Worksheets.GetSelfLinkIndex();
                                    reference.SheetIndex = sheet.Index;
                                    reference.Sheet = sheet;
                                    return reference;
                                }
                            case 13:
                                if (node.GetParent().GetChildren()[1] == node)
                                {
                                    ReferenceModels.RangeReference reference = new ReferenceModels.RangeReference();
                                    reference.Area.StartRow = row;
                                    reference.Area.EndRow = row;
                                    reference.Area.StartColumn = column;
                                    reference.Area.EndColumn = column;
                                    reference.SheetIndex = sheet.Index;
                                    reference.Context = this.Workbook.Worksheets.GetSelfLinkIndex();
                                    reference.Sheet = sheet;
                                    return reference;
                                }
                                {
                                    Cell target = sheet.Cells.GetOrCreateCell(row, column, false);
                                    CopyCellValue(sourceCell, target);
                                    if (target.GetCellKind() == CellKinds.CellErrorCode.空白) return null;
                                    object value = GetCellValue(target);
                                    return value;
                                }
                            default:
                                {
                                    Cell target = sheet.Cells.GetOrCreateCell(row, column, false);
                                    CopyCellValue(sourceCell, target);
                                    if (target.GetCellKind() == CellKinds.CellErrorCode.空白) return null;
                                    object value = GetCellValue(target);
                                    return value;
                                }
                        }
                    }
                }
                // A parent name that is not in the table falls back to reading the cell directly,
                // with blanks giving null.
                Cell referencedCell = sheet.Cells.GetOrCreateCell(row, column, false);
                CopyCellValue(sourceCell, referencedCell);
                if (referencedCell.GetCellKind() == CellKinds.CellErrorCode.空白) return null;
                object referencedValue = GetCellValue(referencedCell);
                return referencedValue;

            }
            else
            {
                // When the node has no parent, the cell is read directly and blanks are not turned
                // into null.
                Cell plainCell = sheet.Cells.GetOrCreateCell(row, column, false);
                CopyCellValue(sourceCell, plainCell);
                object plainValue = GetCellValue(plainCell);
                return plainValue;
            }
        }
        /// <summary>
        /// Reads a rectangular range into a jagged array of doubles, with startRow..endRow and
        /// startColumn..endColumn inclusive. Instead of an array it returns a single error, either
        /// the first error found or #VALUE!.
        /// </summary>
        private object BuildNumericArray(FormulaTokens3.FormulaNode node, Worksheet sheet, Cell sourceCell, int startRow, int endRow, int startColumn, int endColumn, bool ignoreErrors, bool blankAsZero)
        {
            double[][] values = new double[endRow - startRow + 1][];
            for (int index = 0; index <= endRow - startRow; index++)
                values[index] = new double[endColumn - startColumn + 1];
            for (int rowIndex = startRow; rowIndex <= endRow; rowIndex++)
            {
                Row row = sheet.Cells.Rows.FindRow(rowIndex);
                // Missing rows are skipped and keep the default 0.0, even when blankAsZero is
                // false; only missing cells within existing rows are checked.
                if (row != null)
                {
                    for (int columnIndex = startColumn; columnIndex <= endColumn; ++columnIndex)
                    {
                        Cell cell = row.GetCellOrNull(columnIndex);
                        if (cell == null)
                        {
                            if (blankAsZero == true)
                                values[rowIndex - startRow][columnIndex - startColumn] = 0.0;
                            else
                                return ErrorValues2.ErrorValue.Value;
                        }
                        else
                        {
                            object value = GetCellValue(cell);
                            if (value == null)
                            {
                                if (blankAsZero == true)
                                    values[rowIndex - startRow][columnIndex - startColumn] = 0.0;
                                else
                                    return ErrorValues2.ErrorValue.Value;
                            }
                            else
                            {
                                if (value is ErrorValues2.ErrorValue)
                                {
                                    if (ignoreErrors == true)
                                        values[rowIndex - startRow][columnIndex - startColumn] = 0.0;
                                    else
                                        return value;
                                    // The continue keeps an ignored error from reaching the type
                                    // switch below, which would otherwise overwrite the zero.
                                    continue;
                                }
                                switch (Type.GetTypeCode(value.GetType()))
                                {
                                    case TypeCode.Double: values[rowIndex - startRow][columnIndex - startColumn] = ((double)value); break;
                                    // Dates are stored as serial numbers under the workbook's date
                                    // system.
                                    case TypeCode.DateTime: values[rowIndex - startRow][columnIndex - startColumn] = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)value, this.Workbook.Settings.Date1904); break;
                                    // Text and booleans count as zero when errors are ignored;
                                    // otherwise they end the whole read with #VALUE!.
                                    default:
                                        if (ignoreErrors == true)
                                            values[rowIndex - startRow][columnIndex - startColumn] = 0.0;
                                        else return ErrorValues2.ErrorValue.Value;
                                        break;
                                }

                            }
                        }
                    }
                }
            }
            return values;
        }
            /// <summary>
        /// The value of an operand node: a constant, a reference, a name or an array, read from
        /// the node's token in the second evaluator's layout (a row is two bytes, a column one
        /// byte followed by its flag byte). Cells are read through ResolveReferenceValue and
        /// ranges through ReadRangeValues, so the enclosing function decides the shape of the
        /// result. Unknown codes give null.
        /// </summary>
        private object EvaluateOperand(FormulaTokens3.FormulaNode node, Cell cell)
        {
            byte[] token = node.GetData();
            switch (token[0])
            {
                case 0x17:
                    {
                        // A character count, an option byte whose bit 0 marks two-byte
                        // characters, then the text.
                        int count = token[1];
                        if (count == 0)
                            return string.Empty;
                        if ((token[2] & 1) != 0)
                            return Encoding.Unicode.GetString(token, 3, count * 2);
                        return Encoding.GetEncoding(28591).GetString(token, 3, count);
                    }
                case 0x18:
                    if (token[1] == 0x19)
                    {
                        int row = cell != null ? cell.Row : 0;
                        int column = cell != null ? cell.Column : 0;
                        int[] area = ReferenceEncoder.AreaTokenEncoder.DecodeArea(this.Workbook.Worksheets, token, 0, row, column);
                        if (area == null)
                            return ErrorValues2.ErrorValue.Ref;
                        Protocol.Headers.PacketHeader entry = this.Workbook.Worksheets.GetExternSheets().GetEntry(area[0]);
                        if (entry == null || entry.Length >= this.Workbook.Worksheets.Count)
                            return ErrorValues2.ErrorValue.Ref;
                        Worksheet sheet = this.Workbook.Worksheets[entry.Length];
                        // Bit 0x8 of the second option byte asks for the first column alone.
                        if ((token[5] & 0x8) != 0)
                            return ReadRangeValues(node, sheet, cell, area[1], area[3], area[2], area[2], true);
                        if (cell != null && Conversions.ValueConverter.IsImplicitIntersection(node))
                            return ResolveReferenceValue(node, sheet, cell, cell.Row, area[2]);
                        return ReadRangeValues(node, sheet, cell, area[1], area[3], area[2], area[4], false);
                    }
                    if (token[1] == 0x1d)
                    {
                        if (this.Workbook.Worksheets.GetPivotStyler() != null)
                            return ((PivotStyling.PivotTableStyler)this.Workbook.Worksheets.GetPivotStyler()).GetValue(BitConverter.ToInt32(token, 2));
                    }
                    return ErrorValues2.ErrorValue.Ref;
                case 0x1c:
                    return ErrorValues.AlignmentConverter.FromErrorCode(token[1]);
                case 0x1d:
                    return token[1] != 0;
                case 0x1e:
                    return (double)BitConverter.ToUInt16(token, 1);
                case 0x1f:
                    return BitConverter.ToDouble(token, 1);
                case 0x20:
                case 0x40:
                case 0x60:
                    if (node.GetChildren() != null && node.GetChildren().Count != 0)
                        return node.GetChildren()[0];
                    return null;
                case 0x23:
                case 0x43:
                case 0x63:
                    {
                        if (this.Workbook.Worksheets.Names.Count == 0)
                            return null;
                        return EvaluateDefinedName(node, cell, BitConverter.ToUInt16(token, 1) - 1, ErrorValues2.ErrorValue.NA);
                    }
                case 0x24:
                case 0x44:
                case 0x64:
                    {
                        int row = BitConverter.ToUInt16(token, 1);
                        int column = token[3];
                        Worksheet sheet = cell != null ? cell.GetCells().GetWorksheet() : null;
                        if (sheet == null)
                            return ErrorValues2.ErrorValue.Ref;
                        return ResolveReferenceValue(node, sheet, cell, row, column);
                    }
                case 0x25:
                case 0x45:
                case 0x65:
                    {
                        Worksheet sheet = cell != null ? cell.GetCells().GetWorksheet() : null;
                        if (sheet == null)
                            return ErrorValues2.ErrorValue.Ref;
                        // Only the array-class code reads the area as an array.
                        return ReadRangeValues(node, sheet, cell, BitConverter.ToUInt16(token, 1), BitConverter.ToUInt16(token, 3), token[5], token[7], token[0] == 0x65);
                    }
                case 0x2a:
                case 0x2b:
                case 0x3c:
                case 0x3d:
                case 0x4a:
                case 0x4b:
                case 0x5c:
                case 0x5d:
                case 0x6a:
                case 0x6b:
                case 0x7c:
                case 0x7d:
                    // References whose cells are gone.
                    return ErrorValues2.ErrorValue.Ref;
                case 0x2c:
                case 0x4c:
                case 0x6c:
                    {
                        // Rows and columns relative to the formula's own cell.
                        int row = RangeOffsets.RangeOffsetHelper.GetRow(token, 1, cell.Row, token[4]);
                        int column = RangeOffsets.RangeOffsetHelper.GetColumn(token, 3, cell.Column, token[4]);
                        return ResolveReferenceValue(node, cell.GetCells().GetWorksheet(), cell, row, column);
                    }
                case 0x2d:
                case 0x4d:
                case 0x6d:
                    {
                        int startRow = RangeOffsets.RangeOffsetHelper.GetRow(token, 1, cell.Row, token[6]);
                        int endRow = RangeOffsets.RangeOffsetHelper.GetRow(token, 3, cell.Row, token[8]);
                        int startColumn = RangeOffsets.RangeOffsetHelper.GetColumn(token, 5, cell.Column, token[6]);
                        int endColumn = RangeOffsets.RangeOffsetHelper.GetColumn(token, 7, cell.Column, token[8]);
                        return ReadRangeValues(node, cell.GetCells().GetWorksheet(), cell, startRow, endRow, startColumn, endColumn, false);
                    }
                case 0x39:
                case 0x59:
                case 0x79:
                    {
                        int index = BitConverter.ToUInt16(token, 1);
                        int nameIndex = BitConverter.ToUInt16(token, 3);
                        Protocol.Headers.PacketHeader entry = this.Workbook.Worksheets.GetExternSheets().GetEntry(index);
                        if (entry == null)
                            return ErrorValues2.ErrorValue.Ref;
                        // A name of another book (or of an add-in) is read from its link.
                        if (entry.Flags != this.Workbook.Worksheets.GetSelfBookIndex())
                            return NameRemapping.RangeEvaluator.EvaluateExternalName(node, this.Workbook.Worksheets, entry.Flags, entry.Length, nameIndex - 1, true, this.referenceCache);
                        if (entry.Length == 0xFFFF)
                            return ErrorValues2.ErrorValue.Ref;
                        return EvaluateDefinedName(node, cell, nameIndex - 1, ErrorValues2.ErrorValue.Name);
                    }
                case 0x3a:
                case 0x5a:
                case 0x7a:
                    {
                        int index = BitConverter.ToUInt16(token, 1);
                        Protocol.Headers.PacketHeader entry = this.Workbook.Worksheets.GetExternSheets().GetEntry(index);
                        if (entry == null)
                            return ErrorValues2.ErrorValue.Ref;
                        int row = BitConverter.ToUInt16(token, 3);
                        int column = token[5];
                        // The sheet of another book is one of that book's sheets, so it is
                        // handed on before the local bounds are checked.
                        if (entry.Flags != this.Workbook.Worksheets.GetSelfBookIndex())
                            return NameRemapping.RangeEvaluator.GetExternalCellValue(this.Workbook.Worksheets, entry.Flags, entry.Length, row, column);
                        if (entry.Length >= this.Workbook.Worksheets.Count)
                            return ErrorValues2.ErrorValue.Ref;
                        return ResolveReferenceValue(node, this.Workbook.Worksheets[entry.Length], cell, row, column);
                    }
                case 0x3b:
                case 0x5b:
                case 0x7b:
                    {
                        int index = BitConverter.ToUInt16(token, 1);
                        Protocol.Headers.PacketHeader entry = this.Workbook.Worksheets.GetExternSheets().GetEntry(index);
                        if (entry == null)
                            return ErrorValues2.ErrorValue.Ref;
                        int startRow = BitConverter.ToUInt16(token, 3);
                        int endRow = BitConverter.ToUInt16(token, 5);
                        int startColumn = token[7];
                        int endColumn = token[9];
                        if (entry.Flags != this.Workbook.Worksheets.GetSelfBookIndex())
                            return NameRemapping.RangeEvaluator.GetExternalRangeValues(node, entry.Flags, this.Workbook.Worksheets, entry.Length, startRow, startColumn, endRow, endColumn, this.referenceCache, null);
                        if (entry.Length >= this.Workbook.Worksheets.Count)
                            return ErrorValues2.ErrorValue.Ref;
                        return ReadRangeValues(node, this.Workbook.Worksheets[entry.Length], cell, startRow, endRow, startColumn, endColumn, false);
                    }
            }
            return null;
        }

        private object EvaluateExpression(FormulaTokens3.FormulaNode node, Cell cell)
        {
            return EvaluateOperand(node, cell);
        }

        /// <summary>
        /// The value of the defined name at index (0-based): the cells of its area, or the value of
        /// its formula. A one-cell area gives that cell's value; an area of another book is read
        /// from its link. A name that refers to nothing gives the undefined value.
        /// </summary>
        private object EvaluateDefinedName(FormulaTokens3.FormulaNode node, Cell cell, int index, ErrorValues2.ErrorValue undefined)
        {
            WorksheetCollection sheets = this.Workbook.Worksheets;
            if (index < 0 || index >= sheets.Names.Count)
                return ErrorValues2.ErrorValue.Name;
            Name name = sheets.Names[index];
            int[] area = cell != null ? name.GetArea(cell.Row, cell.Column, false) : name.GetArea(0, 0, false);
            int sheetIndex;
            int startRow;
            int startColumn;
            int endRow;
            int endColumn;
            if (area != null)
            {
                Protocol.Headers.PacketHeader entry = sheets.GetExternSheets().GetEntry(area[0]);
                if (entry == null || entry.Length >= 0xFFFF)
                    return ErrorValues2.ErrorValue.Ref;
                startRow = area[1];
                startColumn = area[2];
                endRow = area[3];
                endColumn = area[4];
                if (entry.Flags != sheets.GetSelfBookIndex())
                {
                    if (startRow == endRow && startColumn == endColumn)
                        return NameRemapping.RangeEvaluator.GetExternalCellValue(sheets, entry.Flags, entry.Length, startRow, startColumn);
                    return NameRemapping.RangeEvaluator.GetExternalRangeValues(node, entry.Flags, sheets, entry.Length, startRow, startColumn, endRow, endColumn, this.referenceCache, null);
                }
                sheetIndex = entry.Length;
            }
            else
            {
                if (name.RefersTo == null || name.RefersTo == "")
                    return undefined;
                // The name's formula is evaluated without a cell; a reference that it gives is
                // read as an area of the name would be.
                object value = EvaluateCell(sheets.GetFormulaManager().ParseDefinedName(name, cell), null);
                if (!(value is ReferenceModels.RangeReference))
                    return value;
                ReferenceModels.RangeReference reference = (ReferenceModels.RangeReference)value;
                sheetIndex = reference.SheetIndex;
                startRow = reference.Area.StartRow;
                startColumn = reference.Area.StartColumn;
                endRow = reference.Area.EndRow;
                endColumn = reference.Area.EndColumn;
            }
            if (sheetIndex < 0 || sheetIndex >= sheets.Count)
                return ErrorValues2.ErrorValue.Ref;
            Worksheet sheet = sheets[sheetIndex];
            if (startRow == endRow && startColumn == endColumn)
                return ResolveReferenceValue(node, sheet, cell, startRow, startColumn);
            // Outside array formulas a one-row or one-column name of a value-class token meets
            // the formula's own column or row.
            if (node.GetData()[0] == 0x43 && cell != null && !cell.IsInArray)
            {
                if (startRow == endRow)
                {
                    if (cell.Column >= startColumn && cell.Column <= endColumn)
                        return ResolveReferenceValue(node, sheet, cell, startRow, cell.Column);
                }
                else if (startColumn == endColumn && cell.Row >= startRow && cell.Row <= endRow)
                {
                    return ResolveReferenceValue(node, sheet, cell, cell.Row, startColumn);
                }
            }
            return ReadRangeValues(node, sheet, cell, startRow, endRow, startColumn, endColumn, false);
        }
            /// <summary>
        /// Evaluates the arguments of a function that a custom function calculates: each value
        /// goes to arguments; argumentValues gets a Range for an argument that refers to cells of
        /// this workbook and the value for any other; areas gets the cells each reference covers.
        /// </summary>
        private void EvaluateCustomFunctionArguments(FormulaTokens3.FormulaNode node, Cell cell, System.Collections.ArrayList arguments, System.Collections.ArrayList argumentValues, ReferredAreaCollection areas)
        {
            System.Collections.ArrayList children = node.GetChildren();
            if (children == null)
            {
                return;
            }
            for (int i = 0; i < children.Count; i++)
            {
                FormulaTokens3.FormulaNode child = (FormulaTokens3.FormulaNode)children[i];
                object value = EvaluateCell(child, cell);
                arguments.Add(value);
                int[] area = GetArgumentArea(child, cell);
                if (area == null)
                {
                    argumentValues.Add(value);
                    continue;
                }
                Worksheet sheet = this.Workbook.Worksheets[area[0]];
                argumentValues.Add(new Range(area[1], area[2], area[3] - area[1] + 1, area[4] - area[2] + 1, sheet.Cells));
                areas.Add(new ReferredArea(false, null, sheet.Name, area[1], area[2], area[3], area[4]));
            }
        }

        /// <summary>
        /// The sheet, first row, first column, last row and last column of a reference token of
        /// this workbook; null for any other node.
        /// </summary>
        private int[] GetArgumentArea(FormulaTokens3.FormulaNode node, Cell cell)
        {
            byte[] token = node.GetData();
            if (token == null || token.Length == 0)
            {
                return null;
            }
            int sheetIndex = cell != null ? cell.GetCells().GetWorksheet().Index : -1;
            int[] area;
            switch (token[0])
            {
                case 0x24:
                case 0x44:
                case 0x64:
                    area = new int[] { sheetIndex, BitConverter.ToUInt16(token, 1), token[3], BitConverter.ToUInt16(token, 1), token[3] };
                    break;
                case 0x25:
                case 0x45:
                case 0x65:
                    area = new int[] { sheetIndex, BitConverter.ToUInt16(token, 1), token[5], BitConverter.ToUInt16(token, 3), token[7] };
                    break;
                case 0x2c:
                case 0x4c:
                case 0x6c:
                    if (cell == null)
                    {
                        return null;
                    }
                    area = new int[] { sheetIndex, RangeOffsets.RangeOffsetHelper.GetRow(token, 1, cell.Row, token[4]), RangeOffsets.RangeOffsetHelper.GetColumn(token, 3, cell.Column, token[4]), 0, 0 };
                    area[3] = area[1];
                    area[4] = area[2];
                    break;
                case 0x2d:
                case 0x4d:
                case 0x6d:
                    if (cell == null)
                    {
                        return null;
                    }
                    area = new int[] { sheetIndex, RangeOffsets.RangeOffsetHelper.GetRow(token, 1, cell.Row, token[6]), RangeOffsets.RangeOffsetHelper.GetColumn(token, 5, cell.Column, token[6]), RangeOffsets.RangeOffsetHelper.GetRow(token, 3, cell.Row, token[8]), RangeOffsets.RangeOffsetHelper.GetColumn(token, 7, cell.Column, token[8]) };
                    break;
                case 0x3a:
                case 0x5a:
                case 0x7a:
                case 0x3b:
                case 0x5b:
                case 0x7b:
                    {
                        Protocol.Headers.PacketHeader entry = this.Workbook.Worksheets.GetExternSheets().GetEntry(BitConverter.ToUInt16(token, 1));
                        if (entry == null || entry.Flags != this.Workbook.Worksheets.GetSelfBookIndex())
                        {
                            return null;
                        }
                        sheetIndex = entry.Length;
                        if ((token[0] & 0x1f) == 0x1a)
                        {
                            area = new int[] { sheetIndex, BitConverter.ToUInt16(token, 3), token[5], BitConverter.ToUInt16(token, 3), token[5] };
                        }
                        else
                        {
                            area = new int[] { sheetIndex, BitConverter.ToUInt16(token, 3), token[7], BitConverter.ToUInt16(token, 5), token[9] };
                        }
                        break;
                    }
                default:
                    return null;
            }
            if (area[0] < 0 || area[0] >= this.Workbook.Worksheets.Count)
            {
                return null;
            }
            if (area[1] > area[3])
            {
                int row = area[1];
                area[1] = area[3];
                area[3] = row;
            }
            if (area[2] > area[4])
            {
                int column = area[2];
                area[2] = area[4];
                area[4] = column;
            }
            return area;
        }
    }
}
