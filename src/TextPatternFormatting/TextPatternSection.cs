/*
 * Formats values with a text pattern in which each '@' marks where the value's text goes, and the
 * pieces between are kept as literal segments. ParseCharacters splits the pattern and records each
 * '*' or '_' marker with its segment, offset and a code from FormatResult.MakeFlag. FormatText
 * later joins segments and value into one buffer and turns those offsets into absolute positions
 * through SetShiftCount. A pattern with no '@' outputs only its literal text, prefixed with '-'
 * for negative numbers. Numbers with an '@' pattern are formatted by the palette's method_12
 * formatter instead, or blanked in literal-only mode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using ColorParsing;
using FormatResultKinds;
using NumberFormatting.Pattern;
using ValueParsing;
using NumberFormatting.Symbols;

namespace TextPatternFormatting
{
    internal class TextPatternSection : ValueParserBase
    {
        /// <summary>
        /// Literal text between '@' markers, one entry more than there are '@' characters; an empty
        /// piece is stored as null.
        /// </summary>
        private char[][] segments;
        /// <summary>
        /// Sum of the non-null segment lengths, used to size the output buffer.
        /// </summary>
        private int totalLength;
        /// <summary>
        /// Parallel arrays with one entry per '*' or '_' marker in pattern order: its segment, its
        /// offset inside that segment and its MakeFlag code. All three stay null when the pattern
        /// has no marker.
        /// </summary>
        private int[] fillSegmentIndexes;
        private int[] fillOffsets;
        private int[] fillCodes;
        /// <summary>
        /// Output cursor and next marker index for one FormatText call; both are reset at its start
        /// and advanced by AppendSegment.
        /// </summary>
        private int writePosition;
        private int fillIndex;

        internal TextPatternSection(FormatColorParser reader, string pattern) : base(reader, pattern)
        {
        }

        internal int[] FillCodes()
        {
            return fillCodes;
        }

        internal int TotalLength()
        {
            return totalLength;
        }

        internal bool IsSingleSection()
        {
            return segments.Length < 2;
        }

        /// <summary>
        /// The pattern "Name: "@"!" yields segments Name: and ! with totalLength 7, while a bare @
        /// yields two null segments.
        /// </summary>
        protected override void ParseCharacters(char[] chars, int index, int end)
        {
            ArrayList segmentList = new ArrayList(3);
            ArrayList fillSegmentList = null;
            ArrayList fillOffsetList = null;
            ArrayList fillCodeList = null;
            StringBuilder text = new StringBuilder(end - index);
            while (index < end)
            {
                char current = chars[index];
                switch (current)
                {
                    case '"':
                        index++;
                        // Characters up to the closing quote are copied literally; the closing
                        // quote is skipped by the increment at the loop's end, and an unclosed
                        // quote consumes the rest.
                        while (index < end && chars[index] != '"')
                        {
                            text.Append(chars[index]);
                            index++;
                        }
                        break;
                    case '[':
                        // ParseColorTag returns the index after the tag, so continue skips the
                        // usual increment.
                        index = formatReader.ParseColorTag(chars, index, end, null, true);
                        continue;
                    case '\\':
                        index++;
                        // A trailing backslash with nothing after it adds nothing.
                        if (index < end)
                            text.Append(chars[index]);
                        break;
                    case '*':
                    case '_':
                        // The character after '*' or '_' goes into the code and not into the text;
                        // a marker at the very end is dropped. segmentList.Count is the segment
                        // being built, and text.Length is the offset inside it.
                        if (index + 1 < end)
                        {
                            if (fillSegmentList == null)
                            {
                                fillSegmentList = new ArrayList(3);
                                fillOffsetList = new ArrayList(3);
                                fillCodeList = new ArrayList(3);
                            }
                            fillSegmentList.Add(segmentList.Count);
                            fillOffsetList.Add(text.Length);
                            fillCodeList.Add(FormatResult.MakeFlag(chars[index] == '*', text.Length, chars[index + 1]));
                            index++;
                        }
                        break;
                    // '@' closes the current segment even when empty, so adjacent '@' characters
                    // produce null segments.
                    case '@':
                        if (text.Length > 0)
                        {
                            segmentList.Add(text.ToString());
                            text.Length = 0;
                        }
                        else
                            segmentList.Add(null);
                        break;
                    default:
                        text.Append(chars[index]);
                        break;
                }
                index++;
            }
            // Text after the last '@' always becomes the final segment.
            if (text.Length > 0)
                segmentList.Add(text.ToString());
            else
                segmentList.Add(null);
            segments = new char[segmentList.Count][];
            totalLength = 0;
            for (int p = 0; p < segments.Length; p++)
            {
                object segment = segmentList[p];
                if (segment != null)
                {
                    segments[p] = ((string)segment).ToCharArray();
                    totalLength += segments[p].Length;
                }
            }
            if (fillCodeList != null)
            {
                fillCodes = new int[fillCodeList.Count];
                fillSegmentIndexes = new int[fillCodes.Length];
                fillOffsets = new int[fillCodes.Length];
                for (int t = 0; t < fillCodes.Length; t++)
                {
                    fillSegmentIndexes[t] = (int)fillSegmentList[t];
                    fillOffsets[t] = (int)fillOffsetList[t];
                    fillCodes[t] = (int)fillCodeList[t];
                }
            }
        }

        public override FormatResult Evaluate(FormatContext context, TypeCode typeCode, object value)
        {
            return FormatValue(context, typeCode, value, false);
        }

        internal FormatResult FormatValue(FormatContext context, TypeCode typeCode, object value, bool literalOnly)
        {
            // A base result of any kind other than None is returned as is; only a None result is
            // filled in below.
            FormatResult result = base.Evaluate(context, typeCode, value);
            if (result.GetKind() != FormatKind.None)
                return result;
            switch (typeCode)
            {
                case TypeCode.Boolean:
                    // Booleans are shown in upper case, so True becomes TRUE.
                    FormatText(context, value.ToString().ToUpper(), result, literalOnly);
                    break;
                case TypeCode.Int32:
                    FormatNumber(context, (int)value, result, literalOnly);
                    break;
                case TypeCode.Double:
                    FormatNumber(context, (double)value, result, literalOnly);
                    break;
                case TypeCode.DateTime:
                    // Dates are converted to a number by T6luatGVD and then treated like any other
                    // number.
                    FormatNumber(context, T6luatGVD((DateTime)value), result, literalOnly);
                    break;
                default:
                    FormatText(context, value.ToString(), result, literalOnly);
                    break;
            }
            return result;
        }

        private void FormatNumber(FormatContext context, double value, FormatResult result, bool literalOnly)
        {
            // Without an '@' the number itself never appears: -3 with pattern abc gives -abc.
            if (IsSingleSection())
            {
                WriteLiteral(result, value < 0);
                return;
            }
            // SetPlainText also clears fill codes and color.
            SetPlainText(result, literalOnly ? "" : formatReader.GetPalette().method_12().Evaluate(context, TypeCode.Double, value).GetLiteralString());
        }

        private void FormatText(FormatContext context, string value, FormatResult result, bool literalOnly)
        {
            // A single-section pattern outputs its literal in literal-only mode and otherwise the
            // value text unchanged.
            if (IsSingleSection())
            {
                if (literalOnly)
                {
                    WriteLiteral(result, false);
                    return;
                }
                SetPlainText(result, value);
                return;
            }
            if (fillCodes != null)
                result.SetDigits(fillCodes);
            char[] valueChars = value.ToCharArray();
            // Each '@' inserts the value once, so the size is exact: segments Name: and ! with
            // value Ann need 7 + 3 × 1 = 10 chars for Name: Ann!.
            char[] buffer = new char[totalLength + valueChars.Length * (segments.Length - 1)];
            writePosition = 0;
            fillIndex = 0;
            // Segment 0 comes first; each later segment is preceded by a copy of the value,
            // standing where its '@' was.
            AppendSegment(buffer, 0, result);
            for (int m = 1; m < segments.Length; m++)
            {
                Array.Copy(valueChars, 0, buffer, writePosition, valueChars.Length);
                writePosition += valueChars.Length;
                AppendSegment(buffer, m, result);
            }
            result.SetLiteral(FormatKind.Text, buffer);
        }

        private void SetPlainText(FormatResult result, string text)
        {
            result.SetDigits(null);
            result.SetColor(Color.Empty);
            result.SetLiteral(FormatKind.Text, text);
        }

        private void WriteLiteral(FormatResult result, bool negative)
        {
            if (fillCodes != null)
            {
                result.SetDigits(fillCodes);
                // When negative, every marker position moves right by one to make room for the
                // leading '-'.
                for (int c = 0; c < fillCodes.Length; c++)
                    result.SetShiftCount(c, negative ? 1 + fillOffsets[c] : fillOffsets[c]);
            }
            char[] literal;
            if (negative)
            {
                // A null first segment gives just - when negative and an empty literal otherwise.
                if (segments[0] == null)
                    literal = new char[] { '-' };
                else
                {
                    literal = new char[segments[0].Length + 1];
                    Array.Copy(segments[0], 0, literal, 1, segments[0].Length);
                    literal[0] = '-';
                }
            }
            else if (segments[0] == null)
                literal = new char[0];
            else
                literal = segments[0];
            result.SetLiteral(FormatKind.Text, literal);
        }

        /// <summary>
        /// Marker positions are recorded before the segment's text is copied, so writePosition plus
        /// the stored offset is the marker's place in the output; a marker at offset 0 of segment 1
        /// after Name: and Ann lands at 9. The loop needs fillSegmentIndexes to be nondecreasing,
        /// which holds because markers are recorded in pattern order.
        /// </summary>
        private void AppendSegment(char[] buffer, int segmentIndex, FormatResult result)
        {
            if (fillCodes != null)
            {
                for (; fillIndex < fillSegmentIndexes.Length && fillSegmentIndexes[fillIndex] == segmentIndex; fillIndex++)
                    result.SetShiftCount(fillIndex, writePosition + fillOffsets[fillIndex]);
            }
            char[] segment = segments[segmentIndex];
            if (segment != null)
            {
                Array.Copy(segment, 0, buffer, writePosition, segment.Length);
                writePosition += segment.Length;
            }
        }

        /// <summary>
        /// ConditionalSection checks for this kind to choose literal-only formatting.
        /// </summary>
        public override FormatKind GetResultKind()
        {
            return FormatKind.Text;
        }
    }
}
