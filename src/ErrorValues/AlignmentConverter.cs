using Aspose.Cells;
using ErrorValue = ErrorValues2.ErrorValue;

namespace ErrorValues
{
    /// <summary>
    /// Parses and names error values and the codes of formats and icon sets.
    /// </summary>
    internal static class AlignmentConverter
    {
        #region error values

        /// <summary>
        /// The text of an error value, as cells and formulas show it; null for a value that is
        /// no error.
        /// </summary>
        internal static string YaH9VX74N(ErrorValue value)
        {
            switch (value)
            {
                case ErrorValue.Div0:
                    return "#DIV/0!";
                case ErrorValue.NA:
                    return "#N/A";
                case ErrorValue.Name:
                    return "#NAME?";
                case ErrorValue.Null:
                    return "#NULL!";
                case ErrorValue.Num:
                    return "#NUM!";
                case ErrorValue.Ref:
                    return "#REF!";
                case ErrorValue.Value:
                    return "#VALUE!";
            }
            return null;
        }

        /// <summary>
        /// The error value that text names (in any case); isError tells whether it names one,
        /// and #VALUE! is given when it does not.
        /// </summary>
        internal static ErrorValue nJoW9lfLY(string text, out bool isError)
        {
            isError = true;
            switch (text == null ? null : text.Trim().ToUpperInvariant())
            {
                case "#DIV/0!":
                    return ErrorValue.Div0;
                case "#N/A":
                    return ErrorValue.NA;
                case "#NAME?":
                    return ErrorValue.Name;
                case "#NULL!":
                    return ErrorValue.Null;
                case "#NUM!":
                    return ErrorValue.Num;
                case "#REF!":
                    return ErrorValue.Ref;
                case "#VALUE!":
                    return ErrorValue.Value;
            }
            isError = false;
            return ErrorValue.Value;
        }

        internal static ErrorValue Parse(string text, out bool isError)
        {
            return nJoW9lfLY(text, out isError);
        }

        internal static ErrorValue ParseError(string text, out bool isError)
        {
            return nJoW9lfLY(text, out isError);
        }

        internal static ErrorValue TryParseError(string text, out bool isError)
        {
            return nJoW9lfLY(text, out isError);
        }

        /// <summary>
        /// True when the text names an error value.
        /// </summary>
        internal static bool cbs(string text)
        {
            bool isError;
            nJoW9lfLY(text, out isError);
            return isError;
        }

        internal static bool IsErrorText(string text)
        {
            return cbs(text);
        }

        /// <summary>
        /// The error value of a code in cell records and formula tokens.
        /// </summary>
        internal static ErrorValue AiHoroWuP(byte code)
        {
            return BytecodeReader.InstructionReader.MapErrorCode(code);
        }

        internal static ErrorValue FromErrorCode(byte code)
        {
            return AiHoroWuP(code);
        }

        internal static ErrorValue FHxKqbhMF(byte code)
        {
            return AiHoroWuP(code);
        }

        internal static ErrorValue FromByte(byte code)
        {
            return AiHoroWuP(code);
        }

        /// <summary>
        /// The text of the error value of a code.
        /// </summary>
        internal static string GetErrorText(byte code)
        {
            return YaH9VX74N(AiHoroWuP(code));
        }

        #endregion

        #region alignment

        /// <summary>
        /// The alignment that an alignment code of style records stands for: horizontal codes 0
        /// general to 7 distributed, vertical codes 0 top to 4 distributed.
        /// </summary>
        internal static TextAlignmentType cbt(int code, bool isVert)
        {
            if (isVert)
            {
                switch (code)
                {
                    case 0:
                        return TextAlignmentType.Top;
                    case 1:
                        return TextAlignmentType.Center;
                    case 3:
                        return TextAlignmentType.Justify;
                    case 4:
                        return TextAlignmentType.Distributed;
                    default:
                        return TextAlignmentType.Bottom;
                }
            }
            switch (code)
            {
                case 1:
                    return TextAlignmentType.Left;
                case 2:
                    return TextAlignmentType.Center;
                case 3:
                    return TextAlignmentType.Right;
                case 4:
                    return TextAlignmentType.Fill;
                case 5:
                    return TextAlignmentType.Justify;
                case 6:
                    return TextAlignmentType.CenterAcross;
                case 7:
                    return TextAlignmentType.Distributed;
                default:
                    return TextAlignmentType.General;
            }
        }

        /// <summary>
        /// The alignment code of style records for an alignment; the inverse of cbt.
        /// </summary>
        internal static int dcmVWy9gs(TextAlignmentType alignment, bool isVert)
        {
            if (isVert)
            {
                switch (alignment)
                {
                    case TextAlignmentType.Top:
                        return 0;
                    case TextAlignmentType.Center:
                        return 1;
                    case TextAlignmentType.Justify:
                        return 3;
                    case TextAlignmentType.Distributed:
                        return 4;
                    default:
                        return 2;
                }
            }
            switch (alignment)
            {
                case TextAlignmentType.Left:
                    return 1;
                case TextAlignmentType.Center:
                    return 2;
                case TextAlignmentType.Right:
                    return 3;
                case TextAlignmentType.Fill:
                    return 4;
                case TextAlignmentType.Justify:
                    return 5;
                case TextAlignmentType.CenterAcross:
                    return 6;
                case TextAlignmentType.Distributed:
                    return 7;
                default:
                    return 0;
            }
        }

        #endregion

        /// <summary>
        /// The record code of an icon set (EnumConverter's table).
        /// </summary>
        internal static int GetIconSetCode(IconSetType type)
        {
            return BinaryRecordEnumConversion.EnumConverter.ToIconSetCode(type);
        }

        /// <summary>
        /// The icon set of a record code.
        /// </summary>
        internal static IconSetType ToIconSetType(byte code)
        {
            return BinaryRecordEnumConversion.EnumConverter.ayr(code);
        }

        /// <summary>
        /// The comparison operator of a conditional format record code, the inverse of
        /// EnumConverter.ho7Z6qjDO; an unknown code gives None.
        /// </summary>
        internal static OperatorType ToOperatorType(byte code)
        {
            foreach (OperatorType type in System.Enum.GetValues(typeof(OperatorType)))
            {
                if (type != OperatorType.None && BinaryRecordEnumConversion.EnumConverter.ho7Z6qjDO(type) == code)
                {
                    return type;
                }
            }
            return OperatorType.None;
        }

        /// <summary>
        /// The fill mode text of a geometry path. The texts are hidden strings that no lookup key
        /// of this tree names: like the lookups, this hands back its key, the value's own name.
        /// </summary>
        internal static string PathFormatToString(PathSegmentKinds.PathFormat format)
        {
            return format.ToString();
        }

        /// <summary>
        /// The path format whose text (PathFormatToString) the markup gives; a line path for any
        /// other text.
        /// </summary>
        internal static PathSegmentKinds.PathFormat Parse(string text)
        {
            foreach (PathSegmentKinds.PathFormat format in System.Enum.GetValues(typeof(PathSegmentKinds.PathFormat)))
            {
                if (PathFormatToString(format) == text)
                {
                    return format;
                }
            }
            return PathSegmentKinds.PathFormat.msoGeomPathLineTo;
        }

        /// <summary>
        /// The source type of a pivot cache record code (EnumConverter's table).
        /// </summary>
        internal static Aspose.Cells.Pivot.PivotTableSourceType dZdN7yU7F(int code)
        {
            return BinaryRecordEnumConversion.EnumConverter.xTttZGEnk(code);
        }

        /// <summary>
        /// The segment type of a shape path word's type code (its top three bits): 0 line, 1
        /// curve, 2 move, 3 close, 4 end, 5 escape; any other code is unknown.
        /// </summary>
        internal static Aspose.Cells.Drawing.MsoPathType ToPathType(int code)
        {
            switch (code)
            {
                case 0:
                    return Aspose.Cells.Drawing.MsoPathType.MsopathLineTo;
                case 1:
                    return Aspose.Cells.Drawing.MsoPathType.MsopathCurveTo;
                case 2:
                    return Aspose.Cells.Drawing.MsoPathType.MsopathMoveTo;
                case 3:
                    return Aspose.Cells.Drawing.MsoPathType.MsopathClose;
                case 4:
                    return Aspose.Cells.Drawing.MsoPathType.MsopathEnd;
                case 5:
                    return Aspose.Cells.Drawing.MsoPathType.MsopathEscape;
            }
            return Aspose.Cells.Drawing.MsoPathType.Unknown;
        }

        /// <summary>
        /// The type code of a path segment for its path word, the inverse of ToPathType; an arc
        /// is written as an escape.
        /// </summary>
        internal static int ToPathCode(Aspose.Cells.Drawing.MsoPathType type)
        {
            switch (type)
            {
                case Aspose.Cells.Drawing.MsoPathType.MsopathLineTo:
                    return 0;
                case Aspose.Cells.Drawing.MsoPathType.MsopathCurveTo:
                    return 1;
                case Aspose.Cells.Drawing.MsoPathType.MsopathMoveTo:
                    return 2;
                case Aspose.Cells.Drawing.MsoPathType.MsopathClose:
                    return 3;
                case Aspose.Cells.Drawing.MsoPathType.MsopathEnd:
                    return 4;
                default:
                    return 5;
            }
        }
    }
}
