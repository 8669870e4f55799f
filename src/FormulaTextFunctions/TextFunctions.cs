using System;
using System.Text;
using Aspose.Cells;
using ErrorValue = ErrorValues2.ErrorValue;

namespace FormulaTextFunctions
{
    /// <summary>
    /// The text functions of formulas.
    /// </summary>
    /// <remarks>
    /// The byte forms count a character of the single-byte range (below 0x80) as one byte and
    /// any other as two, as double-byte character sets store them; positions are 1-based. The
    /// first evaluator calls the byte forms and the engineering functions under obfuscated names
    /// in the branches where the second calls the readable ones (or EngineeringLibrary's); those
    /// forward.
    /// </remarks>
    internal static class TextFunctions
    {
        #region byte forms

        /// <summary>
        /// The length of text in bytes.
        /// </summary>
        internal static int ByteLength(string text)
        {
            int length = 0;
            foreach (char c in text)
            {
                length += ByteCount(c);
            }
            return length;
        }

        internal static int VHtuSwddH(string text)
        {
            return ByteLength(text);
        }

        /// <summary>
        /// The characters that fit in the first byte of text.
        /// </summary>
        internal static object LeftByte(string text)
        {
            return LeftBytes(text, 1);
        }

        internal static object a5GSiQIxO(string text)
        {
            return LeftByte(text);
        }

        /// <summary>
        /// The characters that fit in the first count bytes of text; a character cut in half by
        /// the end is left out. #VALUE! for a negative count.
        /// </summary>
        internal static object LeftBytes(string text, int count)
        {
            if (count < 0)
            {
                return ErrorValue.Value;
            }
            int bytes = 0;
            int length = 0;
            while (length < text.Length && bytes + ByteCount(text[length]) <= count)
            {
                bytes += ByteCount(text[length]);
                length++;
            }
            return text.Substring(0, length);
        }

        internal static object I9w8lyaWr(string text, int count)
        {
            return LeftBytes(text, count);
        }

        /// <summary>
        /// The characters that fit in the last byte of text.
        /// </summary>
        internal static object RightByte(string text)
        {
            return RightBytes(text, 1);
        }

        internal static object EYiP5KyOP(string text)
        {
            return RightByte(text);
        }

        /// <summary>
        /// The characters that fit in the last count bytes of text. #VALUE! for a negative count.
        /// </summary>
        internal static object RightBytes(string text, int count)
        {
            if (count < 0)
            {
                return ErrorValue.Value;
            }
            int bytes = 0;
            int start = text.Length;
            while (start > 0 && bytes + ByteCount(text[start - 1]) <= count)
            {
                bytes += ByteCount(text[start - 1]);
                start--;
            }
            return text.Substring(start);
        }

        internal static object g9bKuX5Ne(string text, int count)
        {
            return RightBytes(text, count);
        }

        /// <summary>
        /// The characters of text that lie within count bytes from the 1-based byte start.
        /// #VALUE! for a start below 1 or a negative count.
        /// </summary>
        internal static object MidBytes(string text, int start, int count)
        {
            if (start < 1 || count < 0)
            {
                return ErrorValue.Value;
            }
            StringBuilder result = new StringBuilder();
            int offset = 0;
            foreach (char c in text)
            {
                int size = ByteCount(c);
                if (offset >= start - 1 && offset + size <= start - 1 + count)
                {
                    result.Append(c);
                }
                offset += size;
            }
            return result.ToString();
        }

        internal static object HHJk4T5HY(string text, int start, int count)
        {
            return MidBytes(text, start, count);
        }

        /// <summary>
        /// The 1-based byte position of find in within, case included; #VALUE! when it is not
        /// there.
        /// </summary>
        internal static object FindBytes(string find, string within)
        {
            return FindBytesFrom(find, within, 1);
        }

        internal static object P6Dj1TbrM(string find, string within)
        {
            return FindBytes(find, within);
        }

        /// <summary>
        /// The 1-based byte position of find in within, searching from the byte position start;
        /// #VALUE! when start lies outside within or find is not there.
        /// </summary>
        internal static object FindBytesFrom(string find, string within, int start)
        {
            int index = CharIndexAtByte(within, start);
            if (index < 0)
            {
                return ErrorValue.Value;
            }
            int found = within.IndexOf(find, index, StringComparison.Ordinal);
            if (found < 0)
            {
                return ErrorValue.Value;
            }
            return (double)(ByteLength(within.Substring(0, found)) + 1);
        }

        internal static object soP3LMELq(string find, string within, int start)
        {
            return FindBytesFrom(find, within, start);
        }

        /// <summary>
        /// text with count bytes from the 1-based byte start replaced by newText; #VALUE! for a
        /// start below 1 or a negative count.
        /// </summary>
        internal static object uhlvpC0ok(string text, int start, int count, string newText)
        {
            if (start < 1 || count < 0)
            {
                return ErrorValue.Value;
            }
            StringBuilder before = new StringBuilder();
            StringBuilder after = new StringBuilder();
            int offset = 0;
            foreach (char c in text)
            {
                if (offset < start - 1)
                {
                    before.Append(c);
                }
                else if (offset >= start - 1 + count)
                {
                    after.Append(c);
                }
                offset += ByteCount(c);
            }
            return before.ToString() + newText + after.ToString();
        }

        private static int ByteCount(char c)
        {
            return c < 0x80 ? 1 : 2;
        }

        /// <summary>
        /// The index of the character of text that begins at or after the 1-based byte position,
        /// or -1 when there is none or the position is below 1.
        /// </summary>
        private static int CharIndexAtByte(string text, int position)
        {
            if (position < 1)
            {
                return -1;
            }
            int offset = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (offset >= position - 1)
                {
                    return i;
                }
                offset += ByteCount(text[i]);
            }
            return -1;
        }

        #endregion

        #region joins and searches

        /// <summary>
        /// The texts joined into one, in order.
        /// </summary>
        internal static object JIhYoaMJN(string[] texts)
        {
            return string.Concat(texts);
        }

        /// <summary>
        /// The texts joined into one, in order (the second join of the list functions).
        /// </summary>
        internal static object a5GSiQIxO(string[] texts)
        {
            return string.Concat(texts);
        }

        /// <summary>
        /// The 1-based position of text in within (both upper-cased by the caller, so case does
        /// not count), searching from the position start (1 when null); in bytes when byteMode
        /// is set. #VALUE! when start lies outside within or text is not there.
        /// </summary>
        internal static object JIhYoaMJN(string text, string within, object start, bool byteMode, WorkbookSettings settings)
        {
            int position = 1;
            if (start != null)
            {
                object number = Conversions.ValueConverter.ToNumber(start, settings.Date1904);
                if (number is ErrorValue)
                {
                    return number;
                }
                position = (int)(double)number;
            }
            if (byteMode)
            {
                return FindBytesFrom(text, within, position);
            }
            if (position < 1 || position > within.Length)
            {
                return ErrorValue.Value;
            }
            int found = within.IndexOf(text, position - 1, StringComparison.Ordinal);
            if (found < 0)
            {
                return ErrorValue.Value;
            }
            return (double)(found + 1);
        }

        /// <summary>
        /// The search of JIhYoaMJN for each item of texts, in the shape of texts: an error item
        /// stays, and a blank item is found at 1.
        /// </summary>
        internal static object fx3HAF3jb(object[][] texts, string within, object start, bool byteMode, WorkbookSettings settings)
        {
            object[][] result = new object[texts.Length][];
            for (int i = 0; i < texts.Length; i++)
            {
                if (texts[i] == null)
                {
                    continue;
                }
                result[i] = new object[texts[i].Length];
                for (int j = 0; j < texts[i].Length; j++)
                {
                    object item = texts[i][j];
                    if (item is ErrorValue)
                    {
                        result[i][j] = item;
                        continue;
                    }
                    string text = item == null ? "" : item.ToString().ToUpper();
                    result[i][j] = text.Length == 0 ? (object)1.0 : JIhYoaMJN(text, within, start, byteMode, settings);
                }
            }
            return result;
        }

        #endregion

        #region engineering functions

        internal static object cDmM7j3DJ(double x, int n)
        {
            return EngineeringLibrary.TextFunctions.BesselI(x, n);
        }

        internal static object fprceJdUN(double x, int n)
        {
            return EngineeringLibrary.TextFunctions.BesselJ(x, n);
        }

        internal static object QUk2j4kSU(double x, int n)
        {
            return EngineeringLibrary.TextFunctions.BesselK(x, n);
        }

        internal static object ewn(double x, int n)
        {
            return EngineeringLibrary.TextFunctions.BesselY(x, n);
        }

        internal static object WAZEUKMhl(long number)
        {
            return EngineeringLibrary.TextFunctions.BinToDec(number);
        }

        internal static object rcW5bZuPK(long number)
        {
            return EngineeringLibrary.TextFunctions.BinToHex(number);
        }

        internal static object ewf(long number, int places)
        {
            return EngineeringLibrary.TextFunctions.BinToHex(number, places);
        }

        internal static object vKlVkYcWb(long number)
        {
            return EngineeringLibrary.TextFunctions.BinToOct(number);
        }

        internal static object xBoWrNQKp(long number, int places)
        {
            return EngineeringLibrary.TextFunctions.BinToOct(number, places);
        }

        internal static object o6QFEKcxp(long number)
        {
            return EngineeringLibrary.TextFunctions.DecToBin(number);
        }

        internal static object ewg(long number, int places)
        {
            return EngineeringLibrary.TextFunctions.DecToBin(number, places);
        }

        internal static object ejNxXe95H(long number)
        {
            return EngineeringLibrary.TextFunctions.DecToHex(number);
        }

        internal static object ewh(long number, int places)
        {
            return EngineeringLibrary.TextFunctions.DecToHex(number, places);
        }

        internal static object J4yDYrasx(long number)
        {
            return EngineeringLibrary.TextFunctions.DecToOct(number);
        }

        internal static object tHj9st5tD(long number, int places)
        {
            return EngineeringLibrary.TextFunctions.DecToOct(number, places);
        }

        internal static object ewe(double first)
        {
            return EngineeringLibrary.TextFunctions.Delta(first);
        }

        internal static object Lh5iRBIxQ(double first, double second)
        {
            return EngineeringLibrary.TextFunctions.Delta(first, second);
        }

        internal static object YlJXa3cN2(double upper)
        {
            return EngineeringLibrary.TextFunctions.Erf(upper);
        }

        internal static object Otanm0WEK(double lower, double upper)
        {
            return EngineeringLibrary.TextFunctions.Erf(lower, upper);
        }

        internal static object ewm(double x)
        {
            return EngineeringLibrary.TextFunctions.Erfc(x);
        }

        internal static object koW4CFhpo(double number)
        {
            return EngineeringLibrary.TextFunctions.GeStep(number);
        }

        internal static object XrB1ek0Tu(double number, double step)
        {
            return EngineeringLibrary.TextFunctions.GeStep(number, step);
        }

        internal static object rYdr5N98y(long number)
        {
            return EngineeringLibrary.TextFunctions.OctToBin(number);
        }

        internal static object bVvO4O8Bu(long number, int places)
        {
            return EngineeringLibrary.TextFunctions.OctToBin(number, places);
        }

        internal static object ewk(long number)
        {
            return EngineeringLibrary.TextFunctions.OctToDec(number);
        }

        internal static object ewl(long number)
        {
            return EngineeringLibrary.TextFunctions.OctToHex(number);
        }

        internal static object upEeP0tXd(long number, int places)
        {
            return EngineeringLibrary.TextFunctions.OctToHex(number, places);
        }

        #endregion
        #region functions known by hidden names

        // The evaluators reach the members below only through tables keyed by hidden function
        // names, and neither their names, arguments, handler checks nor callers pin down one
        // computation: which function each is rests on a hidden name, so each gives the value
        // the evaluators give for a function they cannot evaluate, the name error.

        internal static object al37KhKQK(string text)
        {
            return ErrorValue.Name;
        }

        internal static object BQJLZj16s(string text)
        {
            return ErrorValue.Name;
        }

        internal static object DZTQP5e9p(string text)
        {
            return ErrorValue.Name;
        }

        internal static object ewc(string text)
        {
            return ErrorValue.Name;
        }

        internal static object ewd(string text)
        {
            return ErrorValue.Name;
        }

        internal static object ewi(string text)
        {
            return ErrorValue.Name;
        }

        internal static object ewj(string text, int digits)
        {
            return ErrorValue.Name;
        }

        internal static object EZZGEJAMZ(string text)
        {
            return ErrorValue.Name;
        }

        internal static object iTRpWyws2(string first, string second)
        {
            return ErrorValue.Name;
        }

        internal static object kS9AGlaHK(string text)
        {
            return ErrorValue.Name;
        }

        internal static object RjTNJ67H4(double first, double second, string option)
        {
            return ErrorValue.Name;
        }

        internal static object sOvmKXOsp(string text)
        {
            return ErrorValue.Name;
        }

        internal static object TDUtyf5hy(string text, int digits)
        {
            return ErrorValue.Name;
        }

        internal static object tZUBF714C(string text)
        {
            return ErrorValue.Name;
        }

        internal static object fx3HAF3jb(string text)
        {
            return ErrorValue.Name;
        }

        internal static object P6Dj1TbrM(string text)
        {
            return ErrorValue.Name;
        }

        internal static object uhlvpC0ok(string text)
        {
            return ErrorValue.Name;
        }

        internal static object soP3LMELq(string text)
        {
            return ErrorValue.Name;
        }

        internal static object g9bKuX5Ne(string first, string second)
        {
            return ErrorValue.Name;
        }

        internal static object VHtuSwddH(double number, string first, string second)
        {
            return ErrorValue.Name;
        }

        internal static object Z63THlELQ(string text, double amount)
        {
            return ErrorValue.Name;
        }

        #endregion
    }
}
