/*
 * Serializes one conditional-formatting rule, taken from a ConditionalFormatEntry, into the Data
 * buffer of a single BIFF record. WriteRule first adds up the size of every part: a base header,
 * the type-specific payload from the Get*Length helpers, the formula bytes and the entry's style
 * length. It then allocates Data once and fills it left to right, with each Write* helper taking
 * the current offset and returning the next one. Because Data is never resized, each Get*Length
 * helper must count exactly the bytes its matching Write* helper emits. The condition field holds
 * the rule being written so that error messages can name its sheet and cell range.
 */
using System;
using System.Text;
using Aspose.Cells;
using ConditionalFormatEntries;
using ConditionalRuleExtensions;
using CellStyleRecords;
using App.Styling;

namespace ConditionalFormatRecords
{
	/// <summary>
	/// Conditional formatting.
	/// </summary>
	internal class ConditionalFormatWriter : BiffRecordBase.BiffRecord
	{
        /// <summary>
        /// Rule currently being written. WriteRule sets it first, and the type-specific writers and
        /// AppendLocation read it later when building an error message.
        /// </summary>
        private FormatCondition condition;
        /// <summary>
        /// Only sets the record type; Data stays unset until WriteRule is called.
        /// </summary>
        internal ConditionalFormatWriter()
		{
            SetRecordType(2170);
		}

        /// <summary>
        /// Builds Data for one rule in two passes: first it computes the total size from the rule
        /// type, then it allocates the buffer and writes fields at fixed and running offsets. Bytes
        /// that are skipped rather than written stay zero, because a new byte array is zero-filled.
        /// </summary>
        internal void WriteRule(ConditionalFormatEntry a)
        {
            condition = a.Condition;
            // Base size before the type-specific payload and formula bytes are added; each case
            // below adds what its Write* helper will later emit.
            int num = 18;
            byte[] numArray1 = null;
            byte[] numArray2 = null;
            byte index3;
            switch (condition.Type)
            {
                case FormatConditionType.CellValue:
                    index3 = (byte)1;
                    // Formulas are prepared before their data is read; both formula arrays are
                    // taken here, though the second may be null.
                    condition.PrepareFormulas();
                    numArray1 = condition.GetFormula1Data();
                    numArray2 = condition.GetFormula2Data();
                    break;
                case FormatConditionType.ColorScale:
                    index3 = (byte)3;
                    num += this.GetColorScaleLength(condition.ColorScale);
                    break;
                case FormatConditionType.DataBar:
                    index3 = (byte)4;
                    num += this.GetDataBarLength(condition.DataBar);
                    break;
                case FormatConditionType.IconSet:
                    index3 = (byte)6;
                    num += this.GetIconSetLength(condition.IconSet);
                    break;
                case FormatConditionType.Top10:
                    index3 = (byte)5;
                    // Matches WriteTop10, which emits six bytes: a marker, two skipped bytes, a
                    // flags byte and a two-byte rank.
                    num += 6;
                    break;
                default:
                    index3 = (byte)2;
                    // A caller-supplied formula replaces the condition's own first formula for
                    // every type that reaches this branch; no second formula is used here.
                    if (a.FormulaOverride != null)
                        numArray1 = a.FormulaOverride;
                    else
                    {
                        condition.PrepareFormulas();
                        numArray1 = condition.GetFormula1Data();
                    }
                    break;
            }
            // The first two bytes of each formula array are neither counted nor copied, only the
            // rest, so a 10-byte array adds 8. A second formula is counted only when a first one
            // exists.
            if (numArray1 != null)
            {
                num += numArray1.Length - 2;
                if (numArray2 != null)
                    num += numArray2.Length - 2;
            }
            // Adds the entry's style length and a further 24 bytes to the running size to give the
            // buffer length, which is cast to short for the record header.
            int num2 = num + a.GetStyleLength() + 24;
            SetLength((short)num2);
            Data = new byte[num2];
            Data[0] = (byte)122;
            Data[1] = (byte)8;
            // The rule type byte goes at offset 12 and the operator code at 13. Only cell-value
            // rules look up their real operator; every other type gets the code for
            // OperatorType.None, which is 0.
            int num3 = 12;
            int index4 = num3 + 1;
            Data[num3] = index3;
            int index5 = index4 + 1;
            Data[index4] = ExpressionRuleRecords.CellValueRuleWriter.OperatorCode(index3 == (byte)1 ? condition.Operator : OperatorType.None);
            int num4 = index5;
            if (numArray1 != null)
            {
                // Formula sizes go at offsets 14 and 16 as two-byte values ahead of the formula
                // bytes themselves; a null formula leaves its size at zero.
                Array.Copy(BitConverter.GetBytes((short)(numArray1.Length - 2)), 0, Data, num4, 2);
                if (numArray2 != null)
                    Array.Copy(BitConverter.GetBytes((short)(numArray2.Length - 2)), 0, Data, num4 + 2, 2);
            }
            // Skips past the two size fields and lets WriteFormulas lay out the extension and
            // style block, returning the offset where the formula bytes begin.
            num3 = num4 + 4;
            num3 = ConditionalFormatWriter.WriteFormulas(a.Extension, a.Styles, Data, num3);
            if (numArray1 != null)
            {
                // Formula bytes follow the extension and style block in the same order as their
                // sizes, first formula then second.
                Array.Copy(numArray1, 2, Data, num3, numArray1.Length - 2);
                num3 += numArray1.Length - 2;
                if (numArray2 != null)
                {
                    Array.Copy(numArray2, 2, Data, num3, numArray2.Length - 2);
                    num3 += numArray2.Length - 2;
                }
            }
            // Two bytes are left zero before the flags byte, where 2 marks stop-if-true. The
            // priority and the rule type code follow as two-byte unsigned values.
            int index6 = num3 + 2;
            if (this.condition.StopIfTrue)
                Data[index6] = (byte)2;
            int num8 = index6 + 1;
            Array.Copy(BitConverter.GetBytes((ushort)this.condition.Priority), 0, Data, num8, 2);
            int num9 = num8 + 2;
            Array.Copy(BitConverter.GetBytes((ushort)ConditionalFormatWriter.GetRuleTypeCode(this.condition)), 0, Data, num9, 2);
            int num10 = num9 + 2;
            // WriteRuleOptions always advances by 17 bytes, so the payload for color scales, data
            // bars, icon sets and top-10 rules starts a fixed distance after the rule type code.
            // Other types add nothing after it.
            int num12 = ConditionalFormatWriter.WriteRuleOptions(this.condition, Data, num10);
            switch (this.condition.Type)
            {
                case FormatConditionType.ColorScale:
                    this.WriteColorScale(this.condition.ColorScale, Data, num12);
                    break;
                case FormatConditionType.DataBar:
                    this.WriteDataBar(this.condition.DataBar, Data, num12);
                    break;
                case FormatConditionType.IconSet:
                    this.WriteIconSet(this.condition.IconSet, Data, num12);
                    break;
                case FormatConditionType.Top10:
                    ConditionalFormatWriter.WriteTop10(this.condition.Top10, Data, num12);
                    break;
            }
        }

        /// <summary>
        /// Writes an optional extension block and an optional style block starting four bytes after
        /// e, then stores their combined byte count as a four-byte int at e. If neither is present
        /// nothing is written and the method returns e + 6, leaving those six bytes zero. For
        /// example, a 10-byte extension with no styles writes 10 at e and returns e + 14.
        /// </summary>
        internal static int WriteFormulas(RuleExtension a, StyleRecordList b, byte[] c, int e)
        {
            int num1;
            int num2 = num1 = e + 4;
            if (a != null)
            {
                Array.Copy(a.GetData(), 0, c, num2, (int)a.GetLength());
                num2 += a.GetLength();
            }
            if (b != null)
            {
                // Style block header: two zero bytes, two 0xFF bytes and two more zero bytes, then
                // the style count as an unsigned short ahead of the fill entries.
                c[num2 + 2] = byte.MaxValue;
                c[num2 + 3] = byte.MaxValue;
                num2 += 6;
                Array.Copy(BitConverter.GetBytes((ushort)b.Count), 0, c, num2, 2);
                num2 += 2;
                num2 = FillRecords.FillRecordWriter.WriteFillEntries(b, c, num2);
            }
            if (num2 > num1)
                Array.Copy(BitConverter.GetBytes(num2 - num1), 0, c, num1 - 4, 4);
            else
                num2 += 2;
            return num2;
        }

        /// <summary>
        /// Maps the condition type to the two-byte code stored after the priority. The four text
        /// rules share code 8 and are told apart by the byte WriteRuleOptions writes. Unlisted
        /// types and unlisted time periods fall back to 1, the same code as an expression rule.
        /// </summary>
        internal static int GetRuleTypeCode(FormatCondition a)
        {
            AboveAverage aboveAverage;
            switch (a.Type)
            {
                case FormatConditionType.CellValue:
                    return 0;
                case FormatConditionType.Expression:
                    return 1;
                case FormatConditionType.ColorScale:
                    return 2;
                case FormatConditionType.DataBar:
                    return 3;
                case FormatConditionType.IconSet:
                    return 4;
                case FormatConditionType.Top10:
                    return 5;
                case FormatConditionType.UniqueValues:
                    return 7;
                case FormatConditionType.DuplicateValues:
                    return 27;
                case FormatConditionType.ContainsText:
                case FormatConditionType.NotContainsText:
                case FormatConditionType.BeginsWith:
                case FormatConditionType.EndsWith:
                    return 8;
                case FormatConditionType.ContainsBlanks:
                    return 9;
                case FormatConditionType.NotContainsBlanks:
                    return 10;
                case FormatConditionType.ContainsErrors:
                    return 11;
                case FormatConditionType.NotContainsErrors:
                    return 12;
                case FormatConditionType.TimePeriod:
                    switch (a.TimePeriod)
                    {
                        case TimePeriodType.Today:
                            return 15;
                        case TimePeriodType.Yesterday:
                            return 17;
                        case TimePeriodType.Tomorrow:
                            return 16;
                        case TimePeriodType.Last7Days:
                            return 18;
                        case TimePeriodType.ThisMonth:
                            return 24;
                        case TimePeriodType.LastMonth:
                            return 19;
                        case TimePeriodType.NextMonth:
                            return 20;
                        case TimePeriodType.ThisWeek:
                            return 21;
                        case TimePeriodType.LastWeek:
                            return 23;
                        case TimePeriodType.NextWeek:
                            return 22;
                        default:
                            return 1;
                    }
                // Four combinations: above gives 25, above-or-equal 29, below 26 and
                // below-or-equal 30.
                case FormatConditionType.AboveAverage:
                    aboveAverage = a.AboveAverage;
                    if (aboveAverage.IsAboveAverage)
                        return aboveAverage.IsEqualAverage ? 29 : 25;
                    return aboveAverage.IsEqualAverage ? 30 : 26;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Writes a marker byte 16 at c, puts type-specific options in the 16 bytes after it and
        /// returns the offset just past them, 17 bytes beyond the incoming c. Types without a case
        /// leave that area zero.
        /// </summary>
        internal static int WriteRuleOptions(FormatCondition a, byte[] b, int c)
        {
            b[c] = (byte)16;
            c++;
            switch (a.Type)
            {
                case FormatConditionType.AboveAverage:
                    AboveAverage aboveAverage = a.AboveAverage;
                    Array.Copy(BitConverter.GetBytes((short)aboveAverage.StdDev), 0, b, c, 2);
                    break;
                case FormatConditionType.Top10:
                    Top10 top10 = a.Top10;
                    // Bit 1 means top rather than bottom and bit 2 means percent, so a top 10
                    // percent rule stores flags 3 followed by rank 10 as a two-byte value.
                    byte flags = 0;
                    if (!top10.IsBottom)
                        flags |= 1;
                    if (top10.IsPercent)
                        flags |= 2;
                    b[c] = flags;
                    Array.Copy(BitConverter.GetBytes((short)top10.Rank), 0, b, c + 1, 2);
                    break;
                // Text rules store only a one-byte subtype here; this method does not write the
                // text itself.
                case FormatConditionType.ContainsText:
                    b[c] = (byte)0;
                    break;
                case FormatConditionType.NotContainsText:
                    b[c] = (byte)1;
                    break;
                case FormatConditionType.BeginsWith:
                    b[c] = (byte)2;
                    break;
                case FormatConditionType.EndsWith:
                    b[c] = (byte)3;
                    break;
                case FormatConditionType.TimePeriod:
                    // Starts at 0, so a time period with no case below writes the same value as
                    // Today.
                    byte[] bytes = BitConverter.GetBytes((short)0);
                    switch (a.TimePeriod)
                    {
                        case TimePeriodType.Today:
                            bytes = BitConverter.GetBytes((short)0);
                            break;
                        case TimePeriodType.Yesterday:
                            bytes = BitConverter.GetBytes((short)1);
                            break;
                        case TimePeriodType.Tomorrow:
                            bytes = BitConverter.GetBytes((short)6);
                            break;
                        case TimePeriodType.Last7Days:
                            bytes = BitConverter.GetBytes((short)2);
                            break;
                        case TimePeriodType.ThisMonth:
                            bytes = BitConverter.GetBytes((short)9);
                            break;
                        case TimePeriodType.LastMonth:
                            bytes = BitConverter.GetBytes((short)5);
                            break;
                        case TimePeriodType.NextMonth:
                            bytes = BitConverter.GetBytes((short)8);
                            break;
                        case TimePeriodType.ThisWeek:
                            bytes = BitConverter.GetBytes((short)3);
                            break;
                        case TimePeriodType.LastWeek:
                            bytes = BitConverter.GetBytes((short)4);
                            break;
                        case TimePeriodType.NextWeek:
                            bytes = BitConverter.GetBytes((short)7);
                            break;
                    }
                    Array.Copy(bytes, 0, b, c, 2);
                    break;
            }
            return c + 16;
        }

        /// <summary>
        /// Size of WriteDataBar's output: 22 fixed bytes (three skipped, a flags byte, two fixed
        /// bytes and a 16-byte color) plus the lengths of the two values.
        /// </summary>
        private int GetDataBarLength(DataBar a)
        {
            int num = 22;
            int length1 = num + this.GetValueLength(a.MinValue);
            int length2 = length1 + this.GetValueLength(a.MaxValue);
            return length2;
        }

        private int WriteDataBar(DataBar a, byte[] b, int c)
        {
            // Flags byte after three skipped bytes; bit 2 is set when the cell value should be
            // hidden.
            c += 3;
            if (!a.ShowValue)
                b[c] |= (byte)2;
            c++;
            b[c] = (byte)10;
            b[c + 1] = (byte)90;
            c += 2;
            c = ConditionalFormatWriter.WriteColor(a.GetBarColor(), b, c);
            c = ConditionalFormatWriter.WriteValue(a.MinCfvo, b, c);
            c = ConditionalFormatWriter.WriteValue(a.MaxCfvo, b, c);
            return c;
        }

        /// <summary>
        /// Size of WriteColorScale's output: six header bytes plus, for each point, its value and
        /// 32 bytes (an 8-byte position, an 8-byte color position and a 16-byte color). A two-point
        /// scale with Min and Max values gives 6 + 35 + 35 = 76.
        /// </summary>
        private int GetColorScaleLength(ColorScale a)
        {
            int num = 6;
            int length1 = num + (this.GetValueLength(a.MinValue) + 32);
            if (a.HasMidPoint())
                length1 += this.GetValueLength(a.MidValue) + 32;
            length1 += this.GetValueLength(a.MaxValue) + 32;
            return length1;
        }

        private int WriteColorScale(ColorScale a, byte[] b, int c)
        {
            c += 3;
            bool flag = a.HasMidPoint();
            // The point count, 3 with a midpoint and 2 without, is written into two adjacent
            // bytes.
            b[c] = flag ? (byte)3 : (byte)2;
            b[c + 1] = b[c];
            c += 2;
            b[c] = (byte)3;
            c++;
            c = ConditionalFormatWriter.WriteValue(a.MinCfvo, b, c);
            // Each value is followed by an 8-byte double position: the minimum's stays zero (0.0),
            // the midpoint's is 0.5 and the maximum's is 1.0.
            c += 8;
            if (flag)
            {
                c = ConditionalFormatWriter.WriteValue(a.MidCfvo, b, c);
                Array.Copy(BitConverter.GetBytes(0.5), 0, b, c, 8);
                c += 8;
            }
            c = ConditionalFormatWriter.WriteValue(a.MaxCfvo, b, c);
            Array.Copy(BitConverter.GetBytes(1.0), 0, b, c, 8);
            // Advances past the 1.0 and a further 8 zero bytes, which serve as the 0.0 position of
            // the first color. The colors then repeat the positions in the same order.
            c += 16;
            c = ConditionalFormatWriter.WriteColor(a.MinCellColor, b, c);
            if (flag)
            {
                Array.Copy(BitConverter.GetBytes(0.5), 0, b, c, 8);
                c = ConditionalFormatWriter.WriteColor(a.MidCellColor, b, c + 8);
            }
            Array.Copy(BitConverter.GetBytes(1.0), 0, b, c, 8);
            return ConditionalFormatWriter.WriteColor(a.MaxCellColor, b, c + 8);
        }

        /// <summary>
        /// Size of WriteIconSet's output: six header bytes plus each threshold's value and 5 more
        /// bytes. The number of thresholds counted is the icon type's count, capped by how many
        /// thresholds exist.
        /// </summary>
        private int GetIconSetLength(IconSet a)
        {
            int num = 6;
            if (a.Cfvos.Count > 0)
            {
                int count = Math.Min(a.Cfvos.Count, App.CellFormatting.EnumConverters.GetIconCount(a.Type));
                for (int index = 0; index < count; ++index)
                    num += this.GetValueLength(a.Cfvos[index]) + 5;
            }
            return num;
        }

        private int WriteIconSet(IconSet a, byte[] b, int c)
        {
            c += 3;
            // The threshold count is stored as a byte. It is the number of thresholds the icon
            // type needs, and that many are written after it.
            b[c] = (byte)App.CellFormatting.EnumConverters.GetIconCount(a.Type);
            c++;
            // The icon type's code comes next, then a flags byte in which bit 1 hides the cell
            // value and bit 4 reverses the icon order.
            b[c] = (byte)ErrorValues.AlignmentConverter.GetIconSetCode(a.Type);
            c++;
            if (!a.ShowValue)
                b[c] |= (byte)1;
            if (a.Reverse)
                b[c] |= (byte)4;
            c++;
            int num4 = App.CellFormatting.EnumConverters.GetIconCount(a.Type);
            // A rule with fewer thresholds than its icon type needs raises a CellsException whose
            // message names the sheet and range.
            if (a.Cfvos.Count < num4)
                throw new CellsException(ExceptionType.ConditionalFormatting, this.AppendLocation(null).Append("The number of IconSet's cfvo is invalid.").ToString());
            for (int index = 0; index < num4; ++index)
            {
                ConditionalFormattingValue cfvo = a.Cfvos[index];
                c = ConditionalFormatWriter.WriteValue(cfvo, b, c);
                // A byte of 1 after the value marks a greater-than-or-equal threshold; the
                // remaining four bytes stay zero.
                if (cfvo.IsGTE)
                    b[c] = (byte)1;
                c += 5;
            }
            return c;
        }

        /// <summary>
        /// Writes marker byte 4 at c, flags at c + 3 (bit 1 for top, bit 2 for percent) and the
        /// rank at c + 4, returning c + 6 as counted in WriteRule.
        /// </summary>
        private static int WriteTop10(Top10 a, byte[] b, int c)
        {
            b[c] = (byte)4;
            int num1 = c + 3;
            if (!a.IsBottom)
                b[num1] |= (byte)1;
            if (a.IsPercent)
                b[num1] |= (byte)2;
            int num2 = num1 + 1;
            Array.Copy(BitConverter.GetBytes((short)a.Rank), 0, b, num2, 2);
            int num3 = num2 + 2;
            return num3;
        }

        /// <summary>
        /// Size that WriteValue will emit: one type byte plus either the whole formula array, when
        /// it has more than two bytes, or 10 bytes (two skipped and an 8-byte number). Min and Max
        /// take three bytes and other types none. Because sizes are computed before writing, a
        /// value that reports formula data but returns null fails here, before Data is allocated.
        /// </summary>
        private int GetValueLength(ConditionalFormattingValue a)
        {
            switch (a.Type)
            {
                case FormatConditionValueType.Formula:
                case FormatConditionValueType.Number:
                case FormatConditionValueType.Percent:
                case FormatConditionValueType.Percentile:
                    if (a.HasFormulaData())
                    {
                        if (a.GetFormulaData() == null)
                            throw new CellsException(ExceptionType.ConditionalFormatting, this.AppendLocation(null).Append("value is null.").ToString());
                        if (a.GetFormulaData().Length > 2)
                            return 1 + a.GetFormulaData().Length;
                    }
                    // For example, a Number value without formula data takes 1 + 2 + 8 = 11 bytes.
                    return 11;
                case FormatConditionValueType.Min:
                case FormatConditionValueType.Max:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Writes the value's type code at c. Min and Max end three bytes later with no payload,
        /// and types without a code write nothing and return c unchanged.
        /// </summary>
        private static int WriteValue(ConditionalFormattingValue a, byte[] b, int c)
        {
            switch (a.Type)
            {
                case FormatConditionValueType.Number:
                    b[c] = (byte)1;
                    break;
                case FormatConditionValueType.Min:
                    b[c] = (byte)2;
                    return c + 3;
                case FormatConditionValueType.Max:
                    b[c] = (byte)3;
                    return c + 3;
                case FormatConditionValueType.Percent:
                    b[c] = (byte)4;
                    break;
                case FormatConditionValueType.Percentile:
                    b[c] = (byte)5;
                    break;
                case FormatConditionValueType.Formula:
                    b[c] = (byte)7;
                    break;
                default:
                    return c;
            }
            int num = c + 1;
            return ConditionalFormatWriter.WriteValueData(a, b, num);
        }

        /// <summary>
        /// A formula array longer than two bytes is copied whole, first two bytes included, unlike
        /// the rule formulas in WriteRule. Otherwise two bytes are skipped and the numeric value is
        /// written as an 8-byte double.
        /// </summary>
        private static int WriteValueData(ConditionalFormattingValue a, byte[] b, int c)
        {
            if (a.HasFormulaData() && a.GetFormulaData() != null && a.GetFormulaData().Length > 2)
            {
                Array.Copy(a.GetFormulaData(), 0, b, c, a.GetFormulaData().Length);
                return c + a.GetFormulaData().Length;
            }
            int c1 = c + 2;
            Array.Copy(BitConverter.GetBytes(a.GetNumericValue()), 0, b, c1, 8);
            int num = c1 + 8;
            return num;
        }

        /// <summary>
        /// Writes a 16-byte color: a kind byte at c, the color value from c + 4 and the tint as a
        /// double at c + 8. Automatic colors leave all 16 bytes zero.
        /// </summary>
        internal static int WriteColor(CellColor a, byte[] b, int c)
        {
            switch (a.Kind())
            {
                case ColorType.IndexedColor:
                    b[c] = (byte)1;
                    Array.Copy(BitConverter.GetBytes(a.GetRgbValue()), 0, b, c + 4, 4);
                    break;
                case ColorType.Theme:
                    b[c] = (byte)3;
                    Array.Copy(BitConverter.GetBytes(a.GetRgbValue()), 0, b, c + 4, 4);
                    break;
                case ColorType.Automatic:
                case ColorType.AutomaticIndex:
                    return c + 16;
                default:
                    b[c] = (byte)2;
                    int c2 = c + 4;
                    int num1 = a.GetRgbValue();
                    // RGB colors are stored as separate red, green and blue bytes unpacked from
                    // the int; for example, 0x336699 gives 0x33, 0x66 and 0x99.
                    b[c2] = (byte)((num1 & 16711680) >> 16);
                    b[c2 + 1] = (byte)((num1 & 65280) >> 8);
                    b[c2 + 2] = (byte)(num1 & (int)byte.MaxValue);
                    break;
            }
            int c4 = c + 8;
            Array.Copy(BitConverter.GetBytes(a.TintAmount()), 0, b, c4, 8);
            int num3 = c4 + 8;
            return num3;
        }

        /// <summary>
        /// Appends the sheet name and the start and end cell names of the first area to a, creating
        /// a new builder when a is null, for use in error messages. It reads the condition field,
        /// so it only works after WriteRule has set it.
        /// </summary>
        private StringBuilder AppendLocation(StringBuilder a)
        {
            CellArea cellArea = (CellArea)this.condition.Collection.Areas[0];
            if (a == null)
                a = new StringBuilder();
            a.Append(string.Empty).Append(this.condition.Collection.Owner.Worksheet.Name).Append(string.Empty);
            a.Append(CellsHelper.CellIndexToName(cellArea.StartRow, cellArea.StartColumn));
            a.Append(string.Empty);
            a.Append(CellsHelper.CellIndexToName(cellArea.EndRow, cellArea.EndColumn));
            a.Append(string.Empty);
            return a;
        }
	}
}
