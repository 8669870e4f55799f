using System;
using System.Globalization;
using System.Text.RegularExpressions;
using ErrorValue = ErrorValues2.ErrorValue;

namespace FunctionCriteria
{
    /// <summary>
    /// Parses the criteria of conditional functions and tests values against them.
    /// </summary>
    /// <remarks>
    /// A comparison is named by its operator text: "&lt;", "&lt;=", "=", "&gt;=", "&gt;", "&lt;&gt;", or
    /// "Diff" (equal within 0.001, the convergence test of iterative calculation). An operator
    /// text that is none of these gives null. Values order as numbers, then text (compared
    /// without case), then booleans; dates compare as their serial numbers.
    /// </remarks>
    internal static class CriteriaHelper
    {
        #region comparison

        /// <summary>
        /// Compares two values with an operator; an error value on either side is returned.
        /// </summary>
        internal static object cvT4rc2Qw(object left, object right, string op, bool date1904)
        {
            if (left is ErrorValue)
            {
                return left;
            }
            if (right is ErrorValue)
            {
                return right;
            }
            left = Normalize(left, date1904);
            right = Normalize(right, date1904);
            if (op == "Diff")
            {
                if (left is double && right is double)
                {
                    return Math.Abs((double)left - (double)right) < 0.001;
                }
                return Order(left, right) == 0;
            }
            int order = Order(left, right);
            switch (op)
            {
                case "<":
                    return order < 0;
                case "<=":
                    return order <= 0;
                case "=":
                    return order == 0;
                case ">=":
                    return order >= 0;
                case ">":
                    return order > 0;
                case "<>":
                    return order != 0;
            }
            return null;
        }

        internal static object Compare(object left, object right, string op, bool date1904)
        {
            return cvT4rc2Qw(left, right, op, date1904);
        }

        /// <summary>
        /// Compares two values for equality with an operator; with caseSensitive set, text must
        /// match case as well.
        /// </summary>
        internal static object Q8ZOd7o4x(object left, object right, string op, bool date1904, bool caseSensitive)
        {
            if (caseSensitive && left is string && right is string && (op == "=" || op == "<>"))
            {
                bool equal = string.Equals((string)left, (string)right, StringComparison.Ordinal);
                return op == "=" ? equal : !equal;
            }
            return cvT4rc2Qw(left, right, op, date1904);
        }

        internal static object CompareEqual(object left, object right, string op, bool date1904, bool caseSensitive)
        {
            return Q8ZOd7o4x(left, right, op, date1904, caseSensitive);
        }

        /// <summary>
        /// The order of value against key as -1, 0 or 1 (a double), for the approximate lookups;
        /// an error value on either side is returned.
        /// </summary>
        internal static object LbnLWgJOo(object value, object key, bool date1904, bool ignoreCase)
        {
            if (value is ErrorValue)
            {
                return value;
            }
            if (key is ErrorValue)
            {
                return key;
            }
            value = Normalize(value, date1904);
            key = Normalize(key, date1904);
            if (!ignoreCase && value is string && key is string)
            {
                return (double)Math.Sign(string.CompareOrdinal((string)value, (string)key));
            }
            return (double)Order(value, key);
        }

        private static object Normalize(object value, bool date1904)
        {
            while (value is Array)
            {
                Array array = (Array)value;
                value = array.Length == 0 ? null : array.GetValue(0);
            }
            if (value is DateTime)
            {
                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)value, date1904);
            }
            if (value is int || value is long || value is float || value is decimal)
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            return value;
        }

        private static int Rank(object value)
        {
            if (value == null || value is double)
            {
                return 0;
            }
            if (value is string)
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// The order of two values: numbers before text before booleans; a blank counts as 0
        /// against a number, as empty text against text and as false against a boolean.
        /// </summary>
        private static int Order(object left, object right)
        {
            if (left == null)
            {
                left = right is string ? (object)"" : right is bool ? (object)false : (object)0.0;
            }
            if (right == null)
            {
                right = left is string ? (object)"" : left is bool ? (object)false : (object)0.0;
            }
            int rankLeft = Rank(left);
            int rankRight = Rank(right);
            if (rankLeft != rankRight)
            {
                return rankLeft < rankRight ? -1 : 1;
            }
            if (left is double)
            {
                return ((double)left).CompareTo((double)right);
            }
            if (left is string)
            {
                return Math.Sign(string.Compare((string)left, (string)right, StringComparison.CurrentCultureIgnoreCase));
            }
            if (left is bool)
            {
                return ((bool)left).CompareTo((bool)right);
            }
            return string.Compare(left.ToString(), right.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        #endregion

        #region criteria

        /// <summary>
        /// Splits criterion text such as "&gt;=5" or "&lt;&gt;x" into its operator ("=" when there
        /// is none) and its value: a number, a boolean, or the text.
        /// </summary>
        internal static object[] yOhfrQelX(string criterion)
        {
            string op = "=";
            string text = criterion ?? "";
            foreach (string candidate in new string[] { "<=", ">=", "<>", "<", ">", "=" })
            {
                if (text.StartsWith(candidate, StringComparison.Ordinal))
                {
                    op = candidate;
                    text = text.Substring(candidate.Length);
                    break;
                }
            }
            return new object[] { op, L7D0wWct2(text) };
        }

        internal static object[] ParseCriterion(string criterion)
        {
            return yOhfrQelX(criterion);
        }

        /// <summary>
        /// The value that criterion text stands for: a number, TRUE or FALSE, an error value, or
        /// the text itself.
        /// </summary>
        internal static object L7D0wWct2(string text)
        {
            if (text == null)
            {
                return null;
            }
            double number;
            if (text.Trim().Length > 0 && double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
            {
                return number;
            }
            string upper = text.ToUpperInvariant();
            if (upper == "TRUE")
            {
                return true;
            }
            if (upper == "FALSE")
            {
                return false;
            }
            bool isError;
            ErrorValue error = ErrorValues.AlignmentConverter.nJoW9lfLY(text, out isError);
            if (isError)
            {
                return error;
            }
            return text;
        }

        internal static object ParseValue(string text)
        {
            return L7D0wWct2(text);
        }

        /// <summary>
        /// True when a cell value meets a criterion (operator and value), as the conditional and
        /// database functions count it: text criteria compare without case and "=" and "&lt;&gt;"
        /// take the wildcards * and ? (~ escapes them); an empty "=" criterion matches blanks;
        /// a number or boolean criterion matches only values of its type.
        /// </summary>
        internal static object VMHCoFqpi(object value, object criterion, string op, bool date1904)
        {
            value = Normalize(value, date1904);
            criterion = Normalize(criterion, date1904);
            if (criterion is ErrorValue || value is ErrorValue)
            {
                if (op == "=")
                {
                    return value is ErrorValue && criterion is ErrorValue && (ErrorValue)value == (ErrorValue)criterion;
                }
                if (op == "<>")
                {
                    return !(value is ErrorValue && criterion is ErrorValue && (ErrorValue)value == (ErrorValue)criterion);
                }
                return false;
            }
            string text = criterion as string;
            if (text != null)
            {
                if (op == "=" || op == "<>")
                {
                    bool match;
                    if (text.Length == 0)
                    {
                        match = value == null || (value is string && ((string)value).Length == 0);
                    }
                    else
                    {
                        match = value != null && Wildcard(text).IsMatch(ValueText(value));
                    }
                    return op == "=" ? match : !match;
                }
                if (!(value is string))
                {
                    return false;
                }
                object result = cvT4rc2Qw(value, text, op, date1904);
                return result ?? false;
            }
            if (criterion == null)
            {
                bool blank = value == null;
                return op == "<>" ? !blank : (op == "=" ? blank : false);
            }
            if (op == "<>")
            {
                return value == null || value.GetType() != criterion.GetType() || Order(value, criterion) != 0;
            }
            if (value == null || value.GetType() != criterion.GetType())
            {
                return false;
            }
            object compared = cvT4rc2Qw(value, criterion, op, date1904);
            return compared ?? false;
        }

        internal static object Matches(object value, object criterion, string op, bool date1904)
        {
            return VMHCoFqpi(value, criterion, op, date1904);
        }

        private static string ValueText(object value)
        {
            if (value is double)
            {
                return ((double)value).ToString("G15", CultureInfo.CurrentCulture);
            }
            if (value is bool)
            {
                return (bool)value ? "TRUE" : "FALSE";
            }
            return value.ToString();
        }

        private static Regex Wildcard(string pattern)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '~' && i + 1 < pattern.Length && (pattern[i + 1] == '*' || pattern[i + 1] == '?' || pattern[i + 1] == '~'))
                {
                    builder.Append(Regex.Escape(pattern[i + 1].ToString()));
                    i++;
                }
                else if (c == '*')
                {
                    builder.Append(".*");
                }
                else if (c == '?')
                {
                    builder.Append('.');
                }
                else
                {
                    builder.Append(Regex.Escape(c.ToString()));
                }
            }
            builder.Append('$');
            return new Regex(builder.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// The operator and value of criterion text, as yOhfrQelX splits it (the first
        /// evaluator's multi-criteria average reads its criteria through this name).
        /// </summary>
        internal static object[] SplitRange(string text)
        {
            return yOhfrQelX(text);
        }

        #endregion
    }
}
