/*
 * Formats numbers as fractions from a pattern such as "# ?/?". ParseCharacters first scans to find
 * where an integer part ends, where the slash is, and whether '?' placeholders call for space
 * padding. It then builds separate formatters for the integer, numerator and denominator, plus a
 * whole-number formatter for when the fraction vanishes. The denominator is either written in the
 * pattern or searched for up to a digit-count limit, and fixedDenominator tells the two apart by
 * its sign. Round and FormatValue use that field to pick the denominator, and FormatValue joins
 * the parts' text around a '/'.
 */
using System;
using System.Text;
using ATHgjFKwC4gnPZ2qkbw;
using ColorParsing;
using NumberSectionFormatting;
using FormatResultKinds;
using NumberFormatting.Pattern;
using rQWsD5KdDZZ9H5vc8T8;
using TextPatternFormatting;
using ValueParsing;
using NumberFormatting.Symbols;
namespace Spreadsheet.NumberFormatting {
    
    
    internal class FractionFormat : FormatterBase {
        
        /// <summary>
        /// Formats the whole part before the fraction. It is null when the pattern has no separate
        /// integer part, in which case FormatValue prints improper fractions.
        /// </summary>
        private FormatterBase integerFormatter;
        
        /// <summary>
        /// Used when the fraction rounds away. It is either the integer pattern followed by blanks
        /// as wide as the fraction, or the integer formatter itself.
        /// </summary>
        private FormatterBase wholeFormatter;
        
        /// <summary>
        /// Carries the sign only when there is no integer part.
        /// </summary>
        private FormatterBase numeratorFormatter;
        
        /// <summary>
        /// Formats a searched denominator. For a fixed denominator it prints the pattern's
        /// denominator text instead.
        /// </summary>
        private ValueParserBase denominatorFormatter;
        
        /// <summary>
        /// When positive, it is the fixed denominator written in the pattern, for example 16 for
        /// "?/16". When zero or negative, it is minus the count of denominator placeholders, which
        /// bounds the search in FindDenominator.
        /// </summary>
        private int fixedDenominator;
        
        internal FractionFormat(FormatColorParser parser, string format) : 
                base(parser, format) {
            Runtime3.Bootstrap.Initialize();
        }
        
        /// <summary>
        /// The first pass only locates things. integerEnd marks the end of the integer placeholders
        /// and is set when a placeholder follows a gap. slashIndex is the '/'. padNumerator pads
        /// the numerator in the whole form, and separateWhole asks for a padded whole formatter.
        /// Example "# ?/?": '#' ends at 1, and the space is a gap, so the '?' sets integerEnd = 1
        /// and padNumerator; at the slash, separateWhole is set too.
        /// </summary>
        protected override void ParseCharacters(char[] format, int index, int end) {
            StringBuilder builder = new StringBuilder((end - 
                        index));
            UtCu8LIJ4(format, index, end, builder);
            format = builder.ToString().ToCharArray();
            index = 0;
            end = format.Length;
            builder.Length = 0;
            int integerEnd = -1;
            int slashIndex = -1;
            int lastPlaceholder = -1;
            bool padNumerator = false;
            bool separateWhole = false;
            bool questionMarksOnly;
            while ((index < end)) {
                switch (format[index]) {
                    case '?':
                        // lastPlaceholder is the index just past the last placeholder. A value
                        // below index means a non-placeholder lies in between, so the earlier run
                        // is the integer part.
                        if (((lastPlaceholder > 0) 
                                    && (lastPlaceholder < index))) {
                            integerEnd = lastPlaceholder;
                        }
                        padNumerator = true;
                        index = (index + 1);
                        lastPlaceholder = index;
                        continue;
                    case '/':
                        slashIndex = index;
                        // No gap was seen, so this is a bare fraction like "?/?" with no integer
                        // part. No whole-form padding is used, and the scan stops.
                        if ((integerEnd < 0)) {
                            padNumerator = false;
                            index = end;
                            continue;
                        }
                        // A '?' in the numerator is enough to need the padded whole form, so the
                        // denominator isn't scanned.
                        if ((padNumerator == true)) {
                            separateWhole = true;
                            index = end;
                            continue;
                        }
                        index = (index + 1);
                        lastPlaceholder = -1;
                        questionMarksOnly = true;
                        // Scans the denominator. Any '?' requires the padded whole form, and
                        // questionMarksOnly stays true only if a '?' came before any '#' or '0'.
                        // Digits 1–9 right after a placeholder continue it, while any other
                        // character after a placeholder ends the scan.
                        while ((index < end)) {
                            switch (format[index]) {
                                case '?':
                                    separateWhole = true;
                                    index = (index + 1);
                                    lastPlaceholder = index;
                                    continue;
                                case '#':
                                case '0':
                                    index = (index + 1);
                                    lastPlaceholder = index;
                                    if ((separateWhole == false)) {
                                        questionMarksOnly = false;
                                    }
                                    continue;
                            }
                            if ((lastPlaceholder > -1)) {
                                if ((((format[index] > '0') 
                                            && (format[index] <= '9')) 
                                            == true)) {
                                    index = (index + 1);
                                    lastPlaceholder = index;
                                    continue;
                                }
                                index = end;
                                continue;
                            }
                            index = ValueParserBase.YLEdeegA4(format, index, end);
                        }
                        // When the denominator starts with '?', the numerator and slash are padded
                        // as well.
                        if (((separateWhole == true) 
                                    && (questionMarksOnly == true))) {
                            padNumerator = true;
                        }
                        continue;
                    case '#':
                    case '0':
                        // A digit placeholder after a gap also ends the integer part. Padding set
                        // by a '?' now inside the integer part no longer applies.
                        if (((lastPlaceholder > 0) 
                                    && (lastPlaceholder < index))) {
                            integerEnd = lastPlaceholder;
                            padNumerator = false;
                        }
                        index = (index + 1);
                        lastPlaceholder = index;
                        continue;
                }
                index = ValueParserBase.YLEdeegA4(format, index, end);
                continue;
            }
            bool plainDigits = true;
            bool hasZero = false;
            StringBuilder wholeBuilder = null;
            bool wholePlain = true;
            lastPlaceholder = -1;
            index = 0;
            char current;
            // Second pass over the integer part, up to integerEnd. A gap, a '?' or a fill or
            // padding pair turns plainDigits false, which picks DecimalPointFormatter over
            // ScientificFormatter. A '#' after a '0' is written as '0'.
            if ((integerEnd > -1)) {
                builder.Length = 0;
                while ((index < integerEnd)) {
                    current = format[index];
                    switch (current) {
                        case '0':
                            if (((lastPlaceholder > -1) 
                                        && (lastPlaceholder < index))) {
                                plainDigits = false;
                            }
                            hasZero = true;
                            builder.Append('0');
                            lastPlaceholder = (index + 1);
                            break;
                        case '#':
                            if (((lastPlaceholder > -1) 
                                        && (lastPlaceholder < index))) {
                                plainDigits = false;
                            }
                            builder.Append(((hasZero == true) ? '0' : '#'));
                            lastPlaceholder = (index + 1);
                            break;
                        case '[':
                            index = this.formatReader.ParseColorTag(format, index, end, builder, false);
                            continue;
                        case '_':
                        case '*':
                            plainDigits = false;
                            builder.Append(format[index]);
                            index = (index + 1);
                            if ((index < end)) {
                                builder.Append(format[index]);
                                index = (index + 1);
                            }
                            continue;
                        case '?':
                            builder.Append('?');
                            plainDigits = false;
                            lastPlaceholder = (index + 1);
                            break;
                        default:
                            index = ParseDefault(format, index, end, builder);
                            continue;
                    }
                    index = (index + 1);
                }
                // The whole-number pattern copies the integer pattern and forces its last position
                // to '0' so that zero still shows a digit. It then adds a space, and the fraction
                // padding is appended below.
                if ((separateWhole == true)) {
                    wholeBuilder = new StringBuilder(format.Length);
                    wholeBuilder.Append(builder.ToString());
                    if ((hasZero == false)) {
                        wholeBuilder[(integerEnd - 1)] = '0';
                    }
                    wholeBuilder.Append(' ');
                    wholePlain = plainDigits;
                }
                else if ((hasZero == false)) {
                    builder[(integerEnd - 1)] = '0';
                }
                if ((plainDigits == true)) {
                    this.integerFormatter = new ScientificFormatter(this.formatReader, builder.ToString());
                }
                else {
                    DecimalPointFormatter integerPart;
                    integerPart = new DecimalPointFormatter(this.formatReader, builder.ToString());
                    this.integerFormatter = integerPart;
                }
            }
            // The numerator runs from the current index to the slash, so any characters between
            // the integer part and the first numerator placeholder land here. With padNumerator
            // set, each numerator character adds matching blank width to the whole pattern: a '?'
            // adds a space, a literal adds a '_' pair, and a '0' adds a string from
            // Resources2.FeatureFlags.
            plainDigits = true;
            hasZero = false;
            builder.Length = 0;
            lastPlaceholder = -1;
            char numeratorChar;
            while ((index < slashIndex)) {
                numeratorChar = format[index];
                switch (numeratorChar) {
                    case '0':
                        hasZero = true;
                        builder.Append('0');
                        if ((padNumerator == true)) {
                            wholePlain = false;
                            wholeBuilder.Append(Resources2.FeatureFlags.IUuZohKNx(163910));
                        }
                        break;
                    case '#':
                        if ((hasZero == true)) {
                            builder.Append('0');
                        }
                        else {
                            // A leading '#' is dropped. Its position is stored as -(position)-2 so
                            // that -1 still means none and the position can be recovered to insert
                            // a '0'.
                            lastPlaceholder = (-builder.Length - 2);
                        }
                        break;
                    case '[':
                        index = this.formatReader.ParseColorTag(format, index, end, builder, false);
                        continue;
                    case '_':
                    case '*':
                        plainDigits = false;
                        builder.Append(format[index]);
                        if ((padNumerator == true)) {
                            wholePlain = false;
                            wholeBuilder.Append(format[index]);
                        }
                        index = (index + 1);
                        if ((index < end)) {
                            builder.Append(format[index]);
                            if ((padNumerator == true))
                                wholeBuilder.Append(format[index]);
                            index = (index + 1);
                        }
                        continue;
                    case '?':
                        builder.Append('?');
                        plainDigits = false;
                        if ((padNumerator == true))
                            wholeBuilder.Append(' ');
                        // A positive value is the 1-based position of the last '?' written.
                        lastPlaceholder = builder.Length;
                        break;
                    default:
                        if ((padNumerator == true)) {
                            wholePlain = false;
                            AppendPadding(format, index, end, wholeBuilder);
                        }
                        index = ParseDefault(format, index, end, builder);
                        continue;
                }
                index = (index + 1);
            }
            // With no '0', the numerator still needs one digit. The last '?' becomes '0' ("??"
            // gives "?0"), or a '0' is inserted where a '#' was dropped ("#" gives "0").
            if ((hasZero == false)) {
                if ((lastPlaceholder > 0)) {
                    builder[(lastPlaceholder - 1)] = '0';
                }
                else if ((lastPlaceholder < -1)) {
                    builder.Insert((-lastPlaceholder - 2), '0');
                }
            }
            if ((plainDigits == true)) {
                this.numeratorFormatter = new ScientificFormatter(this.formatReader, builder.ToString());
            }
            else {
                DecimalPointFormatter numeratorPart;
                numeratorPart = new DecimalPointFormatter(this.formatReader, builder.ToString());
                this.numeratorFormatter = numeratorPart;
            }
            if ((padNumerator == true)) {
                // Appends a string from Resources2.FeatureFlags between the numerator padding and
                // the denominator padding.
                wholeBuilder.Append(Resources2.FeatureFlags.IUuZohKNx(163918));
            }
            plainDigits = true;
            hasZero = false;
            builder.Length = 0;
            lastPlaceholder = -1;
            this.fixedDenominator = 0;
            int denominatorDigits = 0;
            // Skips the slash. Denominator placeholders are counted in denominatorDigits. Digits
            // 1–9 at the start, or right after another digit, build fixedDenominator, and a
            // following '0' multiplies it by ten, so "/10" gives 10 and "/16" gives 16.
            index = (index + 1);
            while ((index < end)) {
                char denominatorChar = format[index];
                switch (denominatorChar) {
                    case '0':
                        // A '0', '#' or '?' after a gap is not counted. A string from
                        // Resources2.FeatureFlags is written instead.
                        if (((lastPlaceholder > -1) 
                                    && (lastPlaceholder < index))) {
                            builder.Append(Resources2.FeatureFlags.IUuZohKNx(163926));
                        }
                        else {
                            hasZero = true;
                            builder.Append('0');
                            denominatorDigits = (denominatorDigits + 1);
                            if ((this.fixedDenominator > 0)) {
                                this.fixedDenominator = (this.fixedDenominator * 10);
                            }
                            lastPlaceholder = (index + 1);
                        }
                        if ((separateWhole == true)) {
                            wholePlain = false;
                            wholeBuilder.Append(Resources2.FeatureFlags.IUuZohKNx(163934));
                        }
                        break;
                    case '#':
                        if (((lastPlaceholder > -1) 
                                    && (lastPlaceholder < index))) {
                            builder.Append(Resources2.FeatureFlags.IUuZohKNx(163942));
                            break;
                        }
                        builder.Append(((hasZero == true) ? '0' : '#'));
                        denominatorDigits = (denominatorDigits + 1);
                        lastPlaceholder = (index + 1);
                        break;
                    case '[':
                        index = this.formatReader.ParseColorTag(format, index, end, builder, false);
                        continue;
                    case '_':
                    case '*':
                        plainDigits = false;
                        builder.Append(format[index]);
                        if ((separateWhole == true)) {
                            wholePlain = false;
                            wholeBuilder.Append(format[index]);
                        }
                        index = (index + 1);
                        if ((index < end)) {
                            builder.Append(format[index]);
                            if ((separateWhole == true))
                                wholeBuilder.Append(format[index]);
                            index = (index + 1);
                        }
                        continue;
                    case '?':
                        if (((lastPlaceholder > -1) 
                                    && (lastPlaceholder < index))) {
                            builder.Append(Resources2.FeatureFlags.IUuZohKNx(163950));
                        }
                        else {
                            builder.Append('?');
                            denominatorDigits = (denominatorDigits + 1);
                            plainDigits = false;
                            if ((separateWhole == true))
                                wholeBuilder.Append(' ');
                            lastPlaceholder = (index + 1);
                        }
                        break;
                    default:
                        // A literal adds padding to the whole form only after a denominator
                        // placeholder has been seen, so leading literals add no width.
                        if ((((lastPlaceholder < 0) 
                                    || (lastPlaceholder == index)) 
                                    && (((format[index] > '0') 
                                        && (format[index] <= '9')) == true))) {
                            if ((this.fixedDenominator <= 0)) {
                                this.fixedDenominator = (format[index] - 48);
                            }
                            else {
                                this.fixedDenominator = ((this.fixedDenominator * 10) 
                                            + (format[index] - 48));
                            }
                            builder.Append(format[index]);
                            lastPlaceholder = (index + 1);
                            break;
                        }
                        if (((separateWhole == true) 
                                    && (lastPlaceholder > -1))) {
                            wholePlain = false;
                            AppendPadding(format, index, end, wholeBuilder);
                        }
                        index = ParseDefault(format, index, end, builder);
                        continue;
                }
                index = (index + 1);
            }
            // A searched denominator is numeric, and uses RoundingFormatter when '?' or fill pairs
            // appear. A fixed one prints its pattern text through TextPatternSection.
            if ((this.fixedDenominator == 0)) {
                if ((plainDigits == true)) {
                    this.denominatorFormatter = new ScientificFormatter(this.formatReader, builder.ToString());
                }
                else {
                    this.denominatorFormatter = new Rounding.RoundingFormatter(this.formatReader, builder.ToString());
                }
                builder.Length = 0;
            }
            else {
                this.denominatorFormatter = new TextPatternSection(this.formatReader, builder.ToString());
            }
            // Example: "?/??" has two placeholders, so fixedDenominator becomes -2 and
            // FindDenominator tries denominators up to 99.
            if ((this.fixedDenominator == 0)) {
                this.fixedDenominator = -denominatorDigits;
            }
            // Falls back to the integer formatter when no padded whole form was built. It stays
            // null for bare fractions.
            if ((separateWhole == true)) {
                if ((wholePlain == true)) {
                    this.wholeFormatter = new ScientificFormatter(this.formatReader, wholeBuilder.ToString());
                }
                else {
                    DecimalPointFormatter wholePart;
                    wholePart = new DecimalPointFormatter(this.formatReader, wholeBuilder.ToString());
                    this.wholeFormatter = wholePart;
                }
                return;
            }
            if ((this.integerFormatter != null)) {
                this.wholeFormatter = this.integerFormatter;
            }
        }
        
        /// <summary>
        /// Adds blank width for a literal: each character becomes a '_' pair, which takes that
        /// character's width. A backslash escape gives one pair for the escaped character, and a
        /// quoted run gives one pair per character inside the quotes.
        /// </summary>
        private void AppendPadding(char[] format, int index, int end, StringBuilder target) {
            switch (format[index]) {
                case '\\':
                    target.Append('_');
                    index = (index + 1);
                    if ((index >= end)) {
                        break;
                    }
                    target.Append(format[index]);
                    return;
                case '"':
                    index = (index + 1);
                    for (; (index < end); index = (index + 1)) {
                        if ((format[index] == '"')) {
                            break;
                        }
                        target.Append('_');
                        target.Append(format[index]);
                    }
                    break;
                default:
                    target.Append('_');
                    target.Append(format[index]);
                    break;
            }
        }
        
        /// <summary>
        /// Snaps the value to the nearest multiple of 1/denominator, keeping the sign. Example: 2.3
        /// with a fixed denominator of 4 gives floor(9.2 + 0.5) / 4 = 2.25. A searched denominator
        /// is chosen from the fractional part only.
        /// </summary>
        protected override double Round(double value) {
            if ((value == 0)) {
                return 0;
            }
            bool negative;
            if ((negative = (value < 0))) {
                value = -value;
            }
            int denominator;
            if ((this.fixedDenominator > 0)) {
                denominator = this.fixedDenominator;
            }
            else {
                denominator = FindDenominator((value - System.Math.Floor(value)));
            }
            value = (System.Math.Floor(((value * denominator) 
                            + 0.5)) / denominator);
            if ((negative == false)) {
                return value;
            }
            return -value;
        }
        
        /// <summary>
        /// Splits the absolute value into whole and fractional parts and picks a denominator. With
        /// an integer part, a fraction that rounds to 0 or to a full one prints the whole, or whole
        /// + 1, through FormatWholeNumber. Otherwise the integer part, numerator, '/' and
        /// denominator are appended in order, each with its runs merged at the current offset.
        /// </summary>
        internal override void FormatValue(FormatContext context, double value, 
                    FormatResult result) {
            StringBuilder builder = new StringBuilder();
            bool negative;
            if ((negative = (value < 0))) {
                value = -value;
            }
            double whole = System.Math.Floor(value);
            // With an integer part only the fraction is left to show, and an exact integer goes
            // straight to the whole formatter.
            if ((this.integerFormatter != null)) {
                value = (value - whole);
                if ((value == 0)) {
                    FormatWholeNumber(context, ((negative == true) ? -whole : whole), result, 
                            builder);
                    return;
                }
            }
            int denominator;
            double numerator;
            if ((this.fixedDenominator > 0)) {
                numerator = (value * this.fixedDenominator);
                // A numerator of 32767.5 or more gets the context's symbol instead. Example: 10000
                // with "?/4" and no integer part gives 40000.
                if ((numerator >= 32767.5)) {
                    result.SetSymbol(context.method_2());
                    return;
                }
                if ((this.integerFormatter != null)) {
                    int rounded = ((int)((numerator + 0.5)));
                    if ((rounded == 0)) {
                        FormatWholeNumber(context, ((negative == true) ? -whole : whole), 
                                result, builder);
                        return;
                    }
                    // Example: 2.99 with "# ?/8" rounds 7.92 to 8, which equals the denominator,
                    // so 3 is printed.
                    if ((rounded == this.fixedDenominator)) {
                        FormatWholeNumber(context, ((negative == true) ? (-whole - 1) : 
                                    (whole + 1)), result, builder);
                        return;
                    }
                }
                denominator = this.fixedDenominator;
            }
            else {
                if ((value == 0)) {
                    numerator = 0;
                    denominator = 1;
                }
                else {
                    // Without an integer part, the denominator still comes from the fractional
                    // part, but the numerator uses the full value, giving an improper fraction.
                    // Example: 2.3333 with one digit picks 3 and a numerator of about 7.0, giving
                    // 7/3.
                    denominator = FindDenominator(((this.integerFormatter != null) ? value : (
                                        value - whole)));
                    numerator = (value * denominator);
                }
                int roundedNumerator = ((int)((numerator + 0.5)));
                if ((roundedNumerator == 0)) {
                    if ((this.integerFormatter != null)) {
                        FormatWholeNumber(context, ((negative == true) ? -whole : whole), 
                                result, builder);
                        return;
                    }
                    // No integer part, so zero shows as 0/1.
                    denominator = 1;
                }
                else {
                    if ((roundedNumerator == denominator)) {
                        if ((this.integerFormatter != null)) {
                            FormatWholeNumber(context, ((negative == true) ? (-whole - 1) : (whole + 1)), 
                                    result, builder);
                            return;
                        }
                        // No integer part and the fraction rounds up to one. Example: 0.999 with
                        // one digit picks 2 and rounds 1.998 to 2, so 1/1 is shown.
                        numerator = 1;
                        denominator = 1;
                    }
                }
            }
            FormatResult part;
            if ((this.integerFormatter != null)) {
                // The sign goes before the integer part, so the numerator is printed unsigned.
                // Without an integer part the numerator carries the sign.
                if ((negative == true)) {
                    builder.Append('-');
                }
                part = this.integerFormatter.Evaluate(context, TypeCode.Double, ((object)(whole)));
                MergeRuns(result, part, builder.Length);
                if ((part.GetLiteralChars() != null)) {
                    builder.Append(part.GetLiteralChars());
                }
                negative = false;
            }
            part = this.numeratorFormatter.Evaluate(context, TypeCode.Double, 
                    ((object)(((negative == true) ? -numerator : numerator))));
            MergeRuns(result, part, builder.Length);
            if ((part.GetLiteralChars() != null)) {
                builder.Append(part.GetLiteralChars());
            }
            builder.Append('/');
            if ((this.denominatorFormatter != null)) {
                // The denominator is passed as Int32. A fixed-denominator section prints its
                // pattern text.
                part = this.denominatorFormatter.Evaluate(context, TypeCode.Int32, 
                        ((object)(denominator)));
                MergeRuns(result, part, builder.Length);
                if ((part.GetLiteralChars() != null)) {
                    builder.Append(part.GetLiteralChars());
                }
            }
            result.SetLiteral(FormatKind.Number, builder.ToString().ToCharArray());
        }
        
        /// <summary>
        /// Prints the signed whole value through wholeFormatter. Each caller gets here before
        /// anything is appended, so builder is empty and runs merge at offset 0.
        /// </summary>
        private void FormatWholeNumber(FormatContext context, double value, 
                    FormatResult result, StringBuilder builder) {
            FormatResult part = this.wholeFormatter.Evaluate(context, TypeCode.Double, 
                    ((object)(value)));
            MergeRuns(result, part, builder.Length);
            if ((part.GetLiteralChars() != null)) {
                builder.Append(part.GetLiteralChars());
            }
            result.SetLiteral(FormatKind.Number, builder.ToString().ToCharArray());
        }
        
        /// <summary>
        /// Tries each denominator from 2 up to 10^digits - 1 and keeps the one whose multiple of
        /// the fraction is closest to an integer; ties keep the smaller denominator. Example: 0.75
        /// with one digit: 2 is off by 0.5, 4 is exact, and later exact hits such as 8 don't
        /// replace it. When the limit is 2 or less the loop never runs, and 2 is returned.
        /// </summary>
        private int FindDenominator(double fraction) {
            int limit = ((int)(System.Math.Pow(10, (-this.fixedDenominator))));
            int best = 2;
            double bestError = 1;
            for (int candidate = 2; (candidate < limit); candidate = (candidate + 1)) {
                double error = (fraction * candidate);
                error = (error 
                            - System.Math.Floor(error));
                if ((error >= 0.5)) {
                    error = (1 - error);
                }
                if ((error < bestError)) {
                    bestError = error;
                    best = candidate;
                }
            }
            return best;
        }
    }
}
