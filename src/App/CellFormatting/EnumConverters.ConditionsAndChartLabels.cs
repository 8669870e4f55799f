/*
 * Converts between the short string tokens used on the DOM side and Aspose.Cells enum values for
 * conditional format types, text alignment, chart data label positions, date axis units, trendline
 * types and error bar direction, and trims formula text. Most members come in pairs, a Parse
 * method for string to enum and a ToString method for enum to string, and each pair uses the same
 * token spelling so a value can be written out and read back. Both directions match tokens exactly
 * and case-sensitively. They throw CellsException with ExceptionType.InvalidData on an unknown
 * input, except LabelPositionToString, which returns null.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Charts;
using Aspose.Cells.Pivot;
using Aspose.Cells.Rendering;
using Aspose.Cells.Tables;
using Aspose.Cells.Slicers;
using Aspose.Cells.Utility;
namespace App.CellFormatting
{
    internal partial class EnumConverters
    {
        #region 转换函数
        /// <summary>条件格式类型（DOM 字符串）→ Aspose 枚举</summary>
        internal static Aspose.Cells.FormatConditionType ParseFormatConditionType(string value)
        {
            // The C# string switch is an ordinal, case-sensitive comparison, so "CellValue" or "
            // cellValue" reaches the default branch. A null value also falls through to default
            // rather than causing a NullReferenceException.
            switch (value)
            {
                case "cellValue": return Aspose.Cells.FormatConditionType.CellValue;
                case "expression": return Aspose.Cells.FormatConditionType.Expression;
                case "colorScale": return Aspose.Cells.FormatConditionType.ColorScale;
                case "dataBar": return Aspose.Cells.FormatConditionType.DataBar;
                case "iconSet": return Aspose.Cells.FormatConditionType.IconSet;
                case "aboveAverage": return Aspose.Cells.FormatConditionType.AboveAverage;
                case "beginsWith": return Aspose.Cells.FormatConditionType.BeginsWith;
                case "containsBlanks": return Aspose.Cells.FormatConditionType.ContainsBlanks;
                case "containsErrors": return Aspose.Cells.FormatConditionType.ContainsErrors;
                case "containsText": return Aspose.Cells.FormatConditionType.ContainsText;
                case "duplicateValues": return Aspose.Cells.FormatConditionType.DuplicateValues;
                case "endsWith": return Aspose.Cells.FormatConditionType.EndsWith;
                case "notContainsBlanks": return Aspose.Cells.FormatConditionType.NotContainsBlanks;
                case "notContainsErrors": return Aspose.Cells.FormatConditionType.NotContainsErrors;
                case "notContainsText": return Aspose.Cells.FormatConditionType.NotContainsText;
                case "timePeriod": return Aspose.Cells.FormatConditionType.TimePeriod;
                case "top10": return Aspose.Cells.FormatConditionType.Top10;
                case "uniqueValues": return Aspose.Cells.FormatConditionType.UniqueValues;
                // Any token not listed, including null and the empty string, is rejected here
                // instead of being given a fallback type, so callers see malformed conditional
                // formatting input as an exception.
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "invalid conditionalFormatting type");
            }
        }

        /// <summary>Aspose 枚举 → DOM 字符串</summary>
        internal static string FormatConditionTypeToString(Aspose.Cells.FormatConditionType value)
        {
            // The case order differs from ParseFormatConditionType, but the two switches cover the
            // same eighteen values with identical spellings, so each token parsed there maps back
            // to the token it came from.
            switch (value)
            {
                case Aspose.Cells.FormatConditionType.CellValue: return "cellValue";
                case Aspose.Cells.FormatConditionType.Expression: return "expression";
                case Aspose.Cells.FormatConditionType.ColorScale: return "colorScale";
                case Aspose.Cells.FormatConditionType.DataBar: return "dataBar";
                case Aspose.Cells.FormatConditionType.IconSet: return "iconSet";
                case Aspose.Cells.FormatConditionType.Top10: return "top10";
                case Aspose.Cells.FormatConditionType.UniqueValues: return "uniqueValues";
                case Aspose.Cells.FormatConditionType.DuplicateValues: return "duplicateValues";
                case Aspose.Cells.FormatConditionType.ContainsText: return "containsText";
                case Aspose.Cells.FormatConditionType.NotContainsText: return "notContainsText";
                case Aspose.Cells.FormatConditionType.BeginsWith: return "beginsWith";
                case Aspose.Cells.FormatConditionType.EndsWith: return "endsWith";
                case Aspose.Cells.FormatConditionType.ContainsBlanks: return "containsBlanks";
                case Aspose.Cells.FormatConditionType.NotContainsBlanks: return "notContainsBlanks";
                case Aspose.Cells.FormatConditionType.ContainsErrors: return "containsErrors";
                case Aspose.Cells.FormatConditionType.NotContainsErrors: return "notContainsErrors";
                case Aspose.Cells.FormatConditionType.TimePeriod: return "timePeriod";
                // This token is lower-camel like the others, and ParseFormatConditionType only
                // matches "aboveAverage" case-sensitively.
                case Aspose.Cells.FormatConditionType.AboveAverage: return "aboveAverage";
                // Reached for any FormatConditionType value not listed above, so adding a value on
                // the parse side without a case here makes the write path throw for that type.
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "cannot convert Aspose.Cells.FormatConditionType to string");
            }
        }

        /// <summary>公式文本（去掉起始 "="）</summary>
        internal static string NormalizeFormula(string value)
        {
            // A null formula passes through as null, so callers can hand over an absent formula
            // without checking first.
            if (value == null) return null;
            // Outer whitespace is trimmed first so the '=' test below sees the first significant
            // character; for example "  =SUM(A1) " becomes "=SUM(A1)".
            value = value.Trim();
            // The Length > 1 guard keeps a lone "=" unchanged rather than turning it into an empty
            // string. The second Trim removes space after the sign: "= A1+1" gives "A1+1", and the
            // example above ends as "SUM(A1)". Only one leading '=' is removed, so "==A1" gives
            // "=A1".
            if (value.Length > 1 && value[0] == '=') return value.Substring(1).Trim();
            return value;
        }

        /// <summary>垂直对齐 → DOM 字符串</summary>
        internal static string VerticalAlignmentToString(Aspose.Cells.TextAlignmentType value)
        {
            // Only the five vertical values are accepted; Left, Right and other horizontal-only
            // members of the shared TextAlignmentType enum throw here.
            switch (value)
            {
                case Aspose.Cells.TextAlignmentType.Top: return "top";
                case Aspose.Cells.TextAlignmentType.Bottom: return "bottom";
                case Aspose.Cells.TextAlignmentType.Center: return "center";
                case Aspose.Cells.TextAlignmentType.Distributed: return "distributed";
                case Aspose.Cells.TextAlignmentType.Justify: return "justify";
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "cannot convert Aspose.Cells.TextAlignmentType to string");
            }
        }

        /// <summary>"top"/"bottom"/"center"/"distributed"/"justify" → TextAlignmentType</summary>
        internal static Aspose.Cells.TextAlignmentType ParseVerticalAlignment(string value)
        {
            // This is the inverse of VerticalAlignmentToString, with the same five tokens, so a
            // vertical alignment read here writes back unchanged.
            switch (value)
            {
                case "top": return Aspose.Cells.TextAlignmentType.Top;
                case "bottom": return Aspose.Cells.TextAlignmentType.Bottom;
                case "center": return Aspose.Cells.TextAlignmentType.Center;
                case "distributed": return Aspose.Cells.TextAlignmentType.Distributed;
                case "justify": return Aspose.Cells.TextAlignmentType.Justify;
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "invalid vertical alignment type");
            }
        }

        /// <summary>水平对齐 → DOM 字符串</summary>
        internal static string HorizontalAlignmentToString(Aspose.Cells.TextAlignmentType value)
        {
            // This switch shares Center, Distributed and Justify with the vertical converter. It
            // replaces Top and Bottom with Left and Right, so a vertical-only value such as Top
            // throws here.
            switch (value)
            {
                case Aspose.Cells.TextAlignmentType.Center: return "center";
                case Aspose.Cells.TextAlignmentType.Distributed: return "distributed";
                case Aspose.Cells.TextAlignmentType.Justify: return "justify";
                case Aspose.Cells.TextAlignmentType.Left: return "left";
                case Aspose.Cells.TextAlignmentType.Right: return "right";
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "cannot convert Aspose.Cells.TextAlignmentType to horizontal alignment string");
            }
        }

        /// <summary>水平对齐（left/right/center/distributed/justify）→ TextAlignmentType</summary>
        internal static Aspose.Cells.TextAlignmentType ParseHorizontalAlignment(string value)
        {
            // Seven tokens are accepted, but they map onto only five enum values, so the string
            // form can change when it is written back out.
            switch (value)
            {
                case "left":
                // "general" and "fill" have no separate enum value in this mapping and become
                // Left. HorizontalAlignmentToString then writes Left as "left", so "fill" read in
                // comes back out as "left".
                case "general":
                case "fill":
                    return Aspose.Cells.TextAlignmentType.Left;
                case "right": return Aspose.Cells.TextAlignmentType.Right;
                case "center": return Aspose.Cells.TextAlignmentType.Center;
                case "distributed": return Aspose.Cells.TextAlignmentType.Distributed;
                case "justify": return Aspose.Cells.TextAlignmentType.Justify;
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "invalid horizontal alignment type");
            }
        }

        /// <summary>Chart 标签位置类型 → DOM 字符串（根据图表类型区分柱/饼/线）</summary>
        internal static string LabelPositionToString(Aspose.Cells.Charts.LabelPositionType a, Aspose.Cells.Charts.ChartType b)
        {
            // The token set depends on the chart family, tested in the order pie, then bar, column
            // or stock, then line, scatter or bubble. Only the first matching branch is used. A
            // chart type that matches none of these families gets null for any position.
            if (Aspose.Cells.Charts.ChartCollection.IsPieType(b))
            {
                // The pie family is the only one that yields "bestFit". Center, InsideEnd and
                // OutsideEnd give the same tokens as in the bar family.
                switch (a)
                {
                    case Aspose.Cells.Charts.LabelPositionType.BestFit: return "bestFit";
                    case Aspose.Cells.Charts.LabelPositionType.Center: return "ctr";
                    case Aspose.Cells.Charts.LabelPositionType.InsideEnd: return "inEnd";
                    case Aspose.Cells.Charts.LabelPositionType.OutsideEnd: return "outEnd";
                    default: return null;
                }
            }
            else if (Aspose.Cells.Charts.ChartCollection.IsBarOrColumn(b) || Aspose.Cells.Charts.ChartCollection.IsStockType(b))
            {
                // This is the only branch that emits "inBase". A position that makes sense only
                // for another family, such as BestFit or Above on a column chart, returns null
                // here rather than throwing, which lets callers skip writing the label position.
                switch (a)
                {
                    case Aspose.Cells.Charts.LabelPositionType.Center: return "ctr";
                    case Aspose.Cells.Charts.LabelPositionType.InsideBase: return "inBase";
                    case Aspose.Cells.Charts.LabelPositionType.InsideEnd: return "inEnd";
                    case Aspose.Cells.Charts.LabelPositionType.OutsideEnd: return "outEnd";
                    default: return null;
                }
            }
            else if (Aspose.Cells.Charts.ChartCollection.IsLineType(b) || Aspose.Cells.Charts.ChartCollection.IsScatterType(b) || Aspose.Cells.Charts.ChartCollection.IsBubbleType(b))
            {
                // These positions use one-letter tokens ("t", "b", "l", "r"). Center is the one
                // value written as "ctr" in all three families, so for example Center on a scatter
                // chart gives "ctr".
                switch (a)
                {
                    case Aspose.Cells.Charts.LabelPositionType.Above: return "t";
                    case Aspose.Cells.Charts.LabelPositionType.Below: return "b";
                    case Aspose.Cells.Charts.LabelPositionType.Center: return "ctr";
                    case Aspose.Cells.Charts.LabelPositionType.Left: return "l";
                    case Aspose.Cells.Charts.LabelPositionType.Right: return "r";
                    default: return null;
                }
            }
            // This fallback is reached only when the chart type matches none of the families
            // above, and it also returns null.
            return null;
        }

        /// <summary>DOM 字符串 → 标签位置类型</summary>
        internal static Aspose.Cells.Charts.LabelPositionType ParseLabelPosition(string value)
        {
            // Parsing does not take a chart type, so it accepts the union of every family's
            // tokens. For example "inBase" parses to InsideBase even if the target chart is a pie,
            // and checking whether the position fits the chart is left to the caller.
            switch (value)
            {
                case "outEnd": return Aspose.Cells.Charts.LabelPositionType.OutsideEnd;
                case "t": return Aspose.Cells.Charts.LabelPositionType.Above;
                case "b": return Aspose.Cells.Charts.LabelPositionType.Below;
                case "bestFit": return Aspose.Cells.Charts.LabelPositionType.BestFit;
                case "ctr": return Aspose.Cells.Charts.LabelPositionType.Center;
                case "inBase": return Aspose.Cells.Charts.LabelPositionType.InsideBase;
                case "inEnd": return Aspose.Cells.Charts.LabelPositionType.InsideEnd;
                case "l": return Aspose.Cells.Charts.LabelPositionType.Left;
                case "r": return Aspose.Cells.Charts.LabelPositionType.Right;
                // Null, the empty string and differently cased tokens such as "CTR" all land here
                // and throw.
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "invalid label position type");
            }
        }

        /// <summary>DateAxis 单元 → DOM 字符串</summary>
        internal static string TimeUnitToString(Aspose.Cells.Charts.TimeUnit value)
        {
            // Only Days, Months and Years have tokens; any other TimeUnit value throws with the
            // same message the parse direction uses.
            switch (value)
            {
                case Aspose.Cells.Charts.TimeUnit.Days: return "days";
                case Aspose.Cells.Charts.TimeUnit.Months: return "months";
                case Aspose.Cells.Charts.TimeUnit.Years: return "years";
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "invalid DateUnit type");
            }
        }

        /// <summary>DOM 字符串 → DateAxis 单元</summary>
        internal static Aspose.Cells.Charts.TimeUnit ParseTimeUnit(string value)
        {
            // This is the exact inverse of TimeUnitToString, so the three tokens round-trip
            // unchanged.
            switch (value)
            {
                case "days": return Aspose.Cells.Charts.TimeUnit.Days;
                case "months": return Aspose.Cells.Charts.TimeUnit.Months;
                case "years": return Aspose.Cells.Charts.TimeUnit.Years;
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "invalid DateUnit type");
            }
        }

        /// <summary>趋势线类型 → DOM 字符串</summary>
        internal static string TrendlineTypeToString(Aspose.Cells.Charts.TrendlineType value)
        {
            // Four of the six tokens are abbreviations ("exp", "log", "movingAvg", "poly"), while
            // Linear and Power use their full lower-case names.
            switch (value)
            {
                case Aspose.Cells.Charts.TrendlineType.Exponential: return "exp";
                case Aspose.Cells.Charts.TrendlineType.Linear: return "linear";
                case Aspose.Cells.Charts.TrendlineType.Logarithmic: return "log";
                case Aspose.Cells.Charts.TrendlineType.MovingAverage: return "movingAvg";
                case Aspose.Cells.Charts.TrendlineType.Polynomial: return "poly";
                case Aspose.Cells.Charts.TrendlineType.Power: return "power";
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "invalid Trendline type");
            }
        }

        /// <summary>DOM 字符串 → 趋势线类型</summary>
        internal static Aspose.Cells.Charts.TrendlineType ParseTrendlineType(string value)
        {
            // This switch accepts exactly the six tokens TrendlineTypeToString produces, so a
            // trendline type written out parses back to the same enum value.
            switch (value)
            {
                case "linear": return Aspose.Cells.Charts.TrendlineType.Linear;
                case "exp": return Aspose.Cells.Charts.TrendlineType.Exponential;
                case "log": return Aspose.Cells.Charts.TrendlineType.Logarithmic;
                case "movingAvg": return Aspose.Cells.Charts.TrendlineType.MovingAverage;
                case "poly": return Aspose.Cells.Charts.TrendlineType.Polynomial;
                case "power": return Aspose.Cells.Charts.TrendlineType.Power;
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "invalid trendline type");
            }
        }

        /// <summary>误差棒方向 → DOM 字符串</summary>
        internal static string ErrorBarDisplayToString(Aspose.Cells.Charts.ErrorBarDisplayType value)
        {
            // Three display directions are converted; any other ErrorBarDisplayType value throws
            // with InvalidData.
            switch (value)
            {
                // Both is written as "plusMinus" rather than "both", which is the one token in
                // this converter that differs from the enum member name.
                case Aspose.Cells.Charts.ErrorBarDisplayType.Both: return "plusMinus";
                case Aspose.Cells.Charts.ErrorBarDisplayType.Minus: return "minus";
                case Aspose.Cells.Charts.ErrorBarDisplayType.Plus: return "plus";
                default:
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, "invalid errorbar direction");
            }
        }
        #endregion
    }
}
