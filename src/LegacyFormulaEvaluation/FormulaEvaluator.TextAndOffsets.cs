namespace LegacyFormulaEvaluation
{
    using System;
    using Resources2;
    using System.Text;
    using Aspose.Cells;
    using Conversions;
    using NumericTextParsing;
    using ErrorValues2;
    using FormulaNodeKinds;
    using ArrayOperators;
    using FinancialHelpers;
    using FormulaComparisons;
    using ReferenceModels;
    using FormulaNumberConversion;
    using FormulaToken = FormulaTokens3.FormulaNode;

    internal partial class FormulaEvaluator
    {
        private object EvaluateTwoNumbers(FormulaToken token, Cell cell)
        {
            if ((token.GetArguments() == null) || (token.GetArguments().Count != 2))
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(335618) + cell.GetCells().GetWorksheet().Name + FeatureFlags.GetString(335660) + cell.Name);
            }
            object firstValue = ValueConverter.ToNumber(this.EvaluateCell((FormulaToken) token.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            // A value that does not convert to a number, such as an error, is passed through
            // unchanged and stops evaluation. The remaining arguments are then not evaluated.
            if (!(firstValue is double))
            {
                return firstValue;
            }
            double first = (double) firstValue;
            object secondValue = ValueConverter.ToNumber(this.EvaluateCell((FormulaToken) token.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (secondValue is double)
            {
                double second = (double) secondValue;
                return FinancialFunctions.CalculateWithTwoArguments(first, second);
            }
            return secondValue;
        }

        private object EvaluateThreeNumbers(FormulaToken token, Cell cell)
        {
            if ((token.GetArguments() == null) || (token.GetArguments().Count != 3))
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(335666) + cell.GetCells().GetWorksheet().Name + FeatureFlags.GetString(335708) + cell.Name);
            }
            object firstValue = ValueConverter.ToNumber(this.EvaluateCell((FormulaToken) token.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            // The arguments are evaluated left to right and stop at the first one that is not a
            // number, so an earlier argument's error takes precedence.
            if (!(firstValue is double))
            {
                return firstValue;
            }
            double first = (double) firstValue;
            object secondValue = ValueConverter.ToNumber(this.EvaluateCell((FormulaToken) token.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (secondValue is double)
            {
                double second = (double) secondValue;
                object thirdValue = ValueConverter.ToNumber(this.EvaluateCell((FormulaToken) token.GetArguments()[2], cell), this.Workbook.Settings.Date1904);
                if (thirdValue is double)
                {
                    double third = (double) thirdValue;
                    return FinancialFunctions.CalculateWithThreeArguments(first, second, third);
                }
                return thirdValue;
            }
            return secondValue;
        }

        private object EvaluateThreeNumbersAlternate(FormulaToken token, Cell cell)
        {
            if ((token.GetArguments() == null) || (token.GetArguments().Count != 3))
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(335714) + cell.GetCells().GetWorksheet().Name + FeatureFlags.GetString(335756) + cell.Name);
            }
            object firstValue = ValueConverter.ToNumber(this.EvaluateCell((FormulaToken) token.GetArguments()[0], cell), this.Workbook.Settings.Date1904);
            if (!(firstValue is double))
            {
                return firstValue;
            }
            double first = (double) firstValue;
            object secondValue = ValueConverter.ToNumber(this.EvaluateCell((FormulaToken) token.GetArguments()[1], cell), this.Workbook.Settings.Date1904);
            if (secondValue is double)
            {
                double second = (double) secondValue;
                object thirdValue = ValueConverter.ToNumber(this.EvaluateCell((FormulaToken) token.GetArguments()[2], cell), this.Workbook.Settings.Date1904);
                if (thirdValue is double)
                {
                    double third = (double) thirdValue;
                    return FinancialFunctions.CalculateWithThreeArgumentsAlternate(first, second, third);
                }
                return thirdValue;
            }
            return secondValue;
        }

        private object EvaluateComparison(FormulaToken token, Cell cell, int comparison)
        {
            if ((token.GetArguments() == null) || (token.GetArguments().Count != 2))
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(335762) + cell.GetCells().GetWorksheet().Name + FeatureFlags.GetString(335804) + cell.Name);
            }
            FormulaToken argument = (FormulaToken) token.GetArguments()[0];
            object left = this.EvaluateCell(argument, cell);
            argument = (FormulaToken) token.GetArguments()[1];
            object right = this.EvaluateCell(argument, cell);
            // An array on the left is compared element by element. An array on the right with a
            // scalar on the left goes to the scalar comparison instead.
            if ((left != null) && (left is object[][]))
            {
                return ArrayOperations.CompareArray((object[][]) left, right, this.Workbook, comparison);
            }
            // -1 means less than, 0 means equal, and 1 means greater than. Any other value returns
            // null.
            switch (comparison)
            {
                case -1:
                    return ComparisonOperators.CompareLess(left, right, this.Workbook);

                case 0:
                    return ComparisonOperators.CompareEqual(left, right, this.Workbook);

                case 1:
                    return ComparisonOperators.CompareGreater(left, right, this.Workbook);
            }
            return null;
        }

        private object EvaluateProper(FormulaToken token, Cell cell)
        {
            if ((token.GetArguments() == null) || (token.GetArguments().Count != 1))
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(335810) + cell.GetCells().GetWorksheet().Name + FeatureFlags.GetString(335852) + cell.Name);
            }
            FormulaToken argument = (FormulaToken) token.GetArguments()[0];
            object value = this.EvaluateCell(argument, cell);
            value = ValueConverter.ToText(value);
            if (value is ErrorValue)
            {
                return value;
            }
            string str = (string) value;
            StringBuilder builder = new StringBuilder();
            bool inWord = false;
            // Only ASCII letters are recased. Any other character, including digits and accented
            // letters, ends a word. For example, "hELLO wORLD2x" becomes "Hello World2X".
            for (int index = 0; index < str.Length; index++)
            {
                char ch = str[index];
                if ((ch >= 'A') && (ch <= 'Z'))
                {
                    if (inWord)
                    {
                        // Adding 32 maps 'A'..'Z' onto 'a'..'z', and subtracting 32 maps them
                        // back.
                        builder.Append((char) (ch + 32));
                    }
                    else
                    {
                        builder.Append(ch);
                        inWord = true;
                    }
                }
                else if ((ch >= 'a') && (ch <= 'z'))
                {
                    if (!inWord)
                    {
                        builder.Append((char) (ch - 32));
                        inWord = true;
                    }
                    else
                    {
                        builder.Append(ch);
                    }
                }
                else
                {
                    builder.Append(ch);
                    inWord = false;
                }
            }
            return builder.ToString();
        }

        private object EvaluateRepeat(FormulaToken token, Cell cell)
        {
            if ((token.GetArguments() == null) || (token.GetArguments().Count != 2))
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(335858) + cell.GetCells().GetWorksheet().Name + FeatureFlags.GetString(335900) + cell.Name);
            }
            FormulaToken argument = (FormulaToken) token.GetArguments()[0];
            object text = this.EvaluateCell(argument, cell);
            text = ValueConverter.ToText(text);
            if (text is ErrorValue)
            {
                return text;
            }
            argument = (FormulaToken) token.GetArguments()[1];
            object count = this.EvaluateCell(argument, cell);
            // A null text or count gives null rather than an error. The text is checked for an
            // error before the count is evaluated, so a text error takes precedence.
            if ((text == null) || (count == null))
            {
                return null;
            }
            count = ValueConverter.ToNumber(count, this.Workbook.Settings.Date1904);
            if (count is ErrorValue)
            {
                return count;
            }
            // The cast truncates toward zero, so a count of 2.9 repeats twice and -0.5 becomes 0
            // and returns an empty string rather than an error.
            int repeatCount = (int) NumberConverter.ToDouble(count);
            if (repeatCount == 0)
            {
                return "";
            }
            if (repeatCount < 0)
            {
                return ErrorValue.Value;
            }
            // The combined length may not exceed 32767 characters. For example, "ab" repeated
            // 20000 times would be 40000 characters and gives #VALUE!.
            if ((((string) text).Length * repeatCount) > 32767)
            {
                return ErrorValue.Value;
            }
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < repeatCount; i++)
            {
                builder.Append((string) text);
            }
            return builder.ToString();
        }

        private object EvaluateOffset(FormulaToken token, Cell cell)
        {
            if ((token.GetArguments() != null) && ((token.GetArguments().Count >= 3) && (token.GetArguments().Count <= 5)))
            {
                FormulaToken argument = (FormulaToken) token.GetArguments()[0];
                object reference = this.EvaluateCell(argument, cell);
                if (reference is ErrorValue)
                {
                    return reference;
                }
                // The tag is cleared first so that a result from an earlier evaluation of this
                // token never survives. Every later exit either overwrites it or leaves it empty.
                token.SetTag("");
                argument = (FormulaToken) token.GetArguments()[1];
                object rows = this.EvaluateCell(argument, cell);
                if (rows is ErrorValue)
                {
                    return rows;
                }
                argument = (FormulaToken) token.GetArguments()[2];
                object columns = this.EvaluateCell(argument, cell);
                if (reference is RangeReference)
                {
                    string str;
                    RangeReference range = (RangeReference) reference;
                    // Every shift and resize below works on this local area. The range sees the
                    // new bounds only where they are assigned back to range.Area.
                    CellArea area = range.Area;
                    int rowOffset = 0;
                    int columnOffset = 0;
                    // A null row or column offset counts as zero. A non-numeric string, or any
                    // type other than double, string or DateTime, gives #VALUE!.
                    if (rows != null)
                    {
                        // Error values were already returned before the columns were evaluated, so
                        // this branch is only a guard.
                        if (rows is ErrorValue)
                        {
                            token.SetTag(FeatureFlags.GetString(335906));
                            return rows;
                        }
                        switch (Type.GetTypeCode(rows.GetType()))
                        {
                            case TypeCode.Double:
                                rowOffset = (int) NumberConverter.ToDouble(rows);
                                break;

                            case TypeCode.String:
                                str = (string) rows;
                                if (!NumericText.IsNumeric(str))
                                {
                                    token.SetTag(FeatureFlags.GetString(336202));
                                    return ErrorValue.Value;
                                }
                                try
                                {
                                    // The cast truncates, so "2.7" shifts by two rows. Parse
                                    // failures are caught and reported as #VALUE! rather than
                                    // thrown.
                                    rowOffset = (int) double.Parse(str);
                                }
                                catch
                                {
                                    token.SetTag(FeatureFlags.GetString(335938));
                                    return ErrorValue.Value;
                                }
                                break;

                            case TypeCode.DateTime:
                                rowOffset = (int) CellsHelper.GetDoubleFromDateTime((DateTime) rows, this.Workbook.Settings.Date1904);
                                break;

                            default:
                                token.SetTag(FeatureFlags.GetString(335922));
                                return ErrorValue.Value;
                        }
                    }
                    if (columns != null)
                    {
                        if (columns is ErrorValue)
                        {
                            token.SetTag(FeatureFlags.GetString(335954));
                            return columns;
                        }
                        switch (Type.GetTypeCode(columns.GetType()))
                        {
                            case TypeCode.Double:
                                columnOffset = (int) NumberConverter.ToDouble(columns);
                                break;

                            case TypeCode.String:
                                str = (string) columns;
                                // Column text is checked with IsNumber, while row text is checked
                                // with IsNumeric. Keep each check as it stands when editing either
                                // branch.
                                if (!NumericText.IsNumber(str))
                                {
                                    token.SetTag(FeatureFlags.GetString(336186));
                                    return ErrorValue.Value;
                                }
                                try
                                {
                                    columnOffset = (int) double.Parse(str);
                                }
                                catch
                                {
                                    token.SetTag(FeatureFlags.GetString(335986));
                                    return ErrorValue.Value;
                                }
                                break;

                            case TypeCode.DateTime:
                                columnOffset = (int) CellsHelper.GetDoubleFromDateTime((DateTime) columns, this.Workbook.Settings.Date1904);
                                break;

                            default:
                                token.SetTag(FeatureFlags.GetString(335970));
                                return ErrorValue.Value;
                        }
                    }
                    // Both edges move by the same amount, so the range keeps its size. For
                    // example, rows 5..7 with an offset of 3 become 8..10.
                    area.StartRow += rowOffset;
                    area.EndRow += rowOffset;
                    area.EndColumn += columnOffset;
                    area.StartColumn += columnOffset;
                    if (token.GetArguments().Count > 3)
                    {
                        argument = (FormulaToken) token.GetArguments()[3];
                        object height = ValueConverter.ToNumber(this.EvaluateCell(argument, cell), this.Workbook.Settings.Date1904);
                        if (height is double)
                        {
                            int rowCount = (int) NumberConverter.ToDouble(height);
                            // A height of zero cannot describe a range, so it gives #REF!.
                            if (rowCount == 0)
                            {
                                token.SetTag(FeatureFlags.GetString(336002));
                                return ErrorValue.Reference;
                            }
                            // A positive height counts down from the shifted top row. For example,
                            // start 10 with a height of 3 gives rows 10..12.
                            if (rowCount > 0)
                            {
                                area.EndRow = (area.StartRow + rowCount) - 1;
                            }
                            else
                            {
                                // A negative height extends upward and ends at the current start
                                // row. For example, start 10 with a height of -3 moves the start
                                // to 10 + (-3 + 1) = 8. EndRow is first set to the current start
                                // row, so the range ends there.
                                area.EndRow = area.StartRow;
                                area.StartRow += rowCount + 1;
                            }
                        }
                        else
                        {
                            token.SetTag(FeatureFlags.GetString(336018));
                            return height;
                        }
                    }
                    if (token.GetArguments().Count > 4)
                    {
                        argument = (FormulaToken) token.GetArguments()[4];
                        object width = ValueConverter.ToNumber(this.EvaluateCell(argument, cell), this.Workbook.Settings.Date1904);
                        if (width is double)
                        {
                            int columnCount = (int) NumberConverter.ToDouble(width);
                            if (columnCount == 0)
                            {
                                token.SetTag(FeatureFlags.GetString(336034));
                                return ErrorValue.Reference;
                            }
                            if (columnCount > 0)
                            {
                                // Width follows the same rule as height: a positive value runs to
                                // the right from the start column, and a negative value extends
                                // leftward.
                                area.EndColumn = (area.StartColumn + columnCount) - 1;
                            }
                            else
                            {
                                area.EndColumn = area.StartColumn;
                                area.StartColumn += columnCount + 1;
                            }
                        }
                        else
                        {
                            token.SetTag(FeatureFlags.GetString(336050));
                            return width;
                        }
                    }
                    // The bounds are checked before the edges are reordered, so an out-of-range
                    // edge on either side gives #REF!. Columns must fall in 0..255 and rows in
                    // 0..65535.
                    if ((area.StartColumn < 0) || (area.StartColumn > 255) || (area.EndColumn < 0) || (area.EndColumn > 255) || (area.StartRow < 0) || (area.StartRow > 65535) || (area.EndRow < 0) || (area.EndRow > 65535))
                    {
                        token.SetTag(FeatureFlags.GetString(336170));
                        return ErrorValue.Reference;
                    }
                    // A negative height or width, or a negative shift applied to a reversed area,
                    // can leave the edges inverted. Swapping them keeps Start not greater than End
                    // for the readers below.
                    if (area.StartRow > area.EndRow)
                    {
                        int startRow = area.StartRow;
                        area.StartRow = area.EndRow;
                        area.EndRow = startRow;
                    }
                    if (area.StartColumn > area.EndColumn)
                    {
                        int startColumn = area.StartColumn;
                        area.StartColumn = area.EndColumn;
                        area.EndColumn = startColumn;
                    }
                    // When keepReference is set, the range object itself is returned instead of
                    // cell values. This happens when the parent is one of four named functions,
                    // when the parent's code begins with 17, or when there is no parent and no
                    // cell.
                    bool keepReference;
                    if (token.GetParent() != null)
                    {
                        if (token.GetParent().GetKind() == TokenKind.Function)
                        {
                            string name = token.GetParent().GetName();
                            keepReference = (name != null) && ((name == FeatureFlags.GetString(336066)) || (name == FeatureFlags.GetString(336076)) || (name == FeatureFlags.GetString(336088)) || (name == FeatureFlags.GetString(336104)));
                        }
                        else
                        {
                            keepReference = (token.GetParent().GetCode() != null) && (token.GetParent().GetCode()[0] == 17);
                        }
                    }
                    else
                    {
                        // With no parent token, the reference is kept only when no cell context is
                        // given. With a cell, the values are read.
                        keepReference = cell == null;
                    }
                    if (keepReference)
                    {
                        range.Area = area;
                        return range;
                    }
                    object result;
                    // A single-cell result is resolved to that cell's value. A larger area is read
                    // as a grid of values.
                    if ((area.StartRow == area.EndRow) && (area.StartColumn == area.EndColumn))
                    {
                        // This repeats the parent-code check for the single-cell case and
                        // additionally requires this token's own code to be non-empty.
                        if ((token.GetParent() != null) && ((token.GetParent().GetCode() != null) && ((token.GetCode().Length > 0) && (token.GetParent().GetCode()[0] == 17))))
                        {
                            token.SetTag(FeatureFlags.GetString(336122));
                            range.Area = area;
                            return range;
                        }
                        result = this.ResolveReferenceValue(token, this.Workbook.Worksheets[range.SheetIndex], cell, area.StartRow, area.StartColumn);
                        token.SetTag(FeatureFlags.GetString(336138));
                        return result;
                    }
                    result = this.ReadCellGrid(token, this.Workbook.Worksheets[range.SheetIndex], cell, area.StartRow, area.EndRow, area.StartColumn, area.EndColumn);
                    token.SetTag(FeatureFlags.GetString(336154));
                    return result;
                }
                // A first argument that is not a range reference yields null with its own tag.
                // Note that the row and column arguments have already been evaluated by this
                // point.
                token.SetTag(FeatureFlags.GetString(336266));
                return null;
            }
            // Fewer than three or more than five arguments is a structural error and throws,
            // naming the sheet and cell, instead of returning an error value.
            throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(336218) + cell.GetCells().GetWorksheet().Name + FeatureFlags.GetString(336260) + cell.Name);
        }

        private object EvaluateAnd2(FormulaToken token, Cell cell)
        {
            // One to thirty arguments are accepted. Any other count throws a formula error naming
            // the cell.
            if (((token.GetArguments() == null) || (token.GetArguments().Count == 0)) || (token.GetArguments().Count > 30))
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(336282) + cell.GetCells().GetWorksheet().Name + FeatureFlags.GetString(336324) + cell.Name);
            }
            // flag stays true only while no boolean-like value has been seen. If nothing countable
            // was found, the result is #VALUE! instead of false.
            bool flag = true;
            for (int i = 0; i < token.GetArguments().Count; i++)
            {
                FormulaToken argument = (FormulaToken) token.GetArguments()[i];
                object value = this.EvaluateCell(argument, cell);
                if (value == null)
                {
                    continue;
                }
                if (value is ErrorValue)
                {
                    return value;
                }
                switch (Type.GetTypeCode(value.GetType()))
                {
                    case TypeCode.Double:
                        // Any non-zero number returns true immediately, so later arguments are not
                        // evaluated and their errors are never raised.
                        if (!(Math.Abs((double) value) < double.Epsilon))
                        {
                            return true;
                        }
                        flag = false;
                        continue;

                    case TypeCode.Boolean:
                        if ((bool) value)
                        {
                            return true;
                        }
                        flag = false;
                        continue;

                    // A direct string argument gives #VALUE! at once. Strings inside arrays are
                    // skipped.
                    case TypeCode.String:
                        return ErrorValue.Value;
                }
                // Only arrays are examined further. Other types are ignored without changing flag.
                if (!(value is Array))
                {
                    continue;
                }
                Array array = (Array) value;
                for (int j = 0; j < array.Length; j++)
                {
                    object item = array.GetValue(j);
                    if (item == null)
                    {
                        continue;
                    }
                    // An array can be nested one level deep as rows. Inside rows only booleans
                    // count, while numbers and text are skipped.
                    if (item is Array)
                    {
                        Array row = (Array) item;
                        for (int k = 0; k < row.Length; k++)
                        {
                            object element = row.GetValue(k);
                            if ((element != null) && (element is bool))
                            {
                                if ((bool) element)
                                {
                                    return true;
                                }
                                flag = false;
                            }
                        }
                        continue;
                    }
                    if (item is bool)
                    {
                        if ((bool) item)
                        {
                            return true;
                        }
                        flag = false;
                    }
                }
            }
            if (!flag)
            {
                return false;
            }
            return ErrorValue.Value;
        }

        private object EvaluateMax(FormulaToken token, Cell cell)
        {
            if (((token.GetArguments() == null) || (token.GetArguments().Count == 0)) || (token.GetArguments().Count > 30))
            {
                throw new CellsException(ExceptionType.Formula, FeatureFlags.GetString(336330) + cell.GetCells().GetWorksheet().Name + FeatureFlags.GetString(336372) + cell.Name);
            }
            double num = 0.0;
            // flag marks that no value has been taken yet. The first value found replaces num even
            // when it is negative, so MAX of -5 and -2 gives -2 rather than 0.
            bool flag = true;
            for (int i = 0; i < token.GetArguments().Count; i++)
            {
                FormulaToken argument = (FormulaToken) token.GetArguments()[i];
                object value = this.EvaluateCell(argument, cell);
                if (value == null)
                {
                    continue;
                }
                if (value is ErrorValue)
                {
                    return value;
                }
                // Each element of an array argument must itself be a row array or null. Only
                // doubles inside the rows are considered, while booleans, text and dates are
                // ignored.
                if (value is Array)
                {
                    Array array = (Array) value;
                    for (int j = 0; j < array.Length; j++)
                    {
                        Array array2 = (Array) array.GetValue(j);
                        if (array2 == null)
                        {
                            continue;
                        }
                        for (int k = 0; k < array2.Length; k++)
                        {
                            object val = array2.GetValue(k);
                            if ((val != null) && (val is double))
                            {
                                double item = (double) val;
                                if (flag)
                                {
                                    num = item;
                                    flag = false;
                                }
                                else if (item > num)
                                {
                                    num = item;
                                }
                            }
                        }
                    }
                    continue;
                }
                switch (Type.GetTypeCode(value.GetType()))
                {
                    case TypeCode.Double:
                    {
                        double number = (double) value;
                        if (flag)
                        {
                            num = number;
                            flag = false;
                        }
                        else if (number > num)
                        {
                            num = number;
                        }
                        continue;
                    }
                    case TypeCode.DateTime:
                    {
                        // A date is compared by its serial number under the workbook's 1900 or
                        // 1904 date system.
                        double date = (double) CellsHelper.GetDoubleFromDateTime((DateTime) value, this.Workbook.Settings.Date1904);
                        if (flag)
                        {
                            num = date;
                            flag = false;
                        }
                        else if (date > num)
                        {
                            num = date;
                        }
                        continue;
                    }
                    case TypeCode.String:
                        // A string gives #VALUE! only when the argument's code begins with 23.
                        // Otherwise the text is skipped without affecting the result.
                        if ((((FormulaToken) token.GetArguments()[i]).GetCode() != null) && (((FormulaToken) token.GetArguments()[i]).GetCode()[0] == 23))
                        {
                            return ErrorValue.Value;
                        }
                        continue;

                    case TypeCode.Boolean:
                        break;

                    default:
                        continue;
                }
                // A boolean counts only when the argument's code starts with one of the listed
                // values. For any other code the boolean is ignored.
                byte[] code = ((FormulaToken) token.GetArguments()[i]).GetCode();
                if (code == null)
                {
                    continue;
                }
                switch (code[0])
                {
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 29:
                    case 33:
                    case 34:
                        // True counts as 1 and false as 0. For example, MAX(-3, TRUE) gives 1, and
                        // MAX(-3, FALSE) gives 0.
                        if ((bool) value)
                        {
                            if ((num < 1.0) || flag)
                            {
                                num = 1.0;
                            }
                        }
                        else if (num < 0.0)
                        {
                            num = 0.0;
                        }
                        if (flag)
                        {
                            flag = false;
                        }
                        break;
                }
            }
            // When no value counted, the result is 0 rather than an error.
            if (!flag)
            {
                return num;
            }
            return 0.0;
        }
    }
}
