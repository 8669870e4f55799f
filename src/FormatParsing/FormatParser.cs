/*
 * Turns a number format code into an ordered list of FormatToken objects in one pass over its
 * characters. ParseFormat branches on each character, and static helpers measure runs of related
 * characters, returning the index just past the run so the loop can jump ahead. State records
 * whether the code reads as number, date, time, text, percentage or currency so far, and it
 * decides how 'm' and '.' are read. The last token built is kept so later literal characters,
 * fraction lengths or exponent details can attach to it. SetError and AddCountTokens work on the
 * same fields separately.
 */
using System;
using System.Collections;
using System.Drawing;

namespace FormatParsing
{
    class FormatParser
    {
        #region format
        /// <summary>
        /// Replaces Tokens but leaves Options and State as they were, so State starts at RawLength
        /// only on a new instance and Options keep growing across calls; formatText and index are
        /// only stored, while formatCode is what gets tokenized.
        /// </summary>
        internal void ParseFormat(string formatText, int index, string formatCode)
        {
            Tokens = new ArrayList();
            this.FormatText = formatText;
            this.Index = index;
            char[] chars = formatCode.ToCharArray();
            // The most recently created token; the '.', '_', 'E' and default cases reuse it, so
            // literal characters merge into a preceding Str token and fraction or exponent details
            // land on the preceding number token.
            FormatTokens.FormatToken token = null;
            // Index just past the run a helper scanned; setting i = end - 1 lets the loop's i++
            // land on the first unconsumed character.
            int end = -1;
            string bracketContent = null;
            // These counters are never reset inside the loop, so they total every placeholder seen
            // so far in formatCode, and each Numeral token's integer length is that running total
            // of '0's.
            int fractionLength = 0;
            int zeroCount = 0;
            int hashCount = 0;
            bool grouping = false;
            bool hasDecimalPoint = false;
            bool removableFraction = false;
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                switch (c)
                {
                    case '0':
                    case '#':
                        hasDecimalPoint = false;
                        if (this.State == CellRangeKinds.CellRangeKind.RawLength) this.State = CellRangeKinds.CellRangeKind.DigitalText;
                        // For "#,##0.00" the scan counts three '#' and one '0', sets grouping at
                        // ',', and stops at the '.' (index 5) with hasDecimalPoint set, giving
                        // integer length 1 plus grouping; the '.' case then adds fraction length
                        // 2.
                        end = FormatParser.ScanDigitPlaceholders(chars, i, ref grouping, ref hasDecimalPoint, ref zeroCount, ref hashCount);
                        token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Numeral, null);
                        Tokens.Add(token);
                        token.Arguments.Add(new string[] { "integer length", zeroCount.ToString() });
                        if (grouping) token.Arguments.Add(new string[] { "grouping", "true" });
                        // force-0 goes first in the argument list, and only when the placeholder
                        // run did not end at a decimal point.
                        if (!hasDecimalPoint) token.Arguments.Insert(0, new string[] { "force-0", "true" });
                        i = end - 1;
                        break;
                    case '.':
                        if (this.State == CellRangeKinds.CellRangeKind.RawLength) this.State = CellRangeKinds.CellRangeKind.DigitalText;
                        // Inside a date or time a '.' is literal text; otherwise it starts the
                        // fraction placeholders.
                        if (this.State == CellRangeKinds.CellRangeKind.Date || this.State == CellRangeKinds.CellRangeKind.Time)
                        {
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Str, ".");
                            Tokens.Add(token);
                        }
                        else
                        {
                            end = FormatParser.ScanFractionDigits(chars, i + 1, ref fractionLength, ref removableFraction);
                            // A code that begins with '.' has no token yet, so a Numeral token
                            // carrying the separator is created.
                            if (token == null)
                            {
                                token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Numeral, null);
                                Tokens.Add(token);
                                token.Arguments.Add(new string[] { "separator", "." });
                            }
                            // Fraction arguments go on whatever token was built last, normally the
                            // Numeral token from the preceding placeholder run.
                            token.Arguments.Add(new string[] { "fraction length", fractionLength.ToString() });
                            // Only the last fraction placeholder decides this: "0.0#" is
                            // removable, "0.#0" is not.
                            if (removableFraction) token.Arguments.Add(new string[] { "removable", "" });
                            i = end - 1;
                        }
                        break;
                    case '@':
                        if (this.State == CellRangeKinds.CellRangeKind.RawLength) this.State = CellRangeKinds.CellRangeKind.Str;
                        token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.TextValue, null);
                        Tokens.Add(token);
                        break;
                    case '[':
                        // With no ']' after the '[', FindNextChar returns the code's length and
                        // the bracket content runs to the end.
                        end = FormatParser.FindNextChar(chars, ']', i);
                        bracketContent = formatCode.Substring(i + 1, end - i - 1);
                        if (bracketContent.Length == 1 && (bracketContent[0] == 'H' || bracketContent[0] == 'h'))
                        {
                            // [h] or [H] yields an hours token and an option instead of a colour.
                            this.Options.Add(new string[] { "minimum decimal places", "2" });
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.DateHours, null);
                            Tokens.Add(token);
                        }
                        else if (bracketContent[0] != '$' && CellInformationFunctions.CellInfoFunctions.tqNhtmtTE(bracketContent.ToLower()))
                        {
                            // Reached only when the content does not start with '$' and tqNhtmtTE
                            // accepts its lowercase form; a Colour token stores the ARGB value as
                            // decimal text only if Color.FromName gives a non-empty colour, and
                            // any other bracket content adds no token.
                            Color color = Color.FromName(bracketContent);
                            if (!color.IsEmpty)
                            {
                                token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Colour, null);
                                token.Arguments.Add(new string[] { "color", color.ToArgb().ToString() });
                                Tokens.Add(token);
                            }
                        }
                        // Resumes the loop after the ']'.
                        i = end;
                        break;
                    case '%':
                        // '%' overwrites whatever State was set earlier.
                        this.State = CellRangeKinds.CellRangeKind.Percentage;
                        token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Str, "%");
                        Tokens.Add(token);
                        break;
                    case 'M':
                    case 'm':
                        // end - i is the length of the m/M run, since the helper returns the index
                        // after it; in "h:mm" the run follows ':' and becomes minutes, while
                        // "mm/dd" at RawLength becomes months.
                        end = FormatParser.SkipCharsIgnoreCase(chars, 'm', i);
                        // minutes when next to ':' or inside a time, otherwise months
                        if ((end < chars.Length && chars[end] == ':') ||
                            (i != 0 && (chars[i - 1] == ':')) ||
                            this.State == CellRangeKinds.CellRangeKind.Time)
                        {
                            if (this.State == CellRangeKinds.CellRangeKind.RawLength) this.State = CellRangeKinds.CellRangeKind.Time;
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.DateMinutes, null);
                            // Minutes with two or more letters get DefaultPair.
                            if (end - i >= 2) token.Arguments.Add(FormatParser.DefaultPair);
                            Tokens.Add(token);
                        }
                        else
                        {
                            // Months always set State to Date, overwriting earlier states.
                            this.State = CellRangeKinds.CellRangeKind.Date;
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.DateMonths, null);
                            // Run length picks the arguments: 1 none, 2 DefaultPair, 3 a separate
                            // short pair, 5 letter, and 4 or 6 or more both the short pair and
                            // DefaultPair; case 5 matches before default even though it is written
                            // after it.
                            switch (end - i)
                            {
                                case 1:
                                    break;
                                case 2:
                                    token.Arguments.Add(FormatParser.DefaultPair);
                                    break;
                                case 3:
                                    token.Arguments.Add(new string[] { "short", "true" });
                                    break;
                                default:
                                    token.Arguments.Add(new string[] { "short", "true" });
                                    token.Arguments.Add(FormatParser.DefaultPair);
                                    break;
                                case 5:
                                    token.Arguments.Add(new string[] { "letter", "true" });
                                    break;
                            }
                            Tokens.Add(token);
                        }
                        i = end - 1;
                        break;
                    case 'H':
                    case 'h':
                        // Hours take their run length the same way; "hh" adds DefaultPair and the
                        // first time part seen moves State from RawLength to Time.
                        end = FormatParser.SkipCharsIgnoreCase(chars, 'h', i);
                        token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.DateHours, null);
                        if (this.State == CellRangeKinds.CellRangeKind.RawLength) this.State = CellRangeKinds.CellRangeKind.Time;
                        if (end - i >= 2) token.Arguments.Add(FormatParser.DefaultPair);
                        Tokens.Add(token);
                        i = end - 1;
                        break;
                    case 'S':
                    case 's':
                        end = FormatParser.SkipCharsIgnoreCase(chars, 's', i);
                        token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.DateSeconds, null);
                        if (this.State == CellRangeKinds.CellRangeKind.RawLength) this.State = CellRangeKinds.CellRangeKind.Time;
                        if (end - i >= 2) token.Arguments.Add(FormatParser.DefaultPair);
                        // i moves to the end of the letter run so the '.' check and SkipChars
                        // start there; for "ss.00", end is 2, SkipChars from index 3 stops at 5,
                        // so decimal places is 5 - 2 - 1 = 2.
                        i = end;
                        if (end != chars.Length && chars[end] == '.') // Decimal seconds.
                        {
                            end = FormatParser.SkipChars(chars, '0', i);
                            token.Arguments.Add(new string[] { "decimal places", (end - i - 1).ToString() });
                        }
                        Tokens.Add(token);
                        i = end - 1;
                        break;
                    case 'Y':
                    case 'y':
                        end = FormatParser.SkipCharsIgnoreCase(chars, 'y', i);
                        this.State = CellRangeKinds.CellRangeKind.Date;
                        token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.DateYears, null);
                        // Years need more than two letters for DefaultPair: "yy" gets none, "yyy"
                        // and "yyyy" do.
                        if (end - i > 2) token.Arguments.Add(FormatParser.DefaultPair);
                        Tokens.Add(token);
                        i = end - 1;
                        break;
                    case '€':
                    case '$':
                    case '￡':
                    case '￥':
                        // The symbol itself becomes the token text, and State becomes Currency
                        // regardless of what came before.
                        token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Currency, chars[i].ToString());
                        Tokens.Add(token);
                        this.State = CellRangeKinds.CellRangeKind.Currency;
                        break;
                    // The '*' is dropped; the character after it is handled on the next pass as
                    // ordinary input.
                    case '*':
                        break;
                    case '_':
                        // Consumes the character after '_' and emits a single space, appended to
                        // the current Str token when there is one.
                        i++;
                        if (token != null && token.Kind == FormatTokenKinds.ActionKind.Str)
                            token.Text += " ";
                        else
                        {
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Str, " ");
                            Tokens.Add(token);
                        }
                        break;
                    case '?':
                        // '?' starts a fraction only when a '/' appears later in the code;
                        // otherwise this '?' produces no token.
                        end = FormatParser.FindNextChar(chars, '/', i);
                        if (end < chars.Length)
                        {
                            this.State = CellRangeKinds.CellRangeKind.DigitalText;
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Fraction, null);
                            // For "??/??" integer length counts the characters from the '?' up to
                            // the '/' (2); SkipChars then passes the '?' after the '/', stopping
                            // at 5, so fraction length is 5 - 2 - 1 = 2.
                            token.Arguments.Add(new string[] { "integer length", (end - i).ToString() });
                            i = end;
                            end = FormatParser.SkipChars(chars, '?', end);
                            token.Arguments.Add(new string[] { "fraction length", (end - i - 1).ToString() });
                            Tokens.Add(token);
                            i = end - 1;
                        }
                        break;
                    case '"':
                        // The quoted text becomes its own Str token without the quotes, and plain
                        // characters after it append to it; with no closing quote the text runs to
                        // the end of the code.
                        end = FormatParser.FindNextChar(chars, c, i);
                        token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Str, formatCode.Substring(i + 1, end - i - 1));
                        Tokens.Add(token);
                        i = end;
                        break;
                    case 'D':
                    case 'd':
                        end = FormatParser.SkipCharsIgnoreCase(chars, 'd', i);
                        this.State = CellRangeKinds.CellRangeKind.Date;
                        // Four d's become a weekday and any other run a day number; runs of two or
                        // more, dddd included, add DefaultPair.
                        int dayLength = end - i;
                        switch (dayLength)
                        {
                            case 4:
                                token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.DateWeekDay, null);
                                break;
                            default:
                                token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.DateDays, null);
                                break;
                        }
                        if (end - i >= 2) token.Arguments.Add(FormatParser.DefaultPair);
                        Tokens.Add(token);
                        i = end - 1;
                        break;
                    case 'A':
                    case 'a':
                        // An 'A' followed by 'M' or 'm' is taken as a five-character AM/PM marker:
                        // i + 4 plus the loop's increment moves past it without checking those
                        // characters; any other 'A' becomes its own Str token.
                        if (i != chars.Length - 1 && (chars[i + 1] == 'M' || chars[i + 1] == 'm'))
                        {
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.DateMeridian, null);
                            Tokens.Add(token);
                            i = i + 4;
                        }
                        else
                        {
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Str, c.ToString());
                            Tokens.Add(token);
                        }
                        break;
                    case '\\':
                        // The escaped character becomes a new Str token; a backslash at the very
                        // end yields nothing.
                        i++;
                        if (i < formatCode.Length)
                        {
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Str, "" + formatCode[i]);
                            Tokens.Add(token);
                        }
                        break;
                    case 'E':
                    case 'e':
                        // An 'E' before any token is plain text; after one, it changes that token
                        // into an Exponent whatever its kind was.
                        if (token == null)
                        {
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Str, c.ToString());
                            Tokens.Add(token);
                            end = i + 1;
                        }
                        else
                        {
                            token.Kind = FormatTokenKinds.ActionKind.Exponent;
                            int n = 0;
                            // Counts '0' and '#' after the E and passes over signs, so "E+00"
                            // gives exponent length 2.
                            end = ScanExponentDigits(chars, i + 1, ref n);
                            token.Arguments.Add(new string[] { "exponent length", n.ToString() });
                        }
                        // When the running totals differ, the first integer length argument is
                        // removed and re-added at the end with the '#' count: "0.00E+00" has
                        // zeroCount 1 and hashCount 0, so integer length becomes 0; "##0.0E+0"
                        // gets 2.
                        if (zeroCount != hashCount)
                        {
                            for (int j = 0; j < token.Arguments.Count; j++)
                            {
                                string[] argument = (string[])token.Arguments[j];
                                if (argument[0] == "integer length")
                                {
                                    token.Arguments.RemoveAt(j);
                                    token.Arguments.Add(new string[] { "integer length", hashCount.ToString() });
                                    break;
                                }
                            }
                        }
                        i = end - 1;
                        break;
                    default:
                        // Any other character is literal text, such as ':', '/' or '-' between
                        // date parts, extending the current Str token or starting a new one.
                        if (token != null && token.Kind == FormatTokenKinds.ActionKind.Str)
                            token.Text += c;
                        else
                        {
                            token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.Str, c.ToString());
                            Tokens.Add(token);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Set by ParseFormat and overwritten by SetError.
        /// </summary>
        internal string FormatText;
        /// <summary>
        /// Set only by SetError.
        /// </summary>
        internal bool HasError;
        /// <summary>
        /// Also forms the names built by AddCountTokens.
        /// </summary>
        internal int Index;
        /// <summary>
        /// Several cases change this only while it is still RawLength, while '%', currency, months,
        /// years, days and fractions overwrite it outright.
        /// </summary>
        internal CellRangeKinds.CellRangeKind State = CellRangeKinds.CellRangeKind.RawLength;
        /// <summary>
        /// Extra name/value pairs; in ParseFormat only the [h] case adds one, and nothing here
        /// clears it.
        /// </summary>
        internal ArrayList Options;
        /// <summary>
        /// Ordered output of ParseFormat; AddCountTokens appends to the same list.
        /// </summary>
        internal ArrayList Tokens;

        /// <summary>
        /// Creates both lists so Options exists before any parse; ParseFormat recreates only
        /// Tokens.
        /// </summary>
        internal FormatParser()
        {
            Tokens = new ArrayList();
            this.Options = new ArrayList();
        }

        /// <summary>
        /// Searches from c + 1 and returns the index of the first b, or a.Length when there is
        /// none; callers compare the result with the length to tell these apart.
        /// </summary>
        internal static int FindNextChar(char[] a, char b, int c)
        {
            for (c++; c < a.Length; c++)
            {
                char r = a[c];
                if (r == b) break;
            }
            return c;
        }
        /// <summary>
        /// Returns the index of the first character after c that differs from b, or a.Length; the
        /// character at c is never checked, so it can be a separator in front of the run.
        /// </summary>
        internal static int SkipChars(char[] a, char b, int c)
        {
            for (c++; c < a.Length; c++)
            {
                char r = a[c];
                if (r != b) break;
            }
            return c;
        }
        /// <summary>
        /// b must be a lowercase ASCII letter: r + 32 equals b exactly when r is its uppercase
        /// form, so for "MMM/" from 0 with 'm' the result is 3.
        /// </summary>
        internal static int SkipCharsIgnoreCase(char[] a, char b, int c)
        {
            for (c++; c < a.Length; c++)
            {
                char r = a[c];
                if (r != b && r + 32 != b) break;
            }
            return c;
        }
        /// <summary>
        /// Adds the ',' '0' and '#' found from i onto the caller's running totals and returns the
        /// index of the first other character; a '.' stops the scan and sets hasDecimalPoint, and
        /// reaching the end returns a.Length.
        /// </summary>
        internal static int ScanDigitPlaceholders(char[] a, int i, ref bool grouping, ref bool hasDecimalPoint, ref int zeroCount, ref int hashCount)
        {
            for (; ; )
            {
                if (i >= a.Length) break;
                char c = a[i];
                switch (c)
                {
                    case ',':
                        grouping = true;
                        break;
                    case '0':
                        zeroCount++;
                        break;
                    case '#':
                        hashCount++;
                        break;
                    case '.':
                        hasDecimalPoint = true;
                        return i;
                    default:
                        return i;
                }
                i++;
            }
            return i;
        }
        /// <summary>
        /// Counts '0' and '#' as fraction places; removable is overwritten per character, so it
        /// ends true only when the run ends with '#'.
        /// </summary>
        internal static int ScanFractionDigits(char[] a, int i, ref int fractionLength, ref bool removable)
        {
            for (; ; )
            {
                if (i >= a.Length) break;
                char c = a[i];
                switch (c)
                {
                    case '0':
                        fractionLength++;
                        removable = false;
                        break;
                    case '#':
                        fractionLength++;
                        removable = true;
                        break;
                    default:
                        return i;
                }
                i++;
            }
            return i;
        }
        /// <summary>
        /// Counts '0' and '#' exponent places, passing over '+' and '-' without counting them, and
        /// returns the index of the first other character.
        /// </summary>
        internal static int ScanExponentDigits(char[] a, int i, ref int n)
        {
            for (; ; )
            {
                if (i >= a.Length) break;
                char c = a[i];
                switch (c)
                {
                    case '0':
                    case '#':
                        n++;
                        break;
                    case '+':
                    case '-':
                        break;
                    default:
                        return i;
                }
                i++;
            }
            return i;
        }

        /// <summary>
        /// Stores a as Index and builds FormatText from it, so 3 gives "number3".
        /// </summary>
        internal void SetError(int a)
        {
            this.HasError = true;
            this.Index = a;
            this.FormatText = "number" + a;
        }
        /// <summary>
        /// Appends NumberReference tokens whose "number minimum" argument names "number{Index}_k":
        /// 2 gives k = 0, 3 gives 0 and 1, 4 gives 0 to 2, and other values add none though
        /// HasEmitted is still set; Index 5 with a = 3 gives number5_0 and number5_1.
        /// </summary>
        internal void AddCountTokens(int a)
        {
            this.HasEmitted = true;
            FormatTokens.FormatToken token = null;
            string str1 = "number decimals";
            string str2 = "number minimum";
            switch (a)
            {
                case 2:
                    token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.NumberReference, null);
                    token.Arguments.Add(new string[] { str1, "0" });
                    token.Arguments.Add(new string[] { str2, "number" + this.Index + "_" + 0 });
                    this.Tokens.Add(token);
                    break;
                case 3:
                case 4:
                    token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.NumberReference, null);
                    token.Arguments.Add(new string[] { str1, "0" });
                    token.Arguments.Add(new string[] { str2, "number" + this.Index + "_" + 0 });
                    this.Tokens.Add(token);
                    token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.NumberReference, null);
                    token.Arguments.Add(new string[] { str1, "0" });
                    token.Arguments.Add(new string[] { str2, "number" + this.Index + "_" + 1 });
                    this.Tokens.Add(token);
                    if (a == 4)
                    {
                        token = new FormatTokens.FormatToken(FormatTokenKinds.ActionKind.NumberReference, null);
                        token.Arguments.Add(new string[] { str1, "0" });
                        token.Arguments.Add(new string[] { str2, "number" + this.Index + "_" + 2 });
                        this.Tokens.Add(token);
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Set by AddCountTokens regardless of whether it added tokens.
        /// </summary>
        internal bool HasEmitted;

        /// <summary>
        /// One array shared by reference among every token it is added to, so changing its contents
        /// would change all of them.
        /// </summary>
        internal static string[] DefaultPair = new string[] { "short", "true" };
    }
}
