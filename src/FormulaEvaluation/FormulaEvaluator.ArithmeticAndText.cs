/*
 * Evaluates arithmetic and text formula nodes (negation and a two-operand comparison,
 * multiplication, a second two-operand arithmetic operator, building a time of day, truncation,
 * case change, trimming and parsing text as a number), and also resolves a single cell or a
 * numeric rectangle for reference arguments. Each evaluator reads child nodes through method_7 and
 * evaluates them with EvaluateReference, DispatchFunction, EvaluateFormula or EvaluateFormula2. It
 * normalises the results with ValueConverter, using the workbook's Date1904 setting from
 * tXQulkerJN. Any ErrorValue is returned unchanged as the result. ResolveCellValue also writes the
 * iteration state (IterationTable, dependencyList, dependencyTable) when a circular formula cell
 * is reached while inIteration is set.
 */
namespace FormulaEvaluation {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Aspose.Cells;
    internal partial class FormulaEvaluator {

        /// <summary>
        /// Handles a node with one operand by negating it, and a node with two operands by
        /// delegating to a comparison helper; the result is a boxed double, an ErrorValue, the
        /// array that came in, or null for an unknown operand kind.
        /// </summary>
        private object EvaluateSignedOperand(FormulaTokens3.FormulaNode node, Cell cell) {
            object value = default(object), other = default(object);
            // When the first entry of method_9 is 4, the node is treated as having two children,
            // and both are evaluated before anything is compared.
            if (((int)(node.method_9()[0]) == 4)) {
                FormulaTokens3.FormulaNode leftNode = ((FormulaTokens3.FormulaNode)(node.method_7()[0]));
                FormulaTokens3.FormulaNode rightNode = ((FormulaTokens3.FormulaNode)(node.method_7()[1]));
                // Reference children go to EvaluateReference, Operator children to
                // DispatchFunction and Function children to EvaluateFormula; the same mapping is
                // used in every evaluator in this file, and any other kind yields null.
                switch (leftNode.GetState()) {
                    case FormulaNodeKinds.TokenKind.Reference:
                        value = EvaluateReference(leftNode, cell);
                        break;
                    case FormulaNodeKinds.TokenKind.Operator:
                        value = DispatchFunction(leftNode, cell);
                        break;
                    case FormulaNodeKinds.TokenKind.Function:
                        value = EvaluateFormula(leftNode, cell);
                        break;
                    default:
                        value = null;
                        break;
                }
                switch (rightNode.GetState()) {
                    case FormulaNodeKinds.TokenKind.Reference:
                        other = EvaluateReference(rightNode, cell);
                        break;
                    case FormulaNodeKinds.TokenKind.Operator:
                        other = DispatchFunction(rightNode, cell);
                        break;
                    case FormulaNodeKinds.TokenKind.Function:
                        other = EvaluateFormula(rightNode, cell);
                        break;
                    default:
                        other = null;
                        break;
                }
                // Both raw values, including nulls, errors and arrays, are handed to dyu
                // unconverted, so all coercion for this case happens there.
                return FormulaComparisons.ComparisonOperators.dyu(this.tXQulkerJN, value, other, false);
            }
            // Every other node is a negation of its first child, and what counts as a valid
            // operand depends on which kind of child it is.
            FormulaTokens3.FormulaNode operand = ((FormulaTokens3.FormulaNode)(node.method_7()[0]));
            switch (operand.GetState()) {
                case FormulaNodeKinds.TokenKind.Operator:
                    value = this.DispatchFunction(operand, cell);
                    // An empty operand negates to 0.0, so negating a blank cell gives zero rather
                    // than an error.
                    if ((value == null)) {
                        return 0.0;
                    }
                    if ((value is ErrorValues2.ErrorValue)) {
                        return value;
                    }
                    // Doubles are multiplied by -1. DateTime values are first turned into a serial
                    // number in the workbook's date system, so a date serial of 45000 becomes
                    // -45000.
                    switch (System.Type.GetTypeCode(value.GetType())) {
                        case System.TypeCode.Double:
                            return ((double)(value) * -(1));
                        case System.TypeCode.DateTime:
                            return (Aspose.Cells.CellsHelper.GetDoubleFromDateTime(((System.DateTime)(value)), this.tXQulkerJN.Settings.Date1904) * -(1));
                        default:
                            // Only a jagged array whose operand HasOuterReference is negated
                            // element by element; any other object type falls through to #VALUE!.
                            if (((value is object[][]) 
                                        && this.HasOuterReference(operand))) {
                                // The rows are changed in place, and the original array
                                // is what gets returned. This relies on the transposer sharing the
                                // row storage.
                                object[][] rows =  ArrayTransposing.ArrayTransposer.NHQN7FY6S(((object[][])(value)));
                                object[] row;
                                int index;
                                // Null elements are left as null. Every other element is replaced
                                // in place with its negated number or with an error.
                                foreach (object[] row_loopVariable in rows) {
                                    row = row_loopVariable;
                                    for (index = 0; (index < row.Length); index = (index + 1)) {
                                        object item = row[index];
                                        if ((item != null)) {
                                            switch (System.Type.GetTypeCode(item.GetType())) {
                                                case System.TypeCode.Double:
                                                    row[index] = ((double)(item) * -(1));
                                                    break;
                                                case System.TypeCode.DateTime:
                                                    row[index] = (Aspose.Cells.CellsHelper.GetDoubleFromDateTime(((System.DateTime)(item)), this.tXQulkerJN.Settings.Date1904) * -(1));
                                                    break;
                                                // TRUE becomes -1.0 and FALSE becomes 0.0, matching
                                                // the scalar rule for a lone boolean.
                                                case System.TypeCode.Boolean:
                                                    if (((bool)(item))) {
                                                        row[index] = -1.0;
                                                    }
                                                    else {
                                                        row[index] = 0.0;
                                                    }

                                                    break;
                                                // Strings, errors and any other element type become
                                                // #VALUE!, so {1,"a"} turns into {-1,#VALUE!}.
                                                default:
                                                    row[index] = ErrorValues2.ErrorValue.Value;
                                                    break;
                                            }
                                        }
                                        
                                    }
                                    
                                }
                                
                                return value;
                            }
                            
                            return ErrorValues2.ErrorValue.Value;
                        // In this branch text is never parsed as a number, so even "5" gives
                        // #VALUE!; only the Reference branch accepts numeric text.
                        case System.TypeCode.String:
                            return ErrorValues2.ErrorValue.Value;
                        case System.TypeCode.Boolean:
                            if (((bool)(value))) {
                                return -1.0;
                            }
                            else {
                                // FALSE here is returned as a boxed int 0, not a double; the
                                // Reference branch returns 0.0 instead.
                                return 0;
                            }
                            
                    }
                    
                // A Function child accepts only doubles and booleans. DateTime values, arrays and
                // any other type fall to the #VALUE! after the switch.
                case FormulaNodeKinds.TokenKind.Function:
                    value = this.EvaluateFormula(operand, cell);
                    if ((value == null)) {
                        return 0.0;
                    }
                    if ((value is ErrorValues2.ErrorValue)) {
                        return value;
                    }
                    switch (System.Type.GetTypeCode(value.GetType())) {
                        case System.TypeCode.String:
                            return ErrorValues2.ErrorValue.Value;
                        case System.TypeCode.Double:
                            return ((double)(value) * -(1));
                        case System.TypeCode.Boolean:
                            if (((bool)(value))) {
                                return -1.0;
                            }
                            else {
                                return 0;
                            }
                            
                    }
                    return ErrorValues2.ErrorValue.Value;
                // A Reference child is the most permissive kind. It accepts dates, numeric text
                // and arrays, and arrays are negated without the HasOuterReference check that the
                // Operator branch applies.
                case FormulaNodeKinds.TokenKind.Reference:
                    value = this.EvaluateReference(operand, cell);
                    if ((value == null)) {
                        return 0.0;
                    }
                    if ((value is ErrorValues2.ErrorValue)) {
                        return value;
                    }
                    switch (System.Type.GetTypeCode(value.GetType())) {
                        case System.TypeCode.Double:
                            return ((double)(value) * -(1));
                        case System.TypeCode.DateTime:
                            return (Aspose.Cells.CellsHelper.GetDoubleFromDateTime(((System.DateTime)(value)), this.tXQulkerJN.Settings.Date1904) * -(1));
                        // A decimal leaves the switch and, because it is not an array, ends at
                        // #VALUE!.
                        case System.TypeCode.Decimal:
                            break;
                        case System.TypeCode.String:
                            if (NumericTextParsing.NumericText.kOm1K1CHu(((string)(value)))) {
                                return (-(1) * System.Convert.ToDouble(((string)(value))));
                            }
                            else {
                                return ErrorValues2.ErrorValue.Value;
                            }
                            
                        case System.TypeCode.Boolean:
                            if (((bool)(value))) {
                                return -1.0;
                            }
                            else {
                                return 0.0;
                            }
                            
                    }
                    // This is the same element rule as the Operator branch; the original array
                    // object is returned.
                    if ((value is object[][])) {
                        object[][] rows =  ArrayTransposing.ArrayTransposer.NHQN7FY6S(((object[][])(value)));
                        object[] row;
                        int index;
                        foreach (object[] row_loopVariable in rows) {
                            row = row_loopVariable;
                            for (index = 0; (index < row.Length); index = (index + 1)) {
                                object item = row[index];
                                if ((item != null)) {
                                    switch (Type.GetTypeCode(item.GetType())) {
                                        case System.TypeCode.Double:
                                            row[index] = ((double)(item) * -(1));
                                            break;
                                        case System.TypeCode.DateTime:
                                            row[index] = (CellsHelper.GetDoubleFromDateTime(((DateTime)(item)), this.tXQulkerJN.Settings.Date1904) * -(1));
                                            break;
                                        case System.TypeCode.Boolean:
                                            if (((bool)(item))) {
                                                row[index] = -1.0;
                                            }
                                            else {
                                                row[index] = 0.0;
                                            }
                                            
                                            break;
                                        default:
                                            row[index] = ErrorValues2.ErrorValue.Value;
                                            break;
                                    }
                                }
                                
                            }
                            
                        }
                        
                        return value;
                    }
                    
                    return ErrorValues2.ErrorValue.Value;
                // An operand of any other node kind gives null rather than an error.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Multiplies two operands. It evaluates both sides before checking either, converts them
        /// with UakMmRXli, and sends arrays to ArrayOperations.cGkdhH6P9.
        /// </summary>
        private object EvaluateProduct(FormulaTokens3.FormulaNode node, Cell cell) {
            object left = default(object), right = default(object);
            FormulaTokens3.FormulaNode leftNode = ((FormulaTokens3.FormulaNode)(node.method_7()[0]));
            FormulaTokens3.FormulaNode rightNode = ((FormulaTokens3.FormulaNode)(node.method_7()[1]));
            switch (leftNode.GetState()) {
                case FormulaNodeKinds.TokenKind.Reference:
                    left = EvaluateReference(leftNode, cell);
                    break;
                case FormulaNodeKinds.TokenKind.Operator:
                    left = DispatchFunction(leftNode, cell);
                    break;
                case FormulaNodeKinds.TokenKind.Function:
                    left = EvaluateFormula(leftNode, cell);
                    break;
                default:
                    left = null;
                    break;
            }
            switch (rightNode.GetState()) {
                case FormulaNodeKinds.TokenKind.Reference:
                    right = EvaluateReference(rightNode, cell);
                    break;
                case FormulaNodeKinds.TokenKind.Operator:
                    right = DispatchFunction(rightNode, cell);
                    break;
                case FormulaNodeKinds.TokenKind.Function:
                    right = EvaluateFormula(rightNode, cell);
                    break;
                default:
                    right = null;
                    break;
            }
            // An empty left side counts as 0.0 and skips conversion, so empty times 7 gives 0.
            if ((left == null)) {
                left = 0.0;
            }
            else {
                // A left-hand array goes to the array helper together with the raw, unconverted
                // right value, even when that value is null or an error.
                if ((left is System.Array)) {
                    return ArrayOperators.ArrayOperations.cGkdhH6P9(this.tXQulkerJN, left, right);
                }
                
                left = Conversions.ValueConverter.UakMmRXli(left, this.tXQulkerJN.Settings.Date1904);
            }
            
            // A left-side error takes priority over any right-side error, although the right side
            // has already been evaluated.
            if ((left is ErrorValues2.ErrorValue)) {
                return left;
            }
            
            // An empty right side makes the product 0.0 straight away, whatever the left side
            // held.
            if ((right == null)) {
                return 0.0;
            }
            
            // A right-hand array goes to the array helper together with the already-converted left
            // scalar.
            if ((right is System.Array)) {
                return ArrayOperators.ArrayOperations.cGkdhH6P9(this.tXQulkerJN, left, right);
            }
            
            right = Conversions.ValueConverter.UakMmRXli(right, this.tXQulkerJN.Settings.Date1904);
            if ((right is ErrorValues2.ErrorValue)) {
                return right;
            }
            
            // Both casts expect UakMmRXli to have produced doubles once errors have been ruled
            // out.
            double leftNumber = ((double)(left));
            double rightNumber = ((double)(right));
            double product = (leftNumber * rightNumber);
            // The bound keeps the product inside the range System.Decimal can hold, so
            // Convert.ToDecimal cannot overflow. The round trip keeps at most 15 significant
            // digits, so 0.1*3 = 0.30000000000000004 comes back as 0.3.
            if ((System.Math.Abs(product) < 7.922816251426434E+28)) {
                return System.Convert.ToDouble(System.Convert.ToDecimal(product));
            }
            
            return product;
        }

        /// <summary>
        /// Evaluates a two-operand arithmetic node. A scalar pair goes to
        /// ComparisonOperators.GclPD7U9W, and a pair where either side is an array goes to
        /// ArrayOperations.xCN87pQJT; both helpers receive the values unconverted.
        /// </summary>
        private object EvaluateBinaryArithmetic(FormulaTokens3.FormulaNode node, Cell cell) {
            object left = default(object), right = default(object);
            FormulaTokens3.FormulaNode leftNode = ((FormulaTokens3.FormulaNode)(node.method_7()[0]));
            FormulaTokens3.FormulaNode rightNode = ((FormulaTokens3.FormulaNode)(node.method_7()[1]));
            switch (leftNode.GetState()) {
                case FormulaNodeKinds.TokenKind.Reference:
                    left = EvaluateReference(leftNode, cell);
                    break;
                case FormulaNodeKinds.TokenKind.Operator:
                    left = DispatchFunction(leftNode, cell);
                    break;
                case FormulaNodeKinds.TokenKind.Function:
                    left = EvaluateFormula(leftNode, cell);
                    break;
                default:
                    left = null;
                    break;
            }
            // Unlike EvaluateProduct, a left-side error returns before the right child is
            // evaluated at all. An empty left side becomes 0.0.
            if ((left == null)) {
                left = 0.0;
            }
            else {
                if ((left is ErrorValues2.ErrorValue)) {
                    return left;
                }
            }
            switch (rightNode.GetState()) {
                case FormulaNodeKinds.TokenKind.Reference:
                    right = EvaluateReference(rightNode, cell);
                    break;
                case FormulaNodeKinds.TokenKind.Operator:
                    right = DispatchFunction(rightNode, cell);
                    break;
                case FormulaNodeKinds.TokenKind.Function:
                    right = EvaluateFormula(rightNode, cell);
                    break;
                default:
                    right = null;
                    break;
            }
            // An empty right operand gives #DIV/0! rather than being treated as zero.
            if ((right == null)) {
                return ErrorValues2.ErrorValue.DivideByZero;
            }
            
            if ((right is ErrorValues2.ErrorValue)) {
                return right;
            }
            
            // The negated conjunction is true when either operand is an array, so one array
            // operand is enough to take the array path.
            if (((!(left is System.Array) 
                        && !(right is System.Array)) 
                        == false)) {
                return ArrayOperators.ArrayOperations.xCN87pQJT(this.tXQulkerJN, left, right);
            }
            
            return FormulaComparisons.ComparisonOperators.GclPD7U9W(this.tXQulkerJN, left, right);
        }

        /// <summary>
        /// Builds a fraction of a day from three arguments (hour, minute, second). Overflowing
        /// units carry upward, and the total wraps at 24 hours.
        /// </summary>
        private object EvaluateTime(FormulaTokens3.FormulaNode node, Cell cell) {
            object[] parts = new object[3];
            for (int index = 0; (index < 3); index = (index + 1)) {
                FormulaTokens3.FormulaNode argument = ((FormulaTokens3.FormulaNode)(node.method_7()[index]));
                // Each argument is evaluated and converted in order. The first error stops the
                // loop, so later arguments are not evaluated.
                parts[index] = this.EvaluateFormula2(argument, cell);
                parts[index] = Conversions.ValueConverter.UakMmRXli(parts[index], this.tXQulkerJN.Settings.Date1904);
                if ((parts[index] is ErrorValues2.ErrorValue)) {
                    return parts[index];
                }
                
                switch (System.Type.GetTypeCode(parts[index].GetType())) {
                    case System.TypeCode.Double:
                        // A double is reduced to an int through dqh before the carry arithmetic
                        // below.
                        parts[index] = ((int)(FormulaNumberConversion.NumberConverter.dqh(parts[index])));
                        break;
                    // A date argument contributes only its own matching component: the hour for
                    // the first argument, the minute for the second and the second for the third.
                    case System.TypeCode.DateTime:
                        switch (index) {
                            case 0:
                                parts[0] = ((System.DateTime)(parts[0])).Hour;
                                break;
                            case 1:
                                parts[1] = ((System.DateTime)(parts[1])).Minute;
                                break;
                            case 2:
                                parts[2] = ((System.DateTime)(parts[2])).Second;
                                break;
                        }
                        
                        break;
                    // Any converted value that is neither a double nor a DateTime, such as text
                    // that UakMmRXli leaves as a string, gives #VALUE!.
                    default:
                        return ErrorValues2.ErrorValue.Value;
                }
                
            }
            
            int hours = ((int)(parts[0]));
            int minutes = ((int)(parts[1]));
            int seconds = ((int)(parts[2]));
            // Seconds carry into minutes and minutes into hours. For (1, 90, 75): minutes 91,
            // seconds 15, hours 2, minutes 31, giving (7200+1860+15)/86400 ≈ 0.10503.
            minutes = (minutes + (seconds / 60));
            seconds = (seconds % 60);
            hours = (hours + (minutes / 60));
            minutes = (minutes % 60);
            // C# remainder keeps the sign, so 25 hours becomes 1 but -1 hour stays -1. That leaves
            // the fraction negative, which is rejected below.
            hours = (hours % 24);
            double fraction = ((((hours * 3600) 
                        + (minutes * 60)) 
                        + seconds) 
                        / 86400.0);
            // A negative total, possible only with negative arguments, gives #NUM!.
            if ((fraction < 0)) {
                return ErrorValues2.ErrorValue.Num;
            }
            
            return fraction;
        }

        /// <summary>
        /// Truncates a number toward zero to a given number of decimal places. The digit count is
        /// optional and defaults to 0, and a negative count truncates to the left of the decimal
        /// point.
        /// </summary>
        private object EvaluateTruncate(FormulaTokens3.FormulaNode node, Cell cell) {
            int digits = 0;
            FormulaTokens3.FormulaNode numberNode = ((FormulaTokens3.FormulaNode)(node.method_7()[0]));
            object number = this.EvaluateFormula2(numberNode, cell);
            number = Conversions.ValueConverter.UakMmRXli(number, this.tXQulkerJN.Settings.Date1904);
            if ((number is ErrorValues2.ErrorValue)) {
                return number;
            }
            
            object digitsValue = null;
            // The digit count is read only when exactly two children are present; its errors are
            // returned before the number is inspected.
            if ((node.method_7().Count == 2)) {
                digitsValue = this.EvaluateFormula2(((FormulaTokens3.FormulaNode)(node.method_7()[1])), cell);
                digitsValue = Conversions.ValueConverter.UakMmRXli(digitsValue, this.tXQulkerJN.Settings.Date1904);
                if ((digitsValue is ErrorValues2.ErrorValue)) {
                    return digitsValue;
                }
                
            }
            
            double value = ((double)(number));
            // Zero is returned at once, whatever digit count was asked for.
            if ((value == 0)) {
                return value;
            }
            
            // The digit count is truncated to an int through dqh, so 2.9 digits means 2.
            if ((digitsValue != null)) {
                digits = ((int)(FormulaNumberConversion.NumberConverter.dqh(digitsValue)));
            }
            
            // Floor for positives and Ceiling for negatives both move toward zero: 3.7 gives 3 and
            // -3.7 gives -3.
            if ((digits == 0)) {
                if ((value > 0)) {
                    return System.Math.Floor(value);
                }
                
                return System.Math.Ceiling(value);
            }
            
            // For positive counts the digits are copied from the invariant text of the magnitude,
            // so no multiplication rounding can creep in. For 3.14159 with 2 digits the text has
            // its point at index 1, so truncated = 3 + 1/10 + 4/100 = 3.14.
            if ((digits > 0)) {
                double magnitude = System.Math.Abs(value);
                string text = magnitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // Text in exponent notation skips this path and falls through to the power-of-ten
                // path below.
                if ((text.IndexOf('E') == -(1))) {
                    int point = text.IndexOf('.');
                    if (((point != -(1)) 
                                && ((point + digits) < text.Length))) {
                        double truncated = System.Math.Floor(magnitude);
                        double divisor = 10.0;
                        for (int position = 1; (position <= digits); position = (position + 1)) {
                            // Subtracting 48 turns the ASCII digit character into its numeric
                            // value.
                            truncated = (truncated + (((int)(text[(position + point)])) - 48) / divisor);
                            divisor = (divisor * 10);
                        }
                        
                        if ((value > 0)) {
                            return truncated;
                        }
                        
                        return -(truncated);
                    }
                    
                    // If the text has no decimal point, or no more decimals than requested, the
                    // number is already short enough and is returned unchanged.
                    return value;
                }
            }
            
            // For -2 digits, 1234.5 * 0.01 = 12.345, which floors to 12 and divides back to 1200.
            // Positive counts in exponent form use the same scale-and-floor steps.
            double factor = System.Math.Pow(10.0, digits);
            // Math.Round rejects a negative digit count, so the count is clamped to 0 once the
            // factor has been computed.
            if ((digits < 0)) {
                digits = 0;
            }
            
            if ((value > 0)) {
                return System.Math.Round((System.Math.Floor((value * factor)) / factor), digits);
            }
            
            return System.Math.Round((System.Math.Ceiling((value * factor)) / factor), digits);
        }

        /// <summary>
        /// Returns the argument's text in upper or lower case according to the upper flag, using
        /// the current culture's casing rules.
        /// </summary>
        private object EvaluateCase(FormulaTokens3.FormulaNode node, Cell cell, bool upper) {
            FormulaTokens3.FormulaNode argument = ((FormulaTokens3.FormulaNode)(node.method_7()[0]));
            object value = this.EvaluateFormula2(argument, cell);
            if ((value == null)) {
                return "";
            }
            
            if ((value is ErrorValues2.ErrorValue)) {
                return value;
            }
            
            // Any non-error value is cased through ToString, so a boolean TRUE gives "TRUE" and a
            // double is cased in its default text form.
            if (upper) {
                return value.ToString().ToUpper();
            }
            return value.ToString().ToLower();
        }

        /// <summary>
        /// Trims the argument. Empty gives "" and errors pass through, while arrays and scalars
        /// take different paths.
        /// </summary>
        private object EvaluateTrim(FormulaTokens3.FormulaNode node, Cell cell) {
            FormulaTokens3.FormulaNode argument = ((FormulaTokens3.FormulaNode)(node.method_7()[0]));
            object value = this.EvaluateFormula2(argument, cell);
            if ((value == null)) {
                return "";
            }
            
            if ((value is ErrorValues2.ErrorValue)) {
                return value;
            }
            
            // For an array argument, each non-null element is trimmed as text. The same rows
            // are returned, in the original shape.
            if ((value is object[][])) {
                object[][] rows = ArrayTransposing.ArrayTransposer.NHQN7FY6S(((object[][])(value)));
                for (int rowIndex = 0; (rowIndex < rows.Length); rowIndex = (rowIndex + 1)) {
                    object[] row = rows[rowIndex];
                    if ((row == null)) {
                        continue;
                    }
                    
                    for (int index = 0; (index < row.Length); index = (index + 1)) {
                        object item = row[index];
                        if ((item != null)) {
                            row[index] = item.ToString().Trim();
                        }
                        
                    }
                    
                }
                
                return rows;
            }
            
            // A scalar is first converted by Go7rBNSEH, which may yield an error, and the
            // resulting string is then handled by TextFunctions.RjTNJ67H4.
            value = Conversions.ValueConverter.Go7rBNSEH(value);
            if ((value is ErrorValues2.ErrorValue)) {
                return value;
            }
            
            return FormulaTextHelpers.TextFunctions.RjTNJ67H4(((string)(value)));
        }

        /// <summary>
        /// Parses text into a number. Empty gives 0.0, booleans give #VALUE!, and any non-string
        /// value, including an error or a number, is returned unchanged.
        /// </summary>
        private object EvaluateValue(FormulaTokens3.FormulaNode node, Cell cell) {
            FormulaTokens3.FormulaNode argument = ((FormulaTokens3.FormulaNode)(node.method_7()[0]));
            object value = this.EvaluateFormula2(argument, cell);
            if ((value == null)) {
                return 0.0;
            }
            
            switch (Type.GetTypeCode(value.GetType())) {
                case System.TypeCode.Boolean:
                    return ErrorValues2.ErrorValue.Value;
                case System.TypeCode.String:
                    break;
                default:
                    return value;
            }
            // Passing null to Replace removes every occurrence of the resource string before
            // parsing.
            string text = value.ToString().Replace(Resources2.FeatureFlags.IUuZohKNx(343160), null);
            if (((text != null) 
                        && (text != "")))
              {
                // SWqHT0K8f is taken to have failed when it hands back a string, and that failure
                // becomes #VALUE!.
                value = NumericTextParsing.NumericText.SWqHT0K8f(text, true);
                if ((value is string)) {
                    return ErrorValues2.ErrorValue.Value;
                }
                
                return value;
            }
            
            // Text that is empty after the removal cannot be parsed and gives #VALUE!.
            return ErrorValues2.ErrorValue.Value;
        }

        /// <summary>
        /// Produces what a reference to the single cell at (row, column) on sheet yields for the
        /// function that encloses node. Depending on that function it returns a one-cell
        /// RangeReference, a number derived from the position or the cell's contents, or the cell's
        /// value. It may also register the calling cell for iterative calculation.
        /// </summary>
        private object ResolveCellValue(FormulaTokens3.FormulaNode node, Worksheet sheet, Cell cell, int row, int column) {
            Cell target = default;
            object value = default;
            int kind = -(1);
            // The enclosing function is identified by the text of the node's parent. A node
            // without a parent, or a parent without text, gets kind -1 and takes the generic path
            // after the switch.
            string functionName = (((node != null) && (node.GetParent() != null)) ? ((string)(node.GetParent().GetText())) : null);
            if ((functionName != null)) {
                // The name table is built on first use and kept in a shared static field. It is
                // assigned only after all 13 entries have been added.
                if ((Caches.LookupCache.cWhKXQe72D == null)) {
                  System.Collections.Generic.Dictionary<string, int> names = new System.Collections.Generic.Dictionary<string, int>(13);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343166), 0);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343178), 1);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343194), 2);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343212), 3);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343224), 4);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343250), 5);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343264), 6);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343280), 7);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343288), 8);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343298), 9);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343316), 10);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343332), 11);
                  names.Add(Resources2.FeatureFlags.IUuZohKNx(343338), 12);
                  Caches.LookupCache.cWhKXQe72D = names;
                }
                
                // The lookup uses the dictionary's default case-sensitive comparison. A name not
                // in the table also gets -1.
                if (!Caches.LookupCache.cWhKXQe72D.TryGetValue(functionName, out kind)) {
                  kind = -(1);
                }
            }
            
            switch (kind) {
                case 0:
                    // Kind 0 returns a reference only when node is the second child of its parent.
                    // This reference carries the sheet index but not the self-link index or the
                    // sheet object that kinds 7, 10, 11 and 12 also set.
                    if (((node.GetParent().method_7()[1]) == ((object)(node)))) {
                        ReferenceModels.RangeReference cellReference;
                        cellReference = new ReferenceModels.RangeReference();
                        cellReference.sWWc4RHLu.StartRow = (row);
                        cellReference.sWWc4RHLu.EndRow = (row);
                        cellReference.sWWc4RHLu.StartColumn = (column);
                        cellReference.sWWc4RHLu.EndColumn = (column);
                        cellReference.cnsZcMBPg = (sheet.Index);
                        return (object)(cellReference);
                    }
                    
                    // Otherwise the cell is fetched with aju and passed to CopyFormulaTo together
                    // with the calling cell before it is read. An empty cell gives null.
                    target = sheet.Cells.aju(row, column, false);
                    this.CopyFormulaTo(cell, target);
                    if ((target.GetContentKind() == CellKinds.CellErrorCode.Empty)) {
                        return null;
                    }
                    
                    value = this.GetCellValue(target);
                    return value;
                // A one-based column number, so column index 2 gives 3.0.
                case 1:
                    return (double)((column + 1));
                // Kinds 2 and 3 always give 1.0 without touching the cell.
                case 2:
                case 3:
                    return 1.0;
                // Kind 4 has no empty-cell check, so the cell's value is returned as GetCellValue
                // reports it.
                case 4:
                    target = sheet.Cells.aju(row, column, false);
                    this.CopyFormulaTo(cell, target);
                    value = this.GetCellValue(target);
                    return value;
                // Kinds 5 and 6 return 0.0 for an empty cell. Otherwise they return 1.0 when the
                // parent's text matches a particular resource string or the value is a double, and
                // 0.0 in every other case.
                case 5:
                case 6:
                    target = sheet.Cells.aju(row, column, false);
                    this.CopyFormulaTo(cell, target);
                    value = this.GetCellValue(target);
                    if ((value == null)) {
                        return 0.0;
                    }
                    
                    if ((((string)(node.GetParent().GetText())) == Resources2.FeatureFlags.IUuZohKNx(343366))) {
                        return 1.0;
                    }
                    
                    if ((System.Type.GetTypeCode(value.GetType()) == System.TypeCode.Double)) {
                        return 1.0;
                    }
                    
                    return 0.0;
                // Kind 7 returns a reference only when there is a grandparent, node is not the
                // parent's first child, and the grandparent's text matches a particular resource
                // string.
                case 7:
                    if (((((node.GetParent().GetParent() != null) 
                                    && ((node.GetParent().method_7()[0]) != ((object)(node)))) 
                                    && ((string)(node.GetParent().GetParent().GetText())) == Resources2.FeatureFlags.IUuZohKNx(343382)))) {
                        ReferenceModels.RangeReference valueReference;
                        valueReference = new ReferenceModels.RangeReference();
                        valueReference.sWWc4RHLu.StartRow = row;
                        valueReference.sWWc4RHLu.EndRow = row;
                        valueReference.sWWc4RHLu.StartColumn = column;
                        valueReference.sWWc4RHLu.EndColumn = column;
                        valueReference.cnsZcMBPg = (sheet.Index);
                        valueReference.yiPNpruUd = (this.tXQulkerJN.Worksheets.GetSelfLinkIndex());
                        valueReference.jKcuwmi8H = sheet;
                        return (object)(valueReference);
                    }
                    
                    // Otherwise CheckCell is used instead of aju, and a missing cell gives null
                    // without CopyFormulaTo being called.
                    target = sheet.Cells.CheckCell(row, column);
                    if ((target == null)) {
                        return null;
                    }
                    
                    this.CopyFormulaTo(cell, target);
                    value = this.GetCellValue(target);
                    return value;
                // A one-based row number, so row index 0 gives 1.0.
                case 8:
                    return (double)((row + 1));
                // Kind 9 reads the cell like the generic path below but never registers iteration
                // state.
                case 9:
                    target = sheet.Cells.aju(row, column, false);
                    this.CopyFormulaTo(cell, target);
                    CellKinds.CellErrorCode state;
                    state = target.GetContentKind();
                    if ((state == CellKinds.CellErrorCode.Empty)) {
                        return null;
                    }
                    
                    value = this.GetCellValue(target);
                    return value;
                // Kinds 10 and 11 always return a full one-cell reference, whatever position node
                // has.
                case 10:
                case 11:
                    ReferenceModels.RangeReference areaReference;
                    areaReference = new ReferenceModels.RangeReference();
                    areaReference.sWWc4RHLu.StartRow = row;
                    areaReference.sWWc4RHLu.EndRow = row;
                    areaReference.sWWc4RHLu.StartColumn = column;
                    areaReference.sWWc4RHLu.EndColumn = column;
                    areaReference.cnsZcMBPg = (sheet.Index);
                    areaReference.yiPNpruUd = (this.tXQulkerJN.Worksheets.GetSelfLinkIndex());
                    areaReference.jKcuwmi8H = sheet;
                    return (object)(areaReference);
                // Kind 12 behaves like kind 0, except that its reference also carries the
                // self-link index and the sheet object.
                case 12:
                    if (((node.GetParent().method_7()[1]) == ((object)(node)))) {
                        ReferenceModels.RangeReference argumentReference;
                        argumentReference = new ReferenceModels.RangeReference();
                        argumentReference.sWWc4RHLu.StartRow = row;
                        argumentReference.sWWc4RHLu.EndRow = row;
                        argumentReference.sWWc4RHLu.StartColumn = column;
                        argumentReference.sWWc4RHLu.EndColumn = column;
                        argumentReference.cnsZcMBPg = (sheet.Index);
                        argumentReference.yiPNpruUd = (this.tXQulkerJN.Worksheets.GetSelfLinkIndex());
                        argumentReference.jKcuwmi8H = sheet;
                        return (object)(argumentReference);
                    }
                    
                    target = sheet.Cells.aju(row, column, false);
                    this.CopyFormulaTo(cell, target);
                    if ((target.GetContentKind() == CellKinds.CellErrorCode.Empty)) {
                        return null;
                    }
                    
                    value = this.GetCellValue(target);
                    return value;
            }
            // Unrecognised functions and top-level references read the cell. An empty cell gives
            // null and skips the iteration check.
            target = sheet.Cells.aju(row, column, false);
            this.CopyFormulaTo(cell, target);
            if ((target.GetContentKind() == CellKinds.CellErrorCode.Empty)) {
                return null;
            }
            
            value = this.GetCellValue(target);
            // During iterative calculation, reaching a formula cell that is already iterating from
            // a calling cell that is not yet iterating puts the calling cell into the cycle.
            if (((((inIteration 
                        && target.IsFormula) 
                        && target.IsIterating()) 
                        && ((cell != null) 
                        && (cell.IsIterating() == false))))) {
                // The table key joins the calling cell's sheet name, a resource separator and the
                // cell name, so same-named cells on different sheets get separate entries.
                string key = (string)((cell.GetCells().GetWorksheet().Name + (Resources2.FeatureFlags.IUuZohKNx(343392) + cell.Name)));
                IterativeCalculation.IterationEntry entry;
                entry = new IterativeCalculation.IterationEntry();
                FormulaTokens3.FormulaNode formula;
                formula = this.tXQulkerJN.Worksheets.GetFormulaManager().ParseCellFormula(cell);
                entry.J4FNNUPQ3 = formula;
                entry.LCDZOkd0D = 1;
                entry.RY1umYL8W = cell.Value;
                entry.Yy9PYmQ49 = false;
                // The entry records the calling cell's freshly parsed formula, its current value,
                // the constant 1, false, the cell itself and the dependencyTable count at this
                // moment.
                entry.EbH9tV6oj = (this.dependencyTable.Count);
                entry.vhRhAF8Q9 = cell;
                // Marking the cell as iterating makes the check above fail on later visits, so a
                // cell is registered at most once until the flag is cleared.
                cell.SetIterating(true);
                this.IterationTable()[((System.Object)(key))] = ((System.Object)(entry));
                this.dependencyList.Add(((object)(entry)));
            }
            
            return value;
        }

        /// <summary>
        /// Copies a rectangle of cells into a jagged double array with one inner array per row.
        /// Dates become serial numbers, and the first non-numeric or error cell aborts the copy.
        /// </summary>
        private object ReadNumericRange(FormulaTokens3.FormulaNode node, Worksheet sheet, Cell cell, int startRow, int endRow, int startColumn, int endColumn) {
            // Bounds are inclusive, so rows 2..4 and columns 0..1 give a 3x2 array. Every slot
            // starts at 0.0.
            double[][] values = new double[((endRow - startRow)
                        + 1)][];
            for (int index = 0; (index 
                        <= (endRow - startRow)); index = (index + 1)) {
                values[index] = new double[((endColumn - startColumn) + 1)];
            }
            
            for (int rowIndex = startRow; (rowIndex <= endRow); rowIndex = (rowIndex + 1)) {
                Row row = sheet.Cells.Rows.pgyvkqntG(rowIndex);
                // A row that does not exist is skipped and leaves its slots at 0.0, while a
                // missing cell inside an existing row gives #VALUE!.
                if ((row == null)) {
                    continue;
                }
                
                for (int columnIndex = startColumn; (columnIndex <= endColumn); columnIndex = (columnIndex + 1)) {
                    Cell source = row.GetCellOrNull(columnIndex);
                    if ((source == null)) {
                        return ErrorValues2.ErrorValue.Value;
                    }
                    
                    object value = this.GetCellValue(source);
                    // A cell whose value is null counts as non-numeric and gives #VALUE!, unlike a
                    // missing row.
                    if ((value == null)) {
                        return ErrorValues2.ErrorValue.Value;
                    }
                    
                    // An error value in the rectangle is returned as soon as it is met, and the
                    // cells after it are not read.
                    if ((value is ErrorValues2.ErrorValue)) {
                        return value;
                    }
                    
                    // Only doubles and DateTime values are accepted. Text, booleans and every
                    // other type give #VALUE!.
                    switch (Type.GetTypeCode(value.GetType())) {
                        case System.TypeCode.Double:
                            values[(rowIndex - startRow)][(columnIndex - startColumn)] = ((double)(value));
                            break;
                        case System.TypeCode.DateTime:
                            values[(rowIndex - startRow)][(columnIndex - startColumn)] = Aspose.Cells.CellsHelper.GetDoubleFromDateTime(((System.DateTime)(value)), this.tXQulkerJN.Settings.Date1904);
                            break;
                        default:
                            return ErrorValues2.ErrorValue.Value;
                    }
                    
                }
                
            }
            
            // The array is returned only after every cell in the existing rows has passed the
            // checks above.
            return values;
        }
    }
}
