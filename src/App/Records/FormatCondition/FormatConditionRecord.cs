/*
 * Writes one conditional format rule into a buffer. The buffer holds a 42-byte fixed header, then
 * the rule text, then the optional byte blocks from method_0 and method_4.
 * SerializeFormatCondition runs only when FeatureFlags.iew(18000) is true; otherwise it assigns no
 * buffer. It first sums the total size. It then sets two code bytes at offsets 0 and 4 from the
 * rule type and fills header fields shared by all types. Last, it appends the variable tail from
 * offset 42 using a running index.
 */
using System;
using Aspose.Cells;
using RecordFieldCoding;
using BinaryPartRecords;
using Resources2;

namespace App.Records.FormatCondition
{
    internal class FormatConditionRecord : RecordBase
    {
        internal FormatConditionRecord()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 463;
        }

        internal void SerializeFormatCondition(Aspose.Cells.FormatCondition fc)
        {
            if (!FeatureFlags.iew(18000))
            {
                return;
            }
            // The header is always 42 bytes; each variable part adds to it below.
            int size = 42;
            byte[] data = null;
            byte[] data2 = null;
            FormatConditionType type = fc.Type;
            data = fc.method_0();
            data2 = fc.method_4();
            string text = fc.Text;
            if (data != null)
            {
                size += data.Length;
            }
            if (data2 != null)
            {
                size += data2.Length;
            }
            // Text takes 4 bytes plus two per character. A null text still takes 4 bytes, for the
            // 0xFF marker written later. For example, text "abc", a 6-byte data block and no data2
            // give 42 + 6 + 4 + 6 = 58 bytes.
            if (text != null)
            {
                size += 4 + text.Length * 2;
            }
            else
            {
                size += 4;
            }
            // A new buffer is all zeros, so any offset not written below stays 0. This includes
            // both code bytes for a type the switch does not list.
            aRHKwoGEL = new byte[size];
            // Byte 0 takes a category code and byte 4 a subtype code. Byte 16 holds a per-type
            // extra: the operator, the rank, the text match mode or the standard deviation.
            switch (type)
            {
            case FormatConditionType.CellValue:
                aRHKwoGEL[0] = 1;
                aRHKwoGEL[4] = 0;
                // Only the low byte of the converted operator value is stored.
                aRHKwoGEL[16] = (byte)BinaryRecordEnumConversion.EnumConverter.ho7Z6qjDO(fc.Operator);
                break;
            case FormatConditionType.Expression:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 0;
                break;
            case FormatConditionType.ColorScale:
                aRHKwoGEL[0] = 3;
                aRHKwoGEL[4] = 2;
                break;
            case FormatConditionType.DataBar:
                aRHKwoGEL[0] = 4;
                aRHKwoGEL[4] = 3;
                break;
            case FormatConditionType.IconSet:
                aRHKwoGEL[0] = 6;
                aRHKwoGEL[4] = 4;
                break;
            case FormatConditionType.Top10:
                aRHKwoGEL[0] = 5;
                aRHKwoGEL[4] = 5;
                // Rank is cast to one byte, so a rank of 300 is stored as 44.
                aRHKwoGEL[16] = (byte)fc.Top10.Rank;
                break;
            case FormatConditionType.UniqueValues:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 7;
                break;
            case FormatConditionType.DuplicateValues:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 27;
                break;
            // The four text-match types share category 2 and subtype 8 and differ only in byte 16:
            // 0 contains, 1 not contains, 2 begins with, 3 ends with.
            case FormatConditionType.ContainsText:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 8;
                aRHKwoGEL[16] = 0;
                break;
            case FormatConditionType.NotContainsText:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 8;
                aRHKwoGEL[16] = 1;
                break;
            case FormatConditionType.BeginsWith:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 8;
                aRHKwoGEL[16] = 2;
                break;
            case FormatConditionType.EndsWith:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 8;
                aRHKwoGEL[16] = 3;
                break;
            case FormatConditionType.ContainsBlanks:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 9;
                break;
            case FormatConditionType.NotContainsBlanks:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 10;
                break;
            case FormatConditionType.ContainsErrors:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 11;
                break;
            case FormatConditionType.NotContainsErrors:
                aRHKwoGEL[0] = 2;
                aRHKwoGEL[4] = 12;
                break;
            case FormatConditionType.TimePeriod:
                // Today and any unlisted period share subtype 15. The codes do not follow the enum
                // order; for example, Yesterday is 17 and Tomorrow is 16.
                switch (fc.TimePeriod)
                {
                case TimePeriodType.Today:
                default:
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 15;
                    break;
                case TimePeriodType.Yesterday:
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 17;
                    break;
                case TimePeriodType.Tomorrow:
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 16;
                    break;
                case TimePeriodType.Last7Days:
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 18;
                    break;
                case TimePeriodType.ThisMonth:
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 24;
                    break;
                case TimePeriodType.LastMonth:
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 19;
                    break;
                case TimePeriodType.NextMonth:
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 20;
                    break;
                case TimePeriodType.ThisWeek:
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 21;
                    break;
                case TimePeriodType.LastWeek:
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 23;
                    break;
                case TimePeriodType.NextWeek:
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 22;
                    break;
                }
                break;
            case FormatConditionType.AboveAverage:
            {
                AboveAverage aboveAverage = fc.AboveAverage;
                // StdDev fills bytes 16–19 before the direction is checked, so it is written for
                // all four subtypes.
                Array.Copy(BitConverter.GetBytes(aboveAverage.StdDev), 0, aRHKwoGEL, 16, 4);
                // The two flags pick one of four subtypes: above 25, above or equal 29, below 26,
                // below or equal 30.
                if (aboveAverage.IsAboveAverage)
                {
                    if (aboveAverage.IsEqualAverage)
                    {
                        aRHKwoGEL[0] = 2;
                        aRHKwoGEL[4] = 29;
                    }
                    else
                    {
                        aRHKwoGEL[0] = 2;
                        aRHKwoGEL[4] = 25;
                    }
                }
                else if (aboveAverage.IsEqualAverage)
                {
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 30;
                }
                else
                {
                    aRHKwoGEL[0] = 2;
                    aRHKwoGEL[4] = 26;
                }
                break;
            }
            }
            // These fields are written for every type: the first four bytes of method_6's value at
            // 8–11, and Priority at 12–15.
            Array.Copy(BitConverter.GetBytes(fc.method_6()), 0, aRHKwoGEL, 8, 4);
            Array.Copy(BitConverter.GetBytes(fc.Priority), 0, aRHKwoGEL, 12, 4);
            // The flag byte at offset 28 takes 0x02 for StopIfTrue, 0x08 for a bottom Top10 and
            // 0x10 for a percent Top10. Top10 is checked for null before each read.
            byte b = 0;
            if (fc.StopIfTrue)
            {
                b = (byte)(b | 2u);
            }
            if (fc.Top10 != null && fc.Top10.IsBottom)
            {
                b = (byte)(b | 8u);
            }
            if (fc.Top10 != null && fc.Top10.IsPercent)
            {
                b = (byte)(b | 0x10u);
            }
            aRHKwoGEL[28] = b;
            // The first four bytes of each block are also copied into the header at 30 and 34.
            // This needs each non-null block to be at least four bytes long; the whole blocks
            // follow in the tail.
            if (data != null)
            {
                Array.Copy(data, 0, aRHKwoGEL, 30, 4);
            }
            if (data2 != null)
            {
                Array.Copy(data2, 0, aRHKwoGEL, 34, 4);
            }
            // The tail begins right after the header, and startIndex tracks each write position in
            // it.
            int startIndex = 42;
            if (text != null)
            {
                RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref startIndex, text);
            }
            else
            {
                // A null text is marked by four 0xFF bytes, which fill the 4 bytes the size sum
                // set aside for it.
                byte[] value = new byte[4]
                {
                    byte.MaxValue,
                    byte.MaxValue,
                    byte.MaxValue,
                    byte.MaxValue
                };
                Array.Copy(value, 0, aRHKwoGEL, startIndex, 4);
                startIndex += 4;
            }
            if (data != null)
            {
                Array.Copy(data, 0, aRHKwoGEL, startIndex, data.Length);
                startIndex += data.Length;
            }
            if (data2 != null)
            {
                Array.Copy(data2, 0, aRHKwoGEL, startIndex, data2.Length);
                startIndex += data2.Length;
            }
        }
    }
}
