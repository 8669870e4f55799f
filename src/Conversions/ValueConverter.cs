using System;
using System.Collections;
using System.Globalization;
using System.Text;
using Aspose.Cells;
using ErrorValues2;
using FormulaTokenClasses;

namespace Conversions
{
    /// <summary>
    /// Converts the values that formulas produce (numbers, text, booleans, dates, error values,
    /// arrays of rows) into the forms that functions take, and splits reference text.
    /// </summary>
    internal static class ValueConverter
    {
        #region scalars

        /// <summary>
        /// The number a formula value stands for, or the error value that stops the function:
        /// a blank is 0, a boolean 1 or 0, a date its serial number, numeric text its number and
        /// other text #VALUE!. An array stands for its first item.
        /// </summary>
        internal static object ToNumber(object value, bool date1904)
        {
            value = FirstItem(value);
            if (value == null)
            {
                return 0.0;
            }
            if (value is double)
            {
                return value;
            }
            if (value is ErrorValue)
            {
                return value;
            }
            if (value is bool)
            {
                return (bool)value ? 1.0 : 0.0;
            }
            if (value is DateTime)
            {
                return CellsHelper.GetDoubleFromDateTime((DateTime)value, date1904);
            }
            string text = value as string;
            if (text != null)
            {
                double number;
                if (TryParseNumber(text, out number))
                {
                    return number;
                }
                return ErrorValue.Value;
            }
            if (value is int || value is long || value is float || value is decimal || value is short || value is byte)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            return ErrorValue.Value;
        }

        internal static object UakMmRXli(object value, bool date1904)
        {
            return ToNumber(value, date1904);
        }

        internal static object THYQ5jx2G(object value, bool date1904)
        {
            return ToNumber(value, date1904);
        }

        internal static object ConvertToNumber(object value, bool date1904)
        {
            return ToNumber(value, date1904);
        }

        internal static object ConvertToNumber(Workbook workbook, object value, bool fromReference)
        {
            return BQYpk0n6i(workbook, value, fromReference);
        }

        internal static object ToNumeric(object value, bool date1904)
        {
            return ToNumber(value, date1904);
        }

        internal static object ToNumericValue(object value, bool date1904)
        {
            return ToNumber(value, date1904);
        }

        /// <summary>
        /// The date a formula value stands for: its number read as a serial date of the 1900 or
        /// 1904 date system, so one serial number gives different dates under the two; an error
        /// value passes through.
        /// </summary>
        internal static object jJCyEr2BQ(object value, bool date1904)
        {
            object number = ToNumber(value, date1904);
            if (number is double)
            {
                return CellsHelper.GetDateTimeFromDouble((double)number, date1904);
            }
            return number;
        }

        internal static object ToDateValue(object value, bool date1904)
        {
            return jJCyEr2BQ(value, date1904);
        }

        /// <summary>
        /// The number of a function argument. When the value comes from a cell reference
        /// (fromReference), text and booleans count as 0 as they are skipped; typed directly they
        /// are converted, and text that is not a number gives #VALUE!.
        /// </summary>
        internal static object BQYpk0n6i(Workbook workbook, object value, bool fromReference)
        {
            value = FirstItem(value);
            if (fromReference && (value is string || value is bool))
            {
                return 0.0;
            }
            return ToNumber(value, workbook.Settings.Date1904);
        }

        internal static object ToDouble(Workbook workbook, object value, bool fromReference)
        {
            return BQYpk0n6i(workbook, value, fromReference);
        }

        /// <summary>
        /// A whole number argument; with oneBased set it is a 1-based position and is returned
        /// 0-based. A value that is not a number gives -1, which callers turn into #VALUE!.
        /// </summary>
        internal static int ZxcjsPgt3(Workbook workbook, object value, bool oneBased)
        {
            object number = ToNumber(value, workbook.Settings.Date1904);
            if (!(number is double))
            {
                return -1;
            }
            double d = (double)number;
            if (d < int.MinValue || d > int.MaxValue)
            {
                return -1;
            }
            int result = (int)d;
            if (oneBased)
            {
                result--;
            }
            return result;
        }

        internal static int ToInteger(Workbook workbook, object value, bool oneBased)
        {
            return ZxcjsPgt3(workbook, value, oneBased);
        }

        /// <summary>
        /// The boolean a formula value stands for: a number is true unless 0, TRUE and FALSE
        /// text in any case convert, a blank is false; other text gives #VALUE!.
        /// </summary>
        internal static object Enggn44u5(object value, bool date1904)
        {
            value = FirstItem(value);
            if (value == null)
            {
                return false;
            }
            if (value is bool || value is ErrorValue)
            {
                return value;
            }
            if (value is double)
            {
                return (double)value != 0.0;
            }
            if (value is DateTime)
            {
                return CellsHelper.GetDoubleFromDateTime((DateTime)value, date1904) != 0.0;
            }
            string text = value as string;
            if (text != null)
            {
                string upper = text.Trim().ToUpperInvariant();
                if (upper == "TRUE")
                {
                    return true;
                }
                if (upper == "FALSE")
                {
                    return false;
                }
                double number;
                if (TryParseNumber(text, out number))
                {
                    return number != 0.0;
                }
                return ErrorValue.Value;
            }
            return ErrorValue.Value;
        }

        /// <summary>
        /// The text a formula value stands for: a blank is empty, booleans are TRUE and FALSE,
        /// numbers are written as general-format text; error values pass through.
        /// </summary>
        internal static object ToText(object value)
        {
            value = FirstItem(value);
            if (value == null)
            {
                return "";
            }
            if (value is string || value is ErrorValue)
            {
                return value;
            }
            if (value is bool)
            {
                return (bool)value ? "TRUE" : "FALSE";
            }
            if (value is double)
            {
                return ((double)value).ToString("G15", CultureInfo.CurrentCulture);
            }
            if (value is DateTime)
            {
                return CellsHelper.GetDoubleFromDateTime((DateTime)value, false).ToString("G15", CultureInfo.CurrentCulture);
            }
            return value.ToString();
        }

        internal static object Go7rBNSEH(object value)
        {
            return ToText(value);
        }

        internal static object d1n5m9ip3(object value)
        {
            return ToText(value);
        }

        /// <summary>
        /// A numeric result, or #NUM! when it is not a finite number.
        /// </summary>
        internal static object aqERall6L(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return ErrorValue.Num;
            }
            return value;
        }

        internal static object ToResultArray(double value)
        {
            return aqERall6L(value);
        }

        #endregion

        #region arrays

        /// <summary>
        /// Appends every number of the value to list: numbers and dates of arrays and scalars;
        /// booleans and numeric text only where typed directly. The first error value found is
        /// returned; otherwise null.
        /// </summary>
        internal static object WwPhGm61T(ArrayList list, object value, Cell cell, bool date1904)
        {
            return gDZcE7ada(list, value, cell, true, true, true, false, date1904, false);
        }

        internal static object CollectNumbers(ArrayList list, object value, Cell cell, bool date1904)
        {
            return WwPhGm61T(list, value, cell, date1904);
        }

        /// <summary>
        /// Appends the numbers of an argument to list for the statistics functions. In an array,
        /// text is skipped when skipText is set and counts as 0 otherwise; booleans are skipped
        /// when skipBooleans is set and count as 1 or 0 otherwise. A scalar boolean counts as 1
        /// or 0; scalar text is converted when convertText is set (#VALUE! when it is not a
        /// number) and skipped otherwise. The first error value found is returned; otherwise
        /// null. The values come evaluated, so the calling cell is not read.
        /// </summary>
        internal static object gDZcE7ada(ArrayList list, object value, Cell cell, bool skipText, bool skipBooleans, bool convertText, bool skipNumbers, bool date1904, bool keepBlanks)
        {
            if (value == null)
            {
                return null;
            }
            if (value is ErrorValue)
            {
                return value;
            }
            Array rows = value as Array;
            if (rows != null)
            {
                foreach (object row in rows)
                {
                    Array items = row as Array;
                    if (items == null)
                    {
                        object error = AddArrayItem(list, row, skipText, skipBooleans, skipNumbers, date1904, keepBlanks);
                        if (error != null)
                        {
                            return error;
                        }
                        continue;
                    }
                    foreach (object item in items)
                    {
                        object error = AddArrayItem(list, item, skipText, skipBooleans, skipNumbers, date1904, keepBlanks);
                        if (error != null)
                        {
                            return error;
                        }
                    }
                }
                return null;
            }
            if (value is string)
            {
                if (!convertText)
                {
                    return null;
                }
                double number;
                if (!TryParseNumber((string)value, out number))
                {
                    return ErrorValue.Value;
                }
                list.Add(number);
                return null;
            }
            if (value is ReferenceModels.RangeReference)
            {
                return ErrorValue.Value;
            }
            object converted = ToNumber(value, date1904);
            if (converted is ErrorValue)
            {
                return converted;
            }
            if (!skipNumbers || value is bool)
            {
                list.Add(converted);
            }
            return null;
        }

        private static object AddArrayItem(ArrayList list, object item, bool skipText, bool skipBooleans, bool skipNumbers, bool date1904, bool keepBlanks)
        {
            if (item == null)
            {
                if (keepBlanks)
                {
                    list.Add(0.0);
                }
                return null;
            }
            if (item is ErrorValue)
            {
                return item;
            }
            if (item is double)
            {
                if (!skipNumbers)
                {
                    list.Add(item);
                }
                return null;
            }
            if (item is DateTime)
            {
                if (!skipNumbers)
                {
                    list.Add(CellsHelper.GetDoubleFromDateTime((DateTime)item, date1904));
                }
                return null;
            }
            if (item is bool)
            {
                if (!skipBooleans)
                {
                    list.Add((bool)item ? 1.0 : 0.0);
                }
                return null;
            }
            if (item is string)
            {
                if (!skipText)
                {
                    list.Add(0.0);
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// The numbers of a value as a double[]: the numbers and dates of an array (text,
        /// booleans and blanks left out), or a scalar converted as ToNumber does; a blank scalar
        /// counts as 0 when countBlank is set and is left out otherwise. The first error value
        /// found is returned instead.
        /// </summary>
        internal static object HlQx7oHXf(object value, Cell cell, bool date1904, bool countBlank)
        {
            ArrayList list = new ArrayList();
            if (value is Array)
            {
                object error = gDZcE7ada(list, value, cell, true, true, true, false, date1904, false);
                if (error != null)
                {
                    return error;
                }
            }
            else if (value != null || countBlank)
            {
                object number = ToNumber(value, date1904);
                if (number is ErrorValue)
                {
                    return number;
                }
                list.Add(number);
            }
            return (double[])list.ToArray(typeof(double));
        }

        internal static object ToDoubleArray(object value, Cell cell, bool date1904, bool countBlank)
        {
            return HlQx7oHXf(value, cell, date1904, countBlank);
        }

        internal static object ToNumberArray(object value, Cell cell, bool date1904, bool countBlank)
        {
            return HlQx7oHXf(value, cell, date1904, countBlank);
        }

        /// <summary>
        /// Pairs the items of two arrays of the same size for the regression functions: the
        /// result is an object[] of two double[], holding the items where both are numbers.
        /// Arrays of different sizes give #N/A; an error value in either gives that error.
        /// </summary>
        internal static object dyy(object first, object second, WorkbookSettings settings)
        {
            ArrayList left = Flatten(first);
            ArrayList right = Flatten(second);
            if (left.Count != right.Count)
            {
                return ErrorValue.NA;
            }
            ArrayList xs = new ArrayList();
            ArrayList ys = new ArrayList();
            for (int i = 0; i < left.Count; i++)
            {
                object a = left[i];
                object b = right[i];
                if (a is ErrorValue)
                {
                    return a;
                }
                if (b is ErrorValue)
                {
                    return b;
                }
                if (!IsNumber(a) || !IsNumber(b))
                {
                    continue;
                }
                xs.Add(ToNumber(a, settings.Date1904));
                ys.Add(ToNumber(b, settings.Date1904));
            }
            return new object[] { (double[])xs.ToArray(typeof(double)), (double[])ys.ToArray(typeof(double)) };
        }

        /// <summary>
        /// Appends the items of a value to list: every item of an array row by row, or the
        /// value itself.
        /// </summary>
        internal static void N6ZstFp8Y(ArrayList list, object value)
        {
            list.AddRange(Flatten(value));
        }

        /// <summary>
        /// Appends the text of each item of a value to list; blanks are left out.
        /// </summary>
        internal static void BPaiaB1fS(ArrayList list, object value)
        {
            foreach (object item in Flatten(value))
            {
                if (item != null)
                {
                    list.Add((string)ToText(item));
                }
            }
        }

        /// <summary>
        /// The value as a matrix of numbers, one array per row; items that are not numbers are
        /// 0, and a missing row is all zeros as wide as the first row.
        /// </summary>
        internal static double[][] VMEKY5qJI(object value, bool date1904)
        {
            object[][] rows = ToRows(value);
            if (rows == null)
            {
                return null;
            }
            int width = 0;
            foreach (object[] row in rows)
            {
                if (row != null && row.Length > width)
                {
                    width = row.Length;
                }
            }
            double[][] result = new double[rows.Length][];
            for (int i = 0; i < rows.Length; i++)
            {
                result[i] = new double[width];
                if (rows[i] == null)
                {
                    continue;
                }
                for (int j = 0; j < rows[i].Length; j++)
                {
                    object number = IsNumber(rows[i][j]) ? ToNumber(rows[i][j], date1904) : null;
                    if (number is double)
                    {
                        result[i][j] = (double)number;
                    }
                }
            }
            return result;
        }

        internal static double[][] ToDoubleMatrix(object value, bool date1904)
        {
            return VMEKY5qJI(value, date1904);
        }

        internal static double[][] ToNumberMatrix(object value, bool date1904)
        {
            return VMEKY5qJI(value, date1904);
        }

        /// <summary>
        /// The value as a matrix of numbers for the matrix functions; a blank or an item that is
        /// not a number gives #VALUE!, an error item gives that error, and null stays null.
        /// </summary>
        internal static object ConvertMatrix(object value, bool date1904)
        {
            if (value == null)
            {
                return null;
            }
            if (value is ErrorValue)
            {
                return value;
            }
            object[][] rows = ToRows(value);
            double[][] result = new double[rows.Length][];
            for (int i = 0; i < rows.Length; i++)
            {
                if (rows[i] == null)
                {
                    return ErrorValue.Value;
                }
                result[i] = new double[rows[i].Length];
                for (int j = 0; j < rows[i].Length; j++)
                {
                    object item = rows[i][j];
                    if (item is ErrorValue)
                    {
                        return item;
                    }
                    if (!IsNumber(item))
                    {
                        return ErrorValue.Value;
                    }
                    result[i][j] = (double)ToNumber(item, date1904);
                }
            }
            return result;
        }

        internal static object ToNumericMatrix(object value, bool date1904)
        {
            return ConvertMatrix(value, date1904);
        }

        /// <summary>
        /// A matrix result as an array of rows, or #NUM! when there is none (a singular matrix).
        /// </summary>
        internal static object ToObjectMatrix(double[][] matrix)
        {
            if (matrix == null)
            {
                return ErrorValue.Num;
            }
            object[][] result = new object[matrix.Length][];
            for (int i = 0; i < matrix.Length; i++)
            {
                result[i] = new object[matrix[i].Length];
                for (int j = 0; j < matrix[i].Length; j++)
                {
                    result[i][j] = aqERall6L(matrix[i][j]);
                }
            }
            return result;
        }

        private static object FirstItem(object value)
        {
            while (value is Array)
            {
                Array array = (Array)value;
                if (array.Length == 0)
                {
                    return null;
                }
                value = array.GetValue(0);
            }
            return value;
        }

        private static object[][] ToRows(object value)
        {
            if (value is object[][])
            {
                return (object[][])value;
            }
            Array array = value as Array;
            if (array != null)
            {
                object[][] rows = new object[array.Length][];
                for (int i = 0; i < array.Length; i++)
                {
                    object row = array.GetValue(i);
                    Array items = row as Array;
                    if (items == null)
                    {
                        rows[i] = new object[] { row };
                        continue;
                    }
                    rows[i] = new object[items.Length];
                    items.CopyTo(rows[i], 0);
                }
                return rows;
            }
            if (value == null)
            {
                return null;
            }
            return new object[][] { new object[] { value } };
        }

        private static ArrayList Flatten(object value)
        {
            ArrayList list = new ArrayList();
            Array rows = value as Array;
            if (rows == null)
            {
                list.Add(value);
                return list;
            }
            foreach (object row in rows)
            {
                Array items = row as Array;
                if (items == null)
                {
                    list.Add(row);
                    continue;
                }
                foreach (object item in items)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        private static bool IsNumber(object value)
        {
            return value is double || value is DateTime;
        }

        private static bool TryParseNumber(string text, out double number)
        {
            text = text.Trim();
            if (text.Length == 0)
            {
                number = 0;
                return false;
            }
            if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
            {
                return true;
            }
            if (text.EndsWith("%") && double.TryParse(text.Substring(0, text.Length - 1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
            {
                number /= 100.0;
                return true;
            }
            return false;
        }

        #endregion

        #region tokens and references

        /// <summary>
        /// True for the tokens that refer to cells: names, references and areas, with their
        /// offset, 3-D, deleted and memory forms, in all three token classes.
        /// </summary>
        internal static bool IsReferenceToken(byte token)
        {
            if (token < 0x20)
            {
                return false;
            }
            int kind = (token & 0x1F) | 0x20;
            switch (kind)
            {
                case 0x23:
                case 0x24:
                case 0x25:
                case 0x26:
                case 0x27:
                case 0x29:
                case 0x2A:
                case 0x2B:
                case 0x2C:
                case 0x2D:
                case 0x39:
                case 0x3A:
                case 0x3B:
                case 0x3C:
                case 0x3D:
                    return true;
            }
            return false;
        }

        internal static bool sxpwlJH4q(byte token)
        {
            return IsReferenceToken(token);
        }

        /// <summary>
        /// True when a reference in a function argument collapses to the cell on the formula's
        /// own row: the function takes a single value there, so the parent is no function that
        /// takes ranges and the formula is no array formula.
        /// </summary>
        internal static bool IsImplicitIntersection(FormulaTokens3.FormulaNode node)
        {
            return References.CircularityChecker.RequiresSingleValue(node, true);
        }

        /// <summary>
        /// The argument classes of a built-in function, by its index: the same in every parse
        /// context (the caller applies the context).
        /// </summary>
        internal static TokenClass[] dyz(ushort functionIndex, FormulaParseContexts.ParseContext context)
        {
            ResultClasses.BuiltInFunctionInfo info = ResultClasses.BuiltInFunctionInfo.I9w8lyaWr(functionIndex);
            if (info == null)
            {
                return ResultClasses.BuiltInFunctionInfo.DefaultClasses;
            }
            return info.ewv;
        }

        /// <summary>
        /// The class of a built-in function's result, by its index.
        /// </summary>
        internal static TokenClass ff5qSW6v3(ushort functionIndex, FormulaParseContexts.ParseContext context)
        {
            ResultClasses.BuiltInFunctionInfo info = ResultClasses.BuiltInFunctionInfo.I9w8lyaWr(functionIndex);
            if (info == null)
            {
                return TokenClass.Value;
            }
            return info.P6Dj1TbrM;
        }

        /// <summary>
        /// The position of the last ch in text that stands outside quotes, or -1.
        /// </summary>
        internal static int xKsuHnYSH(string text, char ch)
        {
            bool quoted = false;
            int position = -1;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\'')
                {
                    quoted = !quoted;
                }
                else if (c == ch && !quoted)
                {
                    position = i;
                }
            }
            return position;
        }

        /// <summary>
        /// Splits a union such as "A1:B2,Sheet2!C3" at the commas that stand outside quotes and
        /// brackets; null for null text.
        /// </summary>
        internal static string[] Nbo9ntjrn(string text)
        {
            if (text == null)
            {
                return null;
            }
            ArrayList parts = new ArrayList();
            StringBuilder part = new StringBuilder();
            bool quoted = false;
            int depth = 0;
            foreach (char c in text)
            {
                if (c == '\'')
                {
                    quoted = !quoted;
                }
                else if (!quoted)
                {
                    if (c == '(' || c == '[')
                    {
                        depth++;
                    }
                    else if ((c == ')' || c == ']') && depth > 0)
                    {
                        depth--;
                    }
                    else if (c == ',' && depth == 0)
                    {
                        parts.Add(part.ToString());
                        part.Length = 0;
                        continue;
                    }
                }
                part.Append(c);
            }
            parts.Add(part.ToString());
            return (string[])parts.ToArray(typeof(string));
        }

        internal static string[] SplitReferences(string text)
        {
            return Nbo9ntjrn(text);
        }

        /// <summary>
        /// Parses a cell address such as "B3" or "$B$3" into its 0-based row and column.
        /// </summary>
        internal static bool dza(string text, out int row, out int column)
        {
            row = -1;
            column = -1;
            if (text == null)
            {
                return false;
            }
            text = text.Trim().Replace("$", "");
            int i = 0;
            int col = 0;
            while (i < text.Length && char.IsLetter(text[i]))
            {
                col = col * 26 + (char.ToUpperInvariant(text[i]) - 'A' + 1);
                i++;
            }
            if (i == 0 || i == text.Length || col > 16384)
            {
                return false;
            }
            int r;
            if (!int.TryParse(text.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out r) || r < 1 || r > 1048576)
            {
                return false;
            }
            row = r - 1;
            column = col - 1;
            return true;
        }

        /// <summary>
        /// Resolves the sheet part of a reference ("Sheet1" or "Sheet1:Sheet3", quoted or not)
        /// in the workbook: the extern-sheet index (added when missing), the workbook's own link
        /// index and the first sheet's index. A sheet that is not found gives -1 for the first
        /// and the last.
        /// </summary>
        internal static int[] xCN87pQJT(WorksheetCollection worksheets, string sheetName)
        {
            int linkIndex = worksheets.GetSelfLinkIndex();
            string first = sheetName;
            string last = sheetName;
            int separator = xKsuHnYSH(sheetName, ':');
            if (separator > 0)
            {
                first = sheetName.Substring(0, separator);
                last = sheetName.Substring(separator + 1);
            }
            int firstIndex = FindSheet(worksheets, first);
            int lastIndex = separator > 0 ? FindSheet(worksheets, last) : firstIndex;
            if (firstIndex == -1 || lastIndex == -1 || lastIndex < firstIndex)
            {
                return new int[] { -1, linkIndex, -1 };
            }
            int externIndex = worksheets.GetExternSheets().FindOrAddRangeEntry(linkIndex, firstIndex, lastIndex);
            if (externIndex == -1)
            {
                externIndex = worksheets.GetExternSheets().AddEntry((ushort)linkIndex, (ushort)firstIndex, (ushort)lastIndex);
            }
            return new int[] { externIndex, linkIndex, firstIndex };
        }

        internal static int[] ParseSheetReference(WorksheetCollection worksheets, string sheetName)
        {
            return xCN87pQJT(worksheets, sheetName);
        }

        private static int FindSheet(WorksheetCollection worksheets, string name)
        {
            name = name.Trim();
            if (name.Length > 1 && name[0] == '\'' && name[name.Length - 1] == '\'')
            {
                name = name.Substring(1, name.Length - 2).Replace("''", "'");
            }
            for (int i = 0; i < worksheets.Count; i++)
            {
                if (string.Equals(worksheets[i].Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// True when a sheet or field name must be quoted in formula text.
        /// </summary>
        internal static bool GclPD7U9W(string name)
        {
            return NumericTextParsing.NumericText.NeedsQuoting(name);
        }

        #endregion
    }
}
