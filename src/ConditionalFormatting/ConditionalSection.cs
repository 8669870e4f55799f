/*
 * Chooses one of several sub-formats for a value by testing criteria in order, then formats the
 * value with the chosen one. Numbers and dates go through a numeric search that drops the sign of
 * any value a criterion matches. Booleans and strings go to the fallback section when one exists.
 * Otherwise they go to per-type MatchValue tests. sections and criteria are parallel arrays
 * searched in the same order, and fallbackSection answers whenever no criterion matches.
 */
using System;
using ColorParsing;
using CriteriaEvaluation;
using DateFormatting;
using NumberSectionFormatting;
using FormatResultKinds;
using NumberFormatting.Pattern;
using TextPatternFormatting;
using ValueParsing;
using DateSerialConversion;
using NumberFormatting.Symbols;
using NumberFormatSections;

namespace ConditionalFormatting
{
    internal class ConditionalSection : ValueParserBase
    {
        /// <summary>
        /// Candidate sub-formats; criteria[i] decides whether sections[i] applies, so criteria must
        /// be at least as long as sections.
        /// </summary>
        private AffixFormatter[] sections;
        private CriteriaComparer[] criteria;
        /// <summary>
        /// Returned when no criterion matches; may be null, in which case callers produce an empty
        /// text result.
        /// </summary>
        private AffixFormatter fallbackSection;

        /// <summary>
        /// The base gets an empty pattern because sections and criteria arrive as objects rather
        /// than being parsed here.
        /// </summary>
        internal ConditionalSection(FormatColorParser reader, AffixFormatter[] sections, CriteriaComparer[] criteria, AffixFormatter fallbackSection) : base(reader, "")
        {
            this.sections = sections;
            this.criteria = criteria;
            this.fallbackSection = fallbackSection;
        }

        protected override void ParseCharacters(char[] chars, int index, int end)
        {
        }

        /// <summary>
        /// Zero returns 0 without consulting any section. With two or more sections, a positive
        /// value uses sections[0] and a negative one sections[1]. Only a Number, Fraction or
        /// Scientific section transforms the value through O2ONKxWjY; every other case returns it
        /// unchanged, so -2 with a Text second section stays -2.
        /// </summary>
        internal double ResolveNumber(double value)
        {
            if (value == 0)
                return 0;
            if (sections.Length >= 2)
            {
                AffixFormatter section = value > 0 ? sections[0] : sections[1];
                switch (section.GetResultKind())
                {
                    case FormatKind.Number:
                    case FormatKind.Fraction:
                    case FormatKind.Scientific:
                        return ((FormatterBase)section).O2ONKxWjY(value);
                }
            }
            return value;
        }

        public override FormatResult Evaluate(FormatContext context, TypeCode typeCode, object value)
        {
            switch (typeCode)
            {
                case TypeCode.Int32:
                    return EvaluateNumber(context, (int)value);
                case TypeCode.Double:
                    return EvaluateNumber(context, (double)value);
                case TypeCode.DateTime:
                    return EvaluateDate(context, (DateTime)value);
                case TypeCode.String:
                    // A string accepted by DateConversion.g5yuDPmeE is returned verbatim as text;
                    // other strings fall through to FindSection.
                    if (DateConversion.g5yuDPmeE((string)value))
                    {
                        resultBuilder.Reset();
                        resultBuilder.SetLiteral(FormatKind.Text, value.ToString());
                        return resultBuilder;
                    }
                    break;
            }
            AffixFormatter section = FindSection(context, typeCode, value);
            if (section != null)
            {
                // Only with exactly three sections and a fallback is a Text section formatted in
                // literal-only mode; otherwise it formats itself normally.
                if (sections.Length == 3 && fallbackSection != null && section.GetResultKind() == FormatKind.Text)
                    return ((TextPatternSection)section).FormatValue(context, typeCode, value, true);
                return section.Evaluate(context, typeCode, value);
            }
            return EmptyResult();
        }

        /// <summary>
        /// Returns the first matching section, so earlier criteria win when several match.
        /// </summary>
        internal AffixFormatter FindSectionByNumber(FormatContext context, double value)
        {
            for (int c = 0; c < sections.Length; c++)
            {
                if (criteria[c].Compare(value))
                    return sections[c];
            }
            return fallbackSection;
        }

        internal AffixFormatter FindSectionByDate(FormatContext context, DateTime value)
        {
            // The date becomes a number through T6luatGVD so the same numeric criteria apply to
            // it.
            double number = T6luatGVD(value);
            for (int e = 0; e < sections.Length; e++)
            {
                if (criteria[e].Compare(number))
                    return sections[e];
            }
            return fallbackSection;
        }

        internal AffixFormatter FindSection(FormatContext context, TypeCode typeCode, object value)
        {
            switch (typeCode)
            {
                case TypeCode.Double:
                    return FindSectionByNumber(context, (double)value);
                case TypeCode.DateTime:
                    return FindSectionByDate(context, (DateTime)value);
                case TypeCode.Int32:
                    return FindSectionByNumber(context, (int)value);
                case TypeCode.Boolean:
                case TypeCode.String:
                    // While a fallback exists, booleans and strings are never tested against
                    // criteria; without one they reach the MatchValue loop below.
                    if (fallbackSection != null)
                        return fallbackSection;
                    break;
            }
            for (int i = 0; i < sections.Length; i++)
            {
                if (criteria[i].MatchValue(typeCode, value, formatReader.GetPalette().WGWl4wXNl()))
                    return sections[i];
            }
            return fallbackSection;
        }

        /// <summary>
        /// Text sections reached from numbers and dates always use literal-only formatting.
        /// </summary>
        private FormatResult EvaluateSection(AffixFormatter section, FormatContext context, TypeCode typeCode, object value)
        {
            if (section.GetResultKind() == FormatKind.Text)
                return ((TextPatternSection)section).FormatValue(context, typeCode, value, true);
            return section.Evaluate(context, typeCode, value);
        }

        private FormatResult EvaluateDate(FormatContext context, DateTime value)
        {
            double number = T6luatGVD(value);
            AffixFormatter section = FindSectionByNumber(context, number);
            if (section != null)
            {
                // A DateTime section receives both the original date and its numeric form; any
                // other kind sees only the number, as a Double.
                if (section.GetResultKind() == FormatKind.DateTime)
                    return ((PatternFormatter)section).FormatDateTime(context, value, number, true);
                return EvaluateSection(section, context, TypeCode.Double, number);
            }
            return EmptyResult();
        }

        private FormatResult EvaluateNumber(FormatContext context, double value)
        {
            for (int c = 0; c < sections.Length; c++)
            {
                if (criteria[c].Compare(value))
                    return EvaluateSection(sections[c], context, TypeCode.Double, value < 0 ? -value : value);
            }
            if (fallbackSection != null)
                return EvaluateSection(fallbackSection, context, TypeCode.Double, value);
            return EmptyResult();
        }

        /// <summary>
        /// Resets and returns the shared resultBuilder, so a result returned here is overwritten by
        /// the next call that resets it.
        /// </summary>
        private FormatResult EmptyResult()
        {
            resultBuilder.Reset();
            resultBuilder.SetLiteral(FormatKind.Text, "");
            return resultBuilder;
        }

        public override FormatKind GetResultKind()
        {
            return FormatKind.Conditional;
        }
    }
}
