/*
 * Formats date and time values with a spreadsheet-style pattern that ParseCharacters first splits
 * into an ordered array of section formatters. Runs of ordinary date letters become DateFormatter
 * instances. AM/PM markers, day periods, fractional seconds, five-letter month initials and
 * bracketed elapsed units each get their own formatter, and fill or padding runs become text
 * sections. Literal text between them is kept as a prefix or suffix, or stays inside a date run.
 * FormatDateTime applies the parsed rounding once, then joins every section's output and merges
 * their runs by offset.
 */
using System;
using System.Collections;
using System.Text;
using ColorParsing;
using DateFormatting;
using DateFormatting.AmPm;
using DateFormatting.DayPeriod;
using DateFormatting.Elapsed;
using DateFormatting.Fractions;
using DateFormatting.Literals;
using DateFormatting.MonthNames;
using FormatResultKinds;
using NumberFormatting.Pattern;
using TextPatternFormatting;
using ValueParsing;
using WpcusBK2HOylGvsXDK0;
using NumberFormatting.Symbols;
using NumberFormatSections;
namespace Spreadsheet.DateFormatting {
    
    
    internal class DateTimeFormat : PatternFormatter {
        
        /// <summary>
        /// Section formatters in pattern order, and FormatDateTime concatenates their output.
        /// Assigned only when parsing produced at least one part.
        /// </summary>
        private AffixFormatter[] sections;
        
        /// <summary>
        /// Set when a bracketed [h], [m] or [s] unit is parsed, and reported by UsesElapsedTime.
        /// </summary>
        private bool usesElapsedTime;
        
        /// <summary>
        /// True when the pattern has any plain date run, or a DateTime-kind section reports
        /// clamping. FormatDateTime rounds only when it is set.
        /// </summary>
        private bool clampsNegativeDates;
        
        /// <summary>
        /// Milliseconds added before formatting so that dropping sub-unit precision rounds instead.
        /// It starts at 500 and drops to 50, 5 or 0 when one, two, or three or more
        /// fractional-second digits appear. Across several fractions the smallest value wins.
        /// </summary>
        private int roundingMilliseconds;
        
        /// <summary>
        /// DateTime.MaxValue minus roundingMilliseconds. Values above it would overflow if shifted,
        /// so they are not shifted.
        /// </summary>
        private System.DateTime roundingLimit;
        
        internal DateTimeFormat(FormatColorParser parser, string format) : 
                base(parser, format) {
            Runtime3.Bootstrap.Initialize();
        }
        
        /// <summary>
        /// Rounding happens only when the caller asks for it, roundingMilliseconds is nonzero and
        /// some section clamps negative dates. It is applied here once, and every section is then
        /// called with round set to false so none shifts the value again.
        /// </summary>
        internal override FormatResult FormatDateTime(FormatContext context, System.DateTime value, double number, bool round) {
            if (((round == true) 
                        && (this.roundingMilliseconds != 0) 
                        && (this.ClampsNegativeDates() == true))) {
                // Adding the milliseconds here would exceed DateTime.MaxValue and throw. The value
                // goes to the base with round still set, and a None result is given the context's
                // symbol instead.
                if ((value.CompareTo(this.roundingLimit) > 0)) {
                    FormatResult clamped;
                    clamped = base.FormatDateTime(context, value, number, round);
                    if ((clamped.GetKind() 
                                == FormatKind.None)) {
                        clamped.SetSymbol(context.method_2());
                    }
                    return clamped;
                }
                // Example: with no fractional seconds, 10:00:00.600 becomes 10:00:01.100, so a
                // section showing whole seconds shows 10:00:01 rather than 10:00:00.
                value = value.AddMilliseconds(this.roundingMilliseconds);
            }
            FormatResult result;
            // The base gets the first say, and any kind other than None is returned as it is.
            result = base.FormatDateTime(context, value, number, false);
            if ((result.GetKind() 
                        != FormatKind.None)) {
                return result;
            }
            StringBuilder builder = new StringBuilder();
            int i;
            // Sections are appended in order. Each section's runs are merged at the current
            // builder length so their offsets point into the joined text.
            for (i = 0; (i < this.sections.Length); i = (i + 1)) {
                if ((this.sections[i].GetResultKind() 
                            == FormatKind.Text)) {
                    // Text sections (fill and padding runs) take no date, so they are evaluated
                    // with a double zero.
                    FormatResult text = ((TextPatternSection)((object)(this.sections[i]))).Evaluate(context, TypeCode.Double, 0d);
                    MergeRuns(result, text, builder.Length);
                    if ((text.GetLiteralChars() != null)) {
                        builder.Append(text.GetLiteralChars());
                    }
                    continue;
                }
                // round is false because the shift was already applied above.
                FormatResult part = ((PatternFormatter)((object)(this.sections[i]))).FormatDateTime(context, value, number, false);
                if ((part.GetLiteralChars() != null)) {
                    builder.Append(part.GetLiteralChars());
                }
            }
            // The joined text becomes the literal, and the result is marked as DateTime.
            result.SetLiteral(FormatKind.DateTime, builder.ToString());
            return result;
        }
        
        /// <summary>
        /// Scans the translated pattern once. builder holds one of three things, tracked by two
        /// flags: date letters (pendingDate, later a string part), fill or padding text
        /// (pendingText, later a TextPatternSection), or, with neither flag set, literal text that
        /// becomes the prefix of the next special section or the suffix of the last one. Each
        /// special section goes through AddSection, which empties builder first; both flags are
        /// cleared afterwards.
        /// </summary>
        protected override void ParseCharacters(char[] format, int index, int end) {
            this.usesElapsedTime = false;
            this.clampsNegativeDates = false;
            // The fields are reset because parsing decides them. 500 ms is the rounding for a
            // pattern that shows whole seconds.
            this.roundingMilliseconds = 500;
            bool pendingDate = false;
            bool pendingText = false;
            ArrayList parts = new ArrayList(3);
            StringBuilder builder = new StringBuilder((end 
                            - index));
            // Components are translated into a new array first, so every index below refers to the
            // translated text.
            TranslateComponents(format, index, end, builder);
            format = builder.ToString().ToCharArray();
            builder.Length = 0;
            index = 0;
            end = format.Length;
            while ((index < end)) {
                char current = format[index];
                switch (current) {
                    case 'A':
                    case 'a':
                        // At least three characters must remain from here. Each branch checks the
                        // exact designator shape, and anything that doesn't match falls to
                        // ParseDefault as ordinary text.
                        if (((index + 2) 
                                    < format.Length)) {
                            char next = format[(index + 1)];
                            switch (next) {
                                case 'M':
                                case 'm':
                                    // Matches a five-character "AM/PM" in any letter case. The
                                    // two-letter halves are copied from the pattern, so their case
                                    // is kept.
                                    if ((((((format[(index 
                                                + 2)] != '/') 
                                                || ((index + 4) 
                                                >= format.Length)) 
                                                || (((format[(index + 3)] != 'p') 
                                                && (format[(index + 3)] != 'P')) 
                                                || ((format[(index + 4)] != 'm') 
                                                && (format[(index + 4)] != 'M')))) 
                                                == true))) {
                                        break;
                                    }
                                    this.AddSection(parts, builder, pendingDate, pendingText, new AmPmFormatter(this.formatReader, null, null, new string(format, index, 2), new string(format, (index 
                                                        + 3), 2)));
                                    pendingDate = false;
                                    pendingText = false;
                                    // Flag 128 marks a 12-hour clock. It later turns unquoted 'H'
                                    // into 'h' in date runs; without it, 'h' is turned into 'H'.
                                    this.SetFlag(128, true);
                                    index = (index + 5);
                                    continue;
                                case 'A':
                                case 'a':
                                    // A run of three or more A's is a day period, and four or more
                                    // passes true. Example: "AAAA" gives periodEnd - index = 4, so
                                    // true is passed; "AA" stays as text.
                                    int periodEnd = (index + 2);
                                    for (; (periodEnd < format.Length); periodEnd = (periodEnd + 1)) {
                                        if (((format[periodEnd] != 'A') 
                                                    && (format[periodEnd] != 'a'))) {
                                            break;
                                        }
                                    }
                                    if (((periodEnd - index) 
                                                > 2)) {
                                        this.AddSection(parts, builder, pendingDate, pendingText, new DayPeriodFormatter(this.formatReader, null, null, ((periodEnd - index) 
                                                            > 3)));
                                        pendingDate = false;
                                        pendingText = false;
                                        index = periodEnd;
                                        continue;
                                    }
                                    break;
                                case '/':
                                    // The "A/P" form. The outer length check already keeps index +
                                    // 2 in range, and one-character designators are passed.
                                    if ((((format[(index 
                                        + 2)] != 'p') 
                                        && (format[(index + 2)] != 'P')) 
                                        == true)) {
                                        break;
                                    }
                                    this.AddSection(parts, builder, pendingDate, pendingText, new AmPmFormatter(this.formatReader, null, null, new string(format, index, 1), new string(format, (index 
                                                        + 2), 1)));
                                    pendingDate = false;
                                    pendingText = false;
                                    index = (index + 3);
                                    this.SetFlag(128, true);
                                    continue;
                            }
                        }
                        index = this.ParseDefault(format, index, format.Length, builder);
                        continue;
                    case '.':
                        // A dot counts as a fractional-second point only right after 's', and the
                        // zeros after it give the digit count. Example: "ss.00" yields a two-digit
                        // section and caps rounding at 5 ms, half of one hundredth of a second.
                        if (((index > 0) 
                                    && (format[(index - 1)] == 's'))) {
                            index = (index + 1);
                            int digitsStart = index;
                            for (; (index < end); index = (index + 1)) {
                                if ((format[index] != '0')) {
                                    break;
                                }
                            }
                            if ((index > digitsStart)) {
                                this.AddSection(parts, builder, pendingDate, pendingText, new FractionalSecondsFormatter(this.formatReader, null, null, (index 
                                                - digitsStart)));
                                pendingDate = false;
                                pendingText = false;
                                switch ((index - digitsStart)) {
                                    case 1:
                                        this.roundingMilliseconds = System.Math.Min(50, this.roundingMilliseconds);
                                        break;
                                    case 2:
                                        this.roundingMilliseconds = System.Math.Min(5, this.roundingMilliseconds);
                                        break;
                                    default:
                                        this.roundingMilliseconds = 0;
                                        break;
                                }
                                continue;
                            }
                            // No zeros followed, so the dot is kept as literal text; index already
                            // points past it.
                            builder.Append('.');
                            continue;
                        }
                        builder.Append('.');
                        index = (index + 1);
                        continue;
                    case 'M':
                        // Counts the run of M's. Exactly five gives the month-initial formatter;
                        // any other length stays in the date run as the same number of M's.
                        int monthStart = index;
                        index = (index + 1);
                        for (; (index 
                                    < format.Length); index = (index + 1)) {
                            if ((format[index] != 'M')) {
                                break;
                            }
                        }
                        if (((index - monthStart) 
                                    == 5)) {
                            this.AddSection(parts, builder, pendingDate, pendingText, new MonthInitialFormatter(this.formatReader, null, null));
                            pendingDate = false;
                            pendingText = false;
                            continue;
                        }
                        // A pending text run is closed before date letters start, so fill or
                        // padding and date letters never share a part.
                        if ((pendingText == true)) {
                            this.AddTextSection(parts, builder);
                            pendingText = false;
                        }
                        pendingDate = true;
                        for (; (monthStart < index); 
                            monthStart = (monthStart + 1)) {
                            builder.Append('M');
                        }
                        continue;
                    case '[':
                        // "[h]", "[m]" and "[s]" in either case become elapsed units 0, 1 and 2.
                        // The width is counted from the character after the first letter through
                        // ']', which equals the number of letters: "[hh]" gives 2 and "[h]" gives
                        // 1. Any other bracket goes to the reader's ParseColorTag.
                        if (((index + 1) < end)) {
                            int unit = -1;
                            switch (format[(index + 1)]) {
                                case 'H':
                                case 'h':
                                    unit = 0;
                                    break;
                                case 'M':
                                case 'm':
                                    unit = 1;
                                    break;
                                case 'S':
                                case 's':
                                    unit = 2;
                                    break;
                            }
                            if ((unit > -1)) {
                                this.usesElapsedTime = true;
                                index = (index + 2);
                                int unitStart = index;
                                for (; (index < end); index = (index + 1)) {
                                    if ((format[index] == ']')) {
                                        break;
                                    }
                                }
                                index = (index + 1);
                                this.AddSection(parts, builder, pendingDate, pendingText, new ElapsedTimeFormatter(this.formatReader, null, null, unit, (index 
                                                - unitStart)));
                                pendingDate = false;
                                pendingText = false;
                                continue;
                            }
                        }
                        index = this.formatReader.ParseColorTag(format, index, end, builder, false);
                        continue;
                    case '_':
                    case '*':
                        // '_' and '*' take the next character with them. A pending date run is
                        // stored as a string part first, while literal text already in builder
                        // joins the text run.
                        if ((pendingDate == true)) {
                            parts.Add(builder.ToString());
                            builder.Length = 0;
                            pendingDate = false;
                        }
                        pendingText = true;
                        builder.Append(format[index]);
                        index = (index + 1);
                        if ((index < end)) {
                            builder.Append(format[index]);
                            index = (index + 1);
                        }
                        continue;
                    case 'd':
                    case 'g':
                    case 'h':
                    case 'm':
                    case 's':
                    case 'y':
                    case 'G':
                    case 'H':
                        // Date letters extend the current date run. A literal already in builder
                        // stays in front of them inside the same run instead of becoming a prefix.
                        if ((pendingText == true)) {
                            this.AddTextSection(parts, builder);
                            pendingText = false;
                        }
                        pendingDate = true;
                        builder.Append(format[index]);
                        index = (index + 1);
                        continue;
                    case '上':
                        // Matches '上' followed by the second character of one DesignatorStrings
                        // constant, then '/', then both characters of another. It is handled like
                        // "AM/PM", including the 12-hour flag. Otherwise '上' is literal.
                        if ((((((index + 4) 
                                    < format.Length) 
                                    && (format[(index + 1)] == DrawingUnitConstants.DesignatorStrings.ht6N2UlnT[1])) 
                                    && (format[(index + 2)] == '/')) 
                                    && ((format[(index + 3)] == DrawingUnitConstants.DesignatorStrings.DdjZACZMU[0]) 
                                    && (format[(index + 4)] == DrawingUnitConstants.DesignatorStrings.DdjZACZMU[1])))) {
                            this.AddSection(parts, builder, pendingDate, pendingText, new AmPmFormatter(this.formatReader, null, null, new string(format, index, 2), new string(format, (index 
                                                + 3), 2)));
                            pendingDate = false;
                            pendingText = false;
                            this.SetFlag(128, true);
                            index = (index + 5);
                            continue;
                        }
                        builder.Append(format[index]);
                        index = (index + 1);
                        continue;
                    default:
                        index = this.ParseDefault(format, index, end, builder);
                        continue;
                }
            }
            // Flushes what builder still holds. A date run becomes a string part and a text run a
            // TextPatternSection. Trailing literal text becomes the suffix of the last part, or a
            // lone string part when no part exists.
            if ((pendingDate == true)) {
                parts.Add(builder.ToString());
            }
            else if ((pendingText == true)) {
                this.AddTextSection(parts, builder);
                pendingText = false;
            }
            else if ((builder.Length > 0)) {
                if ((parts.Count > 0)) {
                    ((LiteralSectionFormatter)(parts[(parts.Count - 1)])).SetSuffix(this.Unquote(builder));
                }
                else {
                    parts.Add(builder.ToString());
                }
            }
            // String parts become DateFormatters after their hour letters are adjusted for the 12-
            // or 24-hour flag, and any such run makes the format clamp negative dates. Other parts
            // keep their type; a DateTime-kind part is asked whether it clamps, but only while the
            // flag is still false.
            if ((parts.Count > 0)) {
                this.sections = new AffixFormatter[parts.Count];
                int i;
                for (i = 0; (i < this.sections.Length); i = (i + 1)) {
                    if ((parts[i] is string)) {
                        string pattern = ((string)(parts[i]));
                        char[] patternChars = pattern.ToCharArray();
                        // Only unquoted letters are swapped, and the string is rebuilt only when a
                        // swap happened. Example: in "HH:mm AM/PM" the date run "HH:mm " becomes
                        // "hh:mm ".
                        if ((this.HasFlag(128) == true)) {
                            if ((ValueParserBase.ReplaceUnquoted(patternChars, 0, patternChars.Length, 'H', 'h') 
                                        == true)) {
                                pattern = new string(patternChars);
                            }
                        }
                        else if ((ValueParserBase.ReplaceUnquoted(patternChars, 0, patternChars.Length, 'h', 'H') 
                                    == true)) {
                            pattern = new string(patternChars);
                        }
                        this.sections[i] = new DateFormatter(this.formatReader, pattern, false);
                        this.clampsNegativeDates = true;
                        continue;
                    }
                    this.sections[i] = ((AffixFormatter)(parts[i]));
                    if (((this.clampsNegativeDates == false) 
                                && (this.sections[i].GetResultKind() 
                                == FormatKind.DateTime))) {
                        this.clampsNegativeDates = ((PatternFormatter)((object)(this.sections[i]))).ClampsNegativeDates();
                    }
                }
            }
            // With 0 the limit is never read, because FormatDateTime then skips rounding.
            if ((this.roundingMilliseconds > 0)) {
                this.roundingLimit = System.DateTime.MaxValue.AddMilliseconds(-this.roundingMilliseconds);
            }
        }
        
        /// <summary>
        /// Closes whatever builder holds before adding a special section. A date run becomes its
        /// own string part, a text run a TextPatternSection, and a plain literal is unquoted into
        /// the section's prefix. The flags are passed by value, so callers clear their own copies
        /// afterwards.
        /// </summary>
        private void AddSection(ArrayList parts, StringBuilder builder, bool pendingDate, bool pendingText, LiteralSectionFormatter section) {
            if ((pendingDate == true)) {
                parts.Add(builder.ToString());
                builder.Length = 0;
            }
            else if ((pendingText == true)) {
                this.AddTextSection(parts, builder);
            }
            else if ((builder.Length > 0)) {
                section.SetPrefix(this.Unquote(builder));
            }
            parts.Add(section);
        }
        
        /// <summary>
        /// The builder text becomes a TextPatternSection, and builder is cleared for the next part.
        /// </summary>
        private void AddTextSection(ArrayList parts, StringBuilder builder) {
            TextPatternSection section = new TextPatternSection(this.formatReader, builder.ToString());
            builder.Length = 0;
            parts.Add(section);
        }
        
        /// <summary>
        /// Removes double quotes and backslashes but keeps what they enclose or escape, then clears
        /// builder. Example: "at "\- becomes at -. An unclosed quote loses only its opening mark.
        /// </summary>
        private string Unquote(StringBuilder builder) {
            for (int i = 0; (i < builder.Length); i = (i + 1)) {
                switch (builder[i]) {
                    case '\"':
                        builder.Remove(i, 1);
                        for (; (i < builder.Length); i = (i + 1)) {
                            if ((builder[i] == '\"')) {
                                break;
                            }
                        }
                        if ((i < builder.Length)) {
                            builder.Remove(i, 1);
                            // Steps back one so that the loop's increment lands on the character
                            // after the closing quote.
                            i = (i - 1);
                        }
                        break;
                    // After the backslash is removed, the loop's increment steps over the escaped
                    // character, so a doubled backslash keeps one backslash.
                    case '\\':
                        builder.Remove(i, 1);
                        break;
                }
            }
            string text = builder.ToString();
            builder.Length = 0;
            return text;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public override bool UsesElapsedTime() {
            return this.usesElapsedTime;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public override bool ClampsNegativeDates() {
            return this.clampsNegativeDates;
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public override FormatKind GetResultKind() {
            return FormatKind.DateTime;
        }
    }
}
